/*
 * Code-behind for a header view with no logic of its own; its layout comes wholly from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Activity.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryActivityHeaderTemplate : ContentView
    {
        public EntryActivityHeaderTemplate()
        {
            InitializeComponent();
        }
    }
}
