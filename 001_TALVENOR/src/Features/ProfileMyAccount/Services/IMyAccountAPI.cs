/*
 * Each profile section (contact, bio, social and photo) has a GET and a POST on the same route.
 * The reads return a response type for their section. Every section save returns the shared
 * PostMyAccountResponse, and the password change has its own response type. Refit generates the
 * client from these attributes.
 */
using System.Threading.Tasks;
using TALVENOR.Features.ProfileMyAccount.Models;
using TALVENOR.Features.ProfilePrizeMoney.Models;
using Refit;

namespace TALVENOR.Features.ProfileMyAccount.Services
{
    /// <summary>
    /// My-account reads and writes, all with bearer auth. The user name travels in the query
    /// string and each record in a JSON body; the photo goes up as a multipart part.
    /// </summary>
    public interface IMyAccountAPI
    {
        /// <summary>
        /// The user name is not in the route template and is not marked as a body, so Refit sends
        /// it as the "username" query parameter.
        /// </summary>
        [Get("/api/gateway/myprofile/contactinfo")]
        [Headers("Authorization: Bearer")]
        Task<MAContactResponse> GetContactInfoAsync([AliasAs("username")] string userName);

        /// <summary>
        /// The ContactInfo record goes in a JSON body, while the user name stays in the query
        /// string on the same route as the read.
        /// </summary>
        [Post("/api/gateway/myprofile/contactinfo")]
        [Headers("Authorization: Bearer")]
        Task<PostMyAccountResponse> PostContactInfoAsync([AliasAs("username")] string userName,
            [Body(BodySerializationMethod.Serialized)] ContactInfo ContactInfoRequest);

        [Get("/api/gateway/myprofile/bioinfo")]
        [Headers("Authorization: Bearer")]
        Task<MABioResponse> GetBioInfoAsync([AliasAs("username")] string userName);

        /// <summary>
        /// This has the same shape as the contact save, with BioInfo as the JSON body.
        /// </summary>
        [Post("/api/gateway/myprofile/bioinfo")]
        [Headers("Authorization: Bearer")]
        Task<PostMyAccountResponse> PostBioInfoAsync([AliasAs("username")] string userName,
            [Body(BodySerializationMethod.Serialized)] BioInfo bioInfoRequest);

        [Get("/api/gateway/myprofile/socialinfo")]
        [Headers("Authorization: Bearer")]
        Task<MASocialResponse> GetSocialInfoAsync([AliasAs("username")] string userName);

        /// <summary>
        /// This has the same shape as the contact save, with SocialInfo as the JSON body.
        /// </summary>
        [Post("/api/gateway/myprofile/socialinfo")]
        [Headers("Authorization: Bearer")]
        Task<PostMyAccountResponse> PostSocialInfoAsync([AliasAs("username")] string userName,
            [Body(BodySerializationMethod.Serialized)] SocialInfo socialInfoRequest);

        /// <summary>
        /// The read is a plain GET, but the matching upload below is multipart.
        /// </summary>
        [Get("/api/gateway/myprofile/photo")]
        [Headers("Authorization: Bearer")]
        Task<MAPhotoResponse> GetPhotoInfoAsync([AliasAs("username")] string userName);

        /// <summary>
        /// The photo part comes first; the user name stays in the query string.
        /// </summary>
        [Multipart]
        [Post("/api/gateway/myprofile/photo")]
        [Headers("Authorization: Bearer")]
        Task<PostMyAccountResponse> PostPhotoInfoAsync([AliasAs("photoStream")] ByteArrayPart photoStream,
            [Query][AliasAs("username")] string userName);

        /// <summary>
        /// This posts a PasswordInfo body and returns MAChangePasswordResponse instead of the
        /// shared save response.
        /// </summary>
        [Post("/api/gateway/myprofile/changepassword")]
        [Headers("Authorization: Bearer")]
        Task<MAChangePasswordResponse> PostChangePasswordAsync([AliasAs("username")] string userName,
            [Body(BodySerializationMethod.Serialized)] PasswordInfo passwordInfoRequest);
    }
}
