/*
 * Holds what a dialog returned: its id, action type and selected action number.
 */
namespace TALVENOR.Framework.Dialog
{
    public class DialogResponse
    {
        public string Id { get; set; }
        public ActionType ActionType { get; set; }
        public int SelectedAction { get; set; }
    }
}
