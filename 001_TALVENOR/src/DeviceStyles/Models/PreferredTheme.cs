/*
 * Theme choice; SystemDefault is value 0, so it is what an unset field holds.
 */
namespace TALVENOR.DeviceStyles.Models
{
    public enum PreferredTheme
    {
        SystemDefault,
        Light,
        Dark
    }
}
