/*
 * Message kinds; ErrorMsg is zero and so the default value.
 */
namespace TALVENOR.Models.Enums
{
    public enum MessageTypes
    {
        ErrorMsg,
        InformationMsg
    }
}
