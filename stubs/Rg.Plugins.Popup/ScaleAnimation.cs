// Stand-in for Rg.Plugins.Popup (not served by NuGet here): the popup animation that the app's
// popup XAML sets. Nothing draws here, so it only holds the values the XAML gives it.
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Animations
{
    public interface IPopupAnimation
    {
    }

    public class ScaleAnimation : IPopupAnimation
    {
        public uint DurationIn { get; set; }

        public uint DurationOut { get; set; }

        public Easing EasingIn { get; set; }

        public Easing EasingOut { get; set; }

        public bool HasBackgroundAnimation { get; set; }

        public Enums.MoveAnimationOptions PositionIn { get; set; }

        public Enums.MoveAnimationOptions PositionOut { get; set; }

        public double ScaleIn { get; set; }

        public double ScaleOut { get; set; }
    }
}

namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions
    {
        Center,
        Bottom
    }
}
