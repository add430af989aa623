/*
 * Posts an audit record to the backend on behalf of the user who is currently signed in.
 */
using System;
using System.Threading.Tasks;
using TALVENOR.Utils;
using System.Net.Http;
using Refit;
using TALVENOR.Features.Login;

namespace TALVENOR.Features.Audit
{
    public class AuditService : IAuditService
    {
       private readonly IAuditAPI AuditAPI;

        public AuditService()
        {
            AuditAPI = RestService.For<IAuditAPI>(HttpClientFactory.CreateAuth(App.CurrentSettings.BaseTALVENORServiceUrl));
        }

        public async Task<AuditResponse> SendAuditInfo(Audit audit)
        {
            // The user name is resolved from the authentication service on each call, so
            // IAuthenticationService must already be registered with ServiceLocator before
            // auditing starts.
            return await AuditAPI.SendAuditInfo(ServiceLocator.Instance.Resolve<IAuthenticationService>().UserName , audit);
        }
    }
}
