/*
 * Page outcome states; Normal is zero and so the default value.
 */
namespace TALVENOR.Models.Enums
{
    public enum PageState
    {
        Normal,
        Success,
        Failed
    }
}
