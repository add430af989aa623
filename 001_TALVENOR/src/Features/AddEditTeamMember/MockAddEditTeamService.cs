/*
 * Serves the same IAddEditTeamService calls from bundled JSON through MockService.ReadFile and
 * ignores every argument. Options come from one file, while add, edit and remove all share a
 * second file, so they return the same result whatever the request.
 */
using System.Threading.Tasks;
using TALVENOR.Services;

namespace TALVENOR.Features.AddEditTeamMember
{
    public class MockAddEditTeamService : MockService, IAddEditTeamService
    {
        /// <summary>
        /// Both names are passed verbatim to ReadFile.
        /// </summary>
        const string MockTeamManagementOptions = "TALVENOR.Features.AddEditTeamMember.Mock.MockTeamManagementOptions.json";

        const string MockAddEditTeamresponse = "TALVENOR.Features.AddEditTeamMember.Mock.MockAddEditTeamResponse.json";

        public Task<AddEditTeamResponse> AddTeamMember(AddTeamMemberrequest addteamMember)
        {
            return ReadFile<AddEditTeamResponse>(MockAddEditTeamresponse);
        }

        public Task<AddEditTeamResponse> EditTeamMember(EditTeamMemberRequest editTeamMember)
        {
            return ReadFile<AddEditTeamResponse>(MockAddEditTeamresponse);
        }

        public Task<TeamManagementOptionsResponse> GetTeamManagementOptions(string userName)
        {
            return ReadFile<TeamManagementOptionsResponse>(MockTeamManagementOptions);
        }

        /// <summary>
        /// Returns the add/edit response file too, so MembersFull and UpdateResult read the same
        /// for removals as for additions.
        /// </summary>
        public Task<AddEditTeamResponse> RemoveTeamMember(RemoveTeamMemberRequest removeTeamMember)
        {
            return ReadFile<AddEditTeamResponse>(MockAddEditTeamresponse);
        }
    }
}
