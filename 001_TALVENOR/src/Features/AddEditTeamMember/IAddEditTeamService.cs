/*
 * Same four operations and types as IAddEditTeamAPI, without HTTP attributes: fetch
 * team-management options for a user name, then add, edit or remove a member.
 */
using System.Threading.Tasks;

namespace TALVENOR.Features.AddEditTeamMember
{
    public interface IAddEditTeamService
    {
        Task<TeamManagementOptionsResponse> GetTeamManagementOptions(string userName);
        Task<AddEditTeamResponse> AddTeamMember(AddTeamMemberrequest addteamMember);
        Task<AddEditTeamResponse> EditTeamMember(EditTeamMemberRequest editTeamMember);
        Task<AddEditTeamResponse> RemoveTeamMember(RemoveTeamMemberRequest removeTeamMember);
    }
}
