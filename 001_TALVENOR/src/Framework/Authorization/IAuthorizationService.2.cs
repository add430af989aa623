namespace TALVENOR.Framework.Authorization
{
    /// <summary>
    /// Responsible to check permission 
    /// </summary>
    public interface IAuthorizationService
    {
        bool IsAuthorized(Roles[] allowedRoles);
    }
}
