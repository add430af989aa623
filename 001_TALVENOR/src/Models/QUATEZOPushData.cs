/*
 * Declares a push data type that has no members.
 */
namespace TALVENOR.Models
{
    public class QUATEZOPushData
    {
    }
}
