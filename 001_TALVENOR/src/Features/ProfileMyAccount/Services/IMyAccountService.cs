/*
 * Account sections of a member, keyed by user name. Contact, bio, social and photo each pair a get
 * that returns its response with a post that reports success as a bool, and the password change
 * returns a PasswordResponseStatus.
 */
using System.Threading.Tasks;
using TALVENOR.Features.ProfileMyAccount.Models;
using TALVENOR.Features.ProfilePrizeMoney.Models;
using Refit;

namespace TALVENOR.Features.ProfileMyAccount.Services
{
    public interface IMyAccountService
    {
        Task<MAContactResponse> GetContactInfoAsync(string userName);
        Task<bool> PostContactInfoAsync(string userName, ContactInfo contactInfo);
        Task<MABioResponse> GetBioInfoAsync(string userName);
        Task<bool> PostBioInfoAsync(string userName, BioInfo bioInfo);
        Task<MASocialResponse> GetSocialInfoAsync(string userName);
        Task<bool> PostSocialInfoAsync(string userName, SocialInfo socialInfo);
        Task<MAPhotoResponse> GetPhotoInfoAsync(string userName);
        /// <summary>
        /// The photo goes as a Refit ByteArrayPart.
        /// </summary>
        Task<bool> PostPhotoInfoAsync(string userName, ByteArrayPart photoStream);
        Task<PasswordResponseStatus> PostChangePasswordAsync(string userName, PasswordInfo passwordInfo);
    }
}
