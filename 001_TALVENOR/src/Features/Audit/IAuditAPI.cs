/*
 * Bearer-authorized POST of an audit entry: the user name goes in the username query parameter and
 * the Audit object in the serialized body.
 */
using Refit;
using System.Threading.Tasks;

namespace TALVENOR.Features.Audit
{
    public interface IAuditAPI
    {
        [Post("/api/gateway/analytics/audittrail")]
        [Headers("Authorization: Bearer")]
        Task<AuditResponse> SendAuditInfo([AliasAs("username")] string userName, [Body(BodySerializationMethod.Serialized)] Audit audit);
    }
}
