/*
 * A Grid-based status control that shows a busy indicator, a colored and styled message, and a
 * retry button, driven through two-way bindable properties. A retry click goes to the RetryTapped
 * event when it has subscribers, otherwise to TryAgainSelectedCommand. The message label's style
 * comes from MessageTextStyle when one is set, otherwise from MessageType via application
 * resources. CurrentState is write-only and only sets MessageColor from a page state.
 */
using TALVENOR.Models.Enums;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityStatusGrid : Grid
    {
        public static readonly BindableProperty MessageProperty = BindableProperty.Create(nameof(Message), typeof(string), typeof(ActivityStatusGrid), string.Empty, BindingMode.TwoWay);
        public static readonly BindableProperty MessageColorProperty = BindableProperty.Create(nameof(MessageColor), typeof(Color), typeof(ActivityStatusGrid), Color.Red, BindingMode.TwoWay);
        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(ActivityStatusGrid), false, BindingMode.TwoWay);
        public static readonly BindableProperty ShowMessageProperty = BindableProperty.Create(nameof(ShowMessage), typeof(bool), typeof(ActivityStatusGrid), false, BindingMode.TwoWay);

        /// <summary>
        /// The default is read from Application.Current.Resources once, when the type is first
        /// initialized. Application.Current and the "PrimaryTextColor" key must therefore exist
        /// before any ActivityStatusGrid is used.
        /// </summary>
        public static readonly BindableProperty BusyColorProperty = BindableProperty.Create(nameof(BusyColor), typeof(Color), typeof(ActivityStatusGrid), (Color)Application.Current.Resources["PrimaryTextColor"], BindingMode.TwoWay);
        public static readonly BindableProperty TryAgainSelectedCommandProperty = BindableProperty.Create(nameof(TryAgainSelectedCommand), typeof(ICommand), typeof(ActivityStatusGrid), null, BindingMode.TwoWay);
        public static readonly BindableProperty IsTryAgainButtonVisibleProperty = BindableProperty.Create(nameof(IsTryAgainButtonVisible), typeof(bool), typeof(ActivityStatusGrid), false, BindingMode.TwoWay);

        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }

        public Color MessageColor
        {
            get => (Color)GetValue(MessageColorProperty);
            set => SetValue(MessageColorProperty, value);
        }

        public bool IsBusy
        {
            get => (bool)GetValue(IsBusyProperty);
            set => SetValue(IsBusyProperty, value);
        }

        public bool ShowMessage
        {
            get => (bool)GetValue(ShowMessageProperty);
            set => SetValue(ShowMessageProperty, value);
        }

        public Color BusyColor
        {
            get => (Color)GetValue(BusyColorProperty);
            set => SetValue(BusyColorProperty, value);
        }

        public ICommand TryAgainSelectedCommand
        {
            get => (ICommand)GetValue(TryAgainSelectedCommandProperty);
            set => SetValue(TryAgainSelectedCommandProperty, value);
        }

        public bool IsTryAgainButtonVisible
        {
            get => (bool)GetValue(IsTryAgainButtonVisibleProperty);
            set => SetValue(IsTryAgainButtonVisibleProperty, value);
        }

        public ActivityStatusGrid()
        {
            InitializeComponent();

            // Links BusyColor to the resource key, so later changes to that resource reach this
            // instance. The static default above is captured only once.
            SetDynamicResource(BusyColorProperty, "PrimaryTextColor");
        }

        public event EventHandler RetryTapped;
        /// <summary>
        /// The event takes precedence over the command: if any handler is attached to RetryTapped,
        /// the command is not executed at all.
        /// </summary>
        private void Handle_Clicked(object sender, EventArgs e)
        {
            //Raise event if someone is listening otherwise use cmd
            if (RetryTapped != null)
            {
                RetryTapped(sender, e);
            }
            else
            {
                // Executes with a null parameter and without checking CanExecute. Nothing happens
                // when no command is bound.
                TryAgainSelectedCommand?.Execute(null);
            }
        }

        /// <summary>
        /// The callback only runs when the value actually changes. Leaving MessageType at ErrorMsg,
        /// or setting it to ErrorMsg while it already holds that value, never applies a resource
        /// style, so the label keeps its XAML style.
        /// </summary>
        public static readonly BindableProperty MessageTypeProperty =
        BindableProperty.Create(
                                propertyName: "MessageType",
                                returnType: typeof(MessageTypes),
                                declaringType: typeof(ActivityStatusGrid),
                                defaultValue: MessageTypes.ErrorMsg,
                                defaultBindingMode: BindingMode.TwoWay,
                                validateValue: null,
                                propertyChanged: OnMessageTypePropertyChanged);


        public static readonly BindableProperty MessageTextStyleProperty =
        BindableProperty.Create(
                                propertyName: "MessageTextStyle",
                                returnType: typeof(Style),
                                declaringType: typeof(ActivityStatusGrid),
                                defaultValue: null,
                                defaultBindingMode: BindingMode.Default,
                                validateValue: null,
                                propertyChanged: OnMessageTextPropertyChanged);
        
        public MessageTypes MessageType
        {
            get { return (MessageTypes)GetValue(MessageTypeProperty); }
            set { SetValue(MessageTypeProperty, value); }
        }

        public Style MessageTextStyle
        {
            get { return (Style)GetValue(MessageTextStyleProperty); }
            set { SetValue(MessageTextStyleProperty, value); }
        }

        private static void OnMessageTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ActivityStatusGrid control = bindable as ActivityStatusGrid;
            // An explicit style replaces whatever MessageType applied. Setting it back to null
            // clears the label style, and the type-based style returns only on the next
            // MessageType change.
            control.MessageLbl.Style = control.MessageTextStyle;
        }

        private static void OnMessageTypePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (ActivityStatusGrid)bindable;

            // An explicit MessageTextStyle wins, so MessageType only picks a style when none is
            // set.
            if (control.MessageTextStyle == null)
            {

                // Only InformationMsg maps to "AlertLableStyle". Every other value, including the
                // ErrorMsg default, uses "DefaultContentLabel".
                if (control.MessageType == MessageTypes.InformationMsg)
                {
                    control.MessageLbl.Style = Xamarin.Forms.Application.Current.Resources["AlertLableStyle"] as Style;
                }
                else
                {
                    control.MessageLbl.Style = Xamarin.Forms.Application.Current.Resources["DefaultContentLabel"] as Style;
                }
            }
        }

        /// <summary>
        /// Write-only shortcut that overwrites MessageColor, so whichever of the two is set last
        /// decides the color. For example, Failed gives Red, and any unlisted state falls back to
        /// Black.
        /// </summary>
        public PageState CurrentState
        {
            set
            {
                MessageColor = value switch
                {
                    PageState.Normal => Color.Black,
                    PageState.Success => Color.Green,
                    PageState.Failed => Color.Red,
                    _ => Color.Black,
                };
            }
        }
    }
}
