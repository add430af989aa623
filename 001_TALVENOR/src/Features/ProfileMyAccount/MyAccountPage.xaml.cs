/*
 * Runs a five-tab account editor for the signed-in user: a header filter control picks a slot (1
 * contact, 2 photo, 3 bio, 4 social, 5 password), and OnFilterMenuChanged hides every template,
 * shows the chosen one and loads its data through the account service, keyed by the authentication
 * service's user name. Each data tab keeps a live model plus a JSON snapshot string; the snapshot
 * works as the "already loaded" flag, is what Cancel restores from, and is replaced only after a
 * successful save. The shared ActivityIndicator carries busy state, result messages and the
 * try-again button, and its IsBusy flag stops save handlers from running twice at once. The
 * constructor must build the navigation bar before OnAppearing runs, because OnAppearing reads
 * _navFilterControl.
 */
using TALVENOR.Features.Audit;
using TALVENOR.Features.Common;
using TALVENOR.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Features.ProfileMyAccount.Services;
using Microsoft.AppCenter.Crashes;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Refit;
using TALVENOR.Features.ProfilePrizeMoney.Models;
using TALVENOR.Extensions;
using TALVENOR.Features.Login;
using Acr.UserDialogs;
using TALVENOR.Utils;
using Xamarin.Forms.Xaml;
using Plugin.Multilingual;
using TALVENOR.Features.Shell;
using System.Text.Json;
using TALVENOR.Features.Localization;
using TALVENOR.Features.ProfileMyAccount.Models;
using TALVENOR.Framework;
using TALVENOR.Features.ProfileMyAccount.Templates;
using TALVENOR.Controls;
using System.Collections.Generic;
using Xamarin.Essentials;
using PermissionStatus = Plugin.Permissions.Abstractions.PermissionStatus;

