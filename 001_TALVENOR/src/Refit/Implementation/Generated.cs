/*
 * Implements each feature API interface as a thin HTTP client. Every method packs its arguments
 * into an object array and lists the declared parameter types in a matching Type array. It then
 * asks the shared IRequestBuilder for the request function that fits the method name and those
 * types, invokes that function with the stored HttpClient and casts the result to the interface's
 * Task type. Each nested class keeps only the HttpClient and IRequestBuilder given to its
 * constructor, so route, verb, headers and serialization all come from the builder and the
 * interface declarations. Every interface member is written twice, as a public method and as an
 * explicit interface implementation with the same body.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;
using Refit;
using TALVENOR.Features.Acceptance;
using TALVENOR.Features.Acceptance.Models;
using TALVENOR.Features.Activity.Models;
using TALVENOR.Features.Activity;
using TALVENOR.Features.AddEditTeamMember;
using TALVENOR.Features.AppHealth;
using TALVENOR.Features.ArticleResource;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Benefits.Models;
using TALVENOR.Features.Benefits.Service;
using TALVENOR.Features.Config;
using TALVENOR.Features.Contacts.Models;
using TALVENOR.Features.Contacts.Service;
using TALVENOR.Features.Entries.Models;
using TALVENOR.Features.Entries;
using TALVENOR.Features.Forms.Models;
using TALVENOR.Features.Forms.Service;
using TALVENOR.Features.Home;
using TALVENOR.Features.Login;
using TALVENOR.Features.News.Models;
using TALVENOR.Features.News.Service;
using TALVENOR.Features.Partner;
using TALVENOR.Features.Password;
using TALVENOR.Features.PingOneMFA.Models;
using TALVENOR.Features.PingOneMFA.Services;
using TALVENOR.Features.Players;
using TALVENOR.Features.Preliminary.Models;
using TALVENOR.Features.Preliminary.Service;
using TALVENOR.Features.ProfileMyAccount.Models;
using TALVENOR.Features.ProfileMyAccount.Services;
using TALVENOR.Features.Profile;
using TALVENOR.Features.ProfilePrizeMoney.Models;
using TALVENOR.Features.ProfilePrizeMoney.Services;
using TALVENOR.Features.Ranking;
using TALVENOR.Features.Tournament.Models;
using TALVENOR.Features.Tournament;
using TALVENOR.Features.TripWire.Model;
using TALVENOR.Features.TripWire;
using TALVENOR.Features.Withdrawals.Models;
using TALVENOR.Features.Withdrawals;
using TALVENORRefitInternalGenerated;

#pragma warning disable
namespace Refit.Implementation
{
    /// <summary>
    /// Static holder for the client classes; it has no members of its own. ExcludeFromCodeCoverage
    /// keeps it out of coverage reports, and DebuggerNonUserCode makes the debugger step over it.
    /// Refit's Preserve attribute lets a trimming linker that honours it keep the type and its
    /// members, and EditorBrowsable(Never) hides it from completion lists.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [DebuggerNonUserCode]
    [Preserve]
    [System.Reflection.Obfuscation(Exclude=true)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    internal static class Generated
    {
        /// <summary>
        /// Client for the acceptance endpoints of IAcceptanceAPI. The nested class has no access
        /// modifier, so it is private to Generated, and other code can hold it only as the
        /// interface. Calls made that way run the explicit implementations in the lower half of the
        /// class, not the public methods above them.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesAcceptanceIAcceptanceAPI : TALVENOR.Features.Acceptance.IAcceptanceAPI
        {
            /// <summary>
            /// The HttpClient that every request from this instance goes through. Nothing in this
            /// class reads or changes its settings, so its behaviour is whatever the code that
            /// built the instance configured.
            /// </summary>
            public HttpClient Client { get; }
            /// <summary>
            /// The builder that turns a member name plus parameter types into a request function.
            /// It is the only place the route, verb and body rules for these calls are decided, and
            /// it is shared by every method of this instance.
            /// </summary>
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both dependencies without checking them. A null builder is accepted here and
            /// fails with NullReferenceException on the first method call. What a null client does
            /// depends on the function the builder returns.
            /// </summary>
            public TALVENORFeaturesAcceptanceIAcceptanceAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// A parameterless member: both arrays are empty, so the builder matches the
            /// GetSinglesAcceptanceAvailableEvents member that has no parameters.
            /// </summary>
            public Task<AcceptanceEventsResponse> GetSinglesAcceptanceAvailableEvents()
            {
                // A new argument array is built on every call, so concurrent calls on one instance
                // never share argument storage.
                var arguments = new object[] {  };
                // The name string and the Type array together select the interface member. If the
                // interface method is renamed and this literal is not, the lookup no longer
                // matches. The function is invoked right away and its object result is cast; a
                // mismatched result type throws InvalidCastException.
                return (Task<AcceptanceEventsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetSinglesAcceptanceAvailableEvents", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// The query goes into slot 0 of arguments, and its declared type EventQuery goes into
            /// slot 0 of the type list. The builder pairs the two arrays by index, so they must
            /// keep the same length and order. For a query q the call builds arguments { q } and
            /// types { typeof(EventQuery) }.
            /// </summary>
            public Task<AcceptanceListDataResponse> GetSinglesAcceptanceList(EventQuery eventQueries)
            {
                var arguments = new object[] { eventQueries };
                // typeof gives the declared parameter type, not the runtime type of eventQueries,
                // so a null query or an instance of a derived type still selects the same member.
                var ___eventQueriesType = typeof(EventQuery);
                // Task<AcceptanceListDataResponse> must equal the interface's declared return
                // type, because the builder shapes its function from that declaration.
                return (Task<AcceptanceListDataResponse>)requestBuilder.BuildRestResultFuncForMethod("GetSinglesAcceptanceList", new Type[] { ___eventQueriesType })(Client, arguments);
            }

            /// <summary>
            /// The same shape as the singles lookup. Only the member name differs, so any
            /// difference in endpoint or payload between singles and doubles comes from the
            /// interface declaration.
            /// </summary>
            public Task<AcceptanceEventsResponse> GetDoublesAcceptanceAvailableEvents()
            {
                var arguments = new object[] {  };
                return (Task<AcceptanceEventsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesAcceptanceAvailableEvents", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Shares EventQuery and AcceptanceListDataResponse with GetSinglesAcceptanceList, so
            /// one query object can be sent to either. The name string alone decides which request
            /// is built.
            /// </summary>
            public Task<AcceptanceListDataResponse> GetDoublesAcceptanceList(EventQuery eventQueries)
            {
                var arguments = new object[] { eventQueries };
                var ___eventQueriesType = typeof(EventQuery);
                return (Task<AcceptanceListDataResponse>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesAcceptanceList", new Type[] { ___eventQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Parameterless call whose result is AcceptanceDoublesOnSiteResponse rather than the
            /// list type used by GetDoublesAcceptanceList. Callers must not treat the two as
            /// interchangeable.
            /// </summary>
            public Task<AcceptanceDoublesOnSiteResponse> GetDoublesOnSiteAcceptanceList()
            {
                var arguments = new object[] {  };
                return (Task<AcceptanceDoublesOnSiteResponse>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesOnSiteAcceptanceList", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Parameterless. The cast target Task&lt;AcceptanceQUATEZOCupResponse&gt; has to match
            /// the interface's return type, or the cast throws InvalidCastException at run time
            /// instead of failing to compile.
            /// </summary>
            public Task<AcceptanceQUATEZOCupResponse> GetQUATEZOCupAcceptanceList()
            {
                var arguments = new object[] {  };
                return (Task<AcceptanceQUATEZOCupResponse>)requestBuilder.BuildRestResultFuncForMethod("GetQUATEZOCupAcceptanceList", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Explicit implementation reached by any caller that holds an IAcceptanceAPI. Its body
            /// is the same as the public GetSinglesAcceptanceAvailableEvents. Edit both copies
            /// together, or the class and interface call paths will send different requests.
            /// </summary>
            Task<AcceptanceEventsResponse> global::TALVENOR.Features.Acceptance.IAcceptanceAPI.GetSinglesAcceptanceAvailableEvents()
            {
                var arguments = new object[] {  };
                return (Task<AcceptanceEventsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetSinglesAcceptanceAvailableEvents", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the singles list. It uses the same name, arguments and types as
            /// the public copy, so both paths resolve the same member.
            /// </summary>
            Task<AcceptanceListDataResponse> global::TALVENOR.Features.Acceptance.IAcceptanceAPI.GetSinglesAcceptanceList(EventQuery eventQueries)
            {
                var arguments = new object[] { eventQueries };
                var ___eventQueriesType = typeof(EventQuery);
                return (Task<AcceptanceListDataResponse>)requestBuilder.BuildRestResultFuncForMethod("GetSinglesAcceptanceList", new Type[] { ___eventQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the doubles event lookup; empty arrays, as in the public copy.
            /// </summary>
            Task<AcceptanceEventsResponse> global::TALVENOR.Features.Acceptance.IAcceptanceAPI.GetDoublesAcceptanceAvailableEvents()
            {
                var arguments = new object[] {  };
                return (Task<AcceptanceEventsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesAcceptanceAvailableEvents", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the doubles list. The EventQuery instance is passed through
            /// unchanged; this code neither copies nor validates it.
            /// </summary>
            Task<AcceptanceListDataResponse> global::TALVENOR.Features.Acceptance.IAcceptanceAPI.GetDoublesAcceptanceList(EventQuery eventQueries)
            {
                var arguments = new object[] { eventQueries };
                var ___eventQueriesType = typeof(EventQuery);
                return (Task<AcceptanceListDataResponse>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesAcceptanceList", new Type[] { ___eventQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the on-site doubles list; its return type must stay
            /// AcceptanceDoublesOnSiteResponse to match the interface member.
            /// </summary>
            Task<AcceptanceDoublesOnSiteResponse> global::TALVENOR.Features.Acceptance.IAcceptanceAPI.GetDoublesOnSiteAcceptanceList()
            {
                var arguments = new object[] {  };
                return (Task<AcceptanceDoublesOnSiteResponse>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesOnSiteAcceptanceList", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the QUATEZOCup list. The literal "GetQUATEZOCupAcceptanceList"
            /// must keep the same spelling as the interface member it implements.
            /// </summary>
            Task<AcceptanceQUATEZOCupResponse> global::TALVENOR.Features.Acceptance.IAcceptanceAPI.GetQUATEZOCupAcceptanceList()
            {
                var arguments = new object[] {  };
                return (Task<AcceptanceQUATEZOCupResponse>)requestBuilder.BuildRestResultFuncForMethod("GetQUATEZOCupAcceptanceList", new Type[] {  })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IEntryActivityAPI, which has a single member that takes an ActivityQuery and
        /// returns ActivityDataResponse.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesActivityIEntryActivityAPI : TALVENOR.Features.Activity.IEntryActivityAPI
        {
            /// <summary>
            /// HttpClient passed to the request function on every call; it is set once in the
            /// constructor and has no setter.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the client and builder as given; no request is made until GetEntryActivities
            /// is called.
            /// </summary>
            public TALVENORFeaturesActivityIEntryActivityAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// The ActivityQuery is the only argument. How its properties become query parameters
            /// or body content is set by the interface's attributes, which the builder reads, not
            /// by this method.
            /// </summary>
            public Task<ActivityDataResponse> GetEntryActivities(ActivityQuery activityQueries)
            {
                var arguments = new object[] { activityQueries };
                // The declared type ActivityQuery is used for matching, so passing null still
                // finds GetEntryActivities(ActivityQuery).
                var ___activityQueriesType = typeof(ActivityQuery);
                return (Task<ActivityDataResponse>)requestBuilder.BuildRestResultFuncForMethod("GetEntryActivities", new Type[] { ___activityQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Explicit interface copy of GetEntryActivities. Because the class is private, this is
            /// the version normally run.
            /// </summary>
            Task<ActivityDataResponse> global::TALVENOR.Features.Activity.IEntryActivityAPI.GetEntryActivities(ActivityQuery activityQueries)
            {
                var arguments = new object[] { activityQueries };
                var ___activityQueriesType = typeof(ActivityQuery);
                return (Task<ActivityDataResponse>)requestBuilder.BuildRestResultFuncForMethod("GetEntryActivities", new Type[] { ___activityQueriesType })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IAddEditTeamAPI: one lookup of team management options and three change
        /// calls. The add, edit and remove calls each take their own request type but all return
        /// AddEditTeamResponse, so a caller tells results apart only by which method it called.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesAddEditTeamMemberIAddEditTeamAPI : TALVENOR.Features.AddEditTeamMember.IAddEditTeamAPI
        {
            /// <summary>
            /// Shared by the four requests below; the class holds no other state between calls.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Keeps references to both arguments; the class never disposes the HttpClient, so its
            /// lifetime belongs to the creator.
            /// </summary>
            public TALVENORFeaturesAddEditTeamMemberIAddEditTeamAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// userName is a string placed in the array as is. A null or empty name is not rejected
            /// here; the builder and server decide what such a value produces.
            /// </summary>
            public Task<TeamManagementOptionsResponse> GetTeamManagementOptions(string userName)
            {
                var arguments = new object[] { userName };
                // typeof(string) identifies the parameter; because it is the only parameter,
                // position 0 in both arrays refers to it.
                var ___userNameType = typeof(string);
                return (Task<TeamManagementOptionsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetTeamManagementOptions", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// The declared type AddTeamMemberrequest is what the lookup compares against the
            /// interface signature, so it must be written exactly as the interface declares it.
            /// </summary>
            public Task<AddEditTeamResponse> AddTeamMember(AddTeamMemberrequest addTeamMember)
            {
                var arguments = new object[] { addTeamMember };
                // Computed from the declaration, not from addTeamMember.GetType(), so a derived
                // request object still matches AddTeamMember.
                var ___addTeamMemberType = typeof(AddTeamMemberrequest);
                return (Task<AddEditTeamResponse>)requestBuilder.BuildRestResultFuncForMethod("AddTeamMember", new Type[] { ___addTeamMemberType })(Client, arguments);
            }

            /// <summary>
            /// Edit request; same pattern as AddTeamMember with EditTeamMemberRequest as the only
            /// argument.
            /// </summary>
            public Task<AddEditTeamResponse> EditTeamMember(EditTeamMemberRequest editTeamMember)
            {
                var arguments = new object[] { editTeamMember };
                var ___editTeamMemberType = typeof(EditTeamMemberRequest);
                return (Task<AddEditTeamResponse>)requestBuilder.BuildRestResultFuncForMethod("EditTeamMember", new Type[] { ___editTeamMemberType })(Client, arguments);
            }

            /// <summary>
            /// Remove request; the RemoveTeamMemberRequest object is handed over without any checks
            /// here.
            /// </summary>
            public Task<AddEditTeamResponse> RemoveTeamMember(RemoveTeamMemberRequest removeTeamMember)
            {
                var arguments = new object[] { removeTeamMember };
                var ___removeTeamMemberType = typeof(RemoveTeamMemberRequest);
                return (Task<AddEditTeamResponse>)requestBuilder.BuildRestResultFuncForMethod("RemoveTeamMember", new Type[] { ___removeTeamMemberType })(Client, arguments);
            }

            /// <summary>
            /// Explicit copy of GetTeamManagementOptions used through the interface; it must stay
            /// in step with the public method.
            /// </summary>
            Task<TeamManagementOptionsResponse> global::TALVENOR.Features.AddEditTeamMember.IAddEditTeamAPI.GetTeamManagementOptions(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<TeamManagementOptionsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetTeamManagementOptions", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for adding a member; the arrays hold one element each, the request
            /// object and its declared type.
            /// </summary>
            Task<AddEditTeamResponse> global::TALVENOR.Features.AddEditTeamMember.IAddEditTeamAPI.AddTeamMember(AddTeamMemberrequest addTeamMember)
            {
                var arguments = new object[] { addTeamMember };
                var ___addTeamMemberType = typeof(AddTeamMemberrequest);
                return (Task<AddEditTeamResponse>)requestBuilder.BuildRestResultFuncForMethod("AddTeamMember", new Type[] { ___addTeamMemberType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for editing a member; it returns the shared AddEditTeamResponse type.
            /// </summary>
            Task<AddEditTeamResponse> global::TALVENOR.Features.AddEditTeamMember.IAddEditTeamAPI.EditTeamMember(EditTeamMemberRequest editTeamMember)
            {
                var arguments = new object[] { editTeamMember };
                var ___editTeamMemberType = typeof(EditTeamMemberRequest);
                return (Task<AddEditTeamResponse>)requestBuilder.BuildRestResultFuncForMethod("EditTeamMember", new Type[] { ___editTeamMemberType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for removing a member; identical to the public RemoveTeamMember body.
            /// </summary>
            Task<AddEditTeamResponse> global::TALVENOR.Features.AddEditTeamMember.IAddEditTeamAPI.RemoveTeamMember(RemoveTeamMemberRequest removeTeamMember)
            {
                var arguments = new object[] { removeTeamMember };
                var ___removeTeamMemberType = typeof(RemoveTeamMemberRequest);
                return (Task<AddEditTeamResponse>)requestBuilder.BuildRestResultFuncForMethod("RemoveTeamMember", new Type[] { ___removeTeamMemberType })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IAppHealthAPI, covering an update check that takes device and version strings
        /// and a parameterless maintenance check. Neither member takes a user name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesAppHealthIAppHealthAPI : TALVENOR.Features.AppHealth.IAppHealthAPI
        {
            /// <summary>
            /// Used by both health calls; this class makes no request until one of them is called.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Assigns the dependencies as given.
            /// </summary>
            public TALVENORFeaturesAppHealthIAppHealthAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Two string parameters give arguments { deviceType, appVersion } and types { string,
            /// string }. Both have the same type, so the builder can tell them apart only by
            /// position. Swapping them here would send the device type as the version with no
            /// compile error.
            /// </summary>
            public Task<AppVersionResponse> CheckForUpdates(string deviceType, string appVersion)
            {
                var arguments = new object[] { deviceType, appVersion };
                var ___deviceTypeType = typeof(string);
                var ___appVersionType = typeof(string);
                return (Task<AppVersionResponse>)requestBuilder.BuildRestResultFuncForMethod("CheckForUpdates", new Type[] { ___deviceTypeType, ___appVersionType })(Client, arguments);
            }

            /// <summary>
            /// Parameterless maintenance check: both arrays are empty, and the member name alone
            /// identifies the request.
            /// </summary>
            public Task<AppMaintenanceResponse> CheckMaintenanceStatus()
            {
                var arguments = new object[] {  };
                return (Task<AppMaintenanceResponse>)requestBuilder.BuildRestResultFuncForMethod("CheckMaintenanceStatus", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for CheckForUpdates. It must keep deviceType first and appVersion
            /// second, like the public method and the interface signature.
            /// </summary>
            Task<AppVersionResponse> global::TALVENOR.Features.AppHealth.IAppHealthAPI.CheckForUpdates(string deviceType, string appVersion)
            {
                var arguments = new object[] { deviceType, appVersion };
                var ___deviceTypeType = typeof(string);
                var ___appVersionType = typeof(string);
                return (Task<AppVersionResponse>)requestBuilder.BuildRestResultFuncForMethod("CheckForUpdates", new Type[] { ___deviceTypeType, ___appVersionType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the maintenance check.
            /// </summary>
            Task<AppMaintenanceResponse> global::TALVENOR.Features.AppHealth.IAppHealthAPI.CheckMaintenanceStatus()
            {
                var arguments = new object[] {  };
                return (Task<AppMaintenanceResponse>)requestBuilder.BuildRestResultFuncForMethod("CheckMaintenanceStatus", new Type[] {  })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for INewsResourceAPI in the ArticleResource namespace, used to read one resource
        /// by id and the article menu list.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesArticleResourceINewsResourceAPI : TALVENOR.Features.ArticleResource.INewsResourceAPI
        {
            /// <summary>
            /// The client given to the constructor, passed to every request function this class
            /// builds.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the pair of dependencies; there is no other initialisation.
            /// </summary>
            public TALVENORFeaturesArticleResourceINewsResourceAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// resourceId is passed unchanged. For example, GetArticleResourceData("r1") builds
            /// arguments { "r1" } and types { typeof(string) }, and the builder places that value
            /// where the interface declaration says.
            /// </summary>
            public Task<ResourceDetailResponse> GetArticleResourceData(string resourceId)
            {
                var arguments = new object[] { resourceId };
                var ___resourceIdType = typeof(string);
                return (Task<ResourceDetailResponse>)requestBuilder.BuildRestResultFuncForMethod("GetArticleResourceData", new Type[] { ___resourceIdType })(Client, arguments);
            }

            /// <summary>
            /// Parameterless menu request; empty arrays select GetArticlesMenuList().
            /// </summary>
            public Task<ResourceMenuResponse> GetArticlesMenuList()
            {
                var arguments = new object[] {  };
                return (Task<ResourceMenuResponse>)requestBuilder.BuildRestResultFuncForMethod("GetArticlesMenuList", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for resource detail; it is the same request as the public method.
            /// </summary>
            Task<ResourceDetailResponse> global::TALVENOR.Features.ArticleResource.INewsResourceAPI.GetArticleResourceData(string resourceId)
            {
                var arguments = new object[] { resourceId };
                var ___resourceIdType = typeof(string);
                return (Task<ResourceDetailResponse>)requestBuilder.BuildRestResultFuncForMethod("GetArticleResourceData", new Type[] { ___resourceIdType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the menu list.
            /// </summary>
            Task<ResourceMenuResponse> global::TALVENOR.Features.ArticleResource.INewsResourceAPI.GetArticlesMenuList()
            {
                var arguments = new object[] {  };
                return (Task<ResourceMenuResponse>)requestBuilder.BuildRestResultFuncForMethod("GetArticlesMenuList", new Type[] {  })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IAuditAPI, which sends one audit record for a user.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesAuditIAuditAPI : TALVENOR.Features.Audit.IAuditAPI
        {
            /// <summary>
            /// HttpClient used to send the audit request.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores both collaborators for SendAuditInfo.
            /// </summary>
            public TALVENORFeaturesAuditIAuditAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// The two arguments have different types, string then Audit. The type list keeps that
            /// order, so the lookup matches SendAuditInfo(string, Audit); reordering only one of
            /// the arrays would break the pairing.
            /// </summary>
            public Task<AuditResponse> SendAuditInfo(string userName, Audit audit)
            {
                var arguments = new object[] { userName, audit };
                var ___userNameType = typeof(string);
                // Declared type Audit, taken from the parameter's declaration, so a null audit
                // still resolves the member.
                var ___auditType = typeof(Audit);
                return (Task<AuditResponse>)requestBuilder.BuildRestResultFuncForMethod("SendAuditInfo", new Type[] { ___userNameType, ___auditType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for SendAuditInfo; it must match the public copy in argument order.
            /// </summary>
            Task<AuditResponse> global::TALVENOR.Features.Audit.IAuditAPI.SendAuditInfo(string userName, Audit audit)
            {
                var arguments = new object[] { userName, audit };
                var ___userNameType = typeof(string);
                var ___auditType = typeof(Audit);
                return (Task<AuditResponse>)requestBuilder.BuildRestResultFuncForMethod("SendAuditInfo", new Type[] { ___userNameType, ___auditType })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IAllBenefitsAPI: a parameterless list call and a detail call keyed by a
        /// benefit id string.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesBenefitsServiceIAllBenefitsAPI : TALVENOR.Features.Benefits.Service.IAllBenefitsAPI
        {
            /// <summary>
            /// HttpClient shared by both benefit calls.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// No validation is done; a null builder fails on the first call.
            /// </summary>
            public TALVENORFeaturesBenefitsServiceIAllBenefitsAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Returns the whole benefit list; there are no parameters, so paging or filtering, if
            /// any, happens elsewhere.
            /// </summary>
            public Task<AllBenefitsResponse> GetAllBenefitList()
            {
                var arguments = new object[] {  };
                return (Task<AllBenefitsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetAllBenefitList", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// The benefitId string is forwarded unchanged. An id taken from a GetAllBenefitList
            /// result can be passed straight in, as nothing here transforms it.
            /// </summary>
            public Task<BenefitDetailsResponse> GetBenefitDetails(string benefitId)
            {
                var arguments = new object[] { benefitId };
                var ___benefitIdType = typeof(string);
                return (Task<BenefitDetailsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetBenefitDetails", new Type[] { ___benefitIdType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the benefit list.
            /// </summary>
            Task<AllBenefitsResponse> global::TALVENOR.Features.Benefits.Service.IAllBenefitsAPI.GetAllBenefitList()
            {
                var arguments = new object[] {  };
                return (Task<AllBenefitsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetAllBenefitList", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for benefit details; the same single string argument as the public
            /// copy.
            /// </summary>
            Task<BenefitDetailsResponse> global::TALVENOR.Features.Benefits.Service.IAllBenefitsAPI.GetBenefitDetails(string benefitId)
            {
                var arguments = new object[] { benefitId };
                var ___benefitIdType = typeof(string);
                return (Task<BenefitDetailsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetBenefitDetails", new Type[] { ___benefitIdType })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IGloablSettingsAPI, which fetches global configuration with one parameterless
        /// call.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesConfigIGloablSettingsAPI : TALVENOR.Features.Config.IGloablSettingsAPI
        {
            /// <summary>
            /// HttpClient used for the configuration request.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies for GetGlobalConfiguration.
            /// </summary>
            public TALVENORFeaturesConfigIGloablSettingsAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// No arguments, so both arrays are empty and only the name "GetGlobalConfiguration"
            /// picks the member.
            /// </summary>
            public Task<GlobalSettingsResponse> GetGlobalConfiguration()
            {
                var arguments = new object[] {  };
                return (Task<GlobalSettingsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetGlobalConfiguration", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the configuration call; the interface name is used exactly as it
            /// is spelled.
            /// </summary>
            Task<GlobalSettingsResponse> global::TALVENOR.Features.Config.IGloablSettingsAPI.GetGlobalConfiguration()
            {
                var arguments = new object[] {  };
                return (Task<GlobalSettingsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetGlobalConfiguration", new Type[] {  })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IContactsAPI, whose five members are all parameterless reads that each return
        /// their own response type. Because every lookup uses an empty Type array, the name string
        /// is the only thing separating one request from another.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesContactsServiceIContactsAPI : TALVENOR.Features.Contacts.Service.IContactsAPI
        {
            /// <summary>
            /// HttpClient shared by the five contact calls.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Assigns the client and builder; nothing else is set up.
            /// </summary>
            public TALVENORFeaturesContactsServiceIContactsAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Player relations request; there are no inputs, so the same call always builds the
            /// same request function.
            /// </summary>
            public Task<PlayerRelationsResponse> GetPlayerRelations()
            {
                var arguments = new object[] {  };
                return (Task<PlayerRelationsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetPlayerRelations", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Medical services request; the cast target MedicalServiceResponse must agree with the
            /// interface.
            /// </summary>
            public Task<MedicalServiceResponse> GetMedicalServices()
            {
                var arguments = new object[] {  };
                return (Task<MedicalServiceResponse>)requestBuilder.BuildRestResultFuncForMethod("GetMedicalServices", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Council and board request; it uses the same empty-array pattern as the other contact
            /// reads.
            /// </summary>
            public Task<CouncilAndBoardResponse> GetCouncilAndBoard()
            {
                var arguments = new object[] {  };
                return (Task<CouncilAndBoardResponse>)requestBuilder.BuildRestResultFuncForMethod("GetCouncilAndBoard", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// FAQ request; the response type FAQsResponse is fixed by the interface declaration.
            /// </summary>
            public Task<FAQsResponse> GetFAQs()
            {
                var arguments = new object[] {  };
                return (Task<FAQsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetFAQs", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Directories request; the last of the parameterless contact reads.
            /// </summary>
            public Task<DirectoriesResponse> GetDirectories()
            {
                var arguments = new object[] {  };
                return (Task<DirectoriesResponse>)requestBuilder.BuildRestResultFuncForMethod("GetDirectories", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for player relations.
            /// </summary>
            Task<PlayerRelationsResponse> global::TALVENOR.Features.Contacts.Service.IContactsAPI.GetPlayerRelations()
            {
                var arguments = new object[] {  };
                return (Task<PlayerRelationsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetPlayerRelations", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for medical services.
            /// </summary>
            Task<MedicalServiceResponse> global::TALVENOR.Features.Contacts.Service.IContactsAPI.GetMedicalServices()
            {
                var arguments = new object[] {  };
                return (Task<MedicalServiceResponse>)requestBuilder.BuildRestResultFuncForMethod("GetMedicalServices", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for council and board.
            /// </summary>
            Task<CouncilAndBoardResponse> global::TALVENOR.Features.Contacts.Service.IContactsAPI.GetCouncilAndBoard()
            {
                var arguments = new object[] {  };
                return (Task<CouncilAndBoardResponse>)requestBuilder.BuildRestResultFuncForMethod("GetCouncilAndBoard", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for FAQs.
            /// </summary>
            Task<FAQsResponse> global::TALVENOR.Features.Contacts.Service.IContactsAPI.GetFAQs()
            {
                var arguments = new object[] {  };
                return (Task<FAQsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetFAQs", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for directories; like the others, it duplicates the public body
            /// exactly.
            /// </summary>
            Task<DirectoriesResponse> global::TALVENOR.Features.Contacts.Service.IContactsAPI.GetDirectories()
            {
                var arguments = new object[] {  };
                return (Task<DirectoriesResponse>)requestBuilder.BuildRestResultFuncForMethod("GetDirectories", new Type[] {  })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IEntryAPI, covering entry lists, deadlines, events, the on-site doubles
        /// description, singles and doubles submissions, and the QUATEZOCup detail and post calls.
        /// Members that share parameter types differ only in their name strings.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesEntriesIEntryAPI : TALVENOR.Features.Entries.IEntryAPI
        {
            /// <summary>
            /// HttpClient used for every entry request, including the submissions that send lists.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies; the class keeps no cache of entries or deadlines.
            /// </summary>
            public TALVENORFeaturesEntriesIEntryAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Takes an EntryDeadlineQuery and returns EntryDetailGroupData.
            /// GetDoublesOnsiteEntries has the same signature, so only the string "GetEntries"
            /// decides which member the builder uses.
            /// </summary>
            public Task<EntryDetailGroupData> GetEntries(EntryDeadlineQuery entryDeadlineQuery)
            {
                var arguments = new object[] { entryDeadlineQuery };
                // Declared type EntryDeadlineQuery; this is the only value besides the name that
                // the lookup compares.
                var ___entryDeadlineQueryType = typeof(EntryDeadlineQuery);
                return (Task<EntryDetailGroupData>)requestBuilder.BuildRestResultFuncForMethod("GetEntries", new Type[] { ___entryDeadlineQueryType })(Client, arguments);
            }

            /// <summary>
            /// On-site doubles entries. Its arguments and return type are the same as GetEntries,
            /// so copying this body under the wrong name would silently call the other endpoint.
            /// </summary>
            public Task<EntryDetailGroupData> GetDoublesOnsiteEntries(EntryDeadlineQuery entryDeadlineQuery)
            {
                var arguments = new object[] { entryDeadlineQuery };
                var ___entryDeadlineQueryType = typeof(EntryDeadlineQuery);
                return (Task<EntryDetailGroupData>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesOnsiteEntries", new Type[] { ___entryDeadlineQueryType })(Client, arguments);
            }

            /// <summary>
            /// Deadline dates are requested with an EntryQuery, a different type from the
            /// EntryDeadlineQuery used for the entry lists.
            /// </summary>
            public Task<EntryDeadlines> GetEntryDeadlineDates(EntryQuery entryQuery)
            {
                var arguments = new object[] { entryQuery };
                var ___entryQueryType = typeof(EntryQuery);
                return (Task<EntryDeadlines>)requestBuilder.BuildRestResultFuncForMethod("GetEntryDeadlineDates", new Type[] { ___entryQueryType })(Client, arguments);
            }

            /// <summary>
            /// Events for an EntryQuery. It shares its parameter type with GetEntryDeadlineDates
            /// and differs only by name and return type.
            /// </summary>
            public Task<EntryEventDetailData> GetEntryEvents(EntryQuery entryQuery)
            {
                var arguments = new object[] { entryQuery };
                var ___entryQueryType = typeof(EntryQuery);
                return (Task<EntryEventDetailData>)requestBuilder.BuildRestResultFuncForMethod("GetEntryEvents", new Type[] { ___entryQueryType })(Client, arguments);
            }

            /// <summary>
            /// Parameterless description for on-site doubles entry; empty arrays.
            /// </summary>
            public Task<EntryDoublesOnsiteDescription> GetDoublesOnsiteEntryDescription()
            {
                var arguments = new object[] {  };
                return (Task<EntryDoublesOnsiteDescription>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesOnsiteEntryDescription", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Two arguments: the user name and the list of chosen events. The type list uses the
            /// exact generic type List&lt;EntryConfirmEventQuery&gt;, which must match the
            /// interface parameter type. An empty list is passed through as is and is not treated
            /// as a no-op here.
            /// </summary>
            public Task<EntryConfirmEventResponse> PostSinglesEntriesSelected(string userName, List<EntryConfirmEventQuery> enteredEvents)
            {
                var arguments = new object[] { userName, enteredEvents };
                var ___userNameType = typeof(string);
                // typeof of the constructed generic type; a different element type would not match
                // this member.
                var ___enteredEventsType = typeof(List<EntryConfirmEventQuery>);
                return (Task<EntryConfirmEventResponse>)requestBuilder.BuildRestResultFuncForMethod("PostSinglesEntriesSelected", new Type[] { ___userNameType, ___enteredEventsType })(Client, arguments);
            }

            /// <summary>
            /// Doubles submission with the same signature as PostSinglesEntriesSelected; only the
            /// name string routes it to the doubles member.
            /// </summary>
            public Task<EntryConfirmEventResponse> PostDoublesEntriesSelected(string userName, List<EntryConfirmEventQuery> enteredEvents)
            {
                var arguments = new object[] { userName, enteredEvents };
                var ___userNameType = typeof(string);
                var ___enteredEventsType = typeof(List<EntryConfirmEventQuery>);
                return (Task<EntryConfirmEventResponse>)requestBuilder.BuildRestResultFuncForMethod("PostDoublesEntriesSelected", new Type[] { ___userNameType, ___enteredEventsType })(Client, arguments);
            }

            /// <summary>
            /// The QUATEZOCup details are looked up by the playerid string, which is forwarded
            /// unchanged.
            /// </summary>
            public Task<EntryQUATEZOCupResponse> GetEntryQUATEZOCupDetails(string playerid)
            {
                var arguments = new object[] { playerid };
                var ___playeridType = typeof(string);
                return (Task<EntryQUATEZOCupResponse>)requestBuilder.BuildRestResultFuncForMethod("GetEntryQUATEZOCupDetails", new Type[] { ___playeridType })(Client, arguments);
            }

            /// <summary>
            /// The name says ATPCUP while the related types say QUATEZOCup. The string must match
            /// the interface member as spelled.
            /// </summary>
            public Task<QUATEZOCupPostResponse> PostATPCUPEntrySelected(QUATEZOCupRequest enteredEvents)
            {
                var arguments = new object[] { enteredEvents };
                // Declared type QUATEZOCupRequest pairs with the single argument in slot 0.
                var ___enteredEventsType = typeof(QUATEZOCupRequest);
                return (Task<QUATEZOCupPostResponse>)requestBuilder.BuildRestResultFuncForMethod("PostATPCUPEntrySelected", new Type[] { ___enteredEventsType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for GetEntries; its body must stay the same as the public copy.
            /// </summary>
            Task<EntryDetailGroupData> global::TALVENOR.Features.Entries.IEntryAPI.GetEntries(EntryDeadlineQuery entryDeadlineQuery)
            {
                var arguments = new object[] { entryDeadlineQuery };
                var ___entryDeadlineQueryType = typeof(EntryDeadlineQuery);
                return (Task<EntryDetailGroupData>)requestBuilder.BuildRestResultFuncForMethod("GetEntries", new Type[] { ___entryDeadlineQueryType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for on-site doubles entries.
            /// </summary>
            Task<EntryDetailGroupData> global::TALVENOR.Features.Entries.IEntryAPI.GetDoublesOnsiteEntries(EntryDeadlineQuery entryDeadlineQuery)
            {
                var arguments = new object[] { entryDeadlineQuery };
                var ___entryDeadlineQueryType = typeof(EntryDeadlineQuery);
                return (Task<EntryDetailGroupData>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesOnsiteEntries", new Type[] { ___entryDeadlineQueryType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for deadline dates; it takes an EntryQuery argument.
            /// </summary>
            Task<EntryDeadlines> global::TALVENOR.Features.Entries.IEntryAPI.GetEntryDeadlineDates(EntryQuery entryQuery)
            {
                var arguments = new object[] { entryQuery };
                var ___entryQueryType = typeof(EntryQuery);
                return (Task<EntryDeadlines>)requestBuilder.BuildRestResultFuncForMethod("GetEntryDeadlineDates", new Type[] { ___entryQueryType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for entry events.
            /// </summary>
            Task<EntryEventDetailData> global::TALVENOR.Features.Entries.IEntryAPI.GetEntryEvents(EntryQuery entryQuery)
            {
                var arguments = new object[] { entryQuery };
                var ___entryQueryType = typeof(EntryQuery);
                return (Task<EntryEventDetailData>)requestBuilder.BuildRestResultFuncForMethod("GetEntryEvents", new Type[] { ___entryQueryType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the on-site description; empty arrays.
            /// </summary>
            Task<EntryDoublesOnsiteDescription> global::TALVENOR.Features.Entries.IEntryAPI.GetDoublesOnsiteEntryDescription()
            {
                var arguments = new object[] {  };
                return (Task<EntryDoublesOnsiteDescription>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesOnsiteEntryDescription", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for singles submission; the user name comes first and the list
            /// second, in both arrays.
            /// </summary>
            Task<EntryConfirmEventResponse> global::TALVENOR.Features.Entries.IEntryAPI.PostSinglesEntriesSelected(string userName, List<EntryConfirmEventQuery> enteredEvents)
            {
                var arguments = new object[] { userName, enteredEvents };
                var ___userNameType = typeof(string);
                var ___enteredEventsType = typeof(List<EntryConfirmEventQuery>);
                return (Task<EntryConfirmEventResponse>)requestBuilder.BuildRestResultFuncForMethod("PostSinglesEntriesSelected", new Type[] { ___userNameType, ___enteredEventsType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for doubles submission; the same two arrays as the singles form.
            /// </summary>
            Task<EntryConfirmEventResponse> global::TALVENOR.Features.Entries.IEntryAPI.PostDoublesEntriesSelected(string userName, List<EntryConfirmEventQuery> enteredEvents)
            {
                var arguments = new object[] { userName, enteredEvents };
                var ___userNameType = typeof(string);
                var ___enteredEventsType = typeof(List<EntryConfirmEventQuery>);
                return (Task<EntryConfirmEventResponse>)requestBuilder.BuildRestResultFuncForMethod("PostDoublesEntriesSelected", new Type[] { ___userNameType, ___enteredEventsType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for QUATEZOCup details.
            /// </summary>
            Task<EntryQUATEZOCupResponse> global::TALVENOR.Features.Entries.IEntryAPI.GetEntryQUATEZOCupDetails(string playerid)
            {
                var arguments = new object[] { playerid };
                var ___playeridType = typeof(string);
                return (Task<EntryQUATEZOCupResponse>)requestBuilder.BuildRestResultFuncForMethod("GetEntryQUATEZOCupDetails", new Type[] { ___playeridType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the ATPCUP-named post; the string literal keeps the interface's
            /// spelling.
            /// </summary>
            Task<QUATEZOCupPostResponse> global::TALVENOR.Features.Entries.IEntryAPI.PostATPCUPEntrySelected(QUATEZOCupRequest enteredEvents)
            {
                var arguments = new object[] { enteredEvents };
                var ___enteredEventsType = typeof(QUATEZOCupRequest);
                return (Task<QUATEZOCupPostResponse>)requestBuilder.BuildRestResultFuncForMethod("PostATPCUPEntrySelected", new Type[] { ___enteredEventsType })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IFormsPageAPI, a single parameterless request that returns the forms list.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesFormsServiceIFormsPageAPI : TALVENOR.Features.Forms.Service.IFormsPageAPI
        {
            /// <summary>
            /// HttpClient used for the forms request.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies for GetFormsList.
            /// </summary>
            public TALVENORFeaturesFormsServiceIFormsPageAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// No parameters, so both arrays are empty.
            /// </summary>
            public Task<FormsResponse> GetFormsList()
            {
                var arguments = new object[] {  };
                return (Task<FormsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetFormsList", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the forms list.
            /// </summary>
            Task<FormsResponse> global::TALVENOR.Features.Forms.Service.IFormsPageAPI.GetFormsList()
            {
                var arguments = new object[] {  };
                return (Task<FormsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetFormsList", new Type[] {  })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IHomeAPI: home page entries for a number of weeks and the details of one
        /// article.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesHomeIHomeAPI : TALVENOR.Features.Home.IHomeAPI
        {
            /// <summary>
            /// HttpClient shared by the two home calls.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Assigns the dependencies without checks.
            /// </summary>
            public TALVENORFeaturesHomeIHomeAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// numberOfWeeks is an int, so it is boxed into the object array. For numberOfWeeks = 4
            /// the call builds arguments { 4 } and types { typeof(int) }. Zero or negative values
            /// are not rejected here.
            /// </summary>
            public Task<HomeResponse> EntriesForHome(int numberOfWeeks)
            {
                var arguments = new object[] { numberOfWeeks };
                // typeof(int) describes the declared value type; the boxed object in arguments
                // carries the value itself.
                var ___numberOfWeeksType = typeof(int);
                return (Task<HomeResponse>)requestBuilder.BuildRestResultFuncForMethod("EntriesForHome", new Type[] { ___numberOfWeeksType })(Client, arguments);
            }

            /// <summary>
            /// articleId is passed unchanged as a string.
            /// </summary>
            public Task<ArticleDetailsResponse> GetArticleDetails(string articleId)
            {
                var arguments = new object[] { articleId };
                var ___articleIdType = typeof(string);
                return (Task<ArticleDetailsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetArticleDetails", new Type[] { ___articleIdType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for home entries; the int argument is boxed in the same way.
            /// </summary>
            Task<HomeResponse> global::TALVENOR.Features.Home.IHomeAPI.EntriesForHome(int numberOfWeeks)
            {
                var arguments = new object[] { numberOfWeeks };
                var ___numberOfWeeksType = typeof(int);
                return (Task<HomeResponse>)requestBuilder.BuildRestResultFuncForMethod("EntriesForHome", new Type[] { ___numberOfWeeksType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for article details.
            /// </summary>
            Task<ArticleDetailsResponse> global::TALVENOR.Features.Home.IHomeAPI.GetArticleDetails(string articleId)
            {
                var arguments = new object[] { articleId };
                var ___articleIdType = typeof(string);
                return (Task<ArticleDetailsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetArticleDetails", new Type[] { ___articleIdType })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for ILoginAPI. Sign-in and token refresh both return LoginResult, so code that
        /// handles the result can treat either call the same way.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesLoginILoginAPI : TALVENOR.Features.Login.ILoginAPI
        {
            /// <summary>
            /// HttpClient used for the login requests.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies; this class keeps no token state, so tokens from LoginResult
            /// must be held by the caller.
            /// </summary>
            public TALVENORFeaturesLoginILoginAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Sends the TokenRequest as the only argument; its contents reach the request only in
            /// the form the builder gives them.
            /// </summary>
            public Task<LoginResult> LoginAsync(TokenRequest tokenRequest)
            {
                var arguments = new object[] { tokenRequest };
                var ___tokenRequestType = typeof(TokenRequest);
                return (Task<LoginResult>)requestBuilder.BuildRestResultFuncForMethod("LoginAsync", new Type[] { ___tokenRequestType })(Client, arguments);
            }

            /// <summary>
            /// Refresh uses a separate RefreshTokenRequest type. The lookup matches on that type,
            /// so a TokenRequest cannot be passed here.
            /// </summary>
            public Task<LoginResult> RefreshTokenAsync(RefreshTokenRequest refreshTokenRequest)
            {
                var arguments = new object[] { refreshTokenRequest };
                var ___refreshTokenRequestType = typeof(RefreshTokenRequest);
                return (Task<LoginResult>)requestBuilder.BuildRestResultFuncForMethod("RefreshTokenAsync", new Type[] { ___refreshTokenRequestType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for sign-in.
            /// </summary>
            Task<LoginResult> global::TALVENOR.Features.Login.ILoginAPI.LoginAsync(TokenRequest tokenRequest)
            {
                var arguments = new object[] { tokenRequest };
                var ___tokenRequestType = typeof(TokenRequest);
                return (Task<LoginResult>)requestBuilder.BuildRestResultFuncForMethod("LoginAsync", new Type[] { ___tokenRequestType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for token refresh; it has the same body as the public copy.
            /// </summary>
            Task<LoginResult> global::TALVENOR.Features.Login.ILoginAPI.RefreshTokenAsync(RefreshTokenRequest refreshTokenRequest)
            {
                var arguments = new object[] { refreshTokenRequest };
                var ___refreshTokenRequestType = typeof(RefreshTokenRequest);
                return (Task<LoginResult>)requestBuilder.BuildRestResultFuncForMethod("RefreshTokenAsync", new Type[] { ___refreshTokenRequestType })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for INewsArticleAPI, a single parameterless request for the news article list.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesNewsServiceINewsArticleAPI : TALVENOR.Features.News.Service.INewsArticleAPI
        {
            /// <summary>
            /// HttpClient used for the news request.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies.
            /// </summary>
            public TALVENORFeaturesNewsServiceINewsArticleAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Empty arrays; the name alone selects GetNewsArticlesList.
            /// </summary>
            public Task<NewsArticles> GetNewsArticlesList()
            {
                var arguments = new object[] {  };
                return (Task<NewsArticles>)requestBuilder.BuildRestResultFuncForMethod("GetNewsArticlesList", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the news list.
            /// </summary>
            Task<NewsArticles> global::TALVENOR.Features.News.Service.INewsArticleAPI.GetNewsArticlesList()
            {
                var arguments = new object[] {  };
                return (Task<NewsArticles>)requestBuilder.BuildRestResultFuncForMethod("GetNewsArticlesList", new Type[] {  })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IFindPartnerAPI, a single parameterless partner lookup.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesPartnerIFindPartnerAPI : TALVENOR.Features.Partner.IFindPartnerAPI
        {
            /// <summary>
            /// HttpClient used for the partner request.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies.
            /// </summary>
            public TALVENORFeaturesPartnerIFindPartnerAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// No inputs. Any user context must come from the client or the builder, since none is
            /// passed in here.
            /// </summary>
            public Task<FindPartnerResponse> FindPartnerAsync()
            {
                var arguments = new object[] {  };
                return (Task<FindPartnerResponse>)requestBuilder.BuildRestResultFuncForMethod("FindPartnerAsync", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the partner lookup.
            /// </summary>
            Task<FindPartnerResponse> global::TALVENOR.Features.Partner.IFindPartnerAPI.FindPartnerAsync()
            {
                var arguments = new object[] {  };
                return (Task<FindPartnerResponse>)requestBuilder.BuildRestResultFuncForMethod("FindPartnerAsync", new Type[] {  })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IPasswordAPI, which has one call that takes a user name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesPasswordIPasswordAPI : TALVENOR.Features.Password.IPasswordAPI
        {
            /// <summary>
            /// HttpClient used for the password email request.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies.
            /// </summary>
            public TALVENORFeaturesPasswordIPasswordAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// userName is the only argument; an empty string is forwarded like any other value.
            /// </summary>
            public Task<PasswordResponse> SendEmailAsync(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<PasswordResponse>)requestBuilder.BuildRestResultFuncForMethod("SendEmailAsync", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for SendEmailAsync.
            /// </summary>
            Task<PasswordResponse> global::TALVENOR.Features.Password.IPasswordAPI.SendEmailAsync(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<PasswordResponse>)requestBuilder.BuildRestResultFuncForMethod("SendEmailAsync", new Type[] { ___userNameType })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IPingOneAPI, covering user creation, device registration and removal, TOTP
        /// setup and activation, OTP send and validation, an audit read, country codes and content
        /// text. Several members take the same PingOneDeviceInfo type, so their name strings are
        /// what separate them. Parameter names here are capitalised as the interface declares them.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesPingOneMFAServicesIPingOneAPI : TALVENOR.Features.PingOneMFA.Services.IPingOneAPI
        {
            /// <summary>
            /// HttpClient shared by all eleven calls.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies; no device or user state is kept between calls.
            /// </summary>
            public TALVENORFeaturesPingOneMFAServicesIPingOneAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// The parameter is named PingOneUserInfo but its type is PingOneDeviceInfo, and the
            /// type is what the lookup uses.
            /// </summary>
            public Task<PingOneUserResponse> CreatePingOneUserAsync(PingOneDeviceInfo PingOneUserInfo)
            {
                var arguments = new object[] { PingOneUserInfo };
                var ___PingOneUserInfoType = typeof(PingOneDeviceInfo);
                return (Task<PingOneUserResponse>)requestBuilder.BuildRestResultFuncForMethod("CreatePingOneUserAsync", new Type[] { ___PingOneUserInfoType })(Client, arguments);
            }

            /// <summary>
            /// Two strings, user name then user id, matched by position. Reversing them here would
            /// compile but send each value in the other's place.
            /// </summary>
            public Task<RegisteredDevicesResponse> CheckRegisteredDevicesAsync(string userName, string pingOneUserId)
            {
                var arguments = new object[] { userName, pingOneUserId };
                var ___userNameType = typeof(string);
                var ___pingOneUserIdType = typeof(string);
                return (Task<RegisteredDevicesResponse>)requestBuilder.BuildRestResultFuncForMethod("CheckRegisteredDevicesAsync", new Type[] { ___userNameType, ___pingOneUserIdType })(Client, arguments);
            }

            /// <summary>
            /// Registration with a PingOneDeviceInfo. RegisterTOTPDeviceAsync, DeleteDeviceAsync
            /// and SendOtpAsync take the same type, so the literal "RegisterDeviceAsync" is the
            /// only difference in the lookup.
            /// </summary>
            public Task<RegisterDevice> RegisterDeviceAsync(PingOneDeviceInfo PingOneDeviceInfoRequest)
            {
                var arguments = new object[] { PingOneDeviceInfoRequest };
                var ___PingOneDeviceInfoRequestType = typeof(PingOneDeviceInfo);
                return (Task<RegisterDevice>)requestBuilder.BuildRestResultFuncForMethod("RegisterDeviceAsync", new Type[] { ___PingOneDeviceInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Registers a TOTP (time-based one-time password) device and returns PingOneTOTPInfo,
            /// the same type that ActivateTOTPDeviceAsync returns.
            /// </summary>
            public Task<PingOneTOTPInfo> RegisterTOTPDeviceAsync(PingOneDeviceInfo PingOneDeviceInfoRequest)
            {
                var arguments = new object[] { PingOneDeviceInfoRequest };
                var ___PingOneDeviceInfoRequestType = typeof(PingOneDeviceInfo);
                return (Task<PingOneTOTPInfo>)requestBuilder.BuildRestResultFuncForMethod("RegisterTOTPDeviceAsync", new Type[] { ___PingOneDeviceInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Activation takes a TOTPValidateInfo rather than the device info type, so it is the
            /// only member matched by that parameter type.
            /// </summary>
            public Task<PingOneTOTPInfo> ActivateTOTPDeviceAsync(TOTPValidateInfo TOTPValidateInfoRequest)
            {
                var arguments = new object[] { TOTPValidateInfoRequest };
                var ___TOTPValidateInfoRequestType = typeof(TOTPValidateInfo);
                return (Task<PingOneTOTPInfo>)requestBuilder.BuildRestResultFuncForMethod("ActivateTOTPDeviceAsync", new Type[] { ___TOTPValidateInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Returns the raw HttpResponseMessage. With Refit this result comes back without
            /// conversion to a model, so callers read the status code themselves and are
            /// responsible for disposing the response.
            /// </summary>
            public Task<HttpResponseMessage> DeleteDeviceAsync(PingOneDeviceInfo PingOneDeviceInfoRequest)
            {
                var arguments = new object[] { PingOneDeviceInfoRequest };
                var ___PingOneDeviceInfoRequestType = typeof(PingOneDeviceInfo);
                return (Task<HttpResponseMessage>)requestBuilder.BuildRestResultFuncForMethod("DeleteDeviceAsync", new Type[] { ___PingOneDeviceInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Sends a one-time code for the given device info; the parameter is again named
            /// PingOneUserInfo but typed PingOneDeviceInfo.
            /// </summary>
            public Task<PingOneOTPInfo> SendOtpAsync(PingOneDeviceInfo PingOneUserInfo)
            {
                var arguments = new object[] { PingOneUserInfo };
                var ___PingOneUserInfoType = typeof(PingOneDeviceInfo);
                return (Task<PingOneOTPInfo>)requestBuilder.BuildRestResultFuncForMethod("SendOtpAsync", new Type[] { ___PingOneUserInfoType })(Client, arguments);
            }

            /// <summary>
            /// Validation takes ValidateOTPInfo and returns ValidateOTPResponse; this is the only
            /// member matched by that parameter type.
            /// </summary>
            public Task<ValidateOTPResponse> ValidateOtpAsync(ValidateOTPInfo ValidateOTPInfoRequest)
            {
                var arguments = new object[] { ValidateOTPInfoRequest };
                var ___ValidateOTPInfoRequestType = typeof(ValidateOTPInfo);
                return (Task<ValidateOTPResponse>)requestBuilder.BuildRestResultFuncForMethod("ValidateOtpAsync", new Type[] { ___ValidateOTPInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Audit read for a user name string.
            /// </summary>
            public Task<PingOneAuditResponse> GetPingOneAuditAsync(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<PingOneAuditResponse>)requestBuilder.BuildRestResultFuncForMethod("GetPingOneAuditAsync", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Parameterless country code list; empty arrays.
            /// </summary>
            public Task<CountryCodesResponse> GetCountryCodesAsync()
            {
                var arguments = new object[] {  };
                return (Task<CountryCodesResponse>)requestBuilder.BuildRestResultFuncForMethod("GetCountryCodesAsync", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Parameterless content request; empty arrays, with the name as the only key.
            /// </summary>
            public Task<PingOneAppContentResponse> GetMfaAppContent()
            {
                var arguments = new object[] {  };
                return (Task<PingOneAppContentResponse>)requestBuilder.BuildRestResultFuncForMethod("GetMfaAppContent", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for user creation.
            /// </summary>
            Task<PingOneUserResponse> global::TALVENOR.Features.PingOneMFA.Services.IPingOneAPI.CreatePingOneUserAsync(PingOneDeviceInfo PingOneUserInfo)
            {
                var arguments = new object[] { PingOneUserInfo };
                var ___PingOneUserInfoType = typeof(PingOneDeviceInfo);
                return (Task<PingOneUserResponse>)requestBuilder.BuildRestResultFuncForMethod("CreatePingOneUserAsync", new Type[] { ___PingOneUserInfoType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the registered device check; it keeps userName first.
            /// </summary>
            Task<RegisteredDevicesResponse> global::TALVENOR.Features.PingOneMFA.Services.IPingOneAPI.CheckRegisteredDevicesAsync(string userName, string pingOneUserId)
            {
                var arguments = new object[] { userName, pingOneUserId };
                var ___userNameType = typeof(string);
                var ___pingOneUserIdType = typeof(string);
                return (Task<RegisteredDevicesResponse>)requestBuilder.BuildRestResultFuncForMethod("CheckRegisteredDevicesAsync", new Type[] { ___userNameType, ___pingOneUserIdType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for device registration.
            /// </summary>
            Task<RegisterDevice> global::TALVENOR.Features.PingOneMFA.Services.IPingOneAPI.RegisterDeviceAsync(PingOneDeviceInfo PingOneDeviceInfoRequest)
            {
                var arguments = new object[] { PingOneDeviceInfoRequest };
                var ___PingOneDeviceInfoRequestType = typeof(PingOneDeviceInfo);
                return (Task<RegisterDevice>)requestBuilder.BuildRestResultFuncForMethod("RegisterDeviceAsync", new Type[] { ___PingOneDeviceInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for TOTP registration.
            /// </summary>
            Task<PingOneTOTPInfo> global::TALVENOR.Features.PingOneMFA.Services.IPingOneAPI.RegisterTOTPDeviceAsync(PingOneDeviceInfo PingOneDeviceInfoRequest)
            {
                var arguments = new object[] { PingOneDeviceInfoRequest };
                var ___PingOneDeviceInfoRequestType = typeof(PingOneDeviceInfo);
                return (Task<PingOneTOTPInfo>)requestBuilder.BuildRestResultFuncForMethod("RegisterTOTPDeviceAsync", new Type[] { ___PingOneDeviceInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for TOTP activation.
            /// </summary>
            Task<PingOneTOTPInfo> global::TALVENOR.Features.PingOneMFA.Services.IPingOneAPI.ActivateTOTPDeviceAsync(TOTPValidateInfo TOTPValidateInfoRequest)
            {
                var arguments = new object[] { TOTPValidateInfoRequest };
                var ___TOTPValidateInfoRequestType = typeof(TOTPValidateInfo);
                return (Task<PingOneTOTPInfo>)requestBuilder.BuildRestResultFuncForMethod("ActivateTOTPDeviceAsync", new Type[] { ___TOTPValidateInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for device deletion; it returns the same raw response type as the
            /// public copy.
            /// </summary>
            Task<HttpResponseMessage> global::TALVENOR.Features.PingOneMFA.Services.IPingOneAPI.DeleteDeviceAsync(PingOneDeviceInfo PingOneDeviceInfoRequest)
            {
                var arguments = new object[] { PingOneDeviceInfoRequest };
                var ___PingOneDeviceInfoRequestType = typeof(PingOneDeviceInfo);
                return (Task<HttpResponseMessage>)requestBuilder.BuildRestResultFuncForMethod("DeleteDeviceAsync", new Type[] { ___PingOneDeviceInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for sending the one-time code.
            /// </summary>
            Task<PingOneOTPInfo> global::TALVENOR.Features.PingOneMFA.Services.IPingOneAPI.SendOtpAsync(PingOneDeviceInfo PingOneUserInfo)
            {
                var arguments = new object[] { PingOneUserInfo };
                var ___PingOneUserInfoType = typeof(PingOneDeviceInfo);
                return (Task<PingOneOTPInfo>)requestBuilder.BuildRestResultFuncForMethod("SendOtpAsync", new Type[] { ___PingOneUserInfoType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for code validation.
            /// </summary>
            Task<ValidateOTPResponse> global::TALVENOR.Features.PingOneMFA.Services.IPingOneAPI.ValidateOtpAsync(ValidateOTPInfo ValidateOTPInfoRequest)
            {
                var arguments = new object[] { ValidateOTPInfoRequest };
                var ___ValidateOTPInfoRequestType = typeof(ValidateOTPInfo);
                return (Task<ValidateOTPResponse>)requestBuilder.BuildRestResultFuncForMethod("ValidateOtpAsync", new Type[] { ___ValidateOTPInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the audit read.
            /// </summary>
            Task<PingOneAuditResponse> global::TALVENOR.Features.PingOneMFA.Services.IPingOneAPI.GetPingOneAuditAsync(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<PingOneAuditResponse>)requestBuilder.BuildRestResultFuncForMethod("GetPingOneAuditAsync", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for country codes.
            /// </summary>
            Task<CountryCodesResponse> global::TALVENOR.Features.PingOneMFA.Services.IPingOneAPI.GetCountryCodesAsync()
            {
                var arguments = new object[] {  };
                return (Task<CountryCodesResponse>)requestBuilder.BuildRestResultFuncForMethod("GetCountryCodesAsync", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the content request.
            /// </summary>
            Task<PingOneAppContentResponse> global::TALVENOR.Features.PingOneMFA.Services.IPingOneAPI.GetMfaAppContent()
            {
                var arguments = new object[] {  };
                return (Task<PingOneAppContentResponse>)requestBuilder.BuildRestResultFuncForMethod("GetMfaAppContent", new Type[] {  })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IPlayerAPI, a single player search by a text term.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesPlayersIPlayerAPI : TALVENOR.Features.Players.IPlayerAPI
        {
            /// <summary>
            /// HttpClient used for player search.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies.
            /// </summary>
            public TALVENORFeaturesPlayersIPlayerAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// searchTerm is forwarded as given; trimming, minimum length and empty-term handling
            /// are not done here.
            /// </summary>
            public Task<PlayerSearchResponse> SearchPlayerByName(string searchTerm)
            {
                var arguments = new object[] { searchTerm };
                var ___searchTermType = typeof(string);
                return (Task<PlayerSearchResponse>)requestBuilder.BuildRestResultFuncForMethod("SearchPlayerByName", new Type[] { ___searchTermType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the player search.
            /// </summary>
            Task<PlayerSearchResponse> global::TALVENOR.Features.Players.IPlayerAPI.SearchPlayerByName(string searchTerm)
            {
                var arguments = new object[] { searchTerm };
                var ___searchTermType = typeof(string);
                return (Task<PlayerSearchResponse>)requestBuilder.BuildRestResultFuncForMethod("SearchPlayerByName", new Type[] { ___searchTermType })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IPreliminaryAPI: preliminary events for a query, then singles or doubles
        /// lists for a list query. The two list members share both their parameter and return
        /// types.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesPreliminaryServiceIPreliminaryAPI : TALVENOR.Features.Preliminary.Service.IPreliminaryAPI
        {
            /// <summary>
            /// HttpClient used for the preliminary requests.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies.
            /// </summary>
            public TALVENORFeaturesPreliminaryServiceIPreliminaryAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Takes a PreliminaryEventsQuery; the list calls below use the different type
            /// PreliminaryListQuery.
            /// </summary>
            public Task<PreliminaryEventsData> GetPreliminaryEvents(PreliminaryEventsQuery eventQueries)
            {
                var arguments = new object[] { eventQueries };
                var ___eventQueriesType = typeof(PreliminaryEventsQuery);
                return (Task<PreliminaryEventsData>)requestBuilder.BuildRestResultFuncForMethod("GetPreliminaryEvents", new Type[] { ___eventQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Singles list. Its signature matches the doubles list, so the name string is the only
            /// thing that selects singles.
            /// </summary>
            public Task<PreliminaryResponseData> GetSinglesPreliminaryList(PreliminaryListQuery prelimiaryListQueries)
            {
                var arguments = new object[] { prelimiaryListQueries };
                // The declared type PreliminaryListQuery is paired with prelimiaryListQueries in
                // slot 0.
                var ___prelimiaryListQueriesType = typeof(PreliminaryListQuery);
                return (Task<PreliminaryResponseData>)requestBuilder.BuildRestResultFuncForMethod("GetSinglesPreliminaryList", new Type[] { ___prelimiaryListQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Doubles list, with the same arrays as the singles call apart from the name.
            /// </summary>
            public Task<PreliminaryResponseData> GetDoublesPreliminaryList(PreliminaryListQuery prelimiaryListQueries)
            {
                var arguments = new object[] { prelimiaryListQueries };
                var ___prelimiaryListQueriesType = typeof(PreliminaryListQuery);
                return (Task<PreliminaryResponseData>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesPreliminaryList", new Type[] { ___prelimiaryListQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for preliminary events.
            /// </summary>
            Task<PreliminaryEventsData> global::TALVENOR.Features.Preliminary.Service.IPreliminaryAPI.GetPreliminaryEvents(PreliminaryEventsQuery eventQueries)
            {
                var arguments = new object[] { eventQueries };
                var ___eventQueriesType = typeof(PreliminaryEventsQuery);
                return (Task<PreliminaryEventsData>)requestBuilder.BuildRestResultFuncForMethod("GetPreliminaryEvents", new Type[] { ___eventQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the singles list.
            /// </summary>
            Task<PreliminaryResponseData> global::TALVENOR.Features.Preliminary.Service.IPreliminaryAPI.GetSinglesPreliminaryList(PreliminaryListQuery prelimiaryListQueries)
            {
                var arguments = new object[] { prelimiaryListQueries };
                var ___prelimiaryListQueriesType = typeof(PreliminaryListQuery);
                return (Task<PreliminaryResponseData>)requestBuilder.BuildRestResultFuncForMethod("GetSinglesPreliminaryList", new Type[] { ___prelimiaryListQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the doubles list.
            /// </summary>
            Task<PreliminaryResponseData> global::TALVENOR.Features.Preliminary.Service.IPreliminaryAPI.GetDoublesPreliminaryList(PreliminaryListQuery prelimiaryListQueries)
            {
                var arguments = new object[] { prelimiaryListQueries };
                var ___prelimiaryListQueriesType = typeof(PreliminaryListQuery);
                return (Task<PreliminaryResponseData>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesPreliminaryList", new Type[] { ___prelimiaryListQueriesType })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IMyAccountAPI, with paired get and post calls for contact, bio, social and
        /// photo data plus a password change. Every post call returns PostMyAccountResponse, apart
        /// from the password change, which has its own response type.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesProfileMyAccountServicesIMyAccountAPI : TALVENOR.Features.ProfileMyAccount.Services.IMyAccountAPI
        {
            /// <summary>
            /// HttpClient shared by the account calls.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies.
            /// </summary>
            public TALVENORFeaturesProfileMyAccountServicesIMyAccountAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Reads contact data for a user name.
            /// </summary>
            public Task<MAContactResponse> GetContactInfoAsync(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<MAContactResponse>)requestBuilder.BuildRestResultFuncForMethod("GetContactInfoAsync", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// The user name comes first and the ContactInfo body second; the Type array lists
            /// string then ContactInfo in the same order.
            /// </summary>
            public Task<PostMyAccountResponse> PostContactInfoAsync(string userName, ContactInfo ContactInfoRequest)
            {
                var arguments = new object[] { userName, ContactInfoRequest };
                var ___userNameType = typeof(string);
                var ___ContactInfoRequestType = typeof(ContactInfo);
                return (Task<PostMyAccountResponse>)requestBuilder.BuildRestResultFuncForMethod("PostContactInfoAsync", new Type[] { ___userNameType, ___ContactInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Reads bio data for a user name.
            /// </summary>
            public Task<MABioResponse> GetBioInfoAsync(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<MABioResponse>)requestBuilder.BuildRestResultFuncForMethod("GetBioInfoAsync", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Posts BioInfo for a user, with the same two-slot pattern as the contact post.
            /// </summary>
            public Task<PostMyAccountResponse> PostBioInfoAsync(string userName, BioInfo bioInfoRequest)
            {
                var arguments = new object[] { userName, bioInfoRequest };
                var ___userNameType = typeof(string);
                var ___bioInfoRequestType = typeof(BioInfo);
                return (Task<PostMyAccountResponse>)requestBuilder.BuildRestResultFuncForMethod("PostBioInfoAsync", new Type[] { ___userNameType, ___bioInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Reads social data for a user name.
            /// </summary>
            public Task<MASocialResponse> GetSocialInfoAsync(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<MASocialResponse>)requestBuilder.BuildRestResultFuncForMethod("GetSocialInfoAsync", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Posts SocialInfo for a user; the user name stays in slot 0.
            /// </summary>
            public Task<PostMyAccountResponse> PostSocialInfoAsync(string userName, SocialInfo socialInfoRequest)
            {
                var arguments = new object[] { userName, socialInfoRequest };
                var ___userNameType = typeof(string);
                var ___socialInfoRequestType = typeof(SocialInfo);
                return (Task<PostMyAccountResponse>)requestBuilder.BuildRestResultFuncForMethod("PostSocialInfoAsync", new Type[] { ___userNameType, ___socialInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Reads photo data for a user name.
            /// </summary>
            public Task<MAPhotoResponse> GetPhotoInfoAsync(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<MAPhotoResponse>)requestBuilder.BuildRestResultFuncForMethod("GetPhotoInfoAsync", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Unlike the other posts, the photo comes first and the user name second.
            /// ByteArrayPart is Refit's type for one byte-array part of a multipart body, and how
            /// it is sent depends on the interface's declaration.
            /// </summary>
            public Task<PostMyAccountResponse> PostPhotoInfoAsync(ByteArrayPart photoStream, string userName)
            {
                var arguments = new object[] { photoStream, userName };
                // typeof(ByteArrayPart) in slot 0 matches the photo argument in slot 0; the user
                // name's type follows in slot 1.
                var ___photoStreamType = typeof(ByteArrayPart);
                var ___userNameType = typeof(string);
                return (Task<PostMyAccountResponse>)requestBuilder.BuildRestResultFuncForMethod("PostPhotoInfoAsync", new Type[] { ___photoStreamType, ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Password change with the user name first and a PasswordInfo second; it returns
            /// MAChangePasswordResponse, not the shared post response.
            /// </summary>
            public Task<MAChangePasswordResponse> PostChangePasswordAsync(string userName, PasswordInfo passwordInfoRequest)
            {
                var arguments = new object[] { userName, passwordInfoRequest };
                var ___userNameType = typeof(string);
                var ___passwordInfoRequestType = typeof(PasswordInfo);
                return (Task<MAChangePasswordResponse>)requestBuilder.BuildRestResultFuncForMethod("PostChangePasswordAsync", new Type[] { ___userNameType, ___passwordInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the contact read.
            /// </summary>
            Task<MAContactResponse> global::TALVENOR.Features.ProfileMyAccount.Services.IMyAccountAPI.GetContactInfoAsync(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<MAContactResponse>)requestBuilder.BuildRestResultFuncForMethod("GetContactInfoAsync", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the contact post.
            /// </summary>
            Task<PostMyAccountResponse> global::TALVENOR.Features.ProfileMyAccount.Services.IMyAccountAPI.PostContactInfoAsync(string userName, ContactInfo ContactInfoRequest)
            {
                var arguments = new object[] { userName, ContactInfoRequest };
                var ___userNameType = typeof(string);
                var ___ContactInfoRequestType = typeof(ContactInfo);
                return (Task<PostMyAccountResponse>)requestBuilder.BuildRestResultFuncForMethod("PostContactInfoAsync", new Type[] { ___userNameType, ___ContactInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the bio read.
            /// </summary>
            Task<MABioResponse> global::TALVENOR.Features.ProfileMyAccount.Services.IMyAccountAPI.GetBioInfoAsync(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<MABioResponse>)requestBuilder.BuildRestResultFuncForMethod("GetBioInfoAsync", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the bio post.
            /// </summary>
            Task<PostMyAccountResponse> global::TALVENOR.Features.ProfileMyAccount.Services.IMyAccountAPI.PostBioInfoAsync(string userName, BioInfo bioInfoRequest)
            {
                var arguments = new object[] { userName, bioInfoRequest };
                var ___userNameType = typeof(string);
                var ___bioInfoRequestType = typeof(BioInfo);
                return (Task<PostMyAccountResponse>)requestBuilder.BuildRestResultFuncForMethod("PostBioInfoAsync", new Type[] { ___userNameType, ___bioInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the social read.
            /// </summary>
            Task<MASocialResponse> global::TALVENOR.Features.ProfileMyAccount.Services.IMyAccountAPI.GetSocialInfoAsync(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<MASocialResponse>)requestBuilder.BuildRestResultFuncForMethod("GetSocialInfoAsync", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the social post.
            /// </summary>
            Task<PostMyAccountResponse> global::TALVENOR.Features.ProfileMyAccount.Services.IMyAccountAPI.PostSocialInfoAsync(string userName, SocialInfo socialInfoRequest)
            {
                var arguments = new object[] { userName, socialInfoRequest };
                var ___userNameType = typeof(string);
                var ___socialInfoRequestType = typeof(SocialInfo);
                return (Task<PostMyAccountResponse>)requestBuilder.BuildRestResultFuncForMethod("PostSocialInfoAsync", new Type[] { ___userNameType, ___socialInfoRequestType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the photo read.
            /// </summary>
            Task<MAPhotoResponse> global::TALVENOR.Features.ProfileMyAccount.Services.IMyAccountAPI.GetPhotoInfoAsync(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<MAPhotoResponse>)requestBuilder.BuildRestResultFuncForMethod("GetPhotoInfoAsync", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the photo post; it keeps the photo first, as the public copy
            /// does.
            /// </summary>
            Task<PostMyAccountResponse> global::TALVENOR.Features.ProfileMyAccount.Services.IMyAccountAPI.PostPhotoInfoAsync(ByteArrayPart photoStream, string userName)
            {
                var arguments = new object[] { photoStream, userName };
                var ___photoStreamType = typeof(ByteArrayPart);
                var ___userNameType = typeof(string);
                return (Task<PostMyAccountResponse>)requestBuilder.BuildRestResultFuncForMethod("PostPhotoInfoAsync", new Type[] { ___photoStreamType, ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the password change.
            /// </summary>
            Task<MAChangePasswordResponse> global::TALVENOR.Features.ProfileMyAccount.Services.IMyAccountAPI.PostChangePasswordAsync(string userName, PasswordInfo passwordInfoRequest)
            {
                var arguments = new object[] { userName, passwordInfoRequest };
                var ___userNameType = typeof(string);
                var ___passwordInfoRequestType = typeof(PasswordInfo);
                return (Task<MAChangePasswordResponse>)requestBuilder.BuildRestResultFuncForMethod("PostChangePasswordAsync", new Type[] { ___userNameType, ___passwordInfoRequestType })(Client, arguments);
            }
        }

        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesProfilePrizeMoneyServicesIPrizeMoneyAPI : TALVENOR.Features.ProfilePrizeMoney.Services.IPrizeMoneyAPI
        {
            /// <summary>
            /// HttpClient shared by the prize money calls.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies.
            /// </summary>
            public TALVENORFeaturesProfilePrizeMoneyServicesIPrizeMoneyAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Lists tournament events for a playerId string.
            /// </summary>
            public Task<TournamentEventResponse> GetTournamentEvents(string playerId)
            {
                var arguments = new object[] { playerId };
                var ___playerIdType = typeof(string);
                return (Task<TournamentEventResponse>)requestBuilder.BuildRestResultFuncForMethod("GetTournamentEvents", new Type[] { ___playerIdType })(Client, arguments);
            }

            /// <summary>
            /// Three arguments, two ints boxed and a string: for eventId = 57 and playerId "P1",
            /// arguments holds the year, 57 and "P1", and types holds int, int, string. The two
            /// ints differ only by position, so swapping eventYear and eventId would compile and
            /// send each value in the other's place.
            /// </summary>
            public Task<PMReceiptResponse> GetPrizeMoneyReceipt(int eventYear, int eventId, string playerId)
            {
                var arguments = new object[] { eventYear, eventId, playerId };
                var ___eventYearType = typeof(int);
                var ___eventIdType = typeof(int);
                var ___playerIdType = typeof(string);
                return (Task<PMReceiptResponse>)requestBuilder.BuildRestResultFuncForMethod("GetPrizeMoneyReceipt", new Type[] { ___eventYearType, ___eventIdType, ___playerIdType })(Client, arguments);
            }

            /// <summary>
            /// Reads bank details for a user name.
            /// </summary>
            public Task<PMBankDetailsResponse> GetPrizeMoneyBankDetails(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<PMBankDetailsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetPrizeMoneyBankDetails", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Posts PMBankDetails as the only argument; the user is not passed separately, unlike
            /// the account posts.
            /// </summary>
            public Task<PostBankInfoResponse> PostPrizeMoneyBankDetails(PMBankDetails bankDetailsRequest)
            {
                var arguments = new object[] { bankDetailsRequest };
                var ___bankDetailsRequestType = typeof(PMBankDetails);
                return (Task<PostBankInfoResponse>)requestBuilder.BuildRestResultFuncForMethod("PostPrizeMoneyBankDetails", new Type[] { ___bankDetailsRequestType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for tournament events.
            /// </summary>
            Task<TournamentEventResponse> global::TALVENOR.Features.ProfilePrizeMoney.Services.IPrizeMoneyAPI.GetTournamentEvents(string playerId)
            {
                var arguments = new object[] { playerId };
                var ___playerIdType = typeof(string);
                return (Task<TournamentEventResponse>)requestBuilder.BuildRestResultFuncForMethod("GetTournamentEvents", new Type[] { ___playerIdType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the receipt; it keeps the year, id, player order.
            /// </summary>
            Task<PMReceiptResponse> global::TALVENOR.Features.ProfilePrizeMoney.Services.IPrizeMoneyAPI.GetPrizeMoneyReceipt(int eventYear, int eventId, string playerId)
            {
                var arguments = new object[] { eventYear, eventId, playerId };
                var ___eventYearType = typeof(int);
                var ___eventIdType = typeof(int);
                var ___playerIdType = typeof(string);
                return (Task<PMReceiptResponse>)requestBuilder.BuildRestResultFuncForMethod("GetPrizeMoneyReceipt", new Type[] { ___eventYearType, ___eventIdType, ___playerIdType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the bank details read.
            /// </summary>
            Task<PMBankDetailsResponse> global::TALVENOR.Features.ProfilePrizeMoney.Services.IPrizeMoneyAPI.GetPrizeMoneyBankDetails(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<PMBankDetailsResponse>)requestBuilder.BuildRestResultFuncForMethod("GetPrizeMoneyBankDetails", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the bank details post.
            /// </summary>
            Task<PostBankInfoResponse> global::TALVENOR.Features.ProfilePrizeMoney.Services.IPrizeMoneyAPI.PostPrizeMoneyBankDetails(PMBankDetails bankDetailsRequest)
            {
                var arguments = new object[] { bankDetailsRequest };
                var ___bankDetailsRequestType = typeof(PMBankDetails);
                return (Task<PostBankInfoResponse>)requestBuilder.BuildRestResultFuncForMethod("PostPrizeMoneyBankDetails", new Type[] { ___bankDetailsRequestType })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IProfileAPI, a single profile read for a user name.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesProfileIProfileAPI : TALVENOR.Features.Profile.IProfileAPI
        {
            /// <summary>
            /// HttpClient used for the profile request.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies.
            /// </summary>
            public TALVENORFeaturesProfileIProfileAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// userName is forwarded unchanged.
            /// </summary>
            public Task<ProfileResponse> GetMyProfile(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<ProfileResponse>)requestBuilder.BuildRestResultFuncForMethod("GetMyProfile", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for GetMyProfile.
            /// </summary>
            Task<ProfileResponse> global::TALVENOR.Features.Profile.IProfileAPI.GetMyProfile(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<ProfileResponse>)requestBuilder.BuildRestResultFuncForMethod("GetMyProfile", new Type[] { ___userNameType })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IProtectedRankingAPI: an apply call for a player and a summary for a player
        /// and an event year.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesRankingIProtectedRankingAPI : TALVENOR.Features.Ranking.IProtectedRankingAPI
        {
            /// <summary>
            /// HttpClient used for the ranking requests.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies.
            /// </summary>
            public TALVENORFeaturesRankingIProtectedRankingAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Takes only the playerId and returns PRankingSentMailResponse.
            /// </summary>
            public Task<PRankingSentMailResponse> ApplyProtectedRanking(string playerId)
            {
                var arguments = new object[] { playerId };
                var ___playerIdType = typeof(string);
                return (Task<PRankingSentMailResponse>)requestBuilder.BuildRestResultFuncForMethod("ApplyProtectedRanking", new Type[] { ___playerIdType })(Client, arguments);
            }

            /// <summary>
            /// Here playerId comes first and eventYear second, the reverse of the receipt call's
            /// ordering. Types are string then int, so a mix-up between the two calls is caught by
            /// the compiler, not by the arrays.
            /// </summary>
            public Task<ProtectedRankingResponse> GetProtectedRankingSummary(string playerId, int eventYear)
            {
                var arguments = new object[] { playerId, eventYear };
                var ___playerIdType = typeof(string);
                var ___eventYearType = typeof(int);
                return (Task<ProtectedRankingResponse>)requestBuilder.BuildRestResultFuncForMethod("GetProtectedRankingSummary", new Type[] { ___playerIdType, ___eventYearType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the apply call.
            /// </summary>
            Task<PRankingSentMailResponse> global::TALVENOR.Features.Ranking.IProtectedRankingAPI.ApplyProtectedRanking(string playerId)
            {
                var arguments = new object[] { playerId };
                var ___playerIdType = typeof(string);
                return (Task<PRankingSentMailResponse>)requestBuilder.BuildRestResultFuncForMethod("ApplyProtectedRanking", new Type[] { ___playerIdType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the summary call.
            /// </summary>
            Task<ProtectedRankingResponse> global::TALVENOR.Features.Ranking.IProtectedRankingAPI.GetProtectedRankingSummary(string playerId, int eventYear)
            {
                var arguments = new object[] { playerId, eventYear };
                var ___playerIdType = typeof(string);
                var ___eventYearType = typeof(int);
                return (Task<ProtectedRankingResponse>)requestBuilder.BuildRestResultFuncForMethod("GetProtectedRankingSummary", new Type[] { ___playerIdType, ___eventYearType })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for ITournamentCalendarAPI: search, cut-offs and detail sheets, all keyed by an
        /// event year and level, plus three parameterless reads that all return TourInfo.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesTournamentITournamentCalendarAPI : TALVENOR.Features.Tournament.ITournamentCalendarAPI
        {
            /// <summary>
            /// HttpClient shared by the calendar calls.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies.
            /// </summary>
            public TALVENORFeaturesTournamentITournamentCalendarAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// The year is boxed in slot 0 and the level string is in slot 1. GetTournamentCutOffs
            /// and GetDetailSheets use the same arrays, so each request differs only by name and
            /// return type.
            /// </summary>
            public Task<TournamentCalendarResponse> SearchTournaments(int eventYear, string eventLevel)
            {
                var arguments = new object[] { eventYear, eventLevel };
                var ___eventYearType = typeof(int);
                var ___eventLevelType = typeof(string);
                return (Task<TournamentCalendarResponse>)requestBuilder.BuildRestResultFuncForMethod("SearchTournaments", new Type[] { ___eventYearType, ___eventLevelType })(Client, arguments);
            }

            /// <summary>
            /// Cut-offs for the same year and level pair as the search.
            /// </summary>
            public Task<TournamentCutOffResponse> GetTournamentCutOffs(int eventYear, string eventLevel)
            {
                var arguments = new object[] { eventYear, eventLevel };
                var ___eventYearType = typeof(int);
                var ___eventLevelType = typeof(string);
                return (Task<TournamentCutOffResponse>)requestBuilder.BuildRestResultFuncForMethod("GetTournamentCutOffs", new Type[] { ___eventYearType, ___eventLevelType })(Client, arguments);
            }

            /// <summary>
            /// Hotels request; it returns TourInfo, as do GetVisas and GetTransportation.
            /// </summary>
            public Task<TourInfo> GetHotels()
            {
                var arguments = new object[] {  };
                return (Task<TourInfo>)requestBuilder.BuildRestResultFuncForMethod("GetHotels", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Visas request; it shares TourInfo and empty arrays with the hotels call, so only
            /// "GetVisas" separates them.
            /// </summary>
            public Task<TourInfo> GetVisas()
            {
                var arguments = new object[] {  };
                return (Task<TourInfo>)requestBuilder.BuildRestResultFuncForMethod("GetVisas", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Transportation request, the third TourInfo read.
            /// </summary>
            public Task<TourInfo> GetTransportation()
            {
                var arguments = new object[] {  };
                return (Task<TourInfo>)requestBuilder.BuildRestResultFuncForMethod("GetTransportation", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Detail sheets for a year and level, returned as DetailSheetModel.
            /// </summary>
            public Task<DetailSheetModel> GetDetailSheets(int eventYear, string eventLevel)
            {
                var arguments = new object[] { eventYear, eventLevel };
                var ___eventYearType = typeof(int);
                var ___eventLevelType = typeof(string);
                return (Task<DetailSheetModel>)requestBuilder.BuildRestResultFuncForMethod("GetDetailSheets", new Type[] { ___eventYearType, ___eventLevelType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the search.
            /// </summary>
            Task<TournamentCalendarResponse> global::TALVENOR.Features.Tournament.ITournamentCalendarAPI.SearchTournaments(int eventYear, string eventLevel)
            {
                var arguments = new object[] { eventYear, eventLevel };
                var ___eventYearType = typeof(int);
                var ___eventLevelType = typeof(string);
                return (Task<TournamentCalendarResponse>)requestBuilder.BuildRestResultFuncForMethod("SearchTournaments", new Type[] { ___eventYearType, ___eventLevelType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for cut-offs.
            /// </summary>
            Task<TournamentCutOffResponse> global::TALVENOR.Features.Tournament.ITournamentCalendarAPI.GetTournamentCutOffs(int eventYear, string eventLevel)
            {
                var arguments = new object[] { eventYear, eventLevel };
                var ___eventYearType = typeof(int);
                var ___eventLevelType = typeof(string);
                return (Task<TournamentCutOffResponse>)requestBuilder.BuildRestResultFuncForMethod("GetTournamentCutOffs", new Type[] { ___eventYearType, ___eventLevelType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for hotels.
            /// </summary>
            Task<TourInfo> global::TALVENOR.Features.Tournament.ITournamentCalendarAPI.GetHotels()
            {
                var arguments = new object[] {  };
                return (Task<TourInfo>)requestBuilder.BuildRestResultFuncForMethod("GetHotels", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for visas.
            /// </summary>
            Task<TourInfo> global::TALVENOR.Features.Tournament.ITournamentCalendarAPI.GetVisas()
            {
                var arguments = new object[] {  };
                return (Task<TourInfo>)requestBuilder.BuildRestResultFuncForMethod("GetVisas", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for transportation.
            /// </summary>
            Task<TourInfo> global::TALVENOR.Features.Tournament.ITournamentCalendarAPI.GetTransportation()
            {
                var arguments = new object[] {  };
                return (Task<TourInfo>)requestBuilder.BuildRestResultFuncForMethod("GetTransportation", new Type[] {  })(Client, arguments);
            }

            /// <summary>
            /// Interface path for detail sheets.
            /// </summary>
            Task<DetailSheetModel> global::TALVENOR.Features.Tournament.ITournamentCalendarAPI.GetDetailSheets(int eventYear, string eventLevel)
            {
                var arguments = new object[] { eventYear, eventLevel };
                var ___eventYearType = typeof(int);
                var ___eventLevelType = typeof(string);
                return (Task<DetailSheetModel>)requestBuilder.BuildRestResultFuncForMethod("GetDetailSheets", new Type[] { ___eventYearType, ___eventLevelType })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for ITripWireAPI: status for a user, acceptance of terms, a multipart request
        /// built by the caller, and saving an acceptance date for a player.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesTripWireITripWireAPI : TALVENOR.Features.TripWire.ITripWireAPI
        {
            /// <summary>
            /// HttpClient used for the trip wire requests.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies.
            /// </summary>
            public TALVENORFeaturesTripWireITripWireAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Reads status for a user name.
            /// </summary>
            public Task<TripWireResponse> GetTripWireInfo(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<TripWireResponse>)requestBuilder.BuildRestResultFuncForMethod("GetTripWireInfo", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Sends acceptance of the terms for a user name; the method takes no other data.
            /// </summary>
            public Task<TripTCResponse> AcceptTermsAndConditions(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<TripTCResponse>)requestBuilder.BuildRestResultFuncForMethod("AcceptTermsAndConditions", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// The caller builds the whole MultipartFormDataContent, and this method passes it on
            /// as the single argument. The content object is not disposed here.
            /// </summary>
            public Task<TippTrainingDetails> TiuService(MultipartFormDataContent tippStatusRequest)
            {
                var arguments = new object[] { tippStatusRequest };
                // typeof(MultipartFormDataContent) must match the interface parameter type
                // exactly; passing a different HttpContent type would not match this member.
                var ___tippStatusRequestType = typeof(MultipartFormDataContent);
                return (Task<TippTrainingDetails>)requestBuilder.BuildRestResultFuncForMethod("TiuService", new Type[] { ___tippStatusRequestType })(Client, arguments);
            }

            /// <summary>
            /// Both values are strings, with playerId first and dateTime second. The date arrives
            /// already formatted as text, so its format is fixed by the caller, not by this method.
            /// </summary>
            public Task<TripTiuSaveResponse> SaveTiuAcceptedDate(string playerId, string dateTime)
            {
                var arguments = new object[] { playerId, dateTime };
                var ___playerIdType = typeof(string);
                var ___dateTimeType = typeof(string);
                return (Task<TripTiuSaveResponse>)requestBuilder.BuildRestResultFuncForMethod("SaveTiuAcceptedDate", new Type[] { ___playerIdType, ___dateTimeType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the status read.
            /// </summary>
            Task<TripWireResponse> global::TALVENOR.Features.TripWire.ITripWireAPI.GetTripWireInfo(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<TripWireResponse>)requestBuilder.BuildRestResultFuncForMethod("GetTripWireInfo", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for terms acceptance.
            /// </summary>
            Task<TripTCResponse> global::TALVENOR.Features.TripWire.ITripWireAPI.AcceptTermsAndConditions(string userName)
            {
                var arguments = new object[] { userName };
                var ___userNameType = typeof(string);
                return (Task<TripTCResponse>)requestBuilder.BuildRestResultFuncForMethod("AcceptTermsAndConditions", new Type[] { ___userNameType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the multipart call.
            /// </summary>
            Task<TippTrainingDetails> global::TALVENOR.Features.TripWire.ITripWireAPI.TiuService(MultipartFormDataContent tippStatusRequest)
            {
                var arguments = new object[] { tippStatusRequest };
                var ___tippStatusRequestType = typeof(MultipartFormDataContent);
                return (Task<TippTrainingDetails>)requestBuilder.BuildRestResultFuncForMethod("TiuService", new Type[] { ___tippStatusRequestType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for saving the date; it keeps playerId in slot 0.
            /// </summary>
            Task<TripTiuSaveResponse> global::TALVENOR.Features.TripWire.ITripWireAPI.SaveTiuAcceptedDate(string playerId, string dateTime)
            {
                var arguments = new object[] { playerId, dateTime };
                var ___playerIdType = typeof(string);
                var ___dateTimeType = typeof(string);
                return (Task<TripTiuSaveResponse>)requestBuilder.BuildRestResultFuncForMethod("SaveTiuAcceptedDate", new Type[] { ___playerIdType, ___dateTimeType })(Client, arguments);
            }
        }

        /// <summary>
        /// Client for IWithdrawalAPI: deadline dates, events and deadline details for singles and
        /// on-site doubles, plus singles and doubles submissions. Several members share both
        /// parameter and return types, so the name strings are what keep them apart.
        /// </summary>
        [ExcludeFromCodeCoverage]
        [DebuggerNonUserCode]
        [Preserve]
        [System.Reflection.Obfuscation(Exclude=true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        class TALVENORFeaturesWithdrawalsIWithdrawalAPI : TALVENOR.Features.Withdrawals.IWithdrawalAPI
        {
            /// <summary>
            /// HttpClient shared by the withdrawal calls.
            /// </summary>
            public HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;
            /// <summary>
            /// Stores the dependencies.
            /// </summary>
            public TALVENORFeaturesWithdrawalsIWithdrawalAPI(HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <summary>
            /// Deadline dates for a WithdrawalQuery, returned as WithdrawalDeadlineDates.
            /// </summary>
            public Task<WithdrawalDeadlineDates> GetWithdrawalDeadlineDates(WithdrawalQuery withdrawalQueries)
            {
                var arguments = new object[] { withdrawalQueries };
                var ___withdrawalQueriesType = typeof(WithdrawalQuery);
                return (Task<WithdrawalDeadlineDates>)requestBuilder.BuildRestResultFuncForMethod("GetWithdrawalDeadlineDates", new Type[] { ___withdrawalQueriesType })(Client, arguments);
            }

            /// <summary>
            /// The on-site doubles form takes the same WithdrawalQuery but returns
            /// WithdrawalDeadlineDatesDoublesOnsite.
            /// </summary>
            public Task<WithdrawalDeadlineDatesDoublesOnsite> GetDoublesOnsiteWithdrawalDeadlineDates(WithdrawalQuery withdrawalQueries)
            {
                var arguments = new object[] { withdrawalQueries };
                var ___withdrawalQueriesType = typeof(WithdrawalQuery);
                return (Task<WithdrawalDeadlineDatesDoublesOnsite>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesOnsiteWithdrawalDeadlineDates", new Type[] { ___withdrawalQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Events for a WithdrawalQuery; the return type is WithdrawalEventsReponse, spelled as
            /// the model is declared.
            /// </summary>
            public Task<WithdrawalEventsReponse> GetWithdrawalEvents(WithdrawalQuery withdrawalQueries)
            {
                var arguments = new object[] { withdrawalQueries };
                var ___withdrawalQueriesType = typeof(WithdrawalQuery);
                return (Task<WithdrawalEventsReponse>)requestBuilder.BuildRestResultFuncForMethod("GetWithdrawalEvents", new Type[] { ___withdrawalQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Deadline details take a WithdrawalDeadlineQuery, a different type from the date and
            /// event calls.
            /// </summary>
            public Task<WithdrawalEventDetailResponse> GetWithdrawalDeadlineDateDetails(WithdrawalDeadlineQuery withdrawalQueries)
            {
                var arguments = new object[] { withdrawalQueries };
                var ___withdrawalQueriesType = typeof(WithdrawalDeadlineQuery);
                return (Task<WithdrawalEventDetailResponse>)requestBuilder.BuildRestResultFuncForMethod("GetWithdrawalDeadlineDateDetails", new Type[] { ___withdrawalQueriesType })(Client, arguments);
            }

            /// <summary>
            /// On-site doubles details with the same parameter and return types as
            /// GetWithdrawalDeadlineDateDetails; only the name differs.
            /// </summary>
            public Task<WithdrawalEventDetailResponse> GetDoublesOnsiteWithdrawalDeadlineDateDetails(WithdrawalDeadlineQuery withdrawalQueries)
            {
                var arguments = new object[] { withdrawalQueries };
                var ___withdrawalQueriesType = typeof(WithdrawalDeadlineQuery);
                return (Task<WithdrawalEventDetailResponse>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesOnsiteWithdrawalDeadlineDateDetails", new Type[] { ___withdrawalQueriesType })(Client, arguments);
            }

            /// <summary>
            /// User name first, then the list of events to withdraw from, typed exactly as
            /// List&lt;WithdrawalConfirmEventQuery&gt;. An empty list is sent as is.
            /// </summary>
            public Task<WithdrawalConfirmEventResponse> PostSinglesWithdrawalsSelected(string userName, List<WithdrawalConfirmEventQuery> withdrawalsEvents)
            {
                var arguments = new object[] { userName, withdrawalsEvents };
                var ___userNameType = typeof(string);
                var ___withdrawalsEventsType = typeof(List<WithdrawalConfirmEventQuery>);
                return (Task<WithdrawalConfirmEventResponse>)requestBuilder.BuildRestResultFuncForMethod("PostSinglesWithdrawalsSelected", new Type[] { ___userNameType, ___withdrawalsEventsType })(Client, arguments);
            }

            /// <summary>
            /// Doubles submission with the same arrays as the singles form apart from the name.
            /// </summary>
            public Task<WithdrawalConfirmEventResponse> PostDoublesWithdrawalsSelected(string userName, List<WithdrawalConfirmEventQuery> withdrawalsEvents)
            {
                var arguments = new object[] { userName, withdrawalsEvents };
                var ___userNameType = typeof(string);
                var ___withdrawalsEventsType = typeof(List<WithdrawalConfirmEventQuery>);
                return (Task<WithdrawalConfirmEventResponse>)requestBuilder.BuildRestResultFuncForMethod("PostDoublesWithdrawalsSelected", new Type[] { ___userNameType, ___withdrawalsEventsType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for deadline dates.
            /// </summary>
            Task<WithdrawalDeadlineDates> global::TALVENOR.Features.Withdrawals.IWithdrawalAPI.GetWithdrawalDeadlineDates(WithdrawalQuery withdrawalQueries)
            {
                var arguments = new object[] { withdrawalQueries };
                var ___withdrawalQueriesType = typeof(WithdrawalQuery);
                return (Task<WithdrawalDeadlineDates>)requestBuilder.BuildRestResultFuncForMethod("GetWithdrawalDeadlineDates", new Type[] { ___withdrawalQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for on-site doubles deadline dates.
            /// </summary>
            Task<WithdrawalDeadlineDatesDoublesOnsite> global::TALVENOR.Features.Withdrawals.IWithdrawalAPI.GetDoublesOnsiteWithdrawalDeadlineDates(WithdrawalQuery withdrawalQueries)
            {
                var arguments = new object[] { withdrawalQueries };
                var ___withdrawalQueriesType = typeof(WithdrawalQuery);
                return (Task<WithdrawalDeadlineDatesDoublesOnsite>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesOnsiteWithdrawalDeadlineDates", new Type[] { ___withdrawalQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for withdrawal events.
            /// </summary>
            Task<WithdrawalEventsReponse> global::TALVENOR.Features.Withdrawals.IWithdrawalAPI.GetWithdrawalEvents(WithdrawalQuery withdrawalQueries)
            {
                var arguments = new object[] { withdrawalQueries };
                var ___withdrawalQueriesType = typeof(WithdrawalQuery);
                return (Task<WithdrawalEventsReponse>)requestBuilder.BuildRestResultFuncForMethod("GetWithdrawalEvents", new Type[] { ___withdrawalQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for deadline details.
            /// </summary>
            Task<WithdrawalEventDetailResponse> global::TALVENOR.Features.Withdrawals.IWithdrawalAPI.GetWithdrawalDeadlineDateDetails(WithdrawalDeadlineQuery withdrawalQueries)
            {
                var arguments = new object[] { withdrawalQueries };
                var ___withdrawalQueriesType = typeof(WithdrawalDeadlineQuery);
                return (Task<WithdrawalEventDetailResponse>)requestBuilder.BuildRestResultFuncForMethod("GetWithdrawalDeadlineDateDetails", new Type[] { ___withdrawalQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for on-site doubles deadline details.
            /// </summary>
            Task<WithdrawalEventDetailResponse> global::TALVENOR.Features.Withdrawals.IWithdrawalAPI.GetDoublesOnsiteWithdrawalDeadlineDateDetails(WithdrawalDeadlineQuery withdrawalQueries)
            {
                var arguments = new object[] { withdrawalQueries };
                var ___withdrawalQueriesType = typeof(WithdrawalDeadlineQuery);
                return (Task<WithdrawalEventDetailResponse>)requestBuilder.BuildRestResultFuncForMethod("GetDoublesOnsiteWithdrawalDeadlineDateDetails", new Type[] { ___withdrawalQueriesType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the singles submission.
            /// </summary>
            Task<WithdrawalConfirmEventResponse> global::TALVENOR.Features.Withdrawals.IWithdrawalAPI.PostSinglesWithdrawalsSelected(string userName, List<WithdrawalConfirmEventQuery> withdrawalsEvents)
            {
                var arguments = new object[] { userName, withdrawalsEvents };
                var ___userNameType = typeof(string);
                var ___withdrawalsEventsType = typeof(List<WithdrawalConfirmEventQuery>);
                return (Task<WithdrawalConfirmEventResponse>)requestBuilder.BuildRestResultFuncForMethod("PostSinglesWithdrawalsSelected", new Type[] { ___userNameType, ___withdrawalsEventsType })(Client, arguments);
            }

            /// <summary>
            /// Interface path for the doubles submission; like every explicit copy, it must stay
            /// the same as its public twin.
            /// </summary>
            Task<WithdrawalConfirmEventResponse> global::TALVENOR.Features.Withdrawals.IWithdrawalAPI.PostDoublesWithdrawalsSelected(string userName, List<WithdrawalConfirmEventQuery> withdrawalsEvents)
            {
                var arguments = new object[] { userName, withdrawalsEvents };
                var ___userNameType = typeof(string);
                var ___withdrawalsEventsType = typeof(List<WithdrawalConfirmEventQuery>);
                return (Task<WithdrawalConfirmEventResponse>)requestBuilder.BuildRestResultFuncForMethod("PostDoublesWithdrawalsSelected", new Type[] { ___userNameType, ___withdrawalsEventsType })(Client, arguments);
            }
        }
    }
}
