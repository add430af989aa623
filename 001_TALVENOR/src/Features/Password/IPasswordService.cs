using System.Threading.Tasks;

namespace TALVENOR.Features.Password
{
    public interface IPasswordService
    {
        /// <summary>
        /// True only when the backend confirms that the reset email was sent.
        /// </summary>
        Task<bool> SendEmailAsync(string userName);
    }
}
