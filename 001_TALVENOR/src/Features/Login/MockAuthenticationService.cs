/*
 * Stands in for the real authentication service. It accepts one built-in username and password and
 * loads a canned authentication result from an embedded JSON resource. LoginAsync stores that
 * result in one field, which IsAuthenticated, UserName and AcquireTokenAsync read and LogoutAsync
 * clears. The silent biometric login replays LoginAsync with the built-in credentials.
 */
using TALVENOR.Services;
using Plugin.Fingerprint.Abstractions;
using System;
using System.Net;
using System.Threading.Tasks;

namespace TALVENOR.Features.Login
{
    public class MockAuthenticationService : MockService, IAuthenticationService
    {
        /// <summary>
        /// Resource name handed to ReadFile; its JSON must deserialize as a LoginResult.
        /// </summary>
        const string MockLoginResultFileName = "TALVENOR.Features.Login.MockLoginResult.json";

        const string MockUserName = "demo.user";
        const string MockPassword = "Password@123";

        /// <summary>
        /// Null until a successful login and again after logout; this is the service's only login
        /// state.
        /// </summary>
        AuthenticationResult AuthResult;

        public MockAuthenticationService() { }

        public bool IsAuthenticated { get { return AuthResult != null; } }

        public string UserName { get { return AuthResult == null ? String.Empty : AuthResult.UserName; } }

        public Task<string> AcquireTokenAsync()
        {
            // Call only after a successful login, because the token comes from the stored mock
            // result.
            return Task.FromResult<string>(AuthResult.AccessToken);
        }

        public async Task<HttpStatusCode> LoginAsync(Credential userCredential)
        {
            var statusCode = HttpStatusCode.InternalServerError;

            // The username matches case-insensitively and the password case-sensitively; any other
            // pair leaves the status at InternalServerError.
            if (String.Compare(userCredential.UserName, MockUserName, true) == 0 && String.Compare(userCredential.Password, MockPassword, false) == 0)
            {
                var result = await ReadFile<LoginResult>(MockLoginResultFileName);
                if (result != null)
                {
                    AuthResult = result.AuthResult;
                    statusCode = HttpStatusCode.OK;
                }
            }

            return statusCode;
        }

        public Task LogoutAsync()
        {
            AuthResult = null;
            // Also clears the app-wide session, not just this service's state.
            App.UserSession = null;
            return Task.FromResult<int>(1);
        }

        public bool NeedBiometricAuth()
        {
            return true;
        }

        public async Task<bool> BiometricLoginSilentyAsync()
        {
            Credential userCredential = new Credential
            {
                UserName = MockUserName,
                Password = MockPassword,
            };
            var statusCode = await LoginAsync(userCredential);

            return statusCode == HttpStatusCode.OK;
        }

        public string GetLocalAuthLabelText(AuthenticationType biometricType)
        {
            switch (biometricType)
            {
                case AuthenticationType.Face:
                    return Features.Localization.Resources.SignInFaceIdBtnText;

                case AuthenticationType.Fingerprint:
                    return Features.Localization.Resources.SignInTouchIdBtnText;

                case AuthenticationType.None:
                default:
                    // None and any unlisted type yield an empty label.
                    return "";
            }
        }
    }
}
