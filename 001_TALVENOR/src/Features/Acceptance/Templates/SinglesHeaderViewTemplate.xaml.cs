/*
 * Displays a Grid header row whose player-name and rank tap handlers raise matching sort events
 * only while IsHeaderSortable is true. The three bindable properties let markup or callers set a
 * POS header flag, the sortable flag and a selection command.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Acceptance.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SinglesHeaderViewTemplate : Grid
    {
        public static readonly BindableProperty IsPosHeaderVisibleProperty = BindableProperty.Create(
            "IsPosHeaderVisible", typeof(bool), typeof(SinglesHeaderViewTemplate), false, BindingMode.TwoWay);

        /// <summary>
        /// Defaults to false, so both tap handlers forward nothing until a binding or caller sets
        /// it true.
        /// </summary>
        public static readonly BindableProperty IsHeaderSortableProperty = BindableProperty.Create(
            "IsHeaderSortable", typeof(bool), typeof(SinglesHeaderViewTemplate), false, BindingMode.TwoWay);

        public static readonly BindableProperty ItemSelectedCommandProperty = BindableProperty.Create(
            "ItemSelectedCommand", typeof(ICommand), typeof(SinglesHeaderViewTemplate), null, BindingMode.TwoWay);

        public SinglesHeaderViewTemplate()
        {
            // Builds the compiled XAML element tree for this Grid and must run before its children
            // exist.
            InitializeComponent();
        }

        public bool IsPosHeaderVisible
        {
            get => (bool)GetValue(IsPosHeaderVisibleProperty);
            set => SetValue(IsPosHeaderVisibleProperty, value);
        }

        public bool IsHeaderSortable
        {
            get => (bool)GetValue(IsHeaderSortableProperty);
            set => SetValue(IsHeaderSortableProperty, value);
        }

        public ICommand ItemSelectedCommand
        {
            get => (ICommand)GetValue(ItemSelectedCommandProperty);
            set => SetValue(ItemSelectedCommandProperty, value);
        }

        public event EventHandler PlayerNameSortTapped;

        public event EventHandler RankSortTapped;

        private void PlayerTapGestureRecognizer_OnTapped(object sender, EventArgs args)
        {
            // When not sortable the tap is dropped silently; otherwise subscribers receive the
            // recognizer's own sender and args unchanged.
            if (IsHeaderSortable)
            {
                PlayerNameSortTapped?.Invoke(sender, args);
            }
        }

        private void RankTapGestureRecognizer_OnTapped(object sender, EventArgs args)
        {
            // Uses the same sortable guard as the player-name handler.
            if (IsHeaderSortable)
            {
                RankSortTapped?.Invoke(sender, args);
            }
        }
    }
}
