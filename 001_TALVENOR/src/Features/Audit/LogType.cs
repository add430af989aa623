/*
 * Log kind enum in the Audit namespace; Message is its only value.
 */
namespace TALVENOR.Features.Audit
{
    public enum LogType
    {
        Message
    }
}
