/*
 * Carries a single flag saying whether the user is authenticated.
 */
namespace TALVENOR.Models
{
    public class AuthMessage
    {
        public bool IsAuthenticated { get; set; }
    }
}
