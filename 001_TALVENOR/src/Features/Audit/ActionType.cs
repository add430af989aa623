/*
 * Audit action kinds, with PageLoad as the only value defined.
 */
namespace TALVENOR.Features.Audit
{
    public enum ActionType
    {
        PageLoad
    }
}
