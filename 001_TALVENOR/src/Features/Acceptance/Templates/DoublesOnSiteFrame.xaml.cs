/*
 * Reusable Xamarin.Forms view with a bindable text color that re-raises clicks from its click
 * handler as a public event.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Acceptance.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DoublesOnSiteFrame
    {
        /// <summary>
        /// Defaults to black; OneWay means changes made inside the view never flow back to a
        /// binding source.
        /// </summary>
        public static readonly BindableProperty QuatezoCupTextColorProperty =
            BindableProperty.Create(nameof(QuatezoCupTextColor), typeof(Color),
                typeof(DoublesOnSiteFrame), Color.Black, BindingMode.OneWay);

        public Color QuatezoCupTextColor
        {
            get => (Color)GetValue(QuatezoCupTextColorProperty);
            set => SetValue(QuatezoCupTextColorProperty, value);
        }

        public event EventHandler EventSelectedTapped;

        public DoublesOnSiteFrame()
        {
            InitializeComponent();
        }

        private void ViewListButton_Clicked(object sender, EventArgs args)
        {
            // With no subscribers the click is dropped; the clicked sender, not this view, is
            // passed on.
            EventSelectedTapped?.Invoke(sender, args);
        }
    }
}
