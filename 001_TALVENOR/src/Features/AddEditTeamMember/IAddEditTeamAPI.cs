/*
 * Refit contract for team-member management under the my-profile gateway routes, with every call
 * sending the Authorization Bearer header. The options call is a GET that sends the user name as
 * the userName query parameter. Add, update and remove are POSTs whose request object Refit
 * serializes into the body, and all three return AddEditTeamResponse.
 */
using Refit;
using System.Threading.Tasks;

namespace TALVENOR.Features.AddEditTeamMember
{
    public interface IAddEditTeamAPI
    {
        [Get("/api/gateway/myprofile/teammanagementoptions")]
        [Headers("Authorization: Bearer")]
        Task<TeamManagementOptionsResponse> GetTeamManagementOptions([AliasAs("userName")] string userName);

        [Post("/api/gateway/myprofile/addteammember")]
        [Headers("Authorization: Bearer")]
        Task<AddEditTeamResponse> AddTeamMember([Body(BodySerializationMethod.Serialized)] AddTeamMemberrequest addTeamMember);

        [Post("/api/gateway/myprofile/updateteammember")]
        [Headers("Authorization: Bearer")]
        Task<AddEditTeamResponse> EditTeamMember([Body(BodySerializationMethod.Serialized)] EditTeamMemberRequest editTeamMember);

        [Post("/api/gateway/myprofile/removeteammember")]
        [Headers("Authorization: Bearer")]
        Task<AddEditTeamResponse> RemoveTeamMember([Body(BodySerializationMethod.Serialized)] RemoveTeamMemberRequest removeTeamMember);
    }
}
