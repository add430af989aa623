/*
 * Shows a text item with an optional check image in a Xamarin.Forms Grid and turns taps into a
 * bindable command call. Bindable properties hold check-image visibility (default true), border
 * color, text style and the command. The tap handler passes the grid's BindingContext to the
 * command when it is a QUATEZOCheckMenuItem or a TeamManagementModel, and ignores any other
 * context.
 */
using TALVENOR.Features.AddEditTeamMember;
using TALVENOR.Models;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace TALVENOR.Controls
{
    public partial class QUATEZOTextCheckGrid : Grid
    {
        static Style lableStyle;

        /// <summary>
        /// InitializeComponent builds the child views declared in the paired XAML markup.
        /// </summary>
        public QUATEZOTextCheckGrid()
        {
            InitializeComponent();
        }

        public static readonly BindableProperty IsCheckImageVisibleProperty =
			BindableProperty.Create("IsCheckImageVisible", typeof(bool), typeof(QUATEZOTextCheckGrid), true);

        public bool IsCheckImageVisible
        {
            get { return (bool)GetValue(IsCheckImageVisibleProperty); }
            set { SetValue(IsCheckImageVisibleProperty, value); }
        }

		public static readonly BindableProperty BorderColorProperty =
			BindableProperty.Create("BorderColor", typeof(Color), typeof(QUATEZOTextCheckGrid), Application.Current.Resources["Grey05"]);

		public Color BorderColor 
		{
			get { return (Color)GetValue(BorderColorProperty); } 
			set { SetValue(BorderColorProperty, value); }
		}

        public static readonly BindableProperty TextItemStyleProperty =
            BindableProperty.Create("TextItemStyle", typeof(Style), typeof(QUATEZOTextCheckGrid), Application.Current.Resources["MenuTextStyle"]);
        public Style TextItemStyle
        {
            get { return (Style)GetValue(TextItemStyleProperty); }
            set { SetValue(TextItemStyleProperty, value); }
        }

        public static readonly BindableProperty ItemSelectedCommandProperty =
            BindableProperty.Create("ItemSelectedCommand", typeof(ICommand), typeof(QUATEZOTextCheckGrid), null);

        public ICommand ItemSelectedCommand
        {
            get { return (ICommand)GetValue(ItemSelectedCommandProperty); }
            set { SetValue(ItemSelectedCommandProperty, value); }
        }

        /// <summary>
        /// The command gets the BindingContext, not the sender; the menu-item case wins and returns
        /// early, so only one Execute runs per tap. With no command bound, taps do nothing.
        /// </summary>
        void LinkTapGestureRecognizer_OnTapped(object sender, EventArgs args)
        {
            if (sender is QUATEZOTextCheckGrid)
            {
                var quatezoMenuItem = BindingContext as QUATEZOCheckMenuItem;
                if (quatezoMenuItem != null)
                {
                    ItemSelectedCommand?.Execute(quatezoMenuItem);
                    return;
                }
            }

            if (sender is QUATEZOTextCheckGrid)
            {
                var model = BindingContext as TeamManagementModel;
                if (model != null)
                {
                    ItemSelectedCommand?.Execute(model);
                }
            }
        }
	}
}
