/*
 * Shows a popup list of check menu items, keeps track of the chosen item, and reports that choice
 * either through an event or through a command. Each tap builds a fresh FilterPopupControl from
 * the current property values, marks the item whose title matches SelectedItem, and pushes the
 * popup only when no other popup is open. When the popup reports a selection, SelectedItem is
 * updated, then FilterSelectedTapped or SelectedCommand fires with a payload shaped by
 * ObjectParameter and ObjectDataType, and the top popup is popped. The Title and ItemsSource
 * property setters also forward new values to the last popup built.
 */
using TALVENOR.Features.Entries.Models;
using TALVENOR.Models;
using TALVENOR.Utils;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
    //We need to ignore the warning of because the Xaml Pre Compiler has issues with the other warnings
    // ReSharper disable once RedundantExtendsListEntry
    public partial class FilterControl : Grid
    {
        /// <summary>
        /// Stays null until the first tap and is replaced on every tap, so the Title and
        /// ItemsSource setters only reach the most recently built popup.
        /// </summary>
        private FilterPopupControl filterPopup = null;

        /// <summary>
        /// Read from application resources when the control is constructed, then handed to each
        /// popup as its item text style.
        /// </summary>
        public Style MenuStyle { get; set; } = (Style)Application.Current.Resources["MenuTextStyle"];

        public FilterControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only. Each set adds a TextColor setter to the style object taken from application
        /// resources, not to a copy, so every element using that style is affected too.
        /// </summary>
        public bool HasDarkTheme
        {
            set
            {
                var filterSelectedStyle = (Style)Application.Current.Resources["DefualtFilterStyle"];

                if (value)
                {
                    filterSelectedStyle.Setters.Add(new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = Xamarin.Forms.Color.White
                    });

                    FilterSelectedLbl.TextColor = Xamarin.Forms.Color.White;
                    ArrowImage.Source = "LightDown";
                }
                else
                {
                    filterSelectedStyle.Setters.Add(new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = Xamarin.Forms.Color.Black
                    });
                    FilterSelectedLbl.TextColor = Xamarin.Forms.Color.Black;
                    ArrowImage.Source = "Down";
                }
            }
        }

        public static readonly BindableProperty SelectedCommandProperty =
            BindableProperty.Create("SelectedCommand", typeof(ICommand), typeof(FilterControl), null);

        /// <summary>
        /// The default is read once, when the static fields are initialized, so the application
        /// resources must already hold this key before any FilterControl is first used.
        /// </summary>
        public static readonly BindableProperty CustomFilterStyleProperty =
            BindableProperty.Create("CustomFilterStyle", typeof(Style), typeof(FilterControl),
                ((Style)Application.Current.Resources["DefualtFilterStyle"]));

        /// <summary>
        /// Two-way, so a selection made in the popup flows back to a bound view model.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create("SelectedItem", typeof(QUATEZOCheckMenuItem), typeof(FilterControl), null,
                BindingMode.TwoWay);

        /// <summary>
        /// This default collection is one instance, shared by every FilterControl whose ItemsSource
        /// is never set or bound.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create("ItemsSource", typeof(ObservableRangeCollection<QUATEZOCheckMenuItem>),
                typeof(FilterControl), new ObservableRangeCollection<QUATEZOCheckMenuItem>(), BindingMode.TwoWay);

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create("Title", typeof(string), typeof(FilterControl), string.Empty);

        /// <summary>
        /// Passed to the popup as its list height. A value of 0 is sent unchanged.
        /// </summary>
        public static readonly BindableProperty ListHeightProperty =
            BindableProperty.Create("ListHeight", typeof(int), typeof(FilterControl), 0);

        /// <summary>
        /// When true, a tap returns at once and no popup is built.
        /// </summary>
        public static readonly BindableProperty IsTapActionDisabledProperty =
            BindableProperty.Create("IsTapActionDisabled", typeof(bool), typeof(FilterControl), false);

        public static readonly BindableProperty IsArrowVisibleProperty =
            BindableProperty.Create("IsArrowVisible", typeof(bool), typeof(FilterControl), true);

        /// <summary>
        /// Together with ObjectDataType, decides which payload the event or the command receives.
        /// </summary>
        public static readonly BindableProperty ObjectParameterProperty =
            BindableProperty.Create("ObjectParameter", typeof(object), typeof(FilterControl));

        public static readonly BindableProperty ObjectDataTypeProperty =
            BindableProperty.Create("ObjectDataType", typeof(string), typeof(FilterControl), string.Empty);

        public Style CustomFilterStyle
        {
            get => (Style)GetValue(CustomFilterStyleProperty);
            set => SetValue(CustomFilterStyleProperty, value);
        }

        public ICommand SelectedCommand
        {
            get => (ICommand)GetValue(SelectedCommandProperty);
            set => SetValue(SelectedCommandProperty, value);
        }

        public QUATEZOCheckMenuItem SelectedItem
        {
            get => (QUATEZOCheckMenuItem)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        public ObservableRangeCollection<QUATEZOCheckMenuItem> ItemsSource
        {
            get => (ObservableRangeCollection<QUATEZOCheckMenuItem>)GetValue(ItemsSourceProperty);
            set
            {
                SetValue(ItemsSourceProperty, value);
                if (filterPopup != null)
                {
                    filterPopup.FilterItemsList = value;
                }
            }
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set
            {
                SetValue(TitleProperty, value);
                if (filterPopup != null)
                {
                    filterPopup.FilterHeaderTitle = value;
                }
            }
        }

        public int ListHeight
        {
            get => (int)GetValue(ListHeightProperty);
            set => SetValue(ListHeightProperty, value);
        }

        public bool IsTapActionDisabled
        {
            get => (bool)GetValue(IsTapActionDisabledProperty);
            set => SetValue(IsTapActionDisabledProperty, value);
        }

        public bool IsArrowVisible
        {
            get => (bool)GetValue(IsArrowVisibleProperty);
            set => SetValue(IsArrowVisibleProperty, value);
        }

        public object ObjectParameter
        {
            get => GetValue(ObjectParameterProperty);
            set => SetValue(ObjectParameterProperty, value);
        }

        public string ObjectDataType
        {
            get => (string)GetValue(ObjectDataTypeProperty);
            set => SetValue(ObjectDataTypeProperty, value);
        }

        /// <summary>
        /// A plain property, not bindable. It is copied into the popup only when the popup is built
        /// on tap.
        /// </summary>
        public bool ShowTabSegment { get; set; }

        /// <summary>
        /// Both events simply relay the popup's deadline-date and tournament taps, passing on the
        /// popup's sender and arguments.
        /// </summary>
        public event EventHandler OnDeadlineDateapped;
        public event EventHandler OnTournamentNameTapped;

        /// <summary>
        /// When this event has any handler, it takes precedence and SelectedCommand is not
        /// executed.
        /// </summary>
        public event EventHandler<FilterItemArgs> FilterSelectedTapped;

        private async void FilterValueTapGestureRecognizer_OnTapped(object sender, EventArgs args)
        {
            if (!IsTapActionDisabled)
            {
                // A new popup is built on every tap. Earlier popups are just dropped from the
                // field, together with their subscriptions.
                filterPopup = new FilterPopupControl
                {
                    CloseWhenBackgroundIsClicked = true,
                    BackgroundInputTransparent = true,
                    FilterHeaderTitle = Title,
                    FilterListHeight = ListHeight,
                    FilterImageSource = "XClose.png",
                    FilterTextItemStyle = MenuStyle,
                    ShowTabSegment = ShowTabSegment
                };

                // Matches by title, ignoring case: SelectedItem "all" marks the item titled "All".
                // A null SelectedItem matches nothing. Only the match is flagged; other items'
                // IsSelected values are left as they are.
                var initValue = ItemsSource.FirstOrDefault(ml => ml.Title.Equals(SelectedItem?.Title, StringComparison.OrdinalIgnoreCase));
                if (initValue != null)
                {
                    initValue.IsSelected = true;
                }
                
                // The popup receives the same collection instance, so IsSelected changes made here
                // and in the popup are seen by this control.
                filterPopup.FilterItemsList = ItemsSource;

                filterPopup.OnDeadlineDateTapped += async (c, e) => { OnDeadlineDateapped?.Invoke(c, e); };

                filterPopup.OnTournamentTapped += async (d, e) => { OnTournamentNameTapped?.Invoke(d, e); };

                // Runs once per selection made in the popup, which passes in the chosen item.
                filterPopup.OnFilterPopupOptionSelected += async (checkValueSelected) =>
                {
                    // Assigned first, so the event and command branches below read the new value.
                    SelectedItem = checkValueSelected;
                    if (FilterSelectedTapped != null)
                    {
                        if (ObjectParameter == null)
                        {
                            // The sender is null; with no ObjectParameter, the arguments carry
                            // only the item.
                            FilterSelectedTapped?.Invoke(null, new FilterItemArgs 
                            { 
                                QUATEZOCheckMenuItem = SelectedItem 
                            });
                        }
                        else if (String.Compare(ObjectDataType, "EntryDetail", true) == 0)
                        {
                            // Reached when ObjectDataType equals "EntryDetail" ignoring case. The
                            // as cast yields null for another type. If ObjectDataType matches
                            // neither name, no event is raised.
                            FilterSelectedTapped?.Invoke(null, new FilterItemArgs
                            {
                                QUATEZOCheckMenuItem = SelectedItem,
                                EntryDetailParameter = ObjectParameter as EntryDetail
                            });
                        }
                        else if (String.Compare(ObjectDataType, "EntryQUATEZOCup", true) == 0)
                        {
                            FilterSelectedTapped?.Invoke(null, new FilterItemArgs
                            {
                                QUATEZOCheckMenuItem = SelectedItem,
                                EntryQUATEZOCupParameter = ObjectParameter as EntryQUATEZOCup
                            });
                        }
                    }
                    else if (ObjectParameter == null)
                    {
                        // With no ObjectParameter, the command receives the raw selected item.
                        SelectedCommand?.Execute(checkValueSelected);
                    }
                    else if (ObjectDataType == "EntryDetail")
                    {
                        // This branch compares names case-sensitively, unlike the event path:
                        // "entrydetail" reaches the event branch but not this one. The direct cast
                        // throws InvalidCastException if ObjectParameter is not an EntryDetail.
                        var customParameter = new CustomObjectParameter
                        {
                            CheckValueSelected = checkValueSelected,
                            ObjectParameter = (EntryDetail)ObjectParameter
                        };
                        SelectedCommand?.Execute(customParameter);
                    }
                    else if (ObjectDataType == "EntryQUATEZOCup")
                    {
                        var customParameter = new CustomObjectParameter
                        {
                            CheckValueSelected = checkValueSelected,
                            QuateZoCupObjectParameter = (EntryQUATEZOCup)ObjectParameter
                        };
                        // As above, the cast requires an EntryQUATEZOCup. An unmatched
                        // ObjectDataType executes no command.
                        SelectedCommand?.Execute(customParameter);
                    }
                    // Pops whatever popup is on top of the stack, after the event or command has
                    // run.
                    await PopupNavigation.Instance.PopAsync();
                };

                // If another popup is already open, the new popup is built and stored and the
                // matching item is still flagged, but nothing is shown.
                if (PopupNavigation.Instance.PopupStack.Count() == 0)
                {
                    await PopupNavigation.Instance.PushAsync(filterPopup);
                }
            }
        }
    }
}
