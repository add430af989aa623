/*
 * Shows one PingOne MFA device as a card, or a "no device" message in its place. Setting
 * DeviceInfo fills the type, status and, for SMS devices only, phone labels, and a null device
 * hides the card. ShowInfoMsg swaps between card and message, and HideView hides both. Tapping the
 * delete button raises OnDeleteDeviceButtonClicked with the bound device.
 */
using TALVENOR.Features.Config;
using TALVENOR.Features.PingOneMFA.Models;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = TALVENOR.Features.PingOneMFA.Models.Device;



namespace TALVENOR.Features.PingOneMFA.Template
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MFADeviceTemplate : ContentView
    {
        private Device SelectedDeveiceType;
        private Device deviceInfo;


        public MFADeviceTemplate()
        {
            InitializeComponent();
            // The message text is set once here, so ShowInfoMsg only has to toggle visibility.
            InfoMsgLbl.Text = AppSettings.PingOneAppContent.NoDevice;
        }
        public Device DeviceInfo
        {
            get => deviceInfo;
            // A non-null value updates the labels but does not make MainGrid visible again after a
            // null hid it; ShowInfoMsg = false does that.
            set
            {
                if (value != null)
                {
                    // The match is exact and case-sensitive. Any other type clears the phone text
                    // so a previous SMS device's number does not linger.
                    if (value.Type == "SMS")
                    {
                        this.PhoneNumberLbl.Text = value.Phone;
                        this.PhoneNumberLbl.IsVisible = this.PhonenoHeader.IsVisible = true;
                    }
                    else
                    {
                        this.PhoneNumberLbl.IsVisible = this.PhonenoHeader.IsVisible = false;
                        this.PhoneNumberLbl.Text = String.Empty;
                    }
                    this.DeviceTypeLbl.Text = value.DeviceText;
                    this.StatusLbl.Text = value.Status;
                    deviceInfo = value;
                }
                else
                {
                    deviceInfo = value;
                    this.MainGrid.IsVisible = false;
                }
            }
        }


        public bool ShowInfoMsg
        {
            set
            {
                // true shows the message in place of the card; false shows the card again.
                if (value)
                {
                    this.MainGrid.IsVisible = false;
                    this.InfoMsgLbl.IsVisible = true;
                }
                else
                {
                    this.InfoMsgLbl.IsVisible = false;
                    this.MainGrid.IsVisible = true;
                }
            }
        }

        public bool HideView
        {
            set
            {
                // false does nothing here, so callers restore a view through ShowInfoMsg.
                if (value == true)
                {
                    this.MainGrid.IsVisible = false;
                    this.InfoMsgLbl.IsVisible = false;
                }
            }
        }


        public bool ShowDeleteButton
        {
            set
            {
                this.DeleteDeviceButton.IsVisible = value;
            }
        }
        public event EventHandler<Device> OnDeleteDeviceButtonClicked;

        void DeleteDeviceButtonClicked(object sender, EventArgs e)
        {
            // With no bound device, no event is raised; otherwise the button's sender is passed
            // along with the device.
            if (DeviceInfo != null)
            {
                this.OnDeleteDeviceButtonClicked?.Invoke(sender, this.DeviceInfo);
            }
        }
    }
}
