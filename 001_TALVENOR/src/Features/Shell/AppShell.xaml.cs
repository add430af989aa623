/*
 * Handles the hardware back button: it blocks it on the health page, sends the user to the home
 * tab when no page is active on another tab, and otherwise uses the default behaviour.
 */
using System;
using System.Linq;
using Xamarin.Forms;

namespace TALVENOR.Features.Shell
{
    public partial class AppShell
    {
        public AppShell()
        {
            InitializeComponent();
        }

        protected override bool OnBackButtonPressed()
        {
            try
            {
                var pages = Application.Current.MainPage.Navigation?.NavigationStack;
                var activePage = pages?.LastOrDefault();
                
                // The page is matched by its full type name, and returning true ignores the press.
                if (activePage != null && activePage.GetType().FullName.Equals("TALVENOR.Features.AppHealth.AppHealthPage"))
                {
                    return true;
                }
                
                if (activePage == null && Xamarin.Forms.Shell.Current.CurrentItem.CurrentItem.Route != "homeBar")
                {
                    // The navigation is started without being awaited.
                    Xamarin.Forms.Shell.Current.GoToAsync("//main/homeBar");
                }
                else
                {
                    return base.OnBackButtonPressed();
                }
            }
            catch (Exception e)
            {
                //ignore error.
            }
            

            // Reached after the home redirect or a caught error, so the press is consumed.
            return true;
        }
    }
}
