using TALVENOR.Features.Validations;
using TALVENOR.Reports;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileAddressFrame
    {
        /// <summary>
        /// Partial class; bound properties and switch_Toggled live in another part.
        /// </summary>
        public ProfileAddressFrame()
        {
            // Must run first: builds the XAML tree and x:Reference bindings.
            InitializeComponent();
        }
    }
}
