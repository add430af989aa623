/*
 * Defines the JSON shapes exchanged with the team-management API: option lists of key/title pairs,
 * member details, and add, edit and remove requests that each wrap a member model with the acting
 * user's name. Responses put the typed result in Content and an untyped value in Data. Update and
 * remove models extend TeamMemberModel, so they serialize the base member fields alongside their
 * own.
 */
using TALVENOR.Framework;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace TALVENOR.Features.AddEditTeamMember
{
    public class AddEditTeamResponse
    {
        [JsonPropertyName("Content")]
        public AddEditResult Content { get; set; }

        [JsonPropertyName("Data")]
        public object Data { get; set; }

    }


    public class TeamManagementModel: ObservableObject
    {
        [JsonPropertyName("Key")]
        public string Key { get; set; }

        /// <summary>
        /// The JSON "Value" field lands in Title, so code and payload use different names for the
        /// same text.
        /// </summary>
        [JsonPropertyName("Value")]
        public string Title { get; set; }

        [JsonIgnore]
        private bool isSelected;
        /// <summary>
        /// Has no JSON name of its own, and its writes go through ObservableObject.SetProperty so
        /// the base class handles the change.
        /// </summary>
        public bool IsSelected 
        {
            get => isSelected;
            set => SetProperty(ref isSelected, value);
        }
    }
    public class TeamManagementOptionsResponse
    {
        [JsonPropertyName("Data")]
        public object Data { get; set; }

        [JsonPropertyName("Content")]
        public TeamManagementoptions Content { get; set; }
    }

    public class TeamManagementoptions
    {
        [JsonPropertyName("RelationshipOptions")]
        public List<TeamManagementModel> RelationshipOptions { get; set; }
        [JsonPropertyName("Permissions")]
        public List<TeamManagementModel> Permissions { get; set; }
    }


    public class TeamMemberModel
    {
        /// <summary>
        /// The wire name is "Fullname" with a lowercase n, unlike the property name.
        /// </summary>
        [JsonPropertyName("Fullname")]
        public string FullName { get; set; }
        [JsonPropertyName("Email")]
        public string Email { get; set; }
        [JsonPropertyName("RoleId")]
        public string RoleId { get; set; }
        [JsonPropertyName("PermissionIds")]
        public List<string> PermissionIds { get; set; }
    }

    public class TeamMemberUpdateModel: TeamMemberModel
    {
        /// <summary>
        /// The existing email and relation travel alongside the new values inherited from
        /// TeamMemberModel, so one request carries both the old and the new state.
        /// </summary>
        [JsonPropertyName("ExistingEmail")]
        public string ExistingEmail { get; set; }

        [JsonPropertyName("ExistingRelation")]
        public string ExistingRelation { get; set; }

        [JsonPropertyName("RequestIdToUpdate")]
        public string RequestIdToUpdate { get; set; }
    }

    public class TeamMemberRemoveModel: TeamMemberModel
    {
        [JsonPropertyName("RequestId")]
        public string RequestId { get; set; }
    }

    public class AddTeamMemberrequest
    {
		[JsonPropertyName("Username")]
        public string UserName { get; set; }

        [JsonPropertyName("TeamMemberToAdd")]
        public TeamMemberModel TeamMemberToAdd { get; set; }
    }

    public class EditTeamMemberRequest
    {
        [JsonPropertyName("Username")]
        public string UserName { get; set; }

        [JsonPropertyName("TeamMemberToUpdate")]
        public TeamMemberUpdateModel TeamMemberToUpdate { get; set; }
    }

    public class RemoveTeamMemberRequest
    {
        [JsonPropertyName("Username")]
        public string UserName { get; set; }

        [JsonPropertyName("TeamMemberToRemove")]
        public TeamMemberRemoveModel TeamMemberToRemove { get; set; }
    }

    public class AddEditResult
    {
        /// <summary>
        /// Unlike the other models, these two flags carry no JsonPropertyName, so their wire names
        /// depend on the serializer's settings.
        /// </summary>
        public bool MembersFull { get; set; }

        public bool UpdateResult { get; set; }
    }
}
