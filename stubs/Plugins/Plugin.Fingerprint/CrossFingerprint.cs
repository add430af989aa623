// Stand-in for Plugin.Fingerprint (not served by NuGet here): the phone's fingerprint sensor.
// The phone has one; the prompt goes to the person at the phone as an alert on the main page,
// and their answer is the result.
using System.Threading.Tasks;
using Plugin.Fingerprint.Abstractions;
using Xamarin.Forms;

namespace Plugin.Fingerprint
{
    public static class CrossFingerprint
    {
        public static Fingerprint Current { get; } = new Fingerprint();
    }

    public class Fingerprint
    {
        public Task<AuthenticationType> GetAuthenticationTypeAsync()
        {
            return Task.FromResult(AuthenticationType.Fingerprint);
        }

        public async Task<FingerprintAuthenticationResult> AuthenticateAsync(AuthenticationRequestConfiguration configuration)
        {
            var accepted = await Application.Current.MainPage.DisplayAlert(
                configuration.Title, configuration.Reason, "OK", configuration.CancelTitle ?? "Cancel");
            return new FingerprintAuthenticationResult(accepted);
        }
    }
}

namespace Plugin.Fingerprint.Abstractions
{
    public enum AuthenticationType
    {
        None,
        Fingerprint,
        Face
    }

    public class AuthenticationRequestConfiguration
    {
        public AuthenticationRequestConfiguration(string title, string reason)
        {
            Title = title;
            Reason = reason;
        }

        public string Title { get; }

        public string Reason { get; }

        public string CancelTitle { get; set; }

        public string FallbackTitle { get; set; }
    }

    public class FingerprintAuthenticationResult
    {
        public FingerprintAuthenticationResult(bool authenticated)
        {
            Authenticated = authenticated;
        }

        public bool Authenticated { get; }
    }
}
