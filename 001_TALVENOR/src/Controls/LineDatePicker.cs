/*
 * A Xamarin.Forms date picker subtype that adds no behavior of its own.
 */
using Xamarin.Forms;

namespace TALVENOR.Controls
{
    public class LineDatePicker : DatePicker
    {
        public LineDatePicker() : base()
        {

        }
    }
}
