/*
 * Builds the prize-money bank details form in code. InitializeComponent creates a two-column main
 * grid of twenty auto-height rows and places each card, heading, frame and button in it through
 * AddToMainGrid, keeping references in the fields for the rest of the partial class. Text comes
 * from Translate, and styles and colours come from application-level resources through
 * StaticResource, so those keys must exist before the view is built.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Localization;
using TALVENOR.Models;
using TALVENOR.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfilePrizeMoney.Templates
{
    public partial class PrizeMoneyBankDetailsTemplate : ContentView
    {
        /// <summary>
        /// Holds a reference to the view itself, assigned at the start of InitializeComponent.
        /// </summary>
        private PrizeMoneyBankDetailsTemplate PrizeMoneyBankDetailsName;
        private Grid mainGrid;
        private FilterControl filterControl;
        private Label NationalityErrorLabel;
        private PMPassportInfoFrame pmPassportInfoFrame;
        private LineEntry SocialSecurityName;
        private Label TaxIdSsnErrorLabel;
        private PerferredPaymentFrame perferredPaymentFrame;
        private ProfileAddressFrame profileMailAddressFrame;
        private ProfileAddressFrame ProfileTaxAddressFrame;
        private Label labelIsUSDBankEnabled;
        private BankInfoFrame USDBankInfoFrame;
        private Label labelIsEURBankEnabled;
        private BankInfoFrame EURBankInfoFrame;
        private ContactInfoFrame contactInfoFrame;
        private Button CancelBtnName;
        private Button SaveBtnName;
        private Button ContactQuatezoBtnName;

        /// <summary>
        /// mainGrid must be assigned before the first AddToMainGrid call. Row 0 stays empty and
        /// content fills rows 1 to 19. Cancel and Save share row 18, one in each star column, while
        /// every other view spans both columns.
        /// </summary>
        private void InitializeComponent()
        {
            Resources = new ResourceDictionary();
            PrizeMoneyBankDetailsName = this;

            var toUpperConverter = StaticResource<IValueConverter>("ToUpperConverter");

            var rootGrid = new Grid { Margin = new Thickness(0, 0, 0, -50) };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            mainGrid = new Grid
            {
                Margin = new Thickness(16, 0, 16, 0),
                Padding = new Thickness(0),
                ColumnSpacing = 0,
                RowSpacing = 16
            };
            Grid.SetRow(mainGrid, 0);
            for (int row = 0; row < 20; row++)
                mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var topMessage = new FormattedString();
            topMessage.Spans.Add(new Span { Text = Translate("BankDetailTopMsg1") });
            topMessage.Spans.Add(new Span { Text = Translate("BankDetailTopMsg2") });
            topMessage.Spans.Add(new Span { Text = Translate("BankDetailTopMsg3"), FontAttributes = FontAttributes.Bold });
            topMessage.Spans.Add(new Span { Text = Translate("BankDetailTopMsg4") });
            var topMessageLabel = new Label
            {
                LineBreakMode = LineBreakMode.WordWrap,
                Style = StaticResource<Style>("BlackLabelStyle"),
                FormattedText = topMessage
            };
            AddToMainGrid(topMessageLabel, 1, 0, 2);

            var nationalityGrid = CreateCardGrid(3);

            var nationalityLabel = CreateRequiredLabel("NationalityText");
            Grid.SetRow(nationalityLabel, 0);
            nationalityGrid.Children.Add(nationalityLabel);

            filterControl = new FilterControl
            {
                CustomFilterStyle = StaticResource<Style>("BlackLabelStyleForFilterControl")
            };
            filterControl.SetValue(FilterControl.TitleProperty, "Select Country");
            filterControl.FilterSelectedTapped += filterControl_FilterSelectedTapped;
            filterControl.SetValue(FilterControl.ListHeightProperty, 150);
            Grid.SetRow(filterControl, 1);
            Grid.SetColumn(filterControl, 0);
            nationalityGrid.Children.Add(filterControl);

            NationalityErrorLabel = new Label { TextColor = StaticResource<Color>("QUATEZORed") };
            Grid.SetRow(NationalityErrorLabel, 2);
            Grid.SetColumn(NationalityErrorLabel, 0);
            nationalityGrid.Children.Add(NationalityErrorLabel);

            var nationalityCard = CreateCard(nationalityGrid);
            nationalityCard.Margin = new Thickness(0);
            AddToMainGrid(nationalityCard, 2, 0, 2);

            AddToMainGrid(CreateHeading("PassportInfoText", "MidHeadinglabelStyle", null), 3, 0, 2);

            pmPassportInfoFrame = new PMPassportInfoFrame();
            AddToMainGrid(pmPassportInfoFrame, 4, 0, 2);

            var taxIdGrid = CreateCardGrid(2);

            var taxIdLabel = CreateRequiredLabel("SocialSecurityText");
            Grid.SetRow(taxIdLabel, 0);
            taxIdGrid.Children.Add(taxIdLabel);

            SocialSecurityName = new LineEntry
            {
                Placeholder = "",
                Style = StaticResource<Style>("EntryStyle")
            };
            SocialSecurityName.TextChanged += SocialSecurityName_TextChanged;
            Grid.SetRow(SocialSecurityName, 1);
            taxIdGrid.Children.Add(SocialSecurityName);

            TaxIdSsnErrorLabel = new Label { TextColor = StaticResource<Color>("QUATEZORed") };
            Grid.SetRow(TaxIdSsnErrorLabel, 2);
            Grid.SetColumn(TaxIdSsnErrorLabel, 0);
            taxIdGrid.Children.Add(TaxIdSsnErrorLabel);

            AddToMainGrid(CreateCard(taxIdGrid), 5, 0, 2);

            AddToMainGrid(CreateHeading("PreferredMethodText", "MidHeadinglabelStyle", toUpperConverter), 6, 0, 2);

            perferredPaymentFrame = new PerferredPaymentFrame();
            perferredPaymentFrame.EURFilterControlSelectedItem += perferredPaymentFrame_EURFilterControlSelectedItem;
            perferredPaymentFrame.USDFilterControlSelectedItem += perferredPaymentFrame_USDFilterControlSelectedItem;
            AddToMainGrid(perferredPaymentFrame, 7, 0, 2);

            AddToMainGrid(CreateHeading("PrizeMoneyMailingAddressText", "MidHeadinglabelStyle", toUpperConverter), 8, 0, 2);

            profileMailAddressFrame = new ProfileAddressFrame();
            profileMailAddressFrame.MailingAddressEvent += profileMailAddressFrame_MailingAddressEvent;
            profileMailAddressFrame.SetBinding(ProfileAddressFrame.SelectedCommandProperty, new Binding("."));
            AddToMainGrid(profileMailAddressFrame, 9, 0, 2);

            AddToMainGrid(CreateHeading("TaxResidenceAddressText", "MidHeadinglabelStyle", toUpperConverter), 10, 0, 2);

            ProfileTaxAddressFrame = new ProfileAddressFrame();
            ProfileTaxAddressFrame.MailingAddressEvent += profileTaxAddressFrame_MailingAddressEvent;
            ProfileTaxAddressFrame.SetBinding(ProfileAddressFrame.SelectedCommandProperty, new Binding("."));
            AddToMainGrid(ProfileTaxAddressFrame, 11, 0, 2);

            labelIsUSDBankEnabled = CreateHeading("BankInfoUsdText", "MidHeadinglabelStyle", toUpperConverter);
            AddToMainGrid(labelIsUSDBankEnabled, 12, 0, 2);

            USDBankInfoFrame = new BankInfoFrame();
            AddToMainGrid(USDBankInfoFrame, 13, 0, 2);

            labelIsEURBankEnabled = CreateHeading("BankInfoEURText", "MidHeadinglabelStyle", toUpperConverter);
            AddToMainGrid(labelIsEURBankEnabled, 14, 0, 2);

            EURBankInfoFrame = new BankInfoFrame();
            AddToMainGrid(EURBankInfoFrame, 15, 0, 2);

            var contactHeading = CreateHeading("PMContactInfoText", "MediumHeadlineCondensed", toUpperConverter);
            contactHeading.Margin = new Thickness(0);
            AddToMainGrid(contactHeading, 16, 0, 2);

            contactInfoFrame = new ContactInfoFrame { Margin = new Thickness(0) };
            AddToMainGrid(contactInfoFrame, 17, 0, 2);

            CancelBtnName = CreateButton("CancelBtnText", toUpperConverter);
            CancelBtnName.Clicked += CancelBtnName_Clicked;
            AddToMainGrid(CancelBtnName, 18, 0, 1);

            SaveBtnName = CreateButton("SaveBtnText", toUpperConverter);
            SaveBtnName.Clicked += SaveBtnName_Clicked;
            AddToMainGrid(SaveBtnName, 18, 1, 1);

            ContactQuatezoBtnName = CreateButton("ContactQuatezoBtnText", toUpperConverter);
            ContactQuatezoBtnName.Clicked += ContactQuatezoBtnName_Clicked;
            ContactQuatezoBtnName.WidthRequest = 230;
            AddToMainGrid(ContactQuatezoBtnName, 19, 0, 2);

            rootGrid.Children.Add(mainGrid);
            Content = rootGrid;
        }

        private void AddToMainGrid(View view, int row, int column, int columnSpan)
        {
            // The attached row and column values are set before the view is added; a span of 2
            // lets a view cross both star columns.
            Grid.SetRow(view, row);
            Grid.SetColumn(view, column);
            Grid.SetColumnSpan(view, columnSpan);
            mainGrid.Children.Add(view);
        }

        private static T StaticResource<T>(string key)
        {
            // Throws if the value stored under the key is not of type T.
            return (T)Application.Current.Resources[key];
        }

        private static string Translate(string key, IValueConverter converter = null)
        {
            var extension = new TranslateExtension { Text = key, Converter = converter };
            // The string is resolved once with no service provider, so each label keeps the text
            // it had when the form was built.
            return (string)extension.ProvideValue(null);
        }

        private static Grid CreateCardGrid(int rowCount)
        {
            var grid = new Grid
            {
                RowSpacing = 5,
                Style = StaticResource<Style>("GridBaseStyle")
            };
            for (int row = 0; row < rowCount; row++)
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            return grid;
        }

        private static CardFrame CreateCard(Grid content)
        {
            var card = new CardFrame
            {
                Padding = new Thickness(8, 16),
                Style = StaticResource<Style>("CardFrameStyle"),
                Content = content
            };
            // Unlike the fixed styles, a dynamic resource lets the card background follow later
            // changes to SecondaryListColor.
            card.SetDynamicResource(VisualElement.BackgroundColorProperty, "SecondaryListColor");
            return card;
        }

        private static Label CreateRequiredLabel(string textKey)
        {
            var text = new FormattedString();
            text.Spans.Add(new Span { Style = StaticResource<Style>("BlackNote"), Text = Translate(textKey) });
            // The red asterisk span marks the field as required.
            text.Spans.Add(new Span { Style = StaticResource<Style>("RedLabelStayle"), Text = "*" });
            return new Label { FormattedText = text };
        }

        private static Label CreateHeading(string textKey, string styleKey, IValueConverter converter)
        {
            return new Label
            {
                Style = StaticResource<Style>(styleKey),
                Text = Translate(textKey, converter)
            };
        }

        private static Button CreateButton(string textKey, IValueConverter converter)
        {
            return new Button
            {
                Style = StaticResource<Style>("BankDetailsButtonStyle"),
                Text = Translate(textKey, converter)
            };
        }
    }
}
