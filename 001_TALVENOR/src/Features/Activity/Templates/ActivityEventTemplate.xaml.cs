using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Activity.Templates
{
    /// <summary>
    /// One event of the entry activity list (BindingContext: Activity.Models.Event) with its
    /// entries and the enter/modify and withdraw actions.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityEventTemplate : Controls.CardFrame
    {
        public ActivityEventTemplate()
        {
            InitializeComponent();
        }
    }
}
