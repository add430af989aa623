/*
 * Builds the login screen in code: page-level styles, then a scroll view over a six-row grid. Row
 * 2 stacks four panels in the same cell: the username/password grid, the device-registration
 * template, the SMS code grid and the authenticator code grid. Only the credentials panel starts
 * visible. Helpers below fetch application resources and translated text.
 */
using TALVENOR.Behaviors;
using TALVENOR.Controls;
using TALVENOR.Framework;
using TALVENOR.Models;
using TALVENOR.Features.PingOneMFA.Template;
using Autofac;
using Microsoft.AppCenter.Crashes;
using Rg.Plugins.Popup.Extensions;

using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TranslateExtension = TALVENOR.Features.Localization.TranslateExtension;

namespace TALVENOR.Features.Login
{
    public partial class LoginPage : ContentBasePage
    {
        /// <summary>
        /// Every field here is set in InitializeComponent and is null until it runs.
        /// </summary>
        private LoginPage LoginPageName;
        private InternetStatusLayout InternetStatusLayoutName;
        private Image AppLogo;
        private Grid LoginGridName;
        private LineEntry UserNameEntry;
        private Label UserNameErrorLabel;
        private ShowPasswordTriggerAction ShowPasswordActualTrigger;
        private LineEntry PasswordEntry;
        private Label PasswordErrorLabel;
        private Button SignInButton;
        private Button BiometricSignInButton;
        private RegisterDeviceTemplate RegisterDeviceTemplate;
        private Grid VerifyOTPGridName;
        private Label SMSInfoLabel;
        private AutoFillControl OTPEntry;
        private Label OTPErrorLabel;
        private Button VerifyOTPButton;
        private Label OTPAttemptLabel;
        private Button ResentOTPButton;
        private Grid VerifyTOTPGridName;
        private Label TOTPInfoLabel;
        private LineEntry TOTPEntry;
        private Label TOTPErrorLabel;
        private Button VerifyTOTPButton;
        private Label TOTPAttemptLabel;
        private ActivityStatusGrid ActivityStatusGridName;
        private Button ForgotPasswordButton;
        private Image PartnerLogo;
        /// <summary>
        /// Never given a row, so it shares row 0 with the status layout, hidden.
        /// </summary>
        private Label TestLabel;

