using System.Threading.Tasks;
using Refit;

namespace TALVENOR.Features.Password
{
    /// <summary>
    /// Forgotten-password request. It has no Authorization header, because the member cannot sign
    /// in.
    /// </summary>
    public interface IPasswordAPI
    {
        [Get("/api/gateway/login/forgotpassword")]
        Task<PasswordResponse> SendEmailAsync([AliasAs("username")] string userName);
    }
}
