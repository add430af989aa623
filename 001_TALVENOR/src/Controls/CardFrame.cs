/*
 * A transparent, clipped Frame with corner radius 2, whose shadow depends on platform and
 * preferred theme.
 */
using TALVENOR.Features.Config;
using TALVENOR.DeviceStyles.Models;
using Xamarin.Forms;

namespace TALVENOR.Controls
{
    public class CardFrame : Frame
    {
        public CardFrame()
        {
            // The shadow is decided once, at construction: it is on for Android, and on other
            // platforms only under the light theme.
            HasShadow = Device.RuntimePlatform == Device.Android || AppConfigStore.PreferredTheme == PreferredTheme.Light;
            IsClippedToBounds = true;
            BackgroundColor = Color.Transparent;
            CornerRadius = 2;
        }
    }
}
