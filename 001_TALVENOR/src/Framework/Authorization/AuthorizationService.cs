/*
 * Answers whether the current user session's role appears in a given array of allowed roles.
 */
using System;
using System.Linq;

namespace TALVENOR.Framework.Authorization
{
    public class AuthorizationService : IAuthorizationService
    {
        public AuthorizationService()
        {
        }

        public bool IsAuthorized(Roles[] allowedRoles)
        {
            var result = false;
            // Any exception during the check, such as from a null array, leaves the answer false.
            try
            {
                result = allowedRoles.Any(r => r == App.UserSession.Role);
            }
            catch (Exception)
            {

            }

            return result;
        }

    }
}
