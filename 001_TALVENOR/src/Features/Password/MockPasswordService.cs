namespace TALVENOR.Features.Password
{
    using System.Threading.Tasks;

    /// <summary>
    /// Mock Password service.
    /// </summary>
    public class MockPasswordService : IPasswordService
    {
        /// <inheritdoc cref="SendEmailAsync"/>
        public Task<bool> SendEmailAsync(string userName)
        {
            // Reports every reset request as sent without contacting any service.
            return Task.FromResult(true);
        }
    }
}
