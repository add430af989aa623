/*
 * Dialog kinds: Alert is zero and so the default value; the other kind is Confirm.
 */
namespace TALVENOR.Framework.Dialog
{
    public enum ActionType
    {
        Alert,
        Confirm
    }
}
