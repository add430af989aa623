namespace TALVENOR.Features.Profile
{
    /// <summary>
    /// State of a permission a player gave a team member, sent as its name.
    /// </summary>
    public enum PermissionStatus
    {
        Granted,
        Pending
    }
}
