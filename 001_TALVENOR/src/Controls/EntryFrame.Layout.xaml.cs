/*
 * Builds the entry card's visual tree in code rather than from XAML markup. InitializeComponent
 * stacks an event summary above six optional sections in one grid, using the Create helpers for
 * the repeated caption, filter and toggle layout. Bindings with no source resolve against the
 * card's BindingContext, while those given source: this read properties of the control itself.
 * Styles and converters come through FindResource, which looks in the card's own dictionary and
 * then the application's.
 */
using System;
using System.Collections.Generic;
using TALVENOR.Features.Localization;
using TALVENOR.Models;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
    public partial class EntryFrame : CardFrame
    {
        /// <summary>
        /// Holds a reference to the control itself, assigned at the start of InitializeComponent.
        /// </summary>
        private EntryFrame EntryFrameName;

        /// <summary>
        /// Resources is replaced first, so FindResource can find ErrorNote. Row 0 holds the
        /// summary, row 1 is a one-unit spacer, and the sections go from row 2 down. Status and the
        /// mandatory notice share row 2 and have opposite visibility bindings on IsMandatoryEvent.
        /// </summary>
        private void InitializeComponent()
        {
            EntryFrameName = this;

            var resources = new ResourceDictionary();
            Resources = resources;

            var errorNote = new Style(typeof(Label))
            {
                BasedOn = (Style)FindResource("Note")
            };
            errorNote.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("QUATEZORed") });
            errorNote.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.StartAndExpand });
            errorNote.Setters.Add(new Setter { Property = View.MarginProperty, Value = new Thickness(0) });
            resources.Add("ErrorNote", errorNote);

            Margin = new Thickness(0, 8);
            Padding = new Thickness(8, 16);
            SetDynamicResource(BackgroundColorProperty, "SecondaryListColor");

            var mainGrid = new Grid
            {
                RowSpacing = 0,
                Style = (Style)FindResource("GridBaseStyle")
            };
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(110) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100, GridUnitType.Star) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(60) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1) });
            for (int i = 0; i < 8; i++)
            {
                mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            // Event summary
            var summary = new EventSummaryGrid { Margin = new Thickness(0) };
            Grid.SetRow(summary, 0);
            Grid.SetColumnSpan(summary, 2);
            summary.SetBinding(EventSummaryGrid.IsEventCutOffVisibleProperty, new Binding("IsEventCutOffVisible", source: this));
            mainGrid.Children.Add(summary);

            // Entry status
            var statusGrid = CreateSectionGrid(new GridLength(100), new GridLength(150, GridUnitType.Star), GridLength.Auto);
            statusGrid.Children.Add(CreateCaption("StatusLbl"));
            var statusFilter = CreateFilter("SelectEntryStatusText", "EntryStatusItems", "EntryStatusDisplay", FilterControl_FilterEntryTapped);
            statusFilter.SetBinding(FilterControl.IsArrowVisibleProperty, new Binding("IsEnteredEvent", converter: InverseBoolConverter()));
            statusFilter.SetBinding(FilterControl.IsTapActionDisabledProperty, "IsEnteredEvent");
            statusGrid.Children.Add(statusFilter);
            mainGrid.Children.Add(CreateSection(2, NotMandatoryBinding(), statusGrid));

            // Mandatory event notice
            var mandatoryGrid = CreateSectionGrid(new GridLength(100), new GridLength(150, GridUnitType.Star), GridLength.Auto);
            mandatoryGrid.Children.Add(CreateCaption("MandatoryEventLbl", 2));
            mainGrid.Children.Add(CreateSection(2, new Binding("IsMandatoryEvent", source: this), mandatoryGrid));

            // Doubles partner
            var partnerGrid = CreateSectionGrid(new GridLength(100, GridUnitType.Star), new GridLength(200), new GridLength(1));
            partnerGrid.SetBinding(IsVisibleProperty, "IsDouble");
            partnerGrid.Children.Add(CreateCaption("PartnerLbl"));
            var partnerSearch = new EntrySearchControl
            {
                Margin = new Thickness(0, 8),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(partnerSearch, 1);
            Grid.SetColumn(partnerSearch, 1);
            partnerSearch.ClearSearchTapped += EntrySearchControl_ClearSearchTapped;
            partnerSearch.SetBinding(EntrySearchControl.ClearSelectedPartnerCommandProperty, new Binding("ClearSelectedPartnerCommand", source: this));
            partnerSearch.SetBinding(EntrySearchControl.IconProperty, "SearchIcon");
            partnerSearch.SetBinding(EntrySearchControl.PartnerSearchCommandProperty, new Binding("PartnerSearchCommand", source: this));
            partnerSearch.SetBinding(EntrySearchControl.SearchPlaceholderProperty, "PartnerName");
            partnerSearch.SearchTapped += EntrySearchControl_SearchTapped;
            partnerGrid.Children.Add(partnerSearch);
            mainGrid.Children.Add(CreateSection(3, NotMandatoryBinding(), partnerGrid));

            // Event choice
            var choiceGrid = CreateSectionGrid(new GridLength(100), new GridLength(150, GridUnitType.Star), GridLength.Auto);
            choiceGrid.Children.Add(CreateCaption("ChoiceLbl"));
            var choiceFilter = CreateFilter("SelectEntryChoiceText", "ChoiceItems", "EntryChoiceDisplay", FilterControl_FilterTapped);
            choiceFilter.SetValue(FilterControl.IsArrowVisibleProperty, true);
            choiceGrid.Children.Add(choiceFilter);
            mainGrid.Children.Add(CreateSection(4, NotMandatoryBinding(), choiceGrid));

            // Within
            var withinGrid = CreateSectionGrid(new GridLength(100), new GridLength(150, GridUnitType.Star), GridLength.Auto);
            withinGrid.SetBinding(IsVisibleProperty, new Binding("IsDoublesOnsite", converter: InverseBoolConverter(), source: this));
            var withinCaption = CreateCaption("WithinLbl");
            withinCaption.VerticalTextAlignment = TextAlignment.Center;
            withinGrid.Children.Add(withinCaption);
            var withinFilter = CreateFilter("SelectEntryWithinText", "WithinItems", "EntryWithinDisplay", FilterControl_FilterWithInTapped);
            withinFilter.SetValue(FilterControl.IsArrowVisibleProperty, true);
            withinGrid.Children.Add(withinFilter);
            mainGrid.Children.Add(CreateSection(5, NotMandatoryBinding(), withinGrid));

            // Main draw only
            var mainDrawGrid = CreateSectionGrid(new GridLength(100, GridUnitType.Star), new GridLength(150), GridLength.Auto);
            mainDrawGrid.SetBinding(IsVisibleProperty, new Binding("IsMainDrawOnlyToggleVisible", source: this));
            mainDrawGrid.Children.Add(CreateCaption("MainDrawOnlyTitle"));
            mainDrawGrid.Children.Add(CreateToggle("IsDoublesOnSiteMainDrawOnly", MainDrawOnlyOption_Toggled));
            mainGrid.Children.Add(CreateSection(6, NotMandatoryBinding(), mainDrawGrid));

            // Protected ranking
            var protectedGrid = CreateSectionGrid(new GridLength(100, GridUnitType.Star), new GridLength(150), GridLength.Auto);
            protectedGrid.SetBinding(IsVisibleProperty, "CanUsePrForThisEvent");
            protectedGrid.Children.Add(CreateCaption("ProtectedRankingTitle"));
            protectedGrid.Children.Add(CreateToggle("UseProtectedRank", ProtectedRankingOption_Toggled));
            mainGrid.Children.Add(CreateSection(7, NotMandatoryBinding(), protectedGrid));

            Content = mainGrid;
        }

        /// <summary>
        /// Wraps content in a stack that spans both main-grid columns at the given row, so one
        /// visibility binding can hide the whole section.
        /// </summary>
        private StackLayout CreateSection(int row, BindingBase isVisibleBinding, View content)
        {
            var section = new StackLayout { Margin = new Thickness(0) };
            Grid.SetRow(section, row);
            Grid.SetColumnSpan(section, 2);
            section.SetBinding(IsVisibleProperty, isVisibleBinding);
            section.Children.Add(content);
            return section;
        }

        /// <summary>
        /// The separator takes row 0 across both columns; captions and controls go in row 1. The
        /// partner grid passes a one-unit first row, which keeps its separator thin.
        /// </summary>
        private Grid CreateSectionGrid(GridLength firstColumn, GridLength secondColumn, GridLength firstRow)
        {
            var grid = new Grid
            {
                Margin = new Thickness(0),
                RowSpacing = 0,
                Style = (Style)FindResource("GridBaseStyle"),
                VerticalOptions = LayoutOptions.Center
            };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = firstColumn });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = secondColumn });
            grid.RowDefinitions.Add(new RowDefinition { Height = firstRow });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var separator = new BoxView { Style = (Style)FindResource("AcceptanceBottomStyle") };
            Grid.SetRow(separator, 0);
            Grid.SetColumn(separator, 0);
            Grid.SetColumnSpan(separator, 2);
            grid.Children.Add(separator);
            return grid;
        }

        /// <summary>
        /// A columnSpan of 2 lets the caption fill the row when it has no control beside it, as the
        /// mandatory notice does.
        /// </summary>
        private Label CreateCaption(string textKey, int columnSpan = 1)
        {
            var label = new Label
            {
                Style = (Style)FindResource("EntryFrameLabelStyle"),
                Text = Translate(textKey)
            };
            Grid.SetRow(label, 1);
            Grid.SetColumn(label, 0);
            Grid.SetColumnSpan(label, columnSpan);
            return label;
        }

        private FilterControl CreateFilter(string titleKey, string itemsPath, string selectedPath, EventHandler<FilterItemArgs> tapped)
        {
            var filter = new FilterControl
            {
                Title = Translate(titleKey),
                Margin = new Thickness(0),
                CustomFilterStyle = (Style)FindResource("EntryPageFilterControlStyle"),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(filter, 1);
            Grid.SetColumn(filter, 1);
            filter.FilterSelectedTapped += tapped;
            filter.SetBinding(FilterControl.ItemsSourceProperty, itemsPath);
            filter.SetValue(FilterControl.ListHeightProperty, 128);
            filter.SetValue(FilterControl.ObjectDataTypeProperty, "EntryDetail");
            // The path "." passes the whole BindingContext, the entry item, to the filter as its
            // parameter.
            filter.SetBinding(FilterControl.ObjectParameterProperty, ".");
            filter.SetBinding(FilterControl.SelectedItemProperty, selectedPath);
            return filter;
        }

        private Switch CreateToggle(string isToggledPath, EventHandler<ToggledEventArgs> toggled)
        {
            var toggle = new Switch { Margin = new Thickness(0, 8) };
            Grid.SetRow(toggle, 1);
            Grid.SetColumn(toggle, 1);
            toggle.SetBinding(Switch.IsToggledProperty, isToggledPath);
            toggle.Style = (Style)FindResource("ToggleSwitchStyle");
            toggle.Toggled += toggled;
            return toggle;
        }

        private Binding NotMandatoryBinding()
        {
            return new Binding("IsMandatoryEvent", converter: InverseBoolConverter(), source: this);
        }

        private IValueConverter InverseBoolConverter()
        {
            return (IValueConverter)FindResource("InverseBoolConverter");
        }

        private static string Translate(string key)
        {
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }

        /// <summary>
        /// Throws KeyNotFoundException rather than returning null, so a missing key stops
        /// construction instead of leaving a cast with nothing to cast.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;
            if (Application.Current != null && Application.Current.Resources != null
                && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
