/*
 * Popup page where a user asks for a password-reset email by entering a user name. The constructor
 * resolves the password and telemetry services and makes typing hide the error label. It then runs
 * Init, which adds a not-empty rule and logs a page-load audit event. The send button and the
 * retry tap share one handler. That handler checks for internet, validates the name and calls the
 * password service. It shows a green or red status message, or reports any exception to telemetry.
 */
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using TALVENOR.Utils;
using TALVENOR.Framework.Validations;
using TALVENOR.Models.Enums;
using TALVENOR.Framework.Logs;
using TALVENOR.Features.Audit;

namespace TALVENOR.Features.Password
{
    public partial class ResetPasswordPage : PopupPage
    {
        readonly IPasswordService _passService;
        readonly ITelemetryService _pzTelemetryService;
                
        private PageState _currentState;
        /// <summary>
        /// Holds the entered name; its validation result decides whether the error label is shown.
        /// </summary>
        private ValidatableObject<string> _userName;

        public ResetPasswordPage()
        {
            InitializeComponent();
            
            _passService = ServiceLocator.Instance.Resolve<IPasswordService>();
            _pzTelemetryService = ServiceLocator.Instance.Resolve<ITelemetryService>();
            
            // Any text change hides the error label, so an old validation message does not stay
            // after the user edits the name.
            UserNameEntry.Behaviors.Add(new TALVENOR.Behaviors.EventToCommandBehavior
            {
                Command = new Command(() =>
                {
                    UserNameErrorLabel.IsVisible = false;
                }),
                EventName = "TextChanged"
            });

            // Runs after the services are resolved, because Init uses the telemetry service.
            this.Init();
        }

        private void Init()
        {
            _currentState = PageState.Normal;
            _userName = new ValidatableObject<string>();
            // The only rule: a null or empty name fails with this localized message.
            _userName.Validations.Add(new IsNotNullOrEmptyRule() { ValidationMessage = Features.Localization.Resources.UserNameEmptyMsg });

            _pzTelemetryService.SetName("ResetPassword", "ResetPassword");
            _pzTelemetryService.SendAuditInfo("ResetPassword",ActionType.PageLoad, LogType.Message,0);
        }

        private async void OnSendEmailClicked(object sender, EventArgs e)
        {
            try
            {
                // The busy flag is cleared in finally, so it resets on every path, including no
                // internet and exceptions.
                ActivityStatusGridName.IsBusy = true;
                ActivityStatusGridName.ShowMessage = false;
              
                // Only full internet access proceeds; any other access state shows the no-internet
                // layout and sends nothing.
                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    InternetStatusLayoutName.NoInternet = false;

                    // The entry text is copied on every click, so validation always checks the
                    // current value.
                    _userName.Value = UserNameEntry.Text;
                    if (_userName.Validate())
                    {
                        var isSuccess = await _passService.SendEmailAsync(_userName.Value);

                        // A false result shows the same red message as an exception, but the
                        // try-again button is left as it is.
                        if (isSuccess)
                        {
                            ActivityStatusGridName.MessageColor = Color.Green;
                            ActivityStatusGridName.ShowMessage = true;
                            ActivityStatusGridName.Message = Features.Localization.Resources.ResetPasswordEmailSentMsg;
                        }
                        else
                        {
                            ActivityStatusGridName.MessageColor = Color.Red;
                            ActivityStatusGridName.ShowMessage = true;
                            ActivityStatusGridName.Message = Features.Localization.Resources.ResetPasswordErrorMsg;
                        }
                    }
                    else
                    {
                        UserNameErrorLabel.Text = _userName.ErrorMessage;
                        UserNameErrorLabel.IsVisible = !_userName.IsValid;
                    }

                }
                else
                {
                    InternetStatusLayoutName.NoInternet = true;
                }
            }
            catch (Exception ex)
            {
                ActivityStatusGridName.MessageColor = Color.Red;
                ActivityStatusGridName.ShowMessage = true;
                // Only the exception path hides the try-again button.
                ActivityStatusGridName.IsTryAgainButtonVisible = false;
                ActivityStatusGridName.Message = Features.Localization.Resources.ResetPasswordErrorMsg;
                _pzTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityStatusGridName.IsBusy = false;
            }
        }

        protected override bool OnBackgroundClicked()
        {
            return true;
        }

        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        private void OnRetryTapped(object sender, EventArgs e)
        {
            ActivityStatusGridName.ShowMessage = false;
            // Clears the old message and reuses the send handler; that handler catches its own
            // exceptions.
            OnSendEmailClicked(sender, e);
        }
    }
}
