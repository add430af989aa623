/*
 * Bindable state for the OFX bank details view: an HTML body and its content, a player age flag, a
 * logo, a button height, a skip flag and a tripwire message. Each setter goes through SetProperty
 * from ObservableObject, so views bound to these properties can update when a value changes.
 */
using TALVENOR.Framework;
using Xamarin.Forms;

namespace TALVENOR.Features.ProfilePrizeMoney.Models
{
    public class OFXBankDetailsTemplateData : ObservableObject
    {
        private HtmlWebViewSource _bodyHtml;
        private string _htmlContent;
        private bool _validPlayerAge;
        private string _logo;
        private double _buttonHeight;
        private bool _showSkip;
        private string _tripWireInfoMsg;

        /// <summary>
        /// A WebView-ready HTML source, kept beside the raw HtmlContent string; the two are set
        /// independently, so updating one does not change the other.
        /// </summary>
        public HtmlWebViewSource BodyHtml
        {
            get => _bodyHtml;
            set => SetProperty(ref _bodyHtml, value);
        }

        public string HtmlContent
        {
            get => _htmlContent;
            set => SetProperty(ref _htmlContent, value);
        }

        public bool ValidPlayerAge
        {
            get => _validPlayerAge;
            set => SetProperty(ref _validPlayerAge, value);
        }

        public string Logo
        {
            get => _logo;
            set => SetProperty(ref _logo, value);
        }

        public double ButtonHeight
        {
            get => _buttonHeight;
            set => SetProperty(ref _buttonHeight, value);
        }

        public bool ShowSkip
        {
            get => _showSkip;
            set => SetProperty(ref _showSkip, value);
        }

        public string TripWireInfoMsg
        {
            get => _tripWireInfoMsg;
            set => SetProperty(ref _tripWireInfoMsg, value);
        }
    }
}
