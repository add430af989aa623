/*
 * Implements IAddEditTeamService over a Refit-generated client for IAddEditTeamAPI, which is
 * created once per service instance with an authenticated HttpClient for the base service URL.
 * Each method awaits the matching API call and returns its response unchanged.
 */
using System;
using TALVENOR.Services;
using System.Net.Http;
using System.Threading.Tasks;
using Refit;
using TALVENOR.Utils;

namespace TALVENOR.Features.AddEditTeamMember
{
    public class AddEditTeamService : IAddEditTeamService
    {
        private readonly IAddEditTeamAPI AddEditTeamApi;
        public AddEditTeamService()
        {
            // The base URL is read here, at construction, so a later change to App.CurrentSettings
            // does not reach this instance.
            AddEditTeamApi = RestService.For<IAddEditTeamAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }
        public async Task<TeamManagementOptionsResponse> GetTeamManagementOptions(string userName)
        {
            return await AddEditTeamApi.GetTeamManagementOptions(userName);
        }

        public async Task<AddEditTeamResponse> AddTeamMember(AddTeamMemberrequest addTeamMember)
        {
            return await AddEditTeamApi.AddTeamMember(addTeamMember);
        }

        public async Task<AddEditTeamResponse> EditTeamMember(EditTeamMemberRequest editTeamMember)
        {
            return await AddEditTeamApi.EditTeamMember(editTeamMember);
        }

        public async Task<AddEditTeamResponse> RemoveTeamMember(RemoveTeamMemberRequest removeTeamMember)
        {
            return await AddEditTeamApi.RemoveTeamMember(removeTeamMember);
        }
    }
}
