/*
 * Builds the bank-details card in code as a single-column grid of 19 auto-height rows. Each field
 * gets a caption, an entry and an error label. Every caption except additional info ends in a red
 * asterisk. All bindings use the frame itself as their source, so paths like "BankName.Value"
 * resolve against the frame's own properties.
 */
using System;
using TALVENOR.Controls;
using TALVENOR.Features.Localization;
using TALVENOR.Features.ProfilePrizeMoney.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfilePrizeMoney.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BankInfoFrame : CardFrame
    {
        /// <summary>
        /// Must be set to the frame before any Bind call, since Bind passes it as the binding
        /// source.
        /// </summary>
        private BankInfoFrame BankInfoName;
        private LineEntry xBankName;
        private Label BankNameErrorLabel;
        private LineEntry CityAndCountryName;
        private Label CityAndCountryErrorLabel;
        private LineEntry AccountNumberName;
        private Label AccountNumberErrorLabel;
        private LineEntry SwiftCodeName;
        private Label SwiftCodeErrorLabel;
        private LineEntry AccountHolderName;
        private Label NameOnAccountErrorLabel;
        private LineEntry AdditionalInfoName;
        private Label AdditionalInfoErrorLabel;

        private void InitializeComponent()
        {
            BankInfoName = this;

            Padding = new Thickness(8d, 16d);
            SetDynamicResource(VisualElement.BackgroundColorProperty, "SecondaryListColor");
            Style = GetResource<Style>("CardFrameStyle");

            var grid = new Grid();
            for (int row = 0; row < 19; row++)
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            grid.Children.Add(CreateRequiredCaption(CreateCaptionSpan("BankNameText")), 0, 0);
            xBankName = CreateEntry("BankName.Value");
            grid.Children.Add(xBankName, 0, 1);
            BankNameErrorLabel = CreateErrorLabel("BankName");
            grid.Children.Add(BankNameErrorLabel, 0, 3);

            grid.Children.Add(CreateRequiredCaption(CreateCaptionSpan("CityAndCountryText")), 0, 4);
            CityAndCountryName = CreateEntry("CityAndCountry.Value");
            grid.Children.Add(CityAndCountryName, 0, 5);
            CityAndCountryErrorLabel = CreateErrorLabel("CityAndCountry");
            grid.Children.Add(CityAndCountryErrorLabel, 0, 6);

            grid.Children.Add(CreateRequiredCaption(CreateCaptionSpan("AccountNumberText")), 0, 7);
            AccountNumberName = CreateEntry("AccountNumber.Value");
            grid.Children.Add(AccountNumberName, 0, 8);
            AccountNumberErrorLabel = CreateErrorLabel("AccountNumber");
            grid.Children.Add(AccountNumberErrorLabel, 0, 9);

            var swiftCaptionSpan = new Span { Style = GetResource<Style>("BlackNote") };
            swiftCaptionSpan.SetBinding(Span.TextProperty, Bind("SwiftCodeLabel.Value"));
            grid.Children.Add(CreateRequiredCaption(swiftCaptionSpan), 0, 10);
            SwiftCodeName = CreateEntry("SwiftCode.Value");
            grid.Children.Add(SwiftCodeName, 0, 11);
            SwiftCodeErrorLabel = CreateErrorLabel("SwiftCode");
            grid.Children.Add(SwiftCodeErrorLabel, 0, 12);

            grid.Children.Add(CreateRequiredCaption(CreateCaptionSpan("NameOnAccountText")), 0, 13);
            AccountHolderName = CreateEntry("AccountHolder.Value");
            grid.Children.Add(AccountHolderName, 0, 14);
            NameOnAccountErrorLabel = CreateErrorLabel("AccountHolder");
            grid.Children.Add(NameOnAccountErrorLabel, 0, 15);

            var additionalInfoCaption = new Label
            {
                Style = GetResource<Style>("BlackLabelStyleForFilterControl"),
                Text = Translate("AdditionalInfoText")
            };
            grid.Children.Add(additionalInfoCaption, 0, 16);
            AdditionalInfoName = CreateEntry("AdditionalInfo.Value");
            grid.Children.Add(AdditionalInfoName, 0, 17);
            AdditionalInfoErrorLabel = CreateErrorLabel("AdditionalInfo");
            grid.Children.Add(AdditionalInfoErrorLabel, 0, 18);

            Content = grid;
        }

        private Span CreateCaptionSpan(string textKey)
        {
            return new Span
            {
                Style = GetResource<Style>("BlackNote"),
                Text = Translate(textKey)
            };
        }

        /// <summary>
        /// Appends a red "*" span after the given caption to mark the field as required.
        /// </summary>
        private Label CreateRequiredCaption(Span captionSpan)
        {
            var formattedText = new FormattedString();
            formattedText.Spans.Add(captionSpan);
            formattedText.Spans.Add(new Span
            {
                Style = GetResource<Style>("RedLabelStayle"),
                Text = "*"
            });
            return new Label { FormattedText = formattedText };
        }

        private LineEntry CreateEntry(string valuePath)
        {
            var entry = new LineEntry();
            // Entries are enabled only while HasBankInfoEditable is true; Entry.Text binds two-way
            // by default.
            entry.SetBinding(VisualElement.IsEnabledProperty, Bind("HasBankInfoEditable"));
            entry.Style = GetResource<Style>("EntryStyle");
            entry.SetBinding(Entry.TextProperty, Bind(valuePath));
            return entry;
        }

        private Label CreateErrorLabel(string fieldName)
        {
            var label = new Label();
            // The label is visible only when the field's IsValid is false; for example,
            // "SwiftCode" binds SwiftCode.IsValid and SwiftCode.ErrorMessage.
            label.SetBinding(VisualElement.IsVisibleProperty,
                Bind(fieldName + ".IsValid", GetResource<IValueConverter>("InverseBoolConverter")));
            label.SetBinding(Label.TextProperty, Bind(fieldName + ".ErrorMessage"));
            label.TextColor = GetResource<Color>("QUATEZORed");
            return label;
        }

        private Binding Bind(string path, IValueConverter converter = null)
        {
            return new Binding(path, converter: converter, source: BankInfoName);
        }

        private static T GetResource<T>(string key)
        {
            // The cast throws if the resource holds a different type.
            return (T)Application.Current.Resources[key];
        }

        private static string Translate(string key)
        {
            // Resolved once at build time; the caption text is not updated afterwards.
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }
    }
}
