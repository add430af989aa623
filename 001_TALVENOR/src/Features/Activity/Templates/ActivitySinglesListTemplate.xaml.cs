/*
 * Code-behind for an activity view that feeds a list of activity responses into a XAML bindable
 * layout.
 */
using System.Collections.Generic;
using TALVENOR.Features.Activity.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Activity.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivitySinglesListTemplate : ContentView
    {
        public List<ActivityResponse> ActivitySinglesResponseData
        {
            // No getter exists, and List raises no change events, so later edits to the same list
            // will not re-render.
            set => BindableLayout.SetItemsSource(SinglesActivityView, value);
        }
        public ActivitySinglesListTemplate()
        {
            InitializeComponent();
        }
    }
}
