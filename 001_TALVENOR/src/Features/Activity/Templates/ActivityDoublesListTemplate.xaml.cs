/*
 * Displays a list of ActivityResponse items by passing the list set from code to the bindable
 * layout DoublesActivityView, declared in the compiled XAML.
 */
using TALVENOR.Features.Activity.Models;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Activity.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityDoublesListTemplate : ContentView
    {
        public List<ActivityResponse> ActivityDoublesResponseData
        {
            set
            {
                // There is no getter, so the list cannot be read back; each set replaces the
                // layout's whole item source.
                BindableLayout.SetItemsSource(DoublesActivityView, value);
            }
        }

        public ActivityDoublesListTemplate()
        {
            InitializeComponent();
        }
    }
}
