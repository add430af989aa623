/*
 * Adds biometric sign-in to the login page. BioAuth shows the platform fingerprint or face prompt
 * with a localized title, reason, cancel label and fallback label, then reduces the outcome to a
 * single bool.
 */
using TALVENOR.Framework;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using System.Threading.Tasks;

namespace TALVENOR.Features.Login
{
    public partial class LoginPage : ContentBasePage
    {
        #region Private methods

        private async System.Threading.Tasks.Task<bool> BioAuth()
        {
            var fingerprintAuthResult = await CrossFingerprint.Current.AuthenticateAsync(new AuthenticationRequestConfiguration(TALVENOR.Features.Localization.Resources.AlertText, TALVENOR.Features.Localization.Resources.BioAuthReasonText)
            {
                CancelTitle = TALVENOR.Features.Localization.Resources.CancelBtnText,
                FallbackTitle = TALVENOR.Features.Localization.Resources.BioFallbackText
            });

            // A null result counts as a failed check, so callers get false instead of an
            // exception.
            return fingerprintAuthResult == null ? false : fingerprintAuthResult.Authenticated;
        }

        #endregion
    }
}
