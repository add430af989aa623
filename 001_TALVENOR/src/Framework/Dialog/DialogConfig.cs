/*
 * Holds one dialog's settings as plain settable properties, with no validation; unset strings stay
 * null.
 */
namespace TALVENOR.Framework.Dialog
{
    public class DialogConfig
    {
        public string Id { get; set; }
        /// <summary>
        /// Typed as object, so any image value is accepted unchecked.
        /// </summary>
        public object AlertImage { get; set; }
        public string Message { get; set; }
        public string Title { get; set; }
        public ActionType ActionType { get; set; }
        public string Action1Text { get; set; }
        public string Action2Text { get; set; }
    }
}
