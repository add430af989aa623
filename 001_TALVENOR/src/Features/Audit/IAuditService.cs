/*
 * Sends an Audit record, taking no user-name argument, unlike IAuditAPI.SendAuditInfo.
 */
using System.Threading.Tasks;

namespace TALVENOR.Features.Audit
{
    public interface IAuditService
    {
        Task<AuditResponse> SendAuditInfo(Audit audit);
    }
}