namespace TALVENOR.Features.ProfileMyAccount
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyAccountPage : ContentBasePage
    {
        /// <summary>
        /// Both services are resolved once from the ServiceLocator in the constructor; every load
        /// and save call passes _authenticationService.UserName as the account key.
        /// </summary>
        private readonly IMyAccountService _myAccountService;
        private readonly IAuthenticationService _authenticationService;

        /// <summary>
        /// JSON snapshot of the last contact data loaded or saved; null means the tab has not
        /// loaded yet, so LoadContactInfo fetches again, and Cancel deserializes it to throw away
        /// unsaved edits.
        /// </summary>
        private string _contactInfoJson;
        /// <summary>
        /// Live model that the Save handler fills from the template before posting; after an empty
        /// response it is a blank ContactInfo.
        /// </summary>
        private ContactInfo _contactInfo;

        /// <summary>
        /// Snapshot of the photo data; unlike the other snapshots it is tested with IsNullOrEmpty,
        /// so an empty string also counts as not loaded.
        /// </summary>
        private string _photoInfoJson;
        private PhotoInfo _photoInfo;

        /// <summary>
        /// Set on the first LoadPassword call so later visits to the password tab keep whatever the
        /// user typed; Cancel clears it to force the fields to be emptied.
        /// </summary>
        private bool _isPasswordTabLoaded;

        /// <summary>
        /// Snapshot and live model for the bio tab, used the same way as the contact pair.
        /// </summary>
        private string _bioInfoJson;
        private BioInfo _bioInfo;

        /// <summary>
        /// Only the snapshot is kept for the social tab; its save handler builds a new SocialInfo
        /// from the template each time.
        /// </summary>
        private string _socialInfoJson;
        /// <summary>
        /// Multipart image part built from a newly chosen photo; OnPhotoSaveTapped posts only this,
        /// and it stays null until a photo is picked, which makes a save show ChoosePhotoMsg.
        /// </summary>
        private ByteArrayPart _photoStream;
        private FilterTextHeaderControl _navFilterControl { get; set; }

        /// <summary>
        /// Shared placeholder shown as the birthplace country when the stored country id matches no
        /// known country; Id -1 separates it from real menu items.
        /// </summary>
        private readonly QUATEZOCheckMenuItem SelectACountryItem = new QUATEZOCheckMenuItem
        {
            Title = Localization.Resources.SelectText,
            Id = -1
        };
        public MyAccountPage()
        {
            InitializeComponent();
            _myAccountService = ServiceLocator.Instance.Resolve<IMyAccountService>();
            _authenticationService = ServiceLocator.Instance.Resolve<IAuthenticationService>();

           
			// Swaps the shell back button for one with the dark arrow icon that routes through the
			// base page's OnBackPress.
			Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
			{
				IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
				Command = new Command(async () =>
				{
					await OnBackPress();
				})
			});
            // Must run here because OnAppearing reads _navFilterControl.SelectedItem and
            // ItemsSource straight away.
            InitMenuNavigationBar();

        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // On the first appearance nothing is selected, so the first menu item is chosen and
            // its tab loaded; on later appearances the tab's data is already cached and only a
            // page-load audit is sent.
            if (_navFilterControl.SelectedItem == null)
            {
                _navFilterControl.SelectedItem = _navFilterControl.ItemsSource.FirstOrDefault();
                await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);
            }
            else
            {
                // Turns the selected slot id into the audit route; an id outside 1 to 5 gives an
                // empty segment, so the route becomes "MyAccount/".
                string rout =
                _navFilterControl.SelectedItem.Id == 1 ? "Contact"
                : _navFilterControl.SelectedItem.Id == 2 ? "Photo"
                : _navFilterControl.SelectedItem.Id == 3 ? "BIO"
                : _navFilterControl.SelectedItem.Id == 4 ? "Social"
                : _navFilterControl.SelectedItem.Id == 5 ? "Password" : "";
                await PZTelemetryService.SendAuditInfo($"MyAccount/{rout}", ActionType.PageLoad, LogType.Message);
            }           
        }
        protected void InitMenuNavigationBar()
        {
            // The filter control lives inside the shell header template and is found by its XAML
            // name, not by a generated field.
            _navFilterControl = ShellHeaderTemplateName.FindByName<FilterTextHeaderControl>("NavFilterControl");
            var displayInfo = DeviceDisplay.MainDisplayInfo;
            // Screen height in device-independent units, worked out as pixels over density; for
            // example 2400 px at density 3 gives 800, and on Android 800 - 165 = 635 becomes the
            // list height.
            var height = displayInfo.Height / displayInfo.Density;
            var listHeightOffset = Device.RuntimePlatform == "Android" ? 165 : 105;
            _navFilterControl.ListHeight = (int)height - listHeightOffset;

            _navFilterControl.FilterHeaderTitle = Localization.Resources.MyAccountTitle.ToUpper();
            _navFilterControl.BorderColor = Color.Gray;

            _navFilterControl.ItemsSource = QUATEZOMenuGenerator.GetProfileMyAccountNavigationMenu();
            // Shows the first item's title before any selection exists;
            // NavFilterControl_FilterControlSelectedTapped later replaces it with the chosen
            // title.
            _navFilterControl.FilterValue = _navFilterControl.ItemsSource.FirstOrDefault().Title;
            _navFilterControl.FilterControlSelectedTapped += NavFilterControl_FilterControlSelectedTapped;
        }
        private async void NavFilterControl_FilterControlSelectedTapped(object sender, EventArgs e)
        {
            // Marks the page busy for the whole switch; the Load methods also set and clear IsBusy
            // themselves, so busy is already false when their finally blocks finish.
            ActivityIndicator.IsBusy = true;
            ActivityIndicator.ShowMessage = false;
            // Takes the control from the event sender, so later reads such as OnRetryTapped use
            // the control that raised the tap.
            _navFilterControl = sender as FilterTextHeaderControl;
            await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);
            _navFilterControl.FilterValue = _navFilterControl.SelectedItem.Title;
            ActivityIndicator.IsBusy = false;
        }

        /// <summary>
        /// Handler for a close button in XAML; it calls the base page's back logic directly instead
        /// of going through the shell back-button command.
        /// </summary>
        private async void BackCloseButton_Clicked(object sender, EventArgs e)
        {
            await  base.OnBackPress();
        }

        /// <summary>
        /// Every template is hidden first so that only the one chosen by the switch below ends up
        /// visible.
        /// </summary>
        private void HideAllTabs()
        {
            ContactTemplate.IsVisible = false;
            BioTemplate.IsVisible = false;
            PhotoTemplate.IsVisible = false;
            SocialTemplate.IsVisible = false;
            PasswordTemplate.IsVisible = false;
        }

      
        /// <summary>
        /// The slot is the menu item Id; any value other than 1 to 5 leaves all tabs hidden and
        /// loads nothing. Each case shows its template first, then loads, then names the telemetry
        /// screen and sends the audit.
        /// </summary>
        private async Task OnFilterMenuChanged(int slot)
        {
            HideAllTabs();
            ActivityIndicator.ShowMessage = false;
            switch (slot)
            {
                case 1:
                    ContactTemplate.IsVisible = true;
                    await LoadContactInfo();
                    PZTelemetryService.SetName("MyAccount", "Contact");
                    await PZTelemetryService.SendAuditInfo("MyAccount/Contact", ActionType.PageLoad, LogType.Message);

                    break;
                case 2:
                    PhotoTemplate.IsVisible = true;
                    await LoadPhotoInfo();
                    PZTelemetryService.SetName("MyAccount", "Photo");
					await PZTelemetryService.SendAuditInfo("MyAccount/Photo", ActionType.PageLoad, LogType.Message);

					break;
                case 3:
                    BioTemplate.IsVisible = true;
                    await LoadBioInfo();
                    PZTelemetryService.SetName("MyAccount", "BIO");
					await PZTelemetryService.SendAuditInfo("MyAccount/BIO", ActionType.PageLoad, LogType.Message);

					break;
                case 4:
                    SocialTemplate.IsVisible = true;
                    await LoadSocialInfo();
                    PZTelemetryService.SetName("MyAccount", "Social");
					await PZTelemetryService.SendAuditInfo("MyAccount/Social", ActionType.PageLoad, LogType.Message);

					break;
                case 5:
                    PasswordTemplate.IsVisible = true;
                    // The password tab has no remote data, so this call is synchronous and only
                    // clears the fields on first visit.
                    LoadPassword();
                    PZTelemetryService.SetName("MyAccount", "Password");
					await PZTelemetryService.SendAuditInfo("MyAccount/Password", ActionType.PageLoad, LogType.Message);
					break;
            }
        }

        public async Task LoadContactInfo()
        {
            // A non-null snapshot means the contact data is already loaded, so repeated tab
            // switches do not call the service again.
            if (_contactInfoJson != null) { return; }

            ActivityIndicator.IsBusy = true;
            try
            {
                // The chained assignment clears both the try-again button and any earlier message
                // before the request.
                ActivityIndicator.IsTryAgainButtonVisible = ActivityIndicator.ShowMessage = false;
                var contactResponse = await _myAccountService.GetContactInfoAsync(_authenticationService.UserName);

                // Either a null response or a null ContactInfo counts as "no data"; the snapshot
                // then stays null, so the next visit, retry or Cancel fetches again.
                if (contactResponse?.ContactInfo != null)
                {
                    // Snapshot and live model are both taken from the same response, and the
                    // template is filled from the live model.
                    _contactInfoJson = JsonSerializer.Serialize(contactResponse.ContactInfo);
                    _contactInfo = contactResponse.ContactInfo;
                    SetContactInfo();
                    ContactTemplate.HasContactInfo = true;
                }
                else
                {
                    // A blank model is put in place so a later save can still assign its
                    // properties.
                    _contactInfo = new ContactInfo();
                    ActivityIndicator.CurrentState = PageState.Failed;
                    ActivityIndicator.ShowMessage = true;
                    ActivityIndicator.IsTryAgainButtonVisible = false;
                    ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                    ContactTemplate.HasContactInfo = false;
                }

            }
            catch (Exception ex)
            {
                // Exceptions show the generic ErrorMessage text with a try-again button, while an
                // empty response shows ErrorMsg without one.
                ActivityIndicator.ShowMessage = true;
                ActivityIndicator.CurrentState = PageState.Failed;
                ActivityIndicator.IsTryAgainButtonVisible = true;
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Copies _contactInfo into the template controls; it runs after a load and after a Cancel
        /// restore, so it must fully overwrite every field, including the country picker.
        /// </summary>
        private void SetContactInfo()
        {
            // The country list is built only when the template has none, so repeated calls keep
            // the existing items.
            if (ContactTemplate.CountryItems == null || !ContactTemplate.CountryItems.Any())
            {
                ContactTemplate.CountryItems = QUATEZOMenuGenerator.GetCountrySource();
            }
            ContactTemplate.InitAddress();
            ContactTemplate.Street1.Value = _contactInfo.Street1;
            ContactTemplate.Street2.Value = _contactInfo.Street2;
            ContactTemplate.City.Value = _contactInfo.City;
            ContactTemplate.State.Value = _contactInfo.StateProvince;
            ContactTemplate.ZipCode.Value = _contactInfo.ZipCode;
            // Finds the display name for the stored country id with a case-insensitive compare; if
            // App.Countries is null or nothing matches, the picker shows SelectText instead.
            var countryName = App.Countries?.FirstOrDefault(k => string.Compare(k.CountryId, _contactInfo.Country, true) == 0)?.CountryName;
            var country = !string.IsNullOrEmpty(countryName) ? countryName : Localization.Resources.SelectText;
            ContactTemplate.Country.Value = new QUATEZOCheckMenuItem { Title = country };
            ContactTemplate.Phone1 = _contactInfo.Phone1;
            ContactTemplate.Phone2 = _contactInfo.Phone2;
            ContactTemplate.PrimaryEmail = _contactInfo.EmailPersonalPrimary;
            ContactTemplate.SecondaryEmail = _contactInfo.EmailPersonalSecondary;
            ContactTemplate.AgentEmail = _contactInfo.EmailAgent;
        }

        private async void OnSaveTapped(object sender, EventArgs e)
        {
            // Stops a second tap from starting a parallel save while one is still running; the
            // flag is cleared in finally whatever the result.
            if (ActivityIndicator.IsBusy) { return; }
            ActivityIndicator.IsBusy = true;

            try
            {
                // Nothing is copied to the model unless template validation passes, so a failed
                // validation leaves _contactInfo as it was.
                if (ContactTemplate.ValidateAll())
                {
                    _contactInfo.Street1 = ContactTemplate.Street1.Value;
                    _contactInfo.Street2 = ContactTemplate.Street2.Value;
                    _contactInfo.City = ContactTemplate.City.Value;
                    _contactInfo.StateProvince = ContactTemplate.State.Value;
                    _contactInfo.ZipCode = ContactTemplate.ZipCode.Value;
                    // Reverse lookup from the shown country name to its id; the SelectText
                    // placeholder or an unknown name matches nothing, so Country is stored as
                    // null.
                    var country = App.Countries?.FirstOrDefault(k => string.Compare(k.CountryName, ContactTemplate.Country.Value.Title, true) == 0)?.CountryId;
                    _contactInfo.Country = !string.IsNullOrEmpty(country) ? country : null;
                    _contactInfo.Phone1 = ContactTemplate.Phone1;
                    _contactInfo.Phone2 = ContactTemplate.Phone2;
                    _contactInfo.EmailPersonalPrimary = ContactTemplate.PrimaryEmail;
                    _contactInfo.EmailAgent = ContactTemplate.AgentEmail;
                    _contactInfo.EmailPersonalSecondary = ContactTemplate.SecondaryEmail;

                    bool isSaveContact = await _myAccountService.PostContactInfoAsync(_authenticationService.UserName, _contactInfo);
                    if (isSaveContact)
                    {
                        ActivityIndicator.CurrentState = PageState.Success;
                        ActivityIndicator.ShowMessage = true;

                        ActivityIndicator.Message = Localization.Resources.SaveSuccessfullyMsg;
                        // The snapshot is updated only after the service reports success, so
                        // Cancel after a failed save goes back to the last loaded or saved state,
                        // not to the rejected edits.
                        _contactInfoJson = JsonSerializer.Serialize(_contactInfo);
                    }
                    else
                    {
                        ActivityIndicator.CurrentState = PageState.Failed;
                        ActivityIndicator.ShowMessage = true;
                        ActivityIndicator.IsTryAgainButtonVisible = false;
                        ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                    }
                }
                else
                {
                    ActivityIndicator.CurrentState = PageState.Failed;
                    ActivityIndicator.ShowMessage = true;
                    ActivityIndicator.IsTryAgainButtonVisible = false;
                    ActivityIndicator.Message = Localization.Resources.ValidationFailedMsg;
                }
            }
            catch (Exception ex)
            {
                ActivityIndicator.CurrentState = PageState.Failed;
                ActivityIndicator.ShowMessage = true;
                ActivityIndicator.IsTryAgainButtonVisible = false;
                ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Restores the template from the snapshot without a network call; if there is no snapshot,
        /// because the first load failed, it tries loading again.
        /// </summary>
        private async void OnCancelTapped(object sender, EventArgs e)
        {
            ActivityIndicator.ShowMessage = false;
            if (!string.IsNullOrEmpty(_contactInfoJson))
            {
                // Deserializing gives a new ContactInfo, so edits made to the old live model since
                // the last save are dropped.
                _contactInfo = JsonSerializer.Deserialize<ContactInfo>(_contactInfoJson);
                SetContactInfo();
            }
            else
            {
                await LoadContactInfo();
            }
        }

        public async Task LoadPhotoInfo()
        {
            // The photo snapshot doubles as the loaded flag, as for the other tabs.
            if (!string.IsNullOrEmpty(_photoInfoJson)) { return; }

            ActivityIndicator.IsBusy = true;
            try
            {
                ActivityIndicator.IsTryAgainButtonVisible = ActivityIndicator.ShowMessage = false;
                var photoResponse = await _myAccountService.GetPhotoInfoAsync(_authenticationService.UserName);

                if (photoResponse?.PhotoInfo != null)
                {
                    _photoInfoJson = JsonSerializer.Serialize(photoResponse.PhotoInfo);
                    _photoInfo = photoResponse.PhotoInfo;
                    PhotoTemplate.PhotoDescription = _photoInfo.Description;

                    if (!string.IsNullOrEmpty(_photoInfo.ImageBase64String))
                    {
                        // The stored image arrives as Base64 text and is decoded into bytes; the
                        // stream factory below hands the image control a MemoryStream over those
                        // bytes.
                        var byteArray = Convert.FromBase64String(_photoInfo.ImageBase64String);
                        var baseIs = new MemoryStream(byteArray);

                        PhotoTemplate.ImageSource = ImageSource.FromStream(() => baseIs);
                    }
                    else
                    {
                        // Used when the account has a photo record but no image data.
                        PhotoTemplate.ImageSource = ImageSource.FromResource("missing");
                    }
                    PhotoTemplate.HasPhotoInfo = true;
                }
                else
                {
                    // On an empty response a blank PhotoInfo is kept so that choosing a photo can
                    // still write ImageBase64String into it.
                    _photoInfo = new PhotoInfo();
                    ActivityIndicator.CurrentState = PageState.Failed;
                    ActivityIndicator.ShowMessage = true;
                    // An empty photo response shows the try-again button, which the contact and
                    // bio tabs leave hidden in the same case.
                    ActivityIndicator.IsTryAgainButtonVisible = true;
                    ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                    PhotoTemplate.HasPhotoInfo = false;
                }
            }
            catch (Exception ex)
            {

                ActivityIndicator.ShowMessage = true;
                ActivityIndicator.CurrentState = PageState.Failed;
                ActivityIndicator.IsTryAgainButtonVisible = true;
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Saves only the image part chosen in OnChoosePhotoTapped; the photo description is not
        /// sent with it.
        /// </summary>
        private async void OnPhotoSaveTapped(object sender, EventArgs e)
        {
            if (ActivityIndicator.IsBusy) { return; }
            ActivityIndicator.IsBusy = true;

            try
            {
                if (_photoStream != null)
                {
                    // UserName is set on the model that is broadcast and serialized below; the
                    // service call itself receives only the image part.
                    _photoInfo.UserName = _authenticationService.UserName;
                    bool isPhotoInfoSaved = await _myAccountService.PostPhotoInfoAsync(_authenticationService.UserName, _photoStream);
                    if (isPhotoInfoSaved)
                    {
                        ActivityIndicator.CurrentState = PageState.Success;
                        ActivityIndicator.ShowMessage = true;
                        ActivityIndicator.Message = Localization.Resources.SaveSuccessfullyMsg;
                        // Sends the updated PhotoInfo to MessagingCenter subscribers of
                        // "MyAccountPhoto" so other views can show the new picture.
                        MessagingCenter.Send<PhotoInfo>(_photoInfo, "MyAccountPhoto");
                        // The snapshot now includes the new Base64 image set during photo choice,
                        // so a later Cancel shows the saved picture.
                        _photoInfoJson = JsonSerializer.Serialize(_photoInfo);
                    }
                    else
                    {
                        ActivityIndicator.CurrentState = PageState.Failed;
                        ActivityIndicator.ShowMessage = true;
                        ActivityIndicator.IsTryAgainButtonVisible = false;
                        ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                    }
                }
                else
                {
                    ActivityIndicator.CurrentState = PageState.Failed;
                    ActivityIndicator.ShowMessage = true;
                    ActivityIndicator.IsTryAgainButtonVisible = false;
                    ActivityIndicator.Message = Localization.Resources.ChoosePhotoMsg;
                }
            }
            catch (Exception ex)
            {
                ActivityIndicator.CurrentState = PageState.Failed;
                ActivityIndicator.ShowMessage = true;
                ActivityIndicator.IsTryAgainButtonVisible = false;
                ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Drops any chosen but unsaved photo by clearing _photoStream, then shows the snapshot's
        /// description and image again, or reloads if nothing was ever loaded.
        /// </summary>
        private async void OnPhotoCancelTapped(object sender, EventArgs e)
        {
            ActivityIndicator.ShowMessage = false;
            _photoStream = null;
            if (!string.IsNullOrEmpty(_photoInfoJson))
            {
                _photoInfo = JsonSerializer.Deserialize<PhotoInfo>(_photoInfoJson);
                PhotoTemplate.PhotoDescription = _photoInfo.Description;
                // The Base64 decode runs inside the factory, so it happens each time the image
                // control asks for a stream.
                PhotoTemplate.ImageSource = ImageSource.FromStream(() =>
                {
                    var photoByteArray = Convert.FromBase64String(_photoInfo.ImageBase64String);
                    return new MemoryStream(photoByteArray);
                });
            }
            else
            {
                await LoadPhotoInfo();
            }
        }

        private async void OnChoosePhotoTapped(object sender, EventArgs e)
        {
            // Camera and storage permission are both required, even when the user then picks from
            // the library.
            var cameraStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<CameraPermission>();
            var storageStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>();

            if (cameraStatus != PermissionStatus.Granted || storageStatus != PermissionStatus.Granted)
            {
                // If either permission is missing, both are requested again and the request
                // results replace the checked statuses.
                var CameraResults = await CrossPermissions.Current.RequestPermissionAsync<CameraPermission>();
                var storageResults = await CrossPermissions.Current.RequestPermissionAsync<StoragePermission>();

                cameraStatus = CameraResults;
                storageStatus = storageResults;
            }
            MediaFile headShot = null;

            if (cameraStatus == PermissionStatus.Granted && storageStatus == PermissionStatus.Granted)
            {
                await CrossMedia.Current.Initialize();
                // The action sheet returns the text of the tapped button; Cancel or dismissing
                // matches neither option below, so headShot stays null and nothing changes.
                var action = await UserDialogs.Instance.ActionSheetAsync(Localization.Resources.OptionsText, Localization.Resources.CancelBtnText, null, null, Localization.Resources.CameraText, Localization.Resources.PhotosLibraryText);

                // The camera is used only if it is available; choosing the camera on a device
                // without one leaves headShot null.
                if (string.Compare(action, Localization.Resources.CameraText, true) == 0 && CrossMedia.Current.IsCameraAvailable)
                {
                    var storeCameraMediaOptions = new StoreCameraMediaOptions
                    {
                        PhotoSize = PhotoSize.Medium,
                        RotateImage = false,
                    };

                    headShot = await CrossMedia.Current.TakePhotoAsync(storeCameraMediaOptions);

                }
                else if (string.Compare(action, Localization.Resources.PhotosLibraryText, true) == 0)
                {
                    var pickPhotoOptions = new PickMediaOptions
                    {
                        PhotoSize = PhotoSize.Medium,
                    };

                    headShot = await CrossMedia.Current.PickPhotoAsync(pickPhotoOptions);


                }

                if (headShot != null)
                {
                    // The media stream is copied into memory so that ByteArrayPart can hold the
                    // whole image as a byte array named "photo.jpg" for the multipart upload.
                    using (var memoryStream = new MemoryStream())
                    {
                        headShot.GetStream().CopyTo(memoryStream);

                        _photoStream = new ByteArrayPart(memoryStream.ToArray(), "photo.jpg");
                    }

                    // The image is also stored as Base64 on the model, so the snapshot written
                    // after a successful save carries the new picture for Cancel.
                    _photoInfo.ImageBase64String = headShot.GetStream().ConvertToBase64();
                    // The preview is shown from the media file path, so it appears before the
                    // image is uploaded.
                    PhotoTemplate.ImageSource = ImageSource.FromFile(headShot.Path);
                }
            }
            else
            {
                await UserDialogs.Instance.AlertAsync(Localization.Resources.TakePhotoErrorMsg, Localization.Resources.PermissionDeniedText, Localization.Resources.OKBtnText);
            }

        }

        public async Task LoadBioInfo()
        {
            // A non-null bio snapshot means the data is loaded; the service is called only when it
            // is null.
            if (_bioInfoJson != null) { return; }

            ActivityIndicator.IsBusy = true;
            try
            {
                ActivityIndicator.IsTryAgainButtonVisible = ActivityIndicator.ShowMessage = false;
                var bioResponse = await _myAccountService.GetBioInfoAsync(_authenticationService.UserName);

                // As for contact, a null response or BioInfo leaves the snapshot null so the next
                // visit tries again.
                if (bioResponse?.BioInfo != null)
                {
                    _bioInfoJson = JsonSerializer.Serialize(bioResponse.BioInfo);
                    _bioInfo = bioResponse.BioInfo;
                    SetBioInfo();
                    BioTemplate.HasBioInfo = true;
                }
                else
                {
                    _bioInfo = new BioInfo();
                    ActivityIndicator.CurrentState = PageState.Failed;
                    ActivityIndicator.ShowMessage = true;
                    ActivityIndicator.IsTryAgainButtonVisible = false;
                    ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                    BioTemplate.HasBioInfo = false;
                }


            }
            catch (Exception ex)
            {
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                ActivityIndicator.CurrentState =PageState.Failed;
                ActivityIndicator.IsTryAgainButtonVisible= true;
                ActivityIndicator.ShowMessage= true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }

        }
        /// <summary>
        /// Rebuilds the back-hand list on every call, but assigns BackHand only when the template
        /// has none; later calls, such as after Cancel, leave the current selection as it is. With
        /// a stored Backhand id the matching item is chosen, which may be null if no item has that
        /// id.
        /// </summary>
        private void SetBackHandSource()
        {
            BioTemplate.BackHandItems = QUATEZOMenuGenerator.GetBackHandSource();
            if (BioTemplate.BackHand == null)
            {
                BioTemplate.BackHand = _bioInfo.Backhand.HasValue
                    ? BioTemplate.BackHandItems.FirstOrDefault(k => k.Id == _bioInfo.Backhand)
                    : new QUATEZOCheckMenuItem { Title = Localization.Resources.SelectText };
            }


        }
        /// <summary>
        /// Fills every bio picker's item list and then the selected values from _bioInfo; the lists
        /// must be set before the selections that refer to them.
        /// </summary>
        private void SetBioInfo()
        {
            // The birthplace country list, like the contact one, is built only once.
            if (BioTemplate.BioCountryItems == null || !BioTemplate.BioCountryItems.Any())
            {
                BioTemplate.BioCountryItems = QUATEZOMenuGenerator.GetCountrySource();
            }

            BioTemplate.PlayHandItems = QUATEZOMenuGenerator.SetPlayHandSource();
            SetBackHandSource();
            BioTemplate.HeightUnitItems = QUATEZOMenuGenerator.SetHeightUnitsSource();
            BioTemplate.WeightUnitItems = QUATEZOMenuGenerator.SetWeightUnitsSource();
            BioTemplate.EducationItems = QUATEZOMenuGenerator.SetEducationItemsSource();

            BioTemplate.BirthplaceCity = _bioInfo.BirthplaceCity;
            var countryName = App.Countries?.FirstOrDefault(k => string.Compare(k.CountryId, _bioInfo.BirthplaceCountry, true) == 0)?.CountryName;
            // An unknown or empty country id falls back to the shared SelectACountryItem rather
            // than a new item.
            var country = !string.IsNullOrEmpty(countryName) ? new QUATEZOCheckMenuItem { Title = countryName } : SelectACountryItem;
            BioTemplate.BirthplaceCountry = country;
            BioTemplate.PlayHand = new QUATEZOCheckMenuItem { Title = QUATEZOMenuGenerator.GetPlayHandString(_bioInfo.Play) };
            // Blank units show the SelectText placeholder; OnBioSaveTapped later saves the shown
            // title, so an untouched placeholder is stored as the units text.
            var heightUnit = string.IsNullOrEmpty(_bioInfo.HeightUnits) ? Localization.Resources.SelectText : _bioInfo.HeightUnits;
            BioTemplate.HeightUnit = new QUATEZOCheckMenuItem { Title = heightUnit };
            var weightUnit = string.IsNullOrEmpty(_bioInfo.WeightUnits) ? Localization.Resources.SelectText : _bioInfo.WeightUnits;
            BioTemplate.WeightUnit = new QUATEZOCheckMenuItem { Title = weightUnit };
            BioTemplate.WeightUnit.Title = string.IsNullOrEmpty(_bioInfo.WeightUnits) ? Localization.Resources.SelectText : _bioInfo.WeightUnits;
            // A saved education value is shown as a new selected item with that title; otherwise
            // the first entry of the education list is used.
            BioTemplate.Education = !string.IsNullOrEmpty(_bioInfo.Education) ? new QUATEZOCheckMenuItem { Title = _bioInfo.Education, IsSelected = true } : BioTemplate.EducationItems.FirstOrDefault();
            // Numeric fields become strings through interpolation; a null number gives an empty
            // string, for example Height null gives "".
            BioTemplate.PlayerHeight = $"{_bioInfo.Height}";
            BioTemplate.PlayerWeight = $"{_bioInfo.Weight}";
            BioTemplate.Residence = _bioInfo.Residence;
            BioTemplate.ChildrenNumber = $"{_bioInfo.ChildrenNumber}";
            BioTemplate.SpouseName = _bioInfo.SpouseName;
            BioTemplate.Coach = _bioInfo.Coach;
        }

        /// <summary>
        /// Copies the bio template back into _bioInfo and posts it; any parse or lookup exception
        /// is caught below and shown as ErrorMsg.
        /// </summary>
        private async void OnBioSaveTapped(object sender, EventArgs e)
        {
            if (ActivityIndicator.IsBusy) { return; }
            ActivityIndicator.IsBusy = true;
            try
            {
                if (BioTemplate.BioValidateAll)
                {
                    _bioInfo.BirthplaceCity = BioTemplate.BirthplaceCity;
                    // Birthplace is stored as the country id matched case-insensitively by the
                    // shown name; the placeholder matches nothing, so the stored value is null.
                    var country = App.Countries?.FirstOrDefault(k => string.Compare(k.CountryName, BioTemplate.BirthplaceCountry.Title, true) == 0)?.CountryId;
                    _bioInfo.BirthplaceCountry = country;

                    // Play is saved as the first character of the shown play-hand title, so a
                    // title starting with "L" saves "L"; an empty title throws and is caught
                    // below.
                    _bioInfo.Play = BioTemplate.PlayHand.Title[0].ToString();
                    _bioInfo.Backhand = BioTemplate.BackHand.Id;
                    // int.Parse needs plain digits: "180" gives 180, while an empty or non-numeric
                    // entry throws FormatException and ends in the catch block with nothing
                    // posted.
                    _bioInfo.Height = int.Parse(BioTemplate.PlayerHeight);
                    _bioInfo.Weight = int.Parse(BioTemplate.PlayerWeight);
                    _bioInfo.HeightUnits = BioTemplate.HeightUnit.Title;
                    _bioInfo.WeightUnits = BioTemplate.WeightUnit.Title;
                    _bioInfo.Residence = BioTemplate.Residence;
                    _bioInfo.ChildrenNumber = int.Parse(BioTemplate.ChildrenNumber);
                    _bioInfo.SpouseName = BioTemplate.SpouseName;
                    _bioInfo.Coach = BioTemplate.Coach;
                    _bioInfo.Education = BioTemplate.Education.Title;


                    var isBioInfoSaved = await _myAccountService.PostBioInfoAsync(_authenticationService.UserName, _bioInfo);
                    if (isBioInfoSaved)
                    {
                        ActivityIndicator.CurrentState = PageState.Success;
                        ActivityIndicator.ShowMessage = true;
                        ActivityIndicator.Message = Localization.Resources.SaveSuccessfullyMsg;
                        // The snapshot is updated only after a successful save, which keeps Cancel
                        // tied to the last confirmed data.
                        _bioInfoJson = JsonSerializer.Serialize(_bioInfo);
                    }
                    else
                    {
                        ActivityIndicator.CurrentState = PageState.Failed;
                        ActivityIndicator.ShowMessage = true;
                        ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                    }
                }
                else
                {
                    ActivityIndicator.CurrentState = PageState.Failed;
                    ActivityIndicator.ShowMessage = true;
                    ActivityIndicator.IsTryAgainButtonVisible = false;
                    ActivityIndicator.Message = Localization.Resources.ValidationFailedMsg;
                }
            }
            catch (Exception ex)
            {
                ActivityIndicator.CurrentState = PageState.Failed;
                ActivityIndicator.ShowMessage = true;
                ActivityIndicator.IsTryAgainButtonVisible = false;
                ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Restores the bio fields from the snapshot through SetBioInfo, or loads from the service
        /// if no snapshot exists.
        /// </summary>
        private async void OnBioCancelTapped(object sender, EventArgs e)
        {
            ActivityIndicator.ShowMessage = false;
            if (!string.IsNullOrEmpty(_bioInfoJson))
            {
                _bioInfo = JsonSerializer.Deserialize<BioInfo>(_bioInfoJson);
                SetBioInfo();
            }
            else
            {
                await LoadBioInfo();
            }
        }

        public async Task LoadSocialInfo()
        {
            // The snapshot is the only record that social data was loaded; it stays null after a
            // failure so retry, a revisit or Cancel loads again.
            if (_socialInfoJson != null) { return; }
            ActivityIndicator.IsBusy = true;
            try
            {
                ActivityIndicator.IsTryAgainButtonVisible = ActivityIndicator.ShowMessage = false;
                var socialResponse = await _myAccountService.GetSocialInfoAsync(_authenticationService.UserName);

                // Only the four link fields are copied to the template; HasSocialInfo tells the
                // template whether data came back.
                if (socialResponse?.SocialInfo != null)
                {
                    _socialInfoJson = JsonSerializer.Serialize(socialResponse.SocialInfo);
                    var socialInfo = socialResponse.SocialInfo;
                    SocialTemplate.Facebook = socialInfo.Facebook;
                    SocialTemplate.Twitter = socialInfo.Twitter;
                    SocialTemplate.Instagram = socialInfo.Instagram;
                    SocialTemplate.Website = socialInfo.Website;
                    SocialTemplate.HasSocialInfo = true;
                }
                else
                {
                    ActivityIndicator.IsTryAgainButtonVisible = true;
                    ActivityIndicator.CurrentState = PageState.Failed;
                    ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                    ActivityIndicator.ShowMessage = true;
                    SocialTemplate.HasSocialInfo = false;
                }
            }
            catch (Exception ex)
            {
                ActivityIndicator.IsTryAgainButtonVisible= true;
                ActivityIndicator.CurrentState = PageState.Failed;
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                ActivityIndicator.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Resets the four social fields from the snapshot, or loads again when no snapshot exists.
        /// </summary>
        private async void OnSocialCancelTapped(object sender, System.EventArgs e)
        {
            ActivityIndicator.ShowMessage = false;
            if (!string.IsNullOrEmpty(_socialInfoJson))
            {
                var socialInfo = JsonSerializer.Deserialize<SocialInfo>(_socialInfoJson);
                SocialTemplate.Facebook = socialInfo.Facebook;
                SocialTemplate.Twitter = socialInfo.Twitter;
                SocialTemplate.Instagram = socialInfo.Instagram;
                SocialTemplate.Website = socialInfo.Website;
            }
            else
            {
                await LoadSocialInfo();
            }
        }

        private async void OnSocialSaveTapped(object sender, EventArgs e)
        {
            if (ActivityIndicator.IsBusy) { return; }
            ActivityIndicator.IsBusy = true;
            try
            {
                // The request model is built fresh from the template on every save, and it is this
                // object that becomes the new snapshot when the save succeeds.
                var socialInfo = new SocialInfo
                {
                    Twitter = SocialTemplate.Twitter,
                    Facebook = SocialTemplate.Facebook,
                    Instagram = SocialTemplate.Instagram,
                    Website = SocialTemplate.Website,
                    UserName = _authenticationService.UserName
                };

                var isSocialInfoSaved = await _myAccountService.PostSocialInfoAsync(_authenticationService.UserName, socialInfo);
                if (isSocialInfoSaved)
                {
                    ActivityIndicator.CurrentState = PageState.Success;
                    ActivityIndicator.ShowMessage = true;
                    ActivityIndicator.IsTryAgainButtonVisible = false;
                    ActivityIndicator.Message = Localization.Resources.SaveSuccessfullyMsg;
                    _socialInfoJson = JsonSerializer.Serialize(socialInfo);
                }
                else
                {
                    ActivityIndicator.CurrentState = PageState.Failed;
                    ActivityIndicator.ShowMessage = true;
                    ActivityIndicator.IsTryAgainButtonVisible = false;
                    ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                }
            }
            catch (Exception ex)
            {
                ActivityIndicator.CurrentState = PageState.Failed;
                ActivityIndicator.ShowMessage = true;
                ActivityIndicator.IsTryAgainButtonVisible = false;
                ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        public void LoadPassword()
        {
            // After the first call, later tab visits return here so typed passwords stay in place;
            // OnPasswordCancelTapped clears the flag first to force the reset.
            if (_isPasswordTabLoaded) { return; }
            _isPasswordTabLoaded = true;

            PasswordTemplate.CurrentPassword = string.Empty;
            PasswordTemplate.NewPassword = string.Empty;
            PasswordTemplate.ConfirmNewPassword = string.Empty;
        }

        /// <summary>
        /// Resetting the flag before LoadPassword is what makes the three password fields empty
        /// again.
        /// </summary>
        private void OnPasswordCancelTapped(object sender, EventArgs e)
        {
            ActivityIndicator.ShowMessage = false;
            _isPasswordTabLoaded = false;
            LoadPassword();
        }

        private async void OnPasswordSaveTapped(object sender, EventArgs e)
        {
            if (ActivityIndicator.IsBusy) { return; }
            ActivityIndicator.IsBusy = true;
            // Clears earlier messages up front, since every branch below sets its own result
            // message.
            ActivityIndicator.IsTryAgainButtonVisible = ActivityIndicator.ShowMessage = false;
            try
            {
                // Template-level validation comes first; the match check on the built model is
                // done only for input that passes it.
                if (PasswordTemplate.IsValid)
                {
                    var passwordInfo = new PasswordInfo
                    {
                        UserName = _authenticationService.UserName,
                        NewPassword = PasswordTemplate.NewPassword,
                        CurrentPassword = PasswordTemplate.CurrentPassword,
                        NewConfirmPassword = PasswordTemplate.ConfirmNewPassword,
                    };

                    if (passwordInfo.IsMatchPassword)
                    {
                        // The service returns a status value, not a bool, and OnPasswordResponse
                        // turns it into the page state and message.
                        var response = await _myAccountService.PostChangePasswordAsync(_authenticationService.UserName, passwordInfo);
                        OnPasswordResponse(response);
                    }
                    else
                    {
                        //password and confirm password does not match (repeat validation).
                        ActivityIndicator.CurrentState = PageState.Failed;
                        ActivityIndicator.ShowMessage = true;
                        ActivityIndicator.Message = Localization.Resources.PasswordNotMatchConfirmMsg;
                    }
                }
                else
                {
                    ActivityIndicator.CurrentState = PageState.Failed;
                    ActivityIndicator.ShowMessage = true;
                    ActivityIndicator.Message = Localization.Resources.ValidationFailedMsg;
                }
            }
            catch (Exception ex)
            {
                ActivityIndicator.CurrentState = PageState.Failed;
                ActivityIndicator.ShowMessage = true;
                ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Maps each password status to a success or failure message; ShowMessage is set before the
        /// switch, so any unlisted status shows the message and state already on the indicator.
        /// </summary>
        private void OnPasswordResponse(PasswordResponseStatus responseStatus)
        {
            ActivityIndicator.ShowMessage = true;
            switch (responseStatus)
            {
                case PasswordResponseStatus.Success:
                    ActivityIndicator.CurrentState = PageState.Success;
                    ActivityIndicator.Message = Localization.Resources.SaveSuccessfullyMsg;
                    // need to logout and re-login with new password
                    Application.Current.MainPage = new AppShell();
                    break;
                case PasswordResponseStatus.NotSuccess:
                    ActivityIndicator.CurrentState = PageState.Failed;
                    ActivityIndicator.Message = Localization.Resources.NotUpdateSuccessfullyMsg;
                    break;
                case PasswordResponseStatus.PasswordNotMatch:
                    ActivityIndicator.CurrentState = PageState.Failed;
                    ActivityIndicator.Message = Localization.Resources.PasswordNotMatchConfirmMsg;
                    break;
                case PasswordResponseStatus.CurrentPasswordIncorrect:
                    ActivityIndicator.CurrentState = PageState.Failed;
                    ActivityIndicator.Message = Localization.Resources.CurrentPasswordIncorrectMsg;
                    break;
                case PasswordResponseStatus.Error:
                    ActivityIndicator.CurrentState = PageState.Failed;
                    ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Hides the error and runs the currently selected tab's load again; it fetches anew
        /// because a failed load leaves that tab's snapshot null.
        /// </summary>
        private async void OnRetryTapped(object sender, EventArgs e)
        {
            ActivityIndicator.IsTryAgainButtonVisible = ActivityIndicator.ShowMessage =  false;
            await OnFilterMenuChanged(_navFilterControl.SelectedItem.Id);
        }
    }
}
