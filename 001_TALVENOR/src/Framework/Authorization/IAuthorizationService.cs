namespace TALVENOR.Framework.Authorization
{
    /// <summary>
    /// Responsible to check permission 
    /// </summary>
    public interface IAuthorizationService
    {
        /// <summary>
        /// Returns true only when the current session's role is one of the allowed roles.
        /// </summary>
        bool IsAuthorized(Roles[] allowedRoles);
    }
}
