/*
 * None is -1 and Default is 0, so an unset TransitionType is Default, not None.
 */
namespace TALVENOR.Models.Enums
{
    public enum TransitionType
    {
        None = -1,
        Default = 0,
        Fade = 1,
        Flip = 2,
        Scale = 3,
        SlideFromLeft = 4,
        SlideFromRight = 5,
        SlideFromTop = 6,
        SlideFromBottom = 7
    }
}
