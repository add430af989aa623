/*
 * Link targets; Internal is zero and so the default value.
 */
namespace TALVENOR.Models.Enums
{
    public enum QUATEZOLinkType
    {
        Internal,
        External
    }
}
