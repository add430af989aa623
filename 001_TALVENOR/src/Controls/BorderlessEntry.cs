/*
 * An Entry whose text colour tracks the PrimaryTextColor dynamic resource.
 */
using Xamarin.Forms;

namespace TALVENOR.Controls
{
    public class BorderlessEntry : Entry
    {
        public BorderlessEntry()
        {
            SetDynamicResource(TextColorProperty, "PrimaryTextColor");
        }
    }
}
