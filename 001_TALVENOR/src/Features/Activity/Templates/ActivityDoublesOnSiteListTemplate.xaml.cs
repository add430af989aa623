/*
 * Displays a list of ActivityResponse items by passing the list set from code to the bindable
 * layout DoublesOnSiteActivityView, declared in the compiled XAML.
 */
using TALVENOR.Features.Activity.Models;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Activity.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityDoublesOnSiteListTemplate : ContentView
    {
        public List<ActivityResponse> ActivityDoublesOnsiteResponseData
        {
            set
            {
                BindableLayout.SetItemsSource(DoublesOnSiteActivityView, value);
            }
        }

        public ActivityDoublesOnSiteListTemplate()
        {
            // InitializeComponent creates DoublesOnSiteActivityView, so the setter can use it only
            // after construction finishes.
            InitializeComponent();
        }
    }
}
