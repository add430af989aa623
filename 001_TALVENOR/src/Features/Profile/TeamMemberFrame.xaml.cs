/*
 * Card view that re-raises its edit control's click as EditMemberTapped, letting the hosting page
 * handle editing.
 */
using TALVENOR.Controls;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Profile
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TeamMemberFrame : CardFrame
    {
        public TeamMemberFrame() : base()
        {
            InitializeComponent();
        }

        public event EventHandler EditMemberTapped;

        private void EditMember_Clicked(object sender, EventArgs e)
        {
            // Passes on the clicked control as sender, not this frame.
            EditMemberTapped?.Invoke(sender, e);
        }
    }
}
