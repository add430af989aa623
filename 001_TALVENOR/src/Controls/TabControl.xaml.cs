/*
 * A tab bar view that remembers which tab is active and handles selection through
 * TabSelectedCommand. Replacing ItemsSource re-reads the active tab from the items' IsActive
 * flags. Each selection moves IsActive from the previous tab to the new one, then reports it. The
 * report goes to ItemTapped subscribers if there are any, and otherwise to ItemSelectedCommand.
 */
using TALVENOR.Models;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabControl : ContentView
    {
        /// <summary>
        /// Changes go through OnItemsSourceModified, which resets the remembered active tab from
        /// the new list.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(List<SmartTabItem>), typeof(TabControl), default(List<SmartTabItem>), BindingMode.TwoWay, propertyChanged: OnItemsSourceModified);
        public List<SmartTabItem> ItemsSource
        {
            get => (List<SmartTabItem>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }


        public static readonly BindableProperty ActiveColorProperty = BindableProperty.Create(nameof(ActiveColor), typeof(Color), typeof(TabControl), defaultValue: Color.Black, BindingMode.TwoWay);
        public Color ActiveColor
        {
            get => (Color)GetValue(ActiveColorProperty);
            set => SetValue(ActiveColorProperty, value);
        }


        public static readonly BindableProperty InActiveColorProperty = BindableProperty.Create(nameof(InActiveColor), typeof(Color), typeof(TabControl), defaultValue: Color.Gray, BindingMode.TwoWay);
        public Color InActiveColor
        {
            get => (Color)GetValue(InActiveColorProperty);
            set => SetValue(InActiveColorProperty, value);
        }


        public static readonly BindableProperty BarColorProperty = BindableProperty.Create(nameof(BarColor), typeof(Color), typeof(TabControl), defaultValue: Color.Black, BindingMode.TwoWay);
        public Color BarColor
        {
            get => (Color)GetValue(BarColorProperty);
            set => SetValue(BarColorProperty, value);
        }


        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(SmartTabItem), typeof(TabControl), default(SmartTabItem), propertyChanged: null, defaultBindingMode: BindingMode.TwoWay);
        public SmartTabItem SelectedItem
        {
            get => (SmartTabItem)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }


        public static readonly BindableProperty ItemSelectedCommandProperty = BindableProperty.Create(nameof(ItemSelectedCommand), typeof(ICommand), typeof(TabControl), default(ICommand), BindingMode.TwoWay);
        public ICommand ItemSelectedCommand
        {
            get => (ICommand)GetValue(ItemSelectedCommandProperty);
            set => SetValue(ItemSelectedCommandProperty, value);
        }
        /// <summary>
        /// The tab currently marked active. Tabs are matched against it by Slot, not by reference,
        /// and it is null when no tab in ItemsSource is active.
        /// </summary>
        private SmartTabItem quatezoPrevSelectedSmartTab;
        public ICommand TabSelectedCommand { get; set; }

        public static readonly BindableProperty IsSelectionDisabledProperty =
BindableProperty.Create(nameof(IsSelectionDisabled), typeof(bool), typeof(TabControl), defaultValue: false, defaultBindingMode: BindingMode.TwoWay);
        public bool IsSelectionDisabled
        {
            get => (bool)GetValue(IsSelectionDisabledProperty);
            set => SetValue(IsSelectionDisabledProperty, value);
        }
        public TabControl()
        {
            InitializeComponent();
            // Wraps OnTabSelectedCommand so the tapped SmartTabItem arrives as the command
            // parameter.
            TabSelectedCommand = new Command<SmartTabItem>(OnTabSelectedCommand);
        }
        /// <summary>
        /// Runs only for a non-null new list. SingleOrDefault throws if more than one item has
        /// IsActive set, so at most one tab may start active.
        /// </summary>
        static void OnItemsSourceModified(object sender, object oldValue, object newValue)
        {
            var control = sender as TabControl;

            if (control == null)
            {
                return;
            }
            if (newValue is List<SmartTabItem> items)
            {
                control.quatezoPrevSelectedSmartTab = control.ItemsSource.SingleOrDefault(tab => tab.IsActive);
            }
        }
        public event System.EventHandler<PageTabEventArgs> ItemTapped;

        /// <summary>
        /// For example, with slot 0 active, tapping slot 2 clears slot 0, marks slot 2 active and
        /// reports it. A second tap on slot 2 then returns early with no report. A null argument
        /// fails at the Slot check.
        /// </summary>
        private void OnTabSelectedCommand(SmartTabItem smartTabItem)
        {
            // Re-tapping the active tab, or any tap while IsSelectionDisabled is true, leaves all
            // state unchanged.
            if ((quatezoPrevSelectedSmartTab != null && smartTabItem.Slot == quatezoPrevSelectedSmartTab.Slot) || IsSelectionDisabled)
            {
                return;
            }
            if (quatezoPrevSelectedSmartTab != null)
            {
                quatezoPrevSelectedSmartTab.IsActive = false;
            }
            smartTabItem.IsActive = true;
            quatezoPrevSelectedSmartTab = smartTabItem;
            // Event subscribers take priority: when any handler is attached, ItemSelectedCommand
            // is not executed. The sender passed is null.
            if (ItemTapped != null)
            {
                ItemTapped(null, new PageTabEventArgs
                {
                    SmartTabItem = smartTabItem
                });
                return;
            }
            if (ItemSelectedCommand != null)
            {
                ItemSelectedCommand.Execute(smartTabItem);
            }
        }
    }

    /// <summary>
    /// Carries the newly activated tab to ItemTapped handlers.
    /// </summary>
    public class PageTabEventArgs : System.EventArgs
    {
        public SmartTabItem SmartTabItem { get; set; }
    }

}
