/*
 * Manages the signed-in user's token against a login API that Refit builds from the configured
 * base URL. LoginAsync stores the returned result in a field that the other members read.
 * AcquireTokenAsync hands out the held token while it expires more than five minutes from now.
 * Otherwise it tries a refresh, and if no token comes back it replays the credentials saved in
 * secure storage through LoginAsync. CredentialStore keeps one JSON-serialized Credential under a
 * single secure storage key.
 */
using TALVENOR.Features.Localization;
using TALVENOR.Services;
using TALVENOR.Utils;
using Plugin.Fingerprint.Abstractions;
using Refit;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace TALVENOR.Features.Login
{
 public class AuthenticationService : BaseService, IAuthenticationService
 {
  /// <summary>
  /// A null AuthResult means nobody is signed in; IsAuthenticated and UserName both read it.
  /// </summary>
  AuthenticationResult AuthResult; readonly ILoginAPI LoginAPI;
  public AuthenticationService() { LoginAPI = RestService.For<ILoginAPI>(HttpClientFactory.CreateBasic(App.CurrentSettings.BaseTALVENORServiceUrl)); }
  public bool IsAuthenticated { get { return AuthResult != null; } }
  public string UserName { get { if (AuthResult == null) { return string.Empty; } else { return AuthResult.UserName; } } }
  public async Task<string> AcquireTokenAsync()
  {
   string accessToken = string.Empty;
   // With no held result, nothing is attempted and an empty string is returned.
   if (AuthResult != null)
   {
    // Example: expiry 10:03 local and now 10:00 gives 10:03 > 10:05, which is false, so a refresh
    // runs; an expiry of 10:10 returns the current token.
    if (AuthResult.Expires.ToLocalTime() > (DateTime.Now.AddMinutes(5)))
    {
     accessToken = AuthResult.AccessToken;
     return accessToken;
    }
    // Exceptions are only sent to telemetry and not rethrown, so the stored-credential fallback
    // still runs.
    try
    {
     watchTimer.Start();
     var requestRefreshToken = new RefreshTokenRequest { RefreshToken = AuthResult.RefreshToken };
     var loginResult = await LoginAPI.RefreshTokenAsync(requestRefreshToken);
     if (loginResult != null)
     {
      // A response with an empty access token leaves the old AuthResult in place and falls through
      // to the fallback.
      if (!string.IsNullOrEmpty(loginResult.AuthResult.AccessToken))
      {
       AuthResult = loginResult.AuthResult;
       accessToken = AuthResult.AccessToken;
       return accessToken;
      }
     }
    }
    catch (ValidationApiException vEx)
    {
     PZTelemetryService.TrackException(vEx);
    }
    catch (ApiException aEx)
    {
     PZTelemetryService.TrackException(aEx);
    }
    catch (Exception ex)
    {
     PZTelemetryService.TrackException(ex);
    }
    finally
    {
     watchTimer.Stop();
     LogAPIPerformance(nameof(AcquireTokenAsync));
    }
    if (string.IsNullOrEmpty(accessToken)) // Fallback to Biometric Login
    {
     var storage = new CredentialStore();
     var userCredential = storage.Get();
     if (userCredential != null)
     {
      var statusCode = await LoginAsync(userCredential);
      if (statusCode == HttpStatusCode.OK)
      {
       // LoginAsync has already replaced AuthResult before it returns OK.
       accessToken = AuthResult.AccessToken;
       return accessToken;
      }
     }
    }
   }
   return accessToken;
  }
  public async Task<HttpStatusCode> LoginAsync(Credential userCredential)
  {
   // Stays InternalServerError when the response is null or a non-API exception is caught.
   HttpStatusCode statusCode = HttpStatusCode.InternalServerError;
   // Tags telemetry exceptions with the user name, or an empty string when it is null.
   var LoginUser = new Dictionary<string, string>
            {
                { "Authentication Api", userCredential.UserName ?? "" }
            };
   try
   {
    watchTimer.Start();
    var request = new TokenRequest { UserName = userCredential.UserName, Password = userCredential.Password };
    var loginResult = await LoginAPI.LoginAsync(request);
    if (loginResult != null)
    {
     AuthResult = loginResult.AuthResult;
     statusCode = HttpStatusCode.OK;
    }
   }
   catch (ValidationApiException vEx)
   {
    // API failures pass the server's status code on to the caller.
    statusCode = vEx.StatusCode;
    PZTelemetryService.TrackException(vEx, LoginUser);
   }
   catch (ApiException aEx)
   {
    statusCode = aEx.StatusCode;
    PZTelemetryService.TrackException(aEx, LoginUser);
   }
   catch (Exception ex)
   {
    PZTelemetryService.TrackException(ex, LoginUser);
   }
   finally
   {
    watchTimer.Stop();
    LogAPIPerformance(nameof(LoginAsync));
   }
   return statusCode;
  }
  public Task LogoutAsync()
  {
   AuthResult = null;
   App.UserSession = null;
   // Clearing is synchronous, so an already completed task is returned.
   return Task.FromResult(1);
  }
  /// <summary>
  /// Only checks that a credential is stored; no biometric check happens here.
  /// </summary>
  public bool NeedBiometricAuth()
  {
   var storage = new CredentialStore();
   var userCredential = storage.Get();
   if (userCredential != null)
   {
    return true;
   }
   return false;
  }
  public async Task<bool> BiometricLoginSilentyAsync()
  {
   bool loginResult = false;
   var storage = new CredentialStore();
   var userCredential = storage.Get();
   if (userCredential != null)
   {
    // Replays the stored credentials without any prompt in this method, and is true only when the
    // login returns OK.
    loginResult = (await LoginAsync(userCredential) == HttpStatusCode.OK);
   }
   return loginResult;
  }
  public string GetLocalAuthLabelText(AuthenticationType biometricType)
  {
   switch (biometricType)
   {
    case AuthenticationType.Fingerprint:
     return Resources.SignInTouchIdBtnText;
    case AuthenticationType.Face:
     return Resources.SignInFaceIdBtnText;
    default:
     break;
   }
   // Authentication types other than fingerprint and face get an empty label.
   return "";
  }
 }

 public class Credential
 {
  [JsonPropertyName("UserName")]
  public string UserName { get; set; }
  [JsonPropertyName("Password")]
  public string Password { get; set; }
 }

 public class CredentialStore : LocalStore
 {
  const string UserCredentialKey = "UserCreds";
  public void Save(Credential userCredential)
  {
   var credStr = SerializeObject(userCredential);
   if (!string.IsNullOrEmpty(credStr))
    _ = SecureStorage.SetAsync(UserCredentialKey, credStr).ConfigureAwait(false);
  }
  public Credential Get()
  {
   // Blocks on Result until the secure storage read completes.
   string credStr = SecureStorage.GetAsync(UserCredentialKey).Result;
   if (!string.IsNullOrEmpty(credStr))
   {
    return DeserializeObject<Credential>(credStr);
   }
   return null;
  }
  public void Clear()
  {
   // Writes an empty string rather than removing the key, and Get treats that as no stored
   // credential.
   _ = SecureStorage.SetAsync(UserCredentialKey, string.Empty).ConfigureAwait(false);
  }
 }
}
