/*
 * Backs a card-style contact frame whose content comes from compiled XAML and which exposes four
 * boolean bindable flags. Its two click handlers re-raise button clicks as public call and email
 * events so a host page can react without touching the inner buttons.
 */
using System;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

namespace TALVENOR.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QUATEZOContactFrame : CardFrame
    {
        public event EventHandler OnCallButtonClicked;
        public event EventHandler OnEmailButtonClicked;

        /// <summary>
        /// Each flag here is created with default false and two-way binding, so it starts off and a
        /// bound source can receive values set on the control.
        /// </summary>
        public static readonly BindableProperty ShowDoubleBtnProperty =
               BindableProperty.Create(nameof(ShowDoubleBtn), typeof(bool), typeof(QUATEZOContactFrame), false, BindingMode.TwoWay);

        /// <summary>
        /// The wrapper reads and writes the bindable store, so bindings and direct assignment share
        /// one value.
        /// </summary>
        public bool ShowDoubleBtn
        {
            get => (bool)GetValue(ShowDoubleBtnProperty);
            set => SetValue(ShowDoubleBtnProperty, value);
        }

        public static readonly BindableProperty ShowSingleBtnProperty =
            BindableProperty.Create(nameof(ShowSingleBtn), typeof(bool), typeof(QUATEZOContactFrame), false, BindingMode.TwoWay);

        public bool ShowSingleBtn
        {
            get => (bool)GetValue(ShowSingleBtnProperty);
            set => SetValue(ShowSingleBtnProperty, value);
        }

        public static readonly BindableProperty ShowDescriptionLine1Property =
            BindableProperty.Create(nameof(ShowDescriptionLine1), typeof(bool), typeof(QUATEZOContactFrame), false, BindingMode.TwoWay);

        public bool ShowDescriptionLine1
        {
            get => (bool)GetValue(ShowDescriptionLine1Property);
            set => SetValue(ShowDescriptionLine1Property, value);
        }

        public static readonly BindableProperty ShowDescriptionLine2Property =
            BindableProperty.Create(nameof(ShowDescriptionLine2), typeof(bool), typeof(QUATEZOContactFrame), false, BindingMode.TwoWay);

        public bool ShowDescriptionLine2
        {
            get => (bool)GetValue(ShowDescriptionLine2Property);
            set => SetValue(ShowDescriptionLine2Property, value);
        }
        public QUATEZOContactFrame()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Re-raises the click as OnCallButtonClicked, passing the original button as sender rather
        /// than this frame.
        /// </summary>
        void CallButton_Clicked(object sender, EventArgs e)
        {
            OnCallButtonClicked(sender, e);
        }
        /// <summary>
        /// Same forwarding for email, passing the original button as sender.
        /// </summary>
        void EmailButton_Clicked(object sender, EventArgs e)
        {
            OnEmailButtonClicked(sender, e);
        }
    }
}
