// Stand-in for Rg.Plugins.Popup (not served by NuGet here): the popup page base class that the
// app's popups derive from and that their XAML roots name.
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        public bool CloseWhenBackgroundIsClicked { get; set; } = true;

        public bool BackgroundInputTransparent { get; set; }

        public IPopupAnimation Animation { get; set; }

        /// <summary>
        /// Called by the phone when the area around this popup, the top one, is tapped: the popup
        /// closes when OnBackgroundClicked answers true.
        /// </summary>
        public void SendBackgroundClick()
        {
            if (OnBackgroundClicked())
            {
                _ = PopupNavigation.Instance.PopAsync();
            }
        }

        /// <summary>
        /// True closes the popup; by default it closes when CloseWhenBackgroundIsClicked is set.
        /// </summary>
        protected virtual bool OnBackgroundClicked()
        {
            return CloseWhenBackgroundIsClicked;
        }
    }
}
