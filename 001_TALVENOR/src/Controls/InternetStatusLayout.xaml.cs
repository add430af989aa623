/*
 * A stack-layout control with bindable offline flags and a retry command; a tap on try-again goes
 * to handlers of the event, or, when none are subscribed, to the bound command.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InternetStatusLayout : StackLayout
    {
        /// <summary>
        /// All three properties default to two-way binding, so a value set on the control also
        /// flows back to a bound source.
        /// </summary>
        public static readonly BindableProperty NoInternetWithTryAgainProperty = BindableProperty.Create(nameof(NoInternetWithTryAgain), typeof(bool), typeof(InternetStatusLayout), false, BindingMode.TwoWay);
        public static readonly BindableProperty NoInternetProperty = BindableProperty.Create(nameof(NoInternet), typeof(bool), typeof(InternetStatusLayout), false, BindingMode.TwoWay);
        public static readonly BindableProperty TryAgainCommandProperty = BindableProperty.Create(nameof(TryAgainCommand), typeof(ICommand), typeof(InternetStatusLayout), default(ICommand), BindingMode.TwoWay);

        public InternetStatusLayout()
        {
            InitializeComponent();
        }

        public bool NoInternetWithTryAgain
        {
            get => (bool)GetValue(NoInternetWithTryAgainProperty);
            set => SetValue(NoInternetWithTryAgainProperty, value);
        }

        public bool NoInternet
        {
            get => (bool)GetValue(NoInternetProperty);
            set => SetValue(NoInternetProperty, value);
        }

        public ICommand TryAgainCommand
        {
            get => (ICommand)GetValue(TryAgainCommandProperty);
            set => SetValue(TryAgainCommandProperty, value);
        }

        public event EventHandler OnTryAgainTapped;

        private void TryAgain_Clicked(object sender, EventArgs e)
        {
            // The event takes precedence: once any handler is subscribed, the command is never
            // executed. With neither a handler nor a command set, a tap does nothing.
            if (OnTryAgainTapped == null)
                TryAgainCommand?.Execute(null);
            else
                OnTryAgainTapped.Invoke(sender, e);
        }
    }
}
