/*
 * Declares an entry type that adds nothing to BorderlessEntry.
 */
using Xamarin.Forms;

namespace TALVENOR.Controls
{
    public class AutoFillControl : BorderlessEntry
    {
        public AutoFillControl() { }
    }
}
