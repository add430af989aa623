/*
 * Code-behind for a permission row that re-raises a tap on its gesture recognizer as
 * OnPermissionSelected.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.AddEditTeamMember
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PermissionsFrame : Grid
    {
        public event EventHandler OnPermissionSelected;
        public PermissionsFrame()
        {
            InitializeComponent();
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Forwards the original sender and args, and does nothing when there are no
            // subscribers.
            OnPermissionSelected?.Invoke(sender, e);
        }
    }
}
