/*
 * Serves the account screens without a network: each read deserializes a fixed JSON resource
 * through MockService.ReadFile, and each write completes at once with success. The userName
 * argument is ignored throughout, so every user sees the same data.
 */
using TALVENOR.Features.ProfileMyAccount.Models;
using TALVENOR.Features.ProfilePrizeMoney.Models;
using TALVENOR.Services;
using System.Threading.Tasks;
using Refit;
using System.Net.Http;
using System;

namespace TALVENOR.Features.ProfileMyAccount.Services
{
    public class MockMyAccountService : MockService, IMyAccountService
    {
        /// <summary>
        /// Resource names handed to ReadFile; each must match the name ReadFile looks up exactly,
        /// so renaming a JSON file breaks the matching read.
        /// </summary>
        const string CantactFileName = "TALVENOR.Features.ProfileMyAccount.Mock.MockMyAccountContactData.json";
        const string BioFileName = "TALVENOR.Features.ProfileMyAccount.Mock.MockMyAccountBioData.json";
        const string SocialFileName = "TALVENOR.Features.ProfileMyAccount.Mock.MockMyAccountSocialData.json";
        const string PhotoFileName = "TALVENOR.Features.ProfileMyAccount.Mock.MockMyAccoutPhotoData.json";

        public MockMyAccountService() : base()
        {

        }

        public async Task<MABioResponse> GetBioInfoAsync(string userName)
        {
            return await ReadFile<MABioResponse>(BioFileName);
        }

        public async Task<MAContactResponse> GetContactInfoAsync(string userName)
        {
            return await ReadFile<MAContactResponse>(CantactFileName);
        }

        public async Task<MAPhotoResponse> GetPhotoInfoAsync(string userName)
        {
            return await ReadFile<MAPhotoResponse>(PhotoFileName);
        }

        public async Task<MASocialResponse> GetSocialInfoAsync(string userName)
        {
            return await ReadFile<MASocialResponse>(SocialFileName);
        }

        /// <summary>
        /// Writes do no validation or storage: the input is discarded and true is returned as an
        /// already completed task.
        /// </summary>
        public Task<bool> PostBioInfoAsync(string userName, BioInfo bioInfo)
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// Reports Success without checking IsMatchPassword or the current password.
        /// </summary>
        public Task<PasswordResponseStatus> PostChangePasswordAsync(string userName, PasswordInfo passwordInfo)
        {
            return Task.FromResult(PasswordResponseStatus.Success);
        }

        public Task<bool> PostContactInfoAsync(string userName, ContactInfo contactInfo)
        {
            return Task.FromResult(true);
        }

        /// <summary>
        /// photoStream is never read, whereas the real service rewraps its bytes as a JPEG part.
        /// </summary>
        public Task<bool> PostPhotoInfoAsync(string userName, ByteArrayPart photoStream)
        {
            return Task.FromResult(true);
        }

        public Task<bool> PostSocialInfoAsync(string userName, SocialInfo socialInfo)
        {
            return Task.FromResult(true);
        }
    }
}