        /// <summary>
        /// The local styles are built first because children use them directly. Only Android and
        /// iOS get grid padding. The password's masking is bound to the trigger action, which the
        /// eye button's Clicked trigger runs.
        /// </summary>
        private void InitializeComponent()
        {
            LoginPageName = this;

            var appLogoStyle = new Style(typeof(Image))
            {
                Setters =
                {
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0) },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand }
                }
            };

            var errorLabelStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = FindApplicationResource<object>("QUATEZORed") }
                }
            };

            var partnerLogoStyle = new Style(typeof(Image))
            {
                Setters =
                {
                    new Setter { Property = View.MarginProperty, Value = new Thickness(0) },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.End }
                }
            };

            var forgotPasswordButtonStyle = new Style(typeof(Button))
            {
                Setters =
                {
                    new Setter { Property = Button.FontSizeProperty, Value = 15d },
                    new Setter { Property = Button.TextColorProperty, Value = FindApplicationResource<object>("QUATEZOWhite") },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Start },
                    new Setter { Property = Button.FontFamilyProperty, Value = FindApplicationResource<object>("RobotoRegular") },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindApplicationResource<object>("Transparent") }
                }
            };

            var infoMsgStyle = new Style(typeof(Label))
            {
                Setters =
                {
                    new Setter { Property = Label.FontSizeProperty, Value = 15d },
                    new Setter { Property = Label.TextColorProperty, Value = FindApplicationResource<object>("QUATEZOWhite") },
                    new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Start },
                    new Setter { Property = Label.FontFamilyProperty, Value = FindApplicationResource<object>("RobotoRegular") },
                    new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindApplicationResource<object>("Transparent") }
                }
            };

            Resources = new ResourceDictionary
            {
                { "AppLogoStyle", appLogoStyle },
                { "ErrorLabelStyle", errorLabelStyle },
                { "PartnerLogoStyle", partnerLogoStyle },
                { "ForgotPasswordButtonStyle", forgotPasswordButtonStyle },
                { "InfoMsgStyle", infoMsgStyle }
            };

            BackgroundColor = FindApplicationResource<Color>("QUATEZOOfficialBlue");
            NavigationPage.SetHasNavigationBar(this, false);

            var loginEntryStyle = FindApplicationResource<Style>("LoginEntryStyle");
            var loginButtonsStyle = FindApplicationResource<Style>("LoginButtonsStyle");

            var mainGrid = new Grid
            {
                ColumnSpacing = 0,
                RowDefinitions = CreateRows(GridLength.Auto, new GridLength(200), GridLength.Auto, GridLength.Auto, GridLength.Star, GridLength.Auto),
                RowSpacing = 16,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    mainGrid.Padding = new Thickness(32, 16);
                    break;
                case Device.iOS:
                    mainGrid.Padding = new Thickness(32, 40);
                    break;
            }

            InternetStatusLayoutName = new InternetStatusLayout
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Center
            };
            InternetStatusLayoutName.SetValue(InternetStatusLayout.NoInternetProperty, false);
            InternetStatusLayoutName.SetValue(InternetStatusLayout.NoInternetWithTryAgainProperty, false);
            Grid.SetRow(InternetStatusLayoutName, 0);
            mainGrid.Children.Add(InternetStatusLayoutName);

            AppLogo = new Image
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 150,
                Source = "TALVENORLogoMain",
                Style = appLogoStyle,
                WidthRequest = 200
            };
            Grid.SetRow(AppLogo, 1);
            mainGrid.Children.Add(AppLogo);

            LoginGridName = new Grid
            {
                ColumnSpacing = 0,
                RowDefinitions = CreateRows(GridLength.Auto, GridLength.Auto, GridLength.Auto, GridLength.Auto, GridLength.Auto, GridLength.Auto),
                RowSpacing = 16
            };
            Grid.SetRow(LoginGridName, 2);

            UserNameEntry = new LineEntry
            {
                Placeholder = Translate("Username"),
                Style = loginEntryStyle,
                TextColor = Color.White,
                PlaceholderColor = Color.White
            };
            UserNameEntry.TextChanged += OnUserNameTextChanged;
            Grid.SetRow(UserNameEntry, 0);
            LoginGridName.Children.Add(UserNameEntry);

            UserNameErrorLabel = new Label
            {
                IsVisible = false,
                Style = errorLabelStyle
            };
            Grid.SetRow(UserNameErrorLabel, 1);
            LoginGridName.Children.Add(UserNameErrorLabel);

            var passwordGrid = new Grid();
            Grid.SetRow(passwordGrid, 2);

            ShowPasswordActualTrigger = new ShowPasswordTriggerAction();

            PasswordEntry = new LineEntry
            {
                Placeholder = Translate("Password"),
                Style = loginEntryStyle,
                TextColor = Color.White,
                PlaceholderColor = Color.White
            };
            PasswordEntry.SetBinding(Entry.IsPasswordProperty, new Binding("HidePassword", source: ShowPasswordActualTrigger));
            PasswordEntry.TextChanged += OnPasswordTextChanged;
            passwordGrid.Children.Add(PasswordEntry);

            var showPasswordButton = new ImageButton
            {
                Margin = new Thickness(0, 0, 0, 1),
                BackgroundColor = Color.Transparent,
                HeightRequest = 24,
                HorizontalOptions = LayoutOptions.End,
                Source = FindApplicationResource<ImageSource>("HidePasswordIcon"),
                WidthRequest = 20
            };
            showPasswordButton.Triggers.Add(new EventTrigger
            {
                Event = "Clicked",
                Actions = { ShowPasswordActualTrigger }
            });
            passwordGrid.Children.Add(showPasswordButton);
            LoginGridName.Children.Add(passwordGrid);

            PasswordErrorLabel = new Label
            {
                IsVisible = false,
                Style = errorLabelStyle
            };
            Grid.SetRow(PasswordErrorLabel, 3);
            LoginGridName.Children.Add(PasswordErrorLabel);

            SignInButton = new Button
            {
                Style = loginButtonsStyle,
                Text = Translate("SignInButtonText", FindApplicationResource<IValueConverter>("ToUpperConverter")),
                TextColor = Color.White
            };
            SignInButton.Clicked += OnSignInClicked;
            Grid.SetRow(SignInButton, 4);
            LoginGridName.Children.Add(SignInButton);

            BiometricSignInButton = new Button
            {
                Style = forgotPasswordButtonStyle
            };
            BiometricSignInButton.Clicked += OnBiometricSignInClicked;
            BiometricSignInButton.SetBinding(Button.TextProperty, "BiometricSignInLabel");
            Grid.SetRow(BiometricSignInButton, 5);
            LoginGridName.Children.Add(BiometricSignInButton);

            mainGrid.Children.Add(LoginGridName);

            RegisterDeviceTemplate = new RegisterDeviceTemplate
            {
                HasDarkTheme = true,
                IsVisible = false,
                ShowInfoMsg = false
            };
            RegisterDeviceTemplate.OnCountryilterTapped += RegisterDeviceTemplate_OnCountryilterTapped;
            RegisterDeviceTemplate.OnDeviceTypeChanged += OnRegisterDeviceTypeChanged;
            RegisterDeviceTemplate.OnRegisterDeviceClicked += RegisterDeviceClicked;
            RegisterDeviceTemplate.OnTOTPRegisterDeviceClicked += ActivateTOTPDeviceClicked;
            RegisterDeviceTemplate.OnTextCopied += RegisterDeviceTemplate_OnTextCopied;
            Grid.SetRow(RegisterDeviceTemplate, 2);
            mainGrid.Children.Add(RegisterDeviceTemplate);

            VerifyOTPGridName = new Grid
            {
                ColumnSpacing = 0,
                IsVisible = false,
                RowDefinitions = CreateRows(GridLength.Auto, GridLength.Auto, GridLength.Auto, GridLength.Auto, GridLength.Auto, GridLength.Auto),
                RowSpacing = 16
            };
            Grid.SetRow(VerifyOTPGridName, 2);

            SMSInfoLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                LineHeight = 1.2,
                Style = infoMsgStyle
            };
            Grid.SetRow(SMSInfoLabel, 0);
            VerifyOTPGridName.Children.Add(SMSInfoLabel);

            OTPEntry = new AutoFillControl
            {
                HorizontalOptions = LayoutOptions.Center,
                Keyboard = Keyboard.Numeric,
                Style = loginEntryStyle
            };
            OTPEntry.SetValue(Entry.HorizontalTextAlignmentProperty, TextAlignment.Center);
            OTPEntry.SetValue(Entry.PlaceholderProperty, " __  __  __  __  __  __ ");
            OTPEntry.TextChanged += OnOtpEntryChanged;
            Grid.SetRow(OTPEntry, 1);
            VerifyOTPGridName.Children.Add(OTPEntry);

            OTPErrorLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                IsVisible = false,
                Style = errorLabelStyle
            };
            Grid.SetRow(OTPErrorLabel, 2);
            VerifyOTPGridName.Children.Add(OTPErrorLabel);

            VerifyOTPButton = new Button
            {
                Style = loginButtonsStyle,
                Text = "VALIDATE"
            };
            VerifyOTPButton.Clicked += OnVertifyOTPClicked;
            Grid.SetRow(VerifyOTPButton, 3);
            VerifyOTPGridName.Children.Add(VerifyOTPButton);

            OTPAttemptLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                LineHeight = 1.2,
                Style = infoMsgStyle
            };
            Grid.SetRow(OTPAttemptLabel, 4);
            VerifyOTPGridName.Children.Add(OTPAttemptLabel);

            ResentOTPButton = new Button
            {
                Style = forgotPasswordButtonStyle
            };
            ResentOTPButton.Clicked += OnResentOTPClicked;
            Grid.SetRow(ResentOTPButton, 5);
            VerifyOTPGridName.Children.Add(ResentOTPButton);

            mainGrid.Children.Add(VerifyOTPGridName);

            VerifyTOTPGridName = new Grid
            {
                ColumnSpacing = 0,
                IsVisible = false,
                RowDefinitions = CreateRows(GridLength.Auto, GridLength.Auto, GridLength.Auto, GridLength.Auto, GridLength.Auto),
                RowSpacing = 16
            };
            Grid.SetRow(VerifyTOTPGridName, 2);

            TOTPInfoLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                LineHeight = 1.2,
                Style = infoMsgStyle
            };
            Grid.SetRow(TOTPInfoLabel, 0);
            VerifyTOTPGridName.Children.Add(TOTPInfoLabel);

            TOTPEntry = new LineEntry
            {
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Keyboard = Keyboard.Numeric,
                Placeholder = "Enter the authenicaton code",
                Style = loginEntryStyle,
                TextColor = Color.White
            };
            Grid.SetRow(TOTPEntry, 1);
            VerifyTOTPGridName.Children.Add(TOTPEntry);

            TOTPErrorLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                IsVisible = false,
                Style = errorLabelStyle
            };
            Grid.SetRow(TOTPErrorLabel, 2);
            VerifyTOTPGridName.Children.Add(TOTPErrorLabel);

            VerifyTOTPButton = new Button
            {
                Style = loginButtonsStyle,
                Text = "SUBMIT"
            };
            VerifyTOTPButton.Clicked += OnVertifyTOTPClicked;
            Grid.SetRow(VerifyTOTPButton, 3);
            VerifyTOTPGridName.Children.Add(VerifyTOTPButton);

            TOTPAttemptLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Center,
                LineHeight = 1.2,
                Style = infoMsgStyle
            };
            Grid.SetRow(TOTPAttemptLabel, 4);
            VerifyTOTPGridName.Children.Add(TOTPAttemptLabel);

            mainGrid.Children.Add(VerifyTOTPGridName);

            ActivityStatusGridName = new ActivityStatusGrid
            {
                HorizontalOptions = LayoutOptions.Center
            };
            ActivityStatusGridName.SetValue(ActivityStatusGrid.BusyColorProperty, Color.White);
            ActivityStatusGridName.MessageColor = FindApplicationResource<Color>("QUATEZORed");
            ActivityStatusGridName.RetryTapped += OnRetryTapped;
            Grid.SetRow(ActivityStatusGridName, 3);
            mainGrid.Children.Add(ActivityStatusGridName);

            ForgotPasswordButton = new Button
            {
                Style = forgotPasswordButtonStyle,
                Text = Translate("ForgotPasswordButtonText")
            };
            ForgotPasswordButton.Clicked += OnForgotPasswordClicked;
            Grid.SetRow(ForgotPasswordButton, 4);
            mainGrid.Children.Add(ForgotPasswordButton);

            PartnerLogo = new Image
            {
                Margin = new Thickness(0, 0, 0, 16),
                Aspect = Aspect.AspectFill,
                HeightRequest = 15,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Source = "PartnerIcon",
                Style = partnerLogoStyle
            };
            Grid.SetRow(PartnerLogo, 5);
            mainGrid.Children.Add(PartnerLogo);

            TestLabel = new Label
            {
                IsVisible = false,
                Text = "TEST",
                TextColor = Color.White
            };
            mainGrid.Children.Add(TestLabel);

            Content = new ScrollView
            {
                Content = mainGrid
            };
        }

        /// <summary>
        /// Row index equals argument position: the call (Auto, 200, Auto) puts the logo row at
        /// index 1.
        /// </summary>
        private static RowDefinitionCollection CreateRows(params GridLength[] heights)
        {
            var rows = new RowDefinitionCollection();
            foreach (var height in heights)
            {
                rows.Add(new RowDefinition { Height = height });
            }
            return rows;
        }

        /// <summary>
        /// Returns default(T), such as null for a Style, when there is no application, the key is
        /// absent or the value is not a T.
        /// </summary>
        private static T FindApplicationResource<T>(string key)
        {
            object value = null;
            if (Application.Current?.Resources != null
                && Application.Current.Resources.TryGetValue(key, out value)
                && value is T typed)
            {
                return typed;
            }
            return default(T);
        }

        /// <summary>
        /// The converter is attached only when one is given.
        /// </summary>
        private static string Translate(string key, IValueConverter converter = null)
        {
            var extension = new TranslateExtension { Text = key };
            if (converter != null)
            {
                extension.Converter = converter;
            }
            return (string)extension.ProvideValue(null);
        }
    }
}
