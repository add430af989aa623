/*
 * Builds the protected ranking page in code. It creates styles in the page resources, a shell
 * header with a back button, and a scrolling grid. The grid holds a separator, an activity
 * indicator, and three panels stacked in row 2: not applied, applied and approved. Each panel
 * starts hidden and gets a "States" group that sets its visibility. Named elements are registered
 * in the page's name scope and copied into fields for the rest of the class.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Localization;
using TALVENOR.Framework;
using TALVENOR.Templates.NavBars;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Ranking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProtectedRankingPage : ContentBasePage
    {
        private ProtectedRankingPage ProtectedRankingPageName;
        private ShellHeaderTemplate ShellHeaderTemplateName;
        private ActivityStatusGrid ActivityIndicator;
        private Grid PRNotAppliedView;
        private Button ApplyBtn;
        private Grid PRAppliedView;
        private Image CheckIcon;
        private Label PRAppliedLabel;
        private Grid PRApprovedView;
        /// <summary>
        /// Empty red-styled spans placed after the localized captions in the approved panel's
        /// labels.
        /// </summary>
        private Span SinglesRankDisplaySpan;
        private Span DoublesRankDisplaySpan;
        private Span EligibleDateSpan;
        private Span ExpirationDateSpan;
        private Span SinglesRankingRemainingDisplaySpan;
        private Span DoublesRankingRemainingDisplaySpan;
        private PRTournamentsFrame PRTournamentsFrame;

        /// <summary>
        /// The styles are passed to controls as local variables. Names are registered only after
        /// the whole tree has been built.
        /// </summary>
        private void InitializeComponent()
        {
            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);

            void Register(string name, Element element)
            {
                nameScope.RegisterName(name, element);
                if (element.StyleId == null)
                {
                    element.StyleId = name;
                }
            }

            var resources = new ResourceDictionary();
            Resources = resources;

            var applyButtonStyle = new Style(typeof(Button));
            applyButtonStyle.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0) });
            applyButtonStyle.Setters.Add(new Setter { Property = Button.BorderColorProperty, Value = new DynamicResource("PrimaryTextColor") });
            applyButtonStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Center });
            applyButtonStyle.Setters.Add(new Setter { Property = View.VerticalOptionsProperty, Value = LayoutOptions.Center });
            applyButtonStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 50d });
            applyButtonStyle.Setters.Add(new Setter { Property = VisualElement.WidthRequestProperty, Value = 198d });
            applyButtonStyle.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = 18d });
            applyButtonStyle.Setters.Add(new Setter { Property = Button.FontFamilyProperty, Value = FindStaticResource("RobotoCondensedBold") });
            applyButtonStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = new DynamicResource("PrimaryTextColor") });
            applyButtonStyle.Setters.Add(new Setter { Property = Button.CornerRadiusProperty, Value = 24 });
            applyButtonStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0) });
            applyButtonStyle.Setters.Add(new Setter { Property = Button.BorderWidthProperty, Value = 1d });
            applyButtonStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindStaticResource("Transparent") });
            resources.Add("ApplyButtonStyle", applyButtonStyle);

            var redLabelStyle = new Style(typeof(Span));
            redLabelStyle.Setters.Add(new Setter { Property = Span.FontFamilyProperty, Value = FindStaticResource("RobotoBold") });
            redLabelStyle.Setters.Add(new Setter { Property = Span.ForegroundColorProperty, Value = FindStaticResource("QUATEZORed") });
            resources.Add("RedLabelStyle", redLabelStyle);

            var blackBoldLabelStyle = new Style(typeof(Span));
            blackBoldLabelStyle.Setters.Add(new Setter { Property = Span.FontFamilyProperty, Value = FindStaticResource("RobotoBold") });
            blackBoldLabelStyle.Setters.Add(new Setter { Property = Span.ForegroundColorProperty, Value = new DynamicResource("PrimaryTextColor") });
            blackBoldLabelStyle.Setters.Add(new Setter { Property = Span.TextDecorationsProperty, Value = TextDecorations.Underline });
            resources.Add("BlackBoldLabelStyle", blackBoldLabelStyle);

            var notUnderLineLabelStyle = new Style(typeof(Span));
            notUnderLineLabelStyle.Setters.Add(new Setter { Property = Span.FontFamilyProperty, Value = FindStaticResource("RobotoBold") });
            notUnderLineLabelStyle.Setters.Add(new Setter { Property = Span.ForegroundColorProperty, Value = new DynamicResource("PrimaryTextColor") });
            resources.Add("NotUnderLineLabelStyle", notUnderLineLabelStyle);

            var mainLabelStyle = new Style(typeof(Label));
            mainLabelStyle.Setters.Add(new Setter { Property = Label.FontFamilyProperty, Value = FindStaticResource("RobotoRegular") });
            mainLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = new DynamicResource("SecondaryTextColor") });
            resources.Add("MainLabelStyle", mainLabelStyle);

            Padding = new Thickness(0);
            SetDynamicResource(VisualElement.BackgroundColorProperty, "PageBackgroundColor");
            Xamarin.Forms.Shell.SetNavBarHasShadow(this, false);

            var headerTemplate = new ShellHeaderTemplate();
            headerTemplate.HasBackButton = true;
            headerTemplate.HeaderText = Translate("ProtectedRankingTitle", FindStaticResource("ToUpperConverter") as IValueConverter);
            Xamarin.Forms.Shell.SetTitleView(this, headerTemplate);

            var contentGrid = new Grid();
            contentGrid.Margin = new Thickness(16, 0);
            contentGrid.Style = (Style)FindStaticResource("GridBaseStyle");
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            contentGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(64) });

            var separator = new Line
            {
                Margin = new Thickness(-16, 0),
                Stroke = new SolidColorBrush(Color.FromHex("#CCCCCC")),
                X1 = 0,
                X2 = 500,
                Y1 = 0,
                Y2 = 0
            };
            Grid.SetRow(separator, 0);
            contentGrid.Children.Add(separator);

            var activityIndicator = new ActivityStatusGrid();
            Grid.SetRow(activityIndicator, 1);
            activityIndicator.Margin = new Thickness(0);
            activityIndicator.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(0, 16, 0, 0));
            activityIndicator.HorizontalOptions = LayoutOptions.Center;
            activityIndicator.MessageColor = (Color)FindStaticResource("QUATEZORed");
            activityIndicator.RetryTapped += OnRetryTapped;
            activityIndicator.VerticalOptions = LayoutOptions.Center;
            contentGrid.Children.Add(activityIndicator);

            // Not applied yet
            var notAppliedView = new Grid();
            Grid.SetRow(notAppliedView, 2);
            notAppliedView.IsVisible = false;
            notAppliedView.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            notAppliedView.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            notAppliedView.Style = (Style)FindStaticResource("GridBaseStyle");
            AddVisibilityStates(notAppliedView, ("CanApply", true), ("Applied", false));

            var notAppliedLabel = new Label
            {
                Margin = new Thickness(0),
                LineBreakMode = LineBreakMode.WordWrap,
                Style = mainLabelStyle
            };
            Grid.SetRow(notAppliedLabel, 0);
            notAppliedLabel.FormattedText = new FormattedString
            {
                Spans =
                {
                    new Span { Text = Translate("PRNotAppliedMsg1") },
                    new Span { Style = blackBoldLabelStyle, Text = Translate("PRNotAppliedMsg2") },
                    new Span { Text = Translate("PRNotAppliedMsg3") },
                    new Span { Text = "\n\n\n" },
                    new Span { Text = Translate("PRNotAppliedMsg4") },
                    new Span { Style = blackBoldLabelStyle, Text = Translate("PRNotAppliedMsg5") },
                    new Span { Text = Translate("PRNotAppliedMsg6") },
                    new Span { Text = "\n\n" },
                    new Span { Text = Translate("PRNotAppliedMsg7") },
                    new Span { Text = "\n\n\n" },
                    new Span { Text = Translate("PRNotAppliedMsg8") }
                }
            };
            notAppliedView.Children.Add(notAppliedLabel);

            var applyButton = new Button();
            Grid.SetRow(applyButton, 1);
            applyButton.Margin = new Thickness(0, 15, 0, 0);
            applyButton.Clicked += OnApply_Clicked;
            applyButton.Style = applyButtonStyle;
            applyButton.Text = Translate("ApplyText", FindStaticResource("ToUpperConverter") as IValueConverter);
            notAppliedView.Children.Add(applyButton);
            contentGrid.Children.Add(notAppliedView);

            // Request submitted
            var appliedView = new Grid();
            Grid.SetRow(appliedView, 2);
            appliedView.IsVisible = false;
            appliedView.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            appliedView.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            appliedView.Style = (Style)FindStaticResource("GridBaseStyle");
            AddVisibilityStates(appliedView, ("Applied", true), ("Approved", false));

            var checkIcon = new Image
            {
                HeightRequest = 45,
                HorizontalOptions = LayoutOptions.Center,
                Source = ImageSource.FromFile("CircleCheck"),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 45
            };
            Grid.SetRow(checkIcon, 0);
            appliedView.Children.Add(checkIcon);

            var appliedLabel = new Label
            {
                Margin = new Thickness(0),
                LineBreakMode = LineBreakMode.WordWrap,
                Style = mainLabelStyle
            };
            Grid.SetRow(appliedLabel, 1);
            appliedLabel.Text = Translate("PRRequestSubmittedMsg");
            appliedView.Children.Add(appliedLabel);
            contentGrid.Children.Add(appliedView);

            // Approved
            var approvedView = new Grid();
            Grid.SetRow(approvedView, 2);
            approvedView.Padding = new Thickness(0);
            approvedView.ColumnSpacing = 0;
            approvedView.IsVisible = false;
            for (int i = 0; i < 9; i++)
            {
                approvedView.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            approvedView.RowSpacing = 20;
            approvedView.Style = (Style)FindStaticResource("GridBaseStyle");
            AddVisibilityStates(approvedView, ("Approved", true));

            var singlesRankDisplaySpan = new Span { Style = redLabelStyle };
            var singlesRankLabel = CreateApprovedLabel(0, mainLabelStyle);
            singlesRankLabel.FormattedText = new FormattedString
            {
                Spans =
                {
                    new Span { Text = Translate("SinglesText") },
                    new Span { Text = " : " },
                    singlesRankDisplaySpan
                }
            };
            approvedView.Children.Add(singlesRankLabel);

            var doublesRankDisplaySpan = new Span { Style = redLabelStyle };
            var doublesRankLabel = CreateApprovedLabel(1, mainLabelStyle);
            doublesRankLabel.FormattedText = new FormattedString
            {
                Spans =
                {
                    new Span { Text = Translate("DoublesText") },
                    new Span { Text = " : " },
                    doublesRankDisplaySpan
                }
            };
            approvedView.Children.Add(doublesRankLabel);

            var eligibleDateSpan = new Span { Style = redLabelStyle };
            var eligibleDateLabel = CreateApprovedLabel(2, mainLabelStyle);
            eligibleDateLabel.FormattedText = new FormattedString
            {
                Spans =
                {
                    new Span { Text = "\n" },
                    new Span { Text = Translate("PREligibleDateMsg") },
                    new Span { Text = " : " },
                    eligibleDateSpan
                }
            };
            approvedView.Children.Add(eligibleDateLabel);

            var expirationDateSpan = new Span { Style = redLabelStyle };
            var expirationDateLabel = CreateApprovedLabel(3, mainLabelStyle);
            expirationDateLabel.FormattedText = new FormattedString
            {
                Spans =
                {
                    new Span { Style = notUnderLineLabelStyle, Text = Translate("PRExpirationDateMsg") },
                    new Span { Text = " : " },
                    expirationDateSpan
                }
            };
            approvedView.Children.Add(expirationDateLabel);

            var tournamentRemainingLabel = CreateApprovedLabel(4, notUnderLineLabelStyle);
            tournamentRemainingLabel.Text = Translate("PRTournamentRemainingMsg");
            approvedView.Children.Add(tournamentRemainingLabel);

            var singlesRankingRemainingDisplaySpan = new Span { Style = redLabelStyle };
            var singlesRemainingLabel = CreateApprovedLabel(5, null);
            singlesRemainingLabel.FormattedText = new FormattedString
            {
                Spans =
                {
                    new Span { Text = Translate("SinglesText") },
                    new Span { Text = " : " },
                    singlesRankingRemainingDisplaySpan
                }
            };
            approvedView.Children.Add(singlesRemainingLabel);

            var doublesRankingRemainingDisplaySpan = new Span { Style = redLabelStyle };
            var doublesRemainingLabel = CreateApprovedLabel(6, null);
            doublesRemainingLabel.FormattedText = new FormattedString
            {
                Spans =
                {
                    new Span { Text = Translate("DoublesText") },
                    new Span { Text = " : " },
                    doublesRankingRemainingDisplaySpan
                }
            };
            approvedView.Children.Add(doublesRemainingLabel);

            var tournamentPlayerLabel = CreateApprovedLabel(7, notUnderLineLabelStyle);
            tournamentPlayerLabel.Text = Translate("PRTournamentPlayerLbl");
            approvedView.Children.Add(tournamentPlayerLabel);

            PRTournamentsFrame tournamentsFrame = new PRTournamentsFrame();
            Grid.SetRow(tournamentsFrame, 8);
            Grid.SetColumn(tournamentsFrame, 0);
            approvedView.Children.Add(tournamentsFrame);
            contentGrid.Children.Add(approvedView);

            var scrollView = new ScrollView { Content = contentGrid };
            var rootGrid = new Grid();
            rootGrid.Children.Add(scrollView);
            Content = rootGrid;

            Register("ProtectedRankingPageName", this);
            Register("ShellHeaderTemplateName", headerTemplate);
            Register("ActivityIndicator", activityIndicator);
            Register("PRNotAppliedView", notAppliedView);
            Register("ApplyBtn", applyButton);
            Register("PRAppliedView", appliedView);
            Register("CheckIcon", checkIcon);
            Register("PRAppliedLabel", appliedLabel);
            Register("PRApprovedView", approvedView);
            Register("SinglesRankDisplaySpan", singlesRankDisplaySpan);
            Register("DoublesRankDisplaySpan", doublesRankDisplaySpan);
            Register("EligibleDateSpan", eligibleDateSpan);
            Register("ExpirationDateSpan", expirationDateSpan);
            Register("SinglesRankingRemainingDisplaySpan", singlesRankingRemainingDisplaySpan);
            Register("DoublesRankingRemainingDisplaySpan", doublesRankingRemainingDisplaySpan);
            Register("PRTournamentsFrame", tournamentsFrame);

            ProtectedRankingPageName = this;
            ShellHeaderTemplateName = headerTemplate;
            ActivityIndicator = activityIndicator;
            PRNotAppliedView = notAppliedView;
            ApplyBtn = applyButton;
            PRAppliedView = appliedView;
            CheckIcon = checkIcon;
            PRAppliedLabel = appliedLabel;
            PRApprovedView = approvedView;
            SinglesRankDisplaySpan = singlesRankDisplaySpan;
            DoublesRankDisplaySpan = doublesRankDisplaySpan;
            EligibleDateSpan = eligibleDateSpan;
            ExpirationDateSpan = expirationDateSpan;
            SinglesRankingRemainingDisplaySpan = singlesRankingRemainingDisplaySpan;
            DoublesRankingRemainingDisplaySpan = doublesRankingRemainingDisplaySpan;
            this.PRTournamentsFrame = tournamentsFrame;
        }

        /// <summary>
        /// Creates a word-wrapping label in column 0. A null style keeps the default, which the
        /// remaining-count rows 5 and 6 use.
        /// </summary>
        private static Label CreateApprovedLabel(int row, Style style)
        {
            var label = new Label { LineBreakMode = LineBreakMode.WordWrap };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 0);
            if (style != null)
            {
                label.Style = style;
            }
            return label;
        }

        /// <summary>
        /// Each state sets only IsVisible. For example, notAppliedView is visible in "CanApply" and
        /// hidden in "Applied".
        /// </summary>
        private static void AddVisibilityStates(VisualElement element, params (string Name, bool IsVisible)[] states)
        {
            var group = new VisualStateGroup { Name = "States" };
            foreach (var state in states)
            {
                var visualState = new VisualState { Name = state.Name };
                visualState.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = state.IsVisible });
                group.States.Add(visualState);
            }
            VisualStateManager.GetVisualStateGroups(element).Add(group);
        }

        /// <summary>
        /// Page resources win over application resources. Returns null if neither has the key.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// Resolves the translation with no service provider. The converter, such as
        /// ToUpperConverter, transforms the text.
        /// </summary>
        private static string Translate(string key, IValueConverter converter = null)
        {
            var extension = new TranslateExtension { Text = key, Converter = converter };
            return (string)extension.ProvideValue(null);
        }
    }
}
