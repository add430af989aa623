/*
 * A view for registering an MFA device either by SMS, with a country and phone number, or by TOTP,
 * with a QR code or secret and a six-digit code. The hosting page pushes state in through mostly
 * write-only properties (theme, country list, QR image, secret, visibility flags) and learns of
 * user actions through events. The register buttons validate input locally first, show a localized
 * error label on failure, and raise their event only when the check passes. Reset returns the
 * entries and country picker to the state the constructor sets up.
 */
using TALVENOR.Controls;
using TALVENOR.DeviceStyles;
using TALVENOR.DeviceStyles.Models;
using TALVENOR.Features.Config;
using TALVENOR.Features.Localization;
using TALVENOR.Framework.Validations;
using TALVENOR.Models;
using TALVENOR.Utils;
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.PingOneMFA.Template
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegisterDeviceTemplate : ContentView
    {
        private readonly string PhoneNumberpattern = @"^\(?([0-9]{3})\)?[-. ]?([0-9]{3})[-. ]?([0-9]{4})$";
        /// <summary>
        /// Exactly six ASCII digits: "012345" matches, while "12345", "1234567" or "12a456" fail.
        /// </summary>
        private readonly string Otppattern = @"^[0-9]{6}$";

        public RegisterDeviceTemplate()
        {
            InitializeComponent();
            // A fresh placeholder item gives the picker a prompt instead of an empty selection;
            // Reset builds the same item again.
            CountryFilter.SelectedItem = new QUATEZOCheckMenuItem() { Title = "Select Country" };
            RegistrationInstructions();
        }

        /// <summary>
        /// The null-conditional reads leave the labels null while PingOneAppContent is null, so
        /// calling this again after the content arrives fills them in.
        /// </summary>
        public void RegistrationInstructions()
        {
            // The texts come with the MFA content, which is not loaded yet when the login page is built.
            InfoMsgLbl.Text = AppSettings.PingOneAppContent?.AlreadyRegistered;
            Info1Lbl.Text = AppSettings.PingOneAppContent?.Instructions;
            Info2Lbl.Text = AppSettings.PingOneAppContent?.ValidatorMessage;
        }

        /// <summary>
        /// True always applies the dark palette; false applies the light palette only when the
        /// stored preference is Light, and otherwise still falls back to the dark palette.
        /// </summary>
        public bool HasDarkTheme
        {
            set
            {
                if (value)
                {
                    SetDarkTheme();
                }
                else
                {
                    if (AppConfigStore.PreferredTheme == PreferredTheme.Light)
                    {
                        CountryFilter.HasDarkTheme = false;
                        // The light palette pairs with the resources named Dark
                        // (DarkRadioButtonTemplate, DarkCopy), and SetDarkTheme pairs with the
                        // Light ones.
                        SMSRadio.ControlTemplate = TOTPRadio.ControlTemplate = (ControlTemplate)Resources["DarkRadioButtonTemplate"];//Light
                        TOTPRadio.TextColor = SMSRadio.TextColor = (Color)Application.Current.Resources["Grey70"];//Light
                        Box1.BackgroundColor = CodeTitleLbl.TextColor = (Color)Application.Current.Resources["Grey70"]; ;//Light
                        Info2Lbl.TextColor = Info1Lbl.TextColor = TitleLbl.TextColor = TypeLbl.TextColor = (Color)Application.Current.Resources["Grey70"];

                        authentcationCodeEntry.TextColor = registerMobileNoEntry.TextColor = authentcationCodeEntry.PlaceholderColor = registerMobileNoEntry.PlaceholderColor = (Color)Application.Current.Resources["Grey70"];
                        RegisterDeviceButton.TextColor = RegisterTOTPDeviceButton.TextColor = TOTPKey.TextColor = RegisterTOTPDeviceButton.BorderColor = RegisterDeviceButton.BorderColor = (Color)Application.Current.Resources["Grey70"];
                        CopyImg.Source = "DarkCopy";
                    }
                    else
                    {
                        SetDarkTheme();
                    }
                }
            }
        }
        /// <summary>
        /// The setter dereferences value.Value, so assigning null throws instead of clearing the
        /// picker.
        /// </summary>
        public ValidatableObject<QUATEZOCheckMenuItem> Country
        {
            set
            {
                CountryFilter.SelectedItem = value.Value;
            }
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> CountryItems
        {
            get { return CountryFilter.ItemsSource;}
            set
            {
                CountryFilter.ItemsSource = value;
            }
        }

        /// <summary>
        /// The base64 PNG of the QR code (the data URL's part after the comma).
        /// </summary>
        public string QRCodeImgSource
        {
            set
            {
                // The base64 text is decoded inside the stream factory, so a malformed string
                // throws when the image loads rather than at assignment, and each load gets a new
                // MemoryStream; null or empty clears the image.
                QRCodeImg.Source = string.IsNullOrEmpty(value) ? null : ImageSource.FromStream(() => new MemoryStream(Convert.FromBase64String(value)));
                QRCodeImg.IsVisible = QRCodeImg.Source != null;
            }
        }
        public string QRSecret
        {
            get { return TOTPKey.Text; }
            set
            {
                TOTPKey.Text = value;
                // The copy icon is shown only while there is a secret to copy.
                CopyImg.IsVisible = !string.IsNullOrEmpty(TOTPKey.Text) ? true : false;
            }
        }

        /// <summary>
        /// Returns the raw entry text; the six-digit check happens only in the TOTP button handler.
        /// </summary>
        public string ActivationCode

        {
            get { return authentcationCodeEntry.Text; }
        }
        public bool ShowAcivateTOTPBtn
        {
            set
            {
                RegisterTOTPDeviceButton.IsVisible = value;
            }
        }
        /// <summary>
        /// The info message and the registration grid are mutually exclusive: showing one always
        /// hides the other.
        /// </summary>
        public bool ShowInfoMsg
        {
            set
            {
                if (value)
                {
                    RegisterDeviceMFAGridName.IsVisible = false;
                    InfoMsgLbl.IsVisible = true;
                }
                else
                {
                    InfoMsgLbl.IsVisible = false;
                    RegisterDeviceMFAGridName.IsVisible = true;
                }
            }
        }
        public bool ShowCountryCodeErrorMsg
        {
            set
            {
                if(value)
                {
                    // This shares MobileNoErrorLabel with the empty-phone message, so a later
                    // failed phone check overwrites it and a successful one hides it.
                    MobileNoErrorLabel.Text = TALVENOR.Features.Localization.Resources.CountrySelectionMsg; 
                    MobileNoErrorLabel.IsVisible = true;
                }
                else
                {
                    MobileNoErrorLabel.Text = string.Empty;
                    MobileNoErrorLabel.IsVisible = false;
                }

            }
        }
        public bool HideMFADeviceSection
        {
            // Any assignment hides the section, including false; only ShowInfoMsg = false shows it
            // again.
            set{
                RegisterDeviceMFAGridName.IsVisible = false;
            }
        }
        
        private void SetDarkTheme()
        {
            CountryFilter.HasDarkTheme = true;
            SMSRadio.ControlTemplate = TOTPRadio.ControlTemplate = (ControlTemplate)Resources["LightRadioButtonTemplate"]; //Dark
            TOTPRadio.TextColor = SMSRadio.TextColor = (Color)Application.Current.Resources["QUATEZOWhite"]; //Dark
            Box1.BackgroundColor = CodeTitleLbl.TextColor = (Color)Application.Current.Resources["QUATEZOWhite"]; //Dark
            Info2Lbl.TextColor = Info1Lbl.TextColor = TitleLbl.TextColor = TypeLbl.TextColor = (Color)Application.Current.Resources["QUATEZOWhite"];

            authentcationCodeEntry.TextColor = registerMobileNoEntry.TextColor = authentcationCodeEntry.PlaceholderColor = registerMobileNoEntry.PlaceholderColor = (Color)Application.Current.Resources["QUATEZOWhite"];
            RegisterDeviceButton.TextColor = RegisterTOTPDeviceButton.TextColor = TOTPKey.TextColor = RegisterTOTPDeviceButton.BorderColor = RegisterDeviceButton.BorderColor = (Color)Application.Current.Resources["QUATEZOWhite"];
            CopyImg.Source = "LightCopy";
        }

        public void Reset()
        {
            // Both entries are cleared in one chained assignment, and the country goes back to a
            // new placeholder item, as in the constructor.
            registerMobileNoEntry.Text = authentcationCodeEntry.Text = string.Empty;
            CountryFilter.SelectedItem = null;
            CountryFilter.SelectedItem = new QUATEZOCheckMenuItem() { Title = "Select Country" };
        }
        public event EventHandler<string> OnDeviceTypeChanged;
        /// <summary>
        /// Wired to both radio buttons, so one switch raises two calls: the old button unchecking
        /// and the new one checking.
        /// </summary>
        private void DeviceTypeCheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            RadioButton radioButton = (RadioButton)sender;
            // Both calls of one switch agree on the grid: SMS checked gives true == true, so SMS;
            // SMS unchecked gives true == false, so TOTP; TOTP checked gives false == true, so
            // TOTP; TOTP unchecked gives false == false, so SMS.
            if (radioButton.Content.Equals("SMS") == radioButton.IsChecked)
            {
                TOTPGrid.IsVisible = false;
                SMSGrid.IsVisible = true;
            }
            else
            {
                SMSGrid.IsVisible = false;
                TOTPGrid.IsVisible = true;
            }
            // Only the newly checked button raises the event, so the host gets one notification
            // per switch, carrying that button's content text.
            if (radioButton.IsChecked)
            {
                OnDeviceTypeChanged?.Invoke(sender, radioButton?.Content?.ToString());
            }

        }
        public event EventHandler<string> OnRegisterDeviceClicked;
        private void RegisterDeviceClicked(object sender, EventArgs e)
        {
            // Only a null or empty entry blocks the event; any other text is passed to the host as
            // typed.
            if(ValidatePhoneNumber())
            {
                // Clearing the label also removes a country error shown through
                // ShowCountryCodeErrorMsg.
                MobileNoErrorLabel.IsVisible = false;
                OnRegisterDeviceClicked?.Invoke(sender, registerMobileNoEntry.Text);
            }
        }
        public event EventHandler OnTOTPRegisterDeviceClicked;
        private void RegisterTOTPDeviceClicked(object sender, EventArgs e)
        {
            if (ValidateTOTPCode())
            {
                TOTPCodeErrorLabel.IsVisible = false;
                // The event carries no code; the host reads it through ActivationCode.
                OnTOTPRegisterDeviceClicked?.Invoke(sender, e);
            }
        }

        private bool ValidatePhoneNumber()
        {
            bool result = true;
            if (string.IsNullOrEmpty(registerMobileNoEntry.Text))
            {
                MobileNoErrorLabel.Text = TALVENOR.Features.Localization.Resources.EnterPhoneNoMsg;
                MobileNoErrorLabel.IsVisible = true;
                result= false;
            }
            return result;
        }
        private bool ValidateTOTPCode()
        {
            bool result = true;
            // Empty input is checked before the pattern so each case gets its own message.
            if (string.IsNullOrEmpty(authentcationCodeEntry.Text))
            {
                TOTPCodeErrorLabel.Text = TALVENOR.Features.Localization.Resources.EnterOTPMsg;
                TOTPCodeErrorLabel.IsVisible = true;
                result= false;
            }
            else if(!Regex.Match(authentcationCodeEntry.Text, Otppattern).Success)
            {
                TOTPCodeErrorLabel.Text = TALVENOR.Features.Localization.Resources.OTPValidationMsg;
                TOTPCodeErrorLabel.IsVisible = true;
                result = false;
            }
            return result;
        }

        public event EventHandler OnTextCopied;
        /// <summary>
        /// Async void so it can serve as a tap handler; an exception from the clipboard call is not
        /// caught here.
        /// </summary>
        private async void OnCopyToTPKeyTapped(object sender, EventArgs e)
        {
            await Clipboard.SetTextAsync(TOTPKey.Text);

            // The copy notification is raised only if the clipboard reports text after the set
            // completes.
            if (Clipboard.HasText)
            {
                _ = Clipboard.GetTextAsync();
                OnTextCopied?.Invoke(sender, e);
            }
        }
        public event EventHandler<FilterItemArgs> OnCountryilterTapped;
        /// <summary>
        /// The sender and args are forwarded unchanged; the host handles the choice and sends the
        /// selection back through Country.
        /// </summary>
        private void CountryFilter_FilterSelectedTapped(object sender, FilterItemArgs e)
        {
            OnCountryilterTapped?.Invoke(sender, e);
        }


    }
}
