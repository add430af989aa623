/*
 * Wraps a XAML frame of four entry fields, exposing each field's Text as a string property so
 * callers can fill or read social links without touching the controls.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.ProfileMyAccount.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SocialInfoFrame
    {
        public SocialInfoFrame()
        {
            // Creates the entry controls from the XAML, which every property below reads and
            // writes.
            InitializeComponent();
        }

        public string Facebook
        {
            get => FacebookEntry.Text;
            set => FacebookEntry.Text = value;
        }

        public string Twitter
        {
            get => TwitterEntry.Text;
            set => TwitterEntry.Text = value;
        }

        public string Instagram
        {
            get => InstagramEntry.Text;
            set => InstagramEntry.Text = value;
        }

        public string Website
        {
            get => WebsiteEntry.Text;
            set => WebsiteEntry.Text = value;
        }
    }
}
