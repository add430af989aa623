namespace TALVENOR.Features.Password
{
    using System.Threading.Tasks;
    using TALVENOR.Utils;
    using Refit;

    /// <summary>
    /// Password service class.
    /// </summary>
    public class PasswordService : IPasswordService
    {
        private readonly IPasswordAPI PasswordAPI;

        /// <summary>
        /// Initializes a new instance of the <see cref="PasswordService"/> class.
        /// </summary>
        public PasswordService()
        {
            // Built over the basic client rather than the authenticated one, because a reset is
            // requested by a member who cannot sign in.
            PasswordAPI = Refit.RestService.For<IPasswordAPI>(HttpClientFactory.CreateBasic(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        /// <inheritdoc cref="SendEmailAsync"/>
        public async Task<bool> SendEmailAsync(string userName)
        {
            var sendEmailProfile = await PasswordAPI.SendEmailAsync(userName);
            // Succeeds only when the service confirms that the reset email was sent; a missing
            // body or missing data counts as failure.
            return sendEmailProfile != null && sendEmailProfile.PasswordData != null && sendEmailProfile.PasswordData.Result;
        }
    }
}
