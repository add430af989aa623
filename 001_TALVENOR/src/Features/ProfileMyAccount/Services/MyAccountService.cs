/*
 * Calls the account REST API through a Refit client to read and update a user's bio, contact,
 * photo, social links and password. Every method brackets its call with watchTimer from
 * BaseService: Start before the request, then Stop and LogAPIPerformance in a finally block, so
 * timing is logged whether the call returns or throws, and exceptions still reach the caller.
 * Reads pass the envelope through unchanged, while writes reduce it to a bool or a
 * PasswordResponseStatus.
 */
using TALVENOR.Features.ProfileMyAccount.Models;
using TALVENOR.Features.ProfilePrizeMoney.Models;
using TALVENOR.Services;
using TALVENOR.Utils;
using System.Threading.Tasks;
using Refit;
using System;

namespace TALVENOR.Features.ProfileMyAccount.Services
{
    public class MyAccountService : BaseService, IMyAccountService
    {
        /// <summary>
        /// Refit proxy built once in the constructor and used by every call.
        /// </summary>
        readonly IMyAccountAPI MyAccountAPI;

        public MyAccountService() : base()
        {
            // RestService.For generates the IMyAccountAPI implementation over an authenticated
            // HttpClient pointed at the configured base service URL, so App.CurrentSettings must
            // be set before this service is created.
            MyAccountAPI = RestService.For<IMyAccountAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public async Task<MABioResponse> GetBioInfoAsync(string userName)
        {
            try
            {
                watchTimer.Start();

                // The await sits inside try, so the finally runs only after the response arrives
                // and the timing covers the full round trip.
                return await MyAccountAPI.GetBioInfoAsync(userName);
            }
            finally
            {
                watchTimer.Stop();

                // The label joins the class and method names, for example "MyAccountService -
                // GetBioInfoAsync".
                LogAPIPerformance(nameof(MyAccountService) + " - " + nameof(GetBioInfoAsync));
            }
        }

        public async Task<MAContactResponse> GetContactInfoAsync(string userName)
        {
            try
            {
                watchTimer.Start();

                return await MyAccountAPI.GetContactInfoAsync(userName);
            }
            finally
            {
                watchTimer.Stop();

                LogAPIPerformance(nameof(MyAccountService) + " - " + nameof(GetContactInfoAsync));
            }
        }

        public async Task<MAPhotoResponse> GetPhotoInfoAsync(string userName)
        {
            try
            {
                watchTimer.Start();

                return await MyAccountAPI.GetPhotoInfoAsync(userName);
            }
            finally
            {
                watchTimer.Stop();

                LogAPIPerformance(nameof(MyAccountService) + " - " + nameof(GetPhotoInfoAsync));
            }
        }

        public async Task<MASocialResponse> GetSocialInfoAsync(string userName)
        {
            try
            {
                watchTimer.Start();

                return await MyAccountAPI.GetSocialInfoAsync(userName);
            }
            finally
            {
                watchTimer.Stop();

                LogAPIPerformance(nameof(MyAccountService) + " - " + nameof(GetSocialInfoAsync));
            }
        }

        public async Task<bool> PostBioInfoAsync(string userName, BioInfo bioInfo)
        {
            try
            {
                watchTimer.Start();

                var response = await MyAccountAPI.PostBioInfoAsync(userName, bioInfo);

                // A null response or null Content counts as failure; otherwise the server's Result
                // flag is returned as is.
                return response?.InfoResult != null && response.InfoResult.Result;
            }
            finally
            {
                watchTimer.Stop();

                LogAPIPerformance(nameof(MyAccountService) + " - " + nameof(PostBioInfoAsync));
            }
        }

        public async Task<PasswordResponseStatus> PostChangePasswordAsync(string userName, PasswordInfo passwordInfo)
        {
            try
            {
                watchTimer.Start();

                var response = await MyAccountAPI.PostChangePasswordAsync(userName, passwordInfo);

                // The UpdateResult integer is cast straight to PasswordResponseStatus, so the
                // enum's numeric values must match the server's codes; a null response or null
                // Content gives OtherError.
                return response?.InfoResult != null ? (PasswordResponseStatus)response.InfoResult.Result : PasswordResponseStatus.OtherError;
            }
            finally
            {
                watchTimer.Stop();

                LogAPIPerformance(nameof(MyAccountService) + " - " + nameof(PostChangePasswordAsync));
            }
        }

        public async Task<bool> PostContactInfoAsync(string userName, ContactInfo contactInfo)
        {
            try
            {
                watchTimer.Start();

                var response = await MyAccountAPI.PostContactInfoAsync(userName, contactInfo);
                
                // Same null-as-failure rule as PostBioInfoAsync.
                return response?.InfoResult != null && response.InfoResult.Result;
            }
            finally
            {
                watchTimer.Stop();

                LogAPIPerformance(nameof(MyAccountService) + " - " + nameof(PostContactInfoAsync));
            }
        }

        public async Task<bool> PostPhotoInfoAsync(string userName, ByteArrayPart photoStream)
        {
            try
            {
                watchTimer.Start();

                // Rebuilds the part from the caller's bytes with the fixed file name photo.jpg and
                // content type image/jpeg, dropping any name or type the caller set.
                var photoPart = new ByteArrayPart(photoStream.Value, "photo.jpg", "image/jpeg");

                // Unlike the other posts, this API method takes the photo part first and userName
                // second.
                var response = await MyAccountAPI.PostPhotoInfoAsync(photoPart, userName);

                return response?.InfoResult != null && response.InfoResult.Result;
            }
            finally
            {
                watchTimer.Stop();

                LogAPIPerformance(nameof(MyAccountService) + " - " + nameof(PostPhotoInfoAsync));
            }
        }

        public async Task<bool> PostSocialInfoAsync(string userName, SocialInfo socialInfo)
        {
            try
            {
                watchTimer.Start();

                var response = await MyAccountAPI.PostSocialInfoAsync(userName, socialInfo);
                
                return response?.InfoResult != null && response.InfoResult.Result;
            }
            finally
            {
                watchTimer.Stop();

                LogAPIPerformance(nameof(MyAccountService) + " - " + nameof(PostSocialInfoAsync));
            }
        }
    }
}
