/*
 * Shows one of four profile forms, chosen by a page key: bio, bank details, password or headshot
 * photo. It fills that form from the account or prize-money service for the signed-in user name,
 * and saves edits back. The key-taking constructor resolves the services, then Initialize sets the
 * title, makes one template visible and runs that form's loader. Every loader and save handler
 * shares the one ActivityIndicator, using IsBusy to block overlapping work and
 * Message/CurrentState to report outcomes. On a successful save the page pops itself modally and
 * then sends a TripWireActionItem on "TripWireMessage" naming the condition that save resolved.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Common;
using TALVENOR.Features.Localization;
using TALVENOR.Features.Login;
using TALVENOR.Features.ProfileMyAccount.Models;
using TALVENOR.Features.ProfileMyAccount.Services;
using TALVENOR.Features.ProfileMyAccount.Templates;
using TALVENOR.Features.ProfilePrizeMoney.Models;
using TALVENOR.Features.ProfilePrizeMoney.Services;
using TALVENOR.Features.ProfilePrizeMoney.Templates;
using TALVENOR.Features.TripWire.Model;
using TALVENOR.Framework.Validations;
using TALVENOR.Models;
using TALVENOR.Utils;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Acr.UserDialogs;
using TALVENOR.Framework;
using Refit;

namespace TALVENOR.Features.TripWire
{
    public partial class TripWirePage : ContentBasePage
    {
        #region Private Variables

        /// <summary>
        /// Resolved once in the parameterless constructor. Every loader and saver calls these, and
        /// passes the authentication service's UserName as the account key.
        /// </summary>
        private readonly IMyAccountService _myAccountService;
        private readonly IAuthenticationService _authenticationService;
        private readonly IPrizeMoneyService _prizeMoneyService;
        /// <summary>
        /// Set only by the key-taking constructor. Initialize compares it without regard to case
        /// against four names. Any other value, or null, leaves every template hidden and loads
        /// nothing.
        /// </summary>
        private readonly string PageKey;

        /// <summary>
        /// One shared placeholder item with Id -1. Bio, tax-country and address pickers fall back
        /// to this same instance by reference whenever a stored country is empty.
        /// </summary>
        private QUATEZOCheckMenuItem SelectACountryItem = new QUATEZOCheckMenuItem()
        {
            Title = Localization.Resources.SelectText,
            Id = -1

        };

        #region ChangeBio

        /// <summary>
        /// Serialized snapshot of the bio last loaded or saved. Any non-null value makes
        /// LoadBioInfo return at once, so a retry only fetches again while no bio has been
        /// received.
        /// </summary>
        private string BioInfoJson;
        /// <summary>
        /// Filled from the service, or set to an empty BioInfo when the fetch returns nothing.
        /// OnBioSaveTapped overwrites its fields in place before posting it.
        /// </summary>
        private BioInfo BioInfo;

        #endregion


        #region ChangePassword

        /// <summary>
        /// Makes LoadPassword clear the three password fields only on its first call for this page
        /// instance.
        /// </summary>
        private bool IsPasswordTabLoaded = false;

        #endregion


        #region ChangePhotoInfo

        /// <summary>
        /// Image bytes from the camera or library, wrapped as a multipart part named "photo.jpg".
        /// OnPhotoSaveTapped refuses to post while this is null, so a photo must be chosen first.
        /// </summary>
        private ByteArrayPart _photoStream;
        /// <summary>
        /// Serialized snapshot of the loaded or saved photo info. While it is non-empty,
        /// LoadPhotoInfo skips the fetch.
        /// </summary>
        private string PhotoInfoJson;

        /// <summary>
        /// Holds the fetched photo info, or an empty instance after a failed fetch.
        /// OnPhotoSaveTapped sets its UserName before posting.
        /// </summary>
        private PhotoInfo PhotoInfo;

        #endregion


        #region ChangeBankInfo

        private const string US = "United States";

        /// <summary>
        /// Serialized snapshot of the bank details. While it is non-empty, LoadBankDetailData
        /// returns early. It is refreshed after each successful save.
        /// </summary>
        private string BankDetailsJson;
        /// <summary>
        /// Model behind the bank tab. SetBankDetailsInfo copies it into the form, OnSave copies the
        /// form back into it, and the address-changed handlers read stored addresses from it.
        /// </summary>
        private PMBankDetails BankDetails;
        #endregion

        #endregion


        #region Constructors

        /// <summary>
        /// Builds the XAML controls and resolves the three services, but loads nothing. Without a
        /// page key, Initialize matches no branch.
        /// </summary>
        public TripWirePage()
        {
            InitializeComponent();
            _myAccountService = ServiceLocator.Instance.Resolve<IMyAccountService>();
            _authenticationService = ServiceLocator.Instance.Resolve<IAuthenticationService>();
            _prizeMoneyService = ServiceLocator.Instance.Resolve<IPrizeMoneyService>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so controls and services exist before Initialize
        /// uses them. Initialize is async void, so the audit below is sent while the fetch may
        /// still be pending.
        /// </summary>
        public TripWirePage(string pageKey) : this()
        {
            this.PageKey = pageKey;

            // To load the Page Data
            this.Initialize();

            PZTelemetryService.SendAuditInfo("TripWire", ActionType.PageLoad, LogType.Message, 0);
        }

        #endregion


        #region Initialize

        /// <summary>
        /// Picks the form by PageKey without regard to case; for example "changephotoinfo" takes
        /// the photo branch. Each branch sets the title and visibility before loading, so the form
        /// shows behind the busy indicator. Exceptions are not caught here; each loader catches its
        /// own.
        /// </summary>
        public async void Initialize()
        {
            if (string.Compare(this.PageKey, "ChangeBio", true) == 0)
            {
                this.Title = Localization.Resources.BioText.ToUpper();
                this.BioTemplate.IsVisible = true;
                await this.LoadBioInfo();
            }
            else if (string.Compare(this.PageKey, "ChangeBankInfo", true) == 0)
            {
                this.Title = Localization.Resources.BankDetailsText.ToUpper();
                this.BankDetailTabSection.IsVisible = true;
                await this.LoadBankDetailData();
            }
            else if (string.Compare(this.PageKey, "ChangePassword", true) == 0)
            {
                this.Title = Localization.Resources.ChangePasswordText.ToUpper();
                this.PasswordTemplate.IsVisible = true;
                // The password form has nothing to fetch, so this call is synchronous and is not
                // awaited.
                this.LoadPassword();
            }
            else if (string.Compare(this.PageKey, "ChangePhotoInfo", true) == 0)
            {
                this.Title = Localization.Resources.PhotoText.ToUpper();
                this.PhotoTemplate.IsVisible = true;
                await this.LoadPhotoInfo();
            }
        }

        /// <summary>
        /// Runs the whole key dispatch again. Loaders whose snapshot is already set return early,
        /// so a retry only re-fetches a form whose earlier load failed.
        /// </summary>
        private void OnRetryTapped(object sender, EventArgs e)
        {
            Initialize();
        }

        #endregion

        #region ChangeMyBio Tab

        public async Task LoadBioInfo()
        {
            // Checks for null only. An empty bio response leaves the snapshot null, so the next
            // Initialize fetches again.
            if (BioInfoJson != null)
                return;

            // Set before the try so that the finally block always clears it, whichever path the
            // fetch takes.
            ActivityIndicator.IsBusy = true;

            try
            {
                // The chained assignment hides both the message and the retry button left over
                // from an earlier attempt.
                ActivityIndicator.IsTryAgainButtonVisible = ActivityIndicator.ShowMessage = false;

                var response = await _myAccountService.GetBioInfoAsync(_authenticationService.UserName);
                // The null-conditional handles a null response and a response without BioInfo the
                // same way: both take the failure branch.
                if (response?.BioInfo != null)
                {
                    // Snapshot taken before the template is filled. This marks the bio as loaded
                    // even if SetBioInfo later throws into the catch.
                    BioInfoJson = JsonSerializer.Serialize(response.BioInfo);

                    BioInfo = response.BioInfo;

                    // SetBioInfo reads the BioInfo field, so the field must be assigned first.
                    SetBioInfo();

                    BioTemplate.HasBioInfo = true;
                }
                else
                {
                    // Gives the save handler a non-null model to write into, even though no bio
                    // was returned.
                    BioInfo = new BioInfo();

                    ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                    ActivityIndicator.ShowMessage = true;
                    // On an empty response the retry button stays hidden. The exception path below
                    // shows it.
                    ActivityIndicator.IsTryAgainButtonVisible = false;
                    ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                    BioTemplate.HasBioInfo = false;
                }
            }
            catch (Exception ex)
            {
                // A thrown fetch, or any failure while filling the template, lands here. The retry
                // button wired to OnRetryTapped is shown and the exception is logged.
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                ActivityIndicator.IsTryAgainButtonVisible = true;
                ActivityIndicator.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }
        }

        /// <summary>
        /// Rebuilds the backhand list on every call, but sets a selection only while none exists.
        /// FirstOrDefault returns null when no item's Id equals the stored Backhand value. When no
        /// Backhand is stored, a "Select" item with no Id is used.
        /// </summary>
        private void SetBackHandSource()
        {
            BioTemplate.BackHandItems = QUATEZOMenuGenerator.GetBackHandSource();

            if (BioTemplate.BackHand == null)
            {
                // The stored Backhand number is matched against item Ids. A selection the user
                // already made is never replaced here, because of the null check above.
                BioTemplate.BackHand = BioInfo.Backhand.HasValue ? BioTemplate.BackHandItems.FirstOrDefault(k => k.Id == BioInfo.Backhand.Value) : new QUATEZOCheckMenuItem()
                {
                    Title = Localization.Resources.SelectText
                };

            }
        }

        /// <summary>
        /// Fills every bio picker source first and then the selected values, because the Education
        /// fallback reads EducationItems. Country items are generated only when the list is null or
        /// empty, so a list already set is kept.
        /// </summary>
        private void SetBioInfo()
        {
            //Set BioCountry if Null
            if (BioTemplate.BioCountryItems == null || !BioTemplate.BioCountryItems.Any())
            {
                BioTemplate.BioCountryItems = QUATEZOMenuGenerator.GetCountrySource();
            }

            //Set PlayHand
            BioTemplate.PlayHandItems = QUATEZOMenuGenerator.SetPlayHandSource();

            //Set BackHand Source
            SetBackHandSource();

            //Set HeightUnits
            BioTemplate.HeightUnitItems = QUATEZOMenuGenerator.SetHeightUnitsSource();

            //Set Weight Units
            BioTemplate.WeightUnitItems = QUATEZOMenuGenerator.SetWeightUnitsSource();

            //Set Education
            BioTemplate.EducationItems = QUATEZOMenuGenerator.SetEducationItemsSource();


            BioTemplate.BirthplaceCity = BioInfo.BirthplaceCity;

            // Maps the stored country id to a display name through App.Countries, without regard
            // to case; an id "ab" matches a CountryId "AB". No match leaves countryName null.
            var countryName = App.Countries.FirstOrDefault(k => string.Compare(k.CountryId, BioInfo.BirthplaceCountry, true) == 0)
               ?.CountryName;

            // The selection is a new item carrying only a Title, not an element of
            // BioCountryItems. A missing name falls back to the shared placeholder.
            var countryItem = !string.IsNullOrEmpty(countryName) ? new QUATEZOCheckMenuItem()
            {
                Title = countryName
            } : SelectACountryItem;


            BioTemplate.BirthplaceCountry = countryItem;



            // The selection shows the text GetPlayHandString builds from the stored Play value. On
            // save only the first character of this title is written back to Play.
            BioTemplate.PlayHand = new QUATEZOCheckMenuItem()
            {
                Title = QUATEZOMenuGenerator.GetPlayHandString(BioInfo.Play)
            };

            //Height Unit
            var heightUnit = string.IsNullOrEmpty(BioInfo.HeightUnits) ? Localization.Resources.SelectText : BioInfo.HeightUnits;
            // An empty stored unit shows the localized "Select" text. That text is later saved as
            // the unit if the user does not change it.
            BioTemplate.HeightUnit = new QUATEZOCheckMenuItem()
            {
                Title = heightUnit
            };


            //Weight Unit
            var weightUnit = string.IsNullOrEmpty(BioInfo.WeightUnits) ? Localization.Resources.SelectText : BioInfo.WeightUnits;
            BioTemplate.WeightUnit = new QUATEZOCheckMenuItem()
            {
                Title = weightUnit
            };


            BioTemplate.WeightUnit.Title = string.IsNullOrEmpty(BioInfo.WeightUnits) ? Localization.Resources.SelectText : BioInfo.WeightUnits;


            //To iniitailize the picker selection value
            BioTemplate.Education = !string.IsNullOrEmpty(BioInfo.Education) ? new QUATEZOCheckMenuItem()
            {
                Title = BioInfo.Education,
                IsSelected = true
            } : BioTemplate.EducationItems.FirstOrDefault();


            // Numbers become strings through interpolation for the entry fields. OnBioSaveTapped
            // turns them back into numbers with int.Parse.
            BioTemplate.PlayerHeight = $"{BioInfo.Height}";
            BioTemplate.PlayerWeight = $"{BioInfo.Weight}";
            BioTemplate.Residence = BioInfo.Residence;
            BioTemplate.ChildrenNumber = $"{BioInfo.ChildrenNumber}";
            BioTemplate.SpouseName = BioInfo.SpouseName;
            BioTemplate.Coach = BioInfo.Coach;
        }

        /// <summary>
        /// Returns at once while any load or save holds IsBusy, so a double tap cannot post twice.
        /// Every outcome, including exceptions, clears IsBusy in the finally block.
        /// </summary>
        private async void OnBioSaveTapped(object sender, EventArgs e)
        {
            if (ActivityIndicator.IsBusy == true)
                return;

            ActivityIndicator.IsBusy = true;

            try
            {
                // BioValidateAll decides whether anything is written. When it is false, BioInfo is
                // left untouched and only the validation message appears.
                if (BioTemplate.BioValidateAll)
                {

                    BioInfo.BirthplaceCity = BioTemplate.BirthplaceCity;

                    // Reverse lookup from the selected display name to a country id, without
                    // regard to case. A title with no match, such as the placeholder's, stores a
                    // null country.
                    var selectedBirthplaceCountry = App.Countries.
                    FirstOrDefault(k => string.Compare(k.CountryName, BioTemplate.BirthplaceCountry.Title, true) == 0)
                    ?.CountryId;

                    BioInfo.BirthplaceCountry = selectedBirthplaceCountry;
                    // Stores only the first character of the play-hand title. An empty title
                    // throws IndexOutOfRangeException, which the catch reports as ErrorMsg.
                    BioInfo.Play = BioTemplate.PlayHand.Title[0].ToString();
                    BioInfo.Backhand = BioTemplate.BackHand.Id;
                    // int.Parse throws FormatException for text that is empty or not a whole
                    // number, for example "1.85". That ends in the catch with ErrorMsg, and
                    // nothing is posted.
                    BioInfo.Height = int.Parse(BioTemplate.PlayerHeight);
                    BioInfo.Weight = int.Parse(BioTemplate.PlayerWeight);

                    // Unit titles are saved exactly as shown, including the localized "Select"
                    // text when no unit was picked.
                    BioInfo.HeightUnits = BioTemplate.HeightUnit.Title;
                    BioInfo.WeightUnits = BioTemplate.WeightUnit.Title;

                    BioInfo.Residence = BioTemplate.Residence;
                    BioInfo.ChildrenNumber = int.Parse(BioTemplate.ChildrenNumber);
                    BioInfo.SpouseName = BioTemplate.SpouseName;
                    BioInfo.Coach = BioTemplate.Coach;
                    BioInfo.Education = BioTemplate.Education.Title;



                    // Sends the whole edited model under the user's name. A false result keeps the
                    // edits in BioInfo, so the user can try again.
                    var response =
                        await this._myAccountService.PostBioInfoAsync(_authenticationService.UserName, BioInfo);

                    if (response)
                    {
                        ActivityIndicator.CurrentState = Models.Enums.PageState.Success;
                        ActivityIndicator.ShowMessage = true;
                        ActivityIndicator.Message = Localization.Resources.SaveSuccessfullyMsg;

                        // Refreshes the snapshot so that a later Initialize on this page does not
                        // overwrite the saved values with a new fetch.
                        this.BioInfoJson = JsonSerializer.Serialize(this.BioInfo);


                        // The modal pop is awaited before the message is sent, so subscribers
                        // handle IsBioInfoIncomplete after this page is dismissed.
                        await base.NavigateModallyBackToAsync();

                        MessagingCenter.Send(new TripWireActionItem() { TripWireType = TripWireType.IsBioInfoIncomplete },
                            "TripWireMessage");
                    }
                    else
                    {
                        ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                        ActivityIndicator.ShowMessage = true;
                        ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                    }

                }
                else
                {
                    // Validation failed. The retry button stays hidden because retrying reloads
                    // data rather than saving.
                    ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                    ActivityIndicator.ShowMessage = true;
                    ActivityIndicator.IsTryAgainButtonVisible = false;
                    ActivityIndicator.Message = Localization.Resources.ValidationFailedMsg;
                }

            }
            catch (Exception ex)
            {
                // Also catches parse failures from the field conversions above, so a bad number
                // shows the generic error instead of crashing the handler.
                ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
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
        /// Leaves without saving. Clearing ShowMessage first hides any leftover result text during
        /// the pop.
        /// </summary>
        private async void OnBioCancelTapped(object sender, EventArgs e)
        {
            ActivityIndicator.ShowMessage = false;

            await base.NavigateModallyBackToAsync();
        }

        #endregion


        #region ChangePassword Tab

        /// <summary>
        /// Clears the three fields on first use only. Later Initialize calls keep whatever the user
        /// has typed.
        /// </summary>
        public void LoadPassword()
        {
            if (this.IsPasswordTabLoaded) return;

            this.IsPasswordTabLoaded = true;

            PasswordTemplate.CurrentPassword = string.Empty;
            PasswordTemplate.NewPassword = string.Empty;
            PasswordTemplate.ConfirmNewPassword = string.Empty;
        }

        private async void OnPasswordCancelTapped(object sender, EventArgs e)
        {
            await base.NavigateModallyBackToAsync();

        }

        /// <summary>
        /// Guards on IsBusy like the other savers. It also hides any previous message before
        /// validating.
        /// </summary>
        private async void OnPasswordSaveTapped(object sender, EventArgs e)
        {
            if (ActivityIndicator.IsBusy == true)
                return;

            ActivityIndicator.IsBusy = true;
            ActivityIndicator.IsTryAgainButtonVisible
                = ActivityIndicator.ShowMessage = false;

            try
            {
                // IsValid on the template gates the request. When it is false, no PasswordInfo is
                // built.
                if (PasswordTemplate.IsValid)
                {
                    // Carries the current, new and confirmation passwords together with the user
                    // name for the change request.
                    PasswordInfo passwordInfo = new PasswordInfo()
                    {
                        UserName = this._authenticationService.UserName,
                        NewPassword = PasswordTemplate.NewPassword,
                        CurrentPassword = PasswordTemplate.CurrentPassword,
                        NewConfirmPassword = PasswordTemplate.ConfirmNewPassword
                    };



                    // When IsMatchPassword is false, no request is sent and the mismatch message
                    // is shown locally.
                    if (passwordInfo.IsMatchPassword)
                    {
                        var response = await this._myAccountService.PostChangePasswordAsync(
                            this._authenticationService.UserName, passwordInfo);


                        // The returned status alone decides the message, and whether the page
                        // closes.
                        await OnPasswordResponse(response);

                    }
                    else
                    {

                        ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                        ActivityIndicator.ShowMessage = true;
                        ActivityIndicator.Message = Localization.Resources.PasswordNotMatchConfirmMsg;
                    }
                }
                else
                {

                    ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                    ActivityIndicator.ShowMessage = true;
                    ActivityIndicator.Message = Localization.Resources.ValidationFailedMsg;
                }


            }
            catch (Exception ex)
            {
                ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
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
        /// Maps each password status to a state and a message. Only Success closes the page and
        /// announces IsPasswordChangeRequired. A status not listed leaves the earlier state and
        /// message in place, but still shows the message.
        /// </summary>
        private async Task OnPasswordResponse(PasswordResponseStatus responseStatus)
        {
            ActivityIndicator.ShowMessage = true;
            switch (responseStatus)
            {
                case PasswordResponseStatus.Success:
                    ActivityIndicator.CurrentState = Models.Enums.PageState.Success;
                    ActivityIndicator.Message = Localization.Resources.SaveSuccessfullyMsg;

                    // Awaiting the pop before sending keeps the same order as the other save
                    // paths: the page is gone before subscribers react.
                    await base.NavigateModallyBackToAsync();
                    MessagingCenter.Send(new TripWireActionItem() { TripWireType = TripWireType.IsPasswordChangeRequired },
                        "TripWireMessage");
                    break;
                case PasswordResponseStatus.NotSuccess:
                    ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                    ActivityIndicator.Message = Localization.Resources.NotUpdateSuccessfullyMsg;
                    break;
                case PasswordResponseStatus.PasswordNotMatch:
                    ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                    ActivityIndicator.Message = Localization.Resources.PasswordNotMatchConfirmMsg;
                    break;
                case PasswordResponseStatus.CurrentPasswordIncorrect:
                    ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                    ActivityIndicator.Message = Localization.Resources.CurrentPasswordIncorrectMsg;
                    break;
                case PasswordResponseStatus.Error:
                    ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                    ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                    break;
            }
        }

        #endregion


        #region ChangePhotoInfo 

        public async Task LoadPhotoInfo()
        {
            // Uses IsNullOrEmpty rather than a null check, but to the same effect: a non-empty
            // snapshot means the photo was already loaded.
            if (!string.IsNullOrEmpty(this.PhotoInfoJson))
                return;

            ActivityIndicator.IsBusy = true;

            try
            {
                // Resets both flags so that a retry starts without the earlier error showing.
                ActivityIndicator.IsTryAgainButtonVisible = ActivityIndicator.ShowMessage = false;

                var response = await this._myAccountService.GetPhotoInfoAsync(
                    this._authenticationService.UserName);

                if (response?.PhotoInfo != null)
                {
                    // Snapshot taken as soon as data arrives, so a later failure while decoding
                    // the image still counts as loaded.
                    this.PhotoInfoJson = JsonSerializer.Serialize(response.PhotoInfo);

                    this.PhotoInfo = response.PhotoInfo;

                    PhotoTemplate.PhotoDescription = PhotoInfo.Description;


                    if (!string.IsNullOrEmpty(this.PhotoInfo.ImageBase64String))
                    {
                        // Decodes the Base64 image into a MemoryStream. Text that is not valid
                        // Base64 throws FormatException into the catch below.
                        var pStream = new MemoryStream(Convert.FromBase64String(PhotoInfo.ImageBase64String));

                        // The factory lambda captures the single MemoryStream built above and
                        // hands that instance back to the image source.
                        PhotoTemplate.ImageSource = ImageSource.FromStream(() => pStream);
                    }
                    else
                    {
                        // With no image data, the preview falls back to the embedded resource
                        // named "missing".
                        PhotoTemplate.ImageSource = ImageSource.FromResource("missing");
                    }

                    PhotoTemplate.HasPhotoInfo = true;
                }
                else
                {
                    // Gives OnPhotoSaveTapped a non-null model even though no photo info was
                    // returned. Unlike the bio path, the retry button is shown here.
                    PhotoInfo = new PhotoInfo();
                    ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                    ActivityIndicator.ShowMessage = true;
                    ActivityIndicator.IsTryAgainButtonVisible = true;
                    ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                    PhotoTemplate.HasPhotoInfo = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the fetch or the decode shows the retry button and is logged.
                ActivityIndicator.ShowMessage = true;
                ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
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
        /// The IsBusy guard blocks overlapping saves and loads; the finally block releases it on
        /// every path.
        /// </summary>
        private async void OnPhotoSaveTapped(object sender, EventArgs e)
        {
            if (ActivityIndicator.IsBusy == true)
                return;

            ActivityIndicator.IsBusy = true;

            try
            {
                // Without a chosen image, ChoosePhotoMsg asks for one and nothing is sent.
                if (this._photoStream != null)
                {
                    // Only the user name and _photoStream go to the service. PhotoInfo is updated
                    // here and serialized into the snapshot after a successful save.
                    PhotoInfo.UserName = _authenticationService.UserName;

                    var isPhotoInfoSaved = await this._myAccountService.PostPhotoInfoAsync(
                        this._authenticationService.UserName, this._photoStream);

                    if (isPhotoInfoSaved)
                    {
                        ActivityIndicator.CurrentState = Models.Enums.PageState.Success;
                        ActivityIndicator.ShowMessage = true;
                        ActivityIndicator.Message = Localization.Resources.SaveSuccessfullyMsg;
                        this.PhotoInfoJson = JsonSerializer.Serialize(this.PhotoInfo);

                        // The pop is awaited, then IsHeadshotMissing is announced, matching the
                        // order the other forms use.
                        await base.NavigateModallyBackToAsync();

                        MessagingCenter.Send(new TripWireActionItem()
                            {TripWireType = TripWireType.IsHeadshotMissing}, "TripWireMessage");

                    }
                    else
                    {
                        ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                        ActivityIndicator.ShowMessage = true;
                        ActivityIndicator.IsTryAgainButtonVisible = false;
                        ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                    }

                }
                else
                {
                    ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                    ActivityIndicator.ShowMessage = true;
                    ActivityIndicator.IsTryAgainButtonVisible = false;
                    ActivityIndicator.Message = Localization.Resources.ChoosePhotoMsg;
                }
            }
            catch (Exception ex)
            {

                ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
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

        private async void OnPhotoCancelTapped(object sender, EventArgs e)
        {
            await base.NavigateModallyBackToAsync();
        }

        /// <summary>
        /// Checks camera and storage permission. If either is missing it requests both, and uses
        /// the results so that the picker opens on this same tap once both are granted.
        /// </summary>
        private async void OnChoosePhotoTapped(object sender, System.EventArgs e)
        {
            var cameraStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<CameraPermission>();

            var storageStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>();

            if (cameraStatus != PermissionStatus.Granted || storageStatus != PermissionStatus.Granted)
            {
                var CameraResults = await CrossPermissions.Current.RequestPermissionAsync<CameraPermission>();

                var storageResults = await CrossPermissions.Current.RequestPermissionAsync<StoragePermission>();

                // The request results decide below: granted requests open the picker on this tap.
                cameraStatus = CameraResults;
                storageStatus = storageResults;

            }

            // Stays null when the user cancels the sheet or picks nothing, so no preview or bytes
            // are stored in that case.
            MediaFile headShot = null;
            if (cameraStatus == PermissionStatus.Granted && storageStatus == PermissionStatus.Granted)
            {
                // CrossMedia must be initialized before IsCameraAvailable and the take or pick
                // calls below.
                await CrossMedia.Current.Initialize();

                // The sheet returns the text of the button pressed. It is compared without regard
                // to case against the same localized strings used to build the sheet.
                string action = await UserDialogs.Instance.ActionSheetAsync(Localization.Resources.OptionsText, Localization.Resources.CancelBtnText, null, null, Localization.Resources.CameraText, Localization.Resources.PhotosLibraryText);

                // If Camera is chosen but no camera is available, neither branch runs and the tap
                // ends silently.
                if (string.Compare(action, Localization.Resources.CameraText, true) == 0 && CrossMedia.Current.IsCameraAvailable)
                {

                    // Medium size keeps the upload smaller. RotateImage false keeps the photo as
                    // captured.
                    var storeCameraMediaOptions = new StoreCameraMediaOptions
                    {
                        PhotoSize = PhotoSize.Medium,
                        RotateImage = false
                    };

                    headShot = await CrossMedia.Current.TakePhotoAsync(storeCameraMediaOptions);
                }
                else if (string.Compare(action, Localization.Resources.PhotosLibraryText, true) == 0)
                {
                    var pickMediaOptions = new PickMediaOptions
                    {
                        PhotoSize = PhotoSize.Medium,
                    };

                    headShot = await CrossMedia.Current.PickPhotoAsync(pickMediaOptions);
                }


                if (headShot != null)
                {
                    // Copies the whole media stream into memory, so _photoStream holds its own
                    // byte array. The MemoryStream is disposed once ToArray has taken the bytes.
                    using (var memoryStream = new MemoryStream())
                    {
                        headShot.GetStream().CopyTo(memoryStream);
                        _photoStream = new ByteArrayPart(memoryStream.ToArray(), "photo.jpg");
                    }

                    // The preview is loaded from the media file's path, not from the copied bytes.
                    PhotoTemplate.ImageSource = ImageSource.FromFile(headShot.Path);
                }
            }
            else
            {
                // Shown when either permission is still not granted after the request.
                await UserDialogs.Instance.AlertAsync(Localization.Resources.TakePhotoErrorMsg, Localization.Resources.PermissionDeniedText, Localization.Resources.OKBtnText);
            }
        }

        #endregion


        #region BankDetails Tab

        /// <summary>
        /// Unlike the other loaders, this one also returns while IsBusy is set, so an Initialize
        /// during a save cannot start a fetch.
        /// </summary>
        public async Task LoadBankDetailData()
        {
            if (ActivityIndicator.IsBusy || !string.IsNullOrEmpty(this.BankDetailsJson))
                return;

            ActivityIndicator.IsBusy = true;

            try
            {
                // Clears the retry button and message from any earlier failed attempt before
                // fetching.
                ActivityIndicator.IsTryAgainButtonVisible
                    = ActivityIndicator.ShowMessage = false;

                // Bank details come from the prize-money service, not the account service, under
                // the same user name.
                var response = await this._prizeMoneyService.GetPrizeMoneyBankDetails(this._authenticationService.UserName);

                // The null-conditional sends a null response and missing details alike to the
                // empty branch.
                if (response?.PMBankDetailsData != null)
                {
                    ActivityIndicator.ShowMessage = false;


                    this.BankDetails = response.PMBankDetailsData;

                    // These lines dereference FinancialInfo and ContactInfo. If either is null, a
                    // NullReferenceException goes to the catch, which shows the retry button.
                    this.BankDetailTabSection.PassportIssuedDate = BankDetails.FinancialInfo.PassportIssuedDate;
                    this.BankDetailTabSection.PassportExpirationDate = BankDetails.FinancialInfo.PassportExpirationDate;

                    this.BankDetailTabSection.HomeNumber = BankDetails.ContactInfo.Phone1;
                    this.BankDetailTabSection.FaxNumber = BankDetails.ContactInfo.Phone4;

                    // Snapshot taken before the form is filled, so a failure inside
                    // SetBankDetailsInfo still blocks a re-fetch.
                    this.BankDetailsJson = JsonSerializer.Serialize(this.BankDetails);

                    SetBankDetailsInfo();

                    this.BankDetailTabSection.HasBankDetail = true;
                }
                else
                {
                    // An empty response hides the form with HasBankDetail false. No message is
                    // shown, because ShowMessage was cleared above.
                    this.BankDetails = new PMBankDetails();
                    this.BankDetailTabSection.HasBankDetail = false;
                }
            }
            catch (Exception ex)
            {
                // Hides the form, offers a retry through OnRetryTapped and logs the exception.
                this.BankDetailTabSection.HasBankDetail = false;
                ActivityIndicator.IsTryAgainButtonVisible = true;
                ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                ActivityIndicator.Message = Localization.Resources.ErrorMessage;
                ActivityIndicator.ShowMessage = true;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }

        }

        #region Source Initialization

        /// <summary>
        /// Generates the country list once and gives the same collection instance to the filter,
        /// mailing and tax pickers.
        /// </summary>
        private void SetCountrySource()
        {

            // set all country items to the same countryItems source

            var countryItems = QUATEZOMenuGenerator.GetCountrySource();

            this.BankDetailTabSection.CountryFilterItems = countryItems;

            this.BankDetailTabSection.MailingAddressCountryItems = countryItems;

            this.BankDetailTabSection.TaxAdressCountryItems = countryItems;

        }


        /// <summary>
        /// Builds the fixed USD choices, with Ids 1 for no selection, 2 for wire transfer and 3 for
        /// a check. A selection is set only when none exists yet. A stored 3 selects the check;
        /// null or 0 falls back to the first item, Id 1.
        /// </summary>
        private void SetPreferredPaymentUSDSource(int? selectedSource)
        {
            this.BankDetailTabSection.USDPaymentItems = new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem
                {
                    Id = 1,
                    Title = Localization.Resources.NoSelectionText
                },
                new QUATEZOCheckMenuItem
                {
                    Id = 2,
                    Title = Localization.Resources.USDWireTransferText
                },
                new QUATEZOCheckMenuItem
                {
                    Id = 3,
                    Title = Localization.Resources.USDCheckToAddressText
                }
            };

            if (this.BankDetailTabSection.USDPaymentSelectedItem == null)
            {
                this.BankDetailTabSection.USDPaymentSelectedItem = selectedSource.HasValue && selectedSource.Value > 0 ?
                        this.BankDetailTabSection.USDPaymentItems.FirstOrDefault(k => k.Id == selectedSource.Value) :
                        this.BankDetailTabSection.USDPaymentItems.FirstOrDefault();

                // Marks the chosen item as selected so the picker shows it checked.
                this.BankDetailTabSection.USDPaymentSelectedItem.IsSelected = true;

            }
        }

        /// <summary>
        /// Same fixed Id scheme and selection rule as the USD list, applied to the EUR payment
        /// picker.
        /// </summary>
        private void SetPreferredPaymentEURSource(int? selectedSource)
        {
            this.BankDetailTabSection.EURPaymentItems = new ObservableRangeCollection<QUATEZOCheckMenuItem>
            {
                new QUATEZOCheckMenuItem
                {
                    Id = 1,
                    Title = Localization.Resources.NoSelectionText
                },
                new QUATEZOCheckMenuItem
                {
                    Id = 2,
                    Title = Localization.Resources.EURWireTransferText
                },
                new QUATEZOCheckMenuItem
                {
                    Id = 3,
                    Title = Localization.Resources.EURCheckToAddressText
                }
            };

            if (this.BankDetailTabSection.EURPaymentSelectedItem == null)
            {
                this.BankDetailTabSection.EURPaymentSelectedItem = selectedSource.HasValue && selectedSource.Value > 0 ?
                        this.BankDetailTabSection.EURPaymentItems.FirstOrDefault(k => k.Id == selectedSource.Value) :
                       this.BankDetailTabSection.EURPaymentItems.FirstOrDefault();

                this.BankDetailTabSection.EURPaymentSelectedItem.IsSelected = true;

            }
        }


        /// <summary>
        /// Fills the bank form from BankDetails. The payment lists are built first because the
        /// Enabled flags below read the selected Ids. The USD and EUR bank fields are editable only
        /// when wire transfer (Id 2) is selected.
        /// </summary>
        protected void SetBankDetailsInfo()
        {

            SetCountrySource();

            SetPreferredPaymentUSDSource(
                 this.BankDetails.FinancialInfo.PreferredUsdAccount);

            SetPreferredPaymentEURSource(
                this.BankDetails.FinancialInfo.PreferredEurAccount);

            this.BankDetailTabSection.IsUSDBankEnabled =
                 this.BankDetailTabSection.USDPaymentSelectedItem.Id == 2;


            // A non-empty tax nationality becomes a new selected item with that title. An empty
            // one shows the shared placeholder.
            var taxCountryItem = !string.IsNullOrEmpty(this.BankDetails.FinancialInfo.TaxNationality) ? new QUATEZOCheckMenuItem()
            {
                Title = this.BankDetails.FinancialInfo.TaxNationality,
                IsSelected = true
            } : SelectACountryItem;

            this.BankDetailTabSection.CountrySelectedItemValue = taxCountryItem;


            // Passport, tax and contact values are copied as plain strings; OnSave copies them
            // back unchanged.
            this.BankDetailTabSection.PassportNumberValue = this.BankDetails.FinancialInfo.PassportNumber;
            this.BankDetailTabSection.PassportCityValue = this.BankDetails.FinancialInfo.PassportCity;
            this.BankDetailTabSection.TaxIdSSnValue = this.BankDetails.FinancialInfo.TaxIdSsn;
            this.BankDetailTabSection.PrimaryEmailValue = this.BankDetails.ContactInfo.EmailPersonalPrimary;
            this.BankDetailTabSection.MobileNumberValue = this.BankDetails.ContactInfo.Phone3;

            // Both checkbox flags are read from the stored SameAsMailingAddress value.
            this.BankDetailTabSection.SameAsMailingAddress = this.BankDetails.FinancialInfo.SameAsMailingAddress;
            this.BankDetailTabSection.SameAsTaxResidenceAddress = this.BankDetails.FinancialInfo.SameAsMailingAddress;

            // A fresh BankInfo replaces any earlier one, and each field is set through its Value
            // wrapper. Values from an earlier load do not carry over.
            this.BankDetailTabSection.USDBank = new BankInfo();
            this.BankDetailTabSection.USDBank.Name.Value = this.BankDetails.FinancialInfo.UsdBankName;
            this.BankDetailTabSection.USDBank.CityAndCountry.Value = this.BankDetails.FinancialInfo.UsdBankCityCountry;
            this.BankDetailTabSection.USDBank.AccountNumber.Value = this.BankDetails.FinancialInfo.UsdBankAccountNumber;
            this.BankDetailTabSection.USDBank.SwiftCode.Value = this.BankDetails.FinancialInfo.UsdBankSwiftCode;
            this.BankDetailTabSection.USDBank.SwiftCodeLabel.Value = this.BankDetails.FinancialInfo.UsdBankSwiftCodeLabelText;
            this.BankDetailTabSection.USDBank.NameOnAccount.Value = this.BankDetails.FinancialInfo.UsdBankNameOnAccount;
            this.BankDetailTabSection.USDBank.AdditionalInfo.Value = this.BankDetails.FinancialInfo.UsdBankAdditionalInfo;

            // Same rule as USD: only the wire-transfer choice, Id 2, enables the EUR bank fields.
            this.BankDetailTabSection.IsEURBankEnabled = this.BankDetailTabSection.EURPaymentSelectedItem.Id == 2;

            this.BankDetailTabSection.EURBank = new BankInfo();
            this.BankDetailTabSection.EURBank.Name.Value = this.BankDetails.FinancialInfo.EurBankName;
            this.BankDetailTabSection.EURBank.CityAndCountry.Value = this.BankDetails.FinancialInfo.EurBankCityCountry;
            this.BankDetailTabSection.EURBank.AccountNumber.Value = this.BankDetails.FinancialInfo.EurBankAccountNumber;
            this.BankDetailTabSection.EURBank.SwiftCode.Value = this.BankDetails.FinancialInfo.EurBankSwiftCode;
            this.BankDetailTabSection.EURBank.SwiftCodeLabel.Value = this.BankDetails.FinancialInfo.EurBankSwiftCodeLabelText;
            this.BankDetailTabSection.EURBank.NameOnAccount.Value = this.BankDetails.FinancialInfo.EurBankNameOnAccount;
            this.BankDetailTabSection.EURBank.AdditionalInfo.Value = this.BankDetails.FinancialInfo.EurBankAdditionalInfo;
        }
        #endregion

        #region Bank Detail Save 
        /// <summary>
        /// Returns true only after a successful post. The tab's save handler navigates away and
        /// sends the message only on true. A busy page returns false at once, without changing
        /// anything.
        /// </summary>
        protected async Task<bool> OnSave()
        {
            var results = false;

            if (ActivityIndicator.IsBusy)
                return results;

            ActivityIndicator.IsBusy = true;
            ActivityIndicator.ShowMessage = false;


            try
            {


                // ValidateAll on the section gates every write below. On failure BankDetails is
                // not modified.
                if (this.BankDetailTabSection.ValidateAll())
                {



                    // A selected title equal, ignoring case, to "SELECT A COUNTRY" is stored as
                    // null. Any other title is stored as the country value exactly as shown.
                    this.BankDetails.FinancialInfo.TaxNationality =
                        (string.Compare(this.BankDetailTabSection.CountrySelectedItem.Value.Title, "SELECT A COUNTRY", true) == 0) ?
                            null : this.BankDetailTabSection.CountrySelectedItem.Value.Title;

                    this.BankDetails.FinancialInfo.TaxResidenceCountry =
                        (string.Compare(this.BankDetailTabSection.TaxResidenceAddress.Country.Value.Title, "SELECT A COUNTRY", true) == 0) ?
                            null : this.BankDetailTabSection.TaxResidenceAddress.Country.Value.Title;

                    this.BankDetails.FinancialInfo.PrizeMoneyMailingCountry =
                        (string.Compare(this.BankDetailTabSection.MailingAddress.Country.Value.Title, "SELECT A COUNTRY", true) == 0) ?
                            null : this.BankDetailTabSection.MailingAddress.Country.Value.Title;

                    // Picker Ids are stored as the preferred account codes, so 1 (no selection) is
                    // saved as 1, not null.
                    this.BankDetails.FinancialInfo.PreferredEurAccount = this.BankDetailTabSection.EURPaymentSelectedItem.Id;
                    this.BankDetails.FinancialInfo.PreferredUsdAccount = this.BankDetailTabSection.USDPaymentSelectedItem.Id;

                    // Only the mailing flag is written back. The tax-residence checkbox affects
                    // just what the form shows.
                    this.BankDetails.FinancialInfo.SameAsMailingAddress = this.BankDetailTabSection.SameAsMailingAddress;

                    // Address fields are taken from what the form shows. That includes a contact
                    // address copied in when a "same as" box was checked.
                    this.BankDetails.FinancialInfo.PrizeMoneyMailingStreet = this.BankDetailTabSection.MailingAddress.Street1.Value;
                    this.BankDetails.FinancialInfo.PrizeMoneyMailingStreet2 = this.BankDetailTabSection.MailingAddress.Street2.Value;
                    this.BankDetails.FinancialInfo.PrizeMoneyMailingCity = this.BankDetailTabSection.MailingAddress.City.Value;
                    this.BankDetails.FinancialInfo.PrizeMoneyMailingState = this.BankDetailTabSection.MailingAddress.State.Value;
                    this.BankDetails.FinancialInfo.PrizeMoneyMailingZip = this.BankDetailTabSection.MailingAddress.ZipCode.Value;

                    this.BankDetails.FinancialInfo.TaxResidenceStreet = this.BankDetailTabSection.TaxResidenceAddress.Street1.Value;
                    this.BankDetails.FinancialInfo.TaxResidenceStreet2 = this.BankDetailTabSection.TaxResidenceAddress.Street2.Value;
                    this.BankDetails.FinancialInfo.TaxResidenceCity = this.BankDetailTabSection.TaxResidenceAddress.City.Value;
                    this.BankDetails.FinancialInfo.TaxResidenceState = this.BankDetailTabSection.TaxResidenceAddress.State.Value;
                    this.BankDetails.FinancialInfo.TaxResidenceZip = this.BankDetailTabSection.TaxResidenceAddress.ZipCode.Value;

                    this.BankDetails.FinancialInfo.UsdBankName = this.BankDetailTabSection.USDBank.Name.Value;
                    this.BankDetails.FinancialInfo.UsdBankCityCountry = this.BankDetailTabSection.USDBank.CityAndCountry.Value;
                    this.BankDetails.FinancialInfo.UsdBankAccountNumber = this.BankDetailTabSection.USDBank.AccountNumber.Value;
                    this.BankDetails.FinancialInfo.UsdBankSwiftCode = this.BankDetailTabSection.USDBank.SwiftCode.Value;
                    this.BankDetails.FinancialInfo.UsdBankNameOnAccount = this.BankDetailTabSection.USDBank.NameOnAccount.Value;
                    this.BankDetails.FinancialInfo.UsdBankAdditionalInfo = this.BankDetailTabSection.USDBank.AdditionalInfo.Value;

                    this.BankDetails.FinancialInfo.EurBankName = this.BankDetailTabSection.EURBank.Name.Value;
                    this.BankDetails.FinancialInfo.EurBankCityCountry = this.BankDetailTabSection.EURBank.CityAndCountry.Value;
                    this.BankDetails.FinancialInfo.EurBankAccountNumber = this.BankDetailTabSection.EURBank.AccountNumber.Value;
                    this.BankDetails.FinancialInfo.EurBankSwiftCode = this.BankDetailTabSection.EURBank.SwiftCode.Value;
                    this.BankDetails.FinancialInfo.EurBankNameOnAccount = this.BankDetailTabSection.EURBank.NameOnAccount.Value;
                    this.BankDetails.FinancialInfo.EurBankAdditionalInfo = this.BankDetailTabSection.EURBank.AdditionalInfo.Value;


                    this.BankDetails.FinancialInfo.PassportNumber = this.BankDetailTabSection.PassportNumberValue;
                    this.BankDetails.FinancialInfo.PassportCity = this.BankDetailTabSection.PassportCityValue;
                    this.BankDetails.FinancialInfo.TaxIdSsn = this.BankDetailTabSection.TaxIdSSnValue;
                    this.BankDetails.ContactInfo.EmailPersonalPrimary = this.BankDetailTabSection.PrimaryEmailValue;
                    this.BankDetails.ContactInfo.Phone3 = this.BankDetailTabSection.MobileNumberValue;

                    this.BankDetails.FinancialInfo.PassportIssuedDate = BankDetailTabSection.PassportIssuedDate;
                    this.BankDetails.FinancialInfo.PassportExpirationDate = BankDetailTabSection.PassportExpirationDate;

                    this.BankDetails.ContactInfo.Phone1 = BankDetailTabSection.HomeNumber;
                    this.BankDetails.ContactInfo.Phone4 = BankDetailTabSection.FaxNumber;

                    // Posts the full model, contact info included, in a single request.
                    var isSaved = await this._prizeMoneyService.PostPrizeMoneyBankDetails(this.BankDetails);

                    if (isSaved)
                    {
                        ActivityIndicator.CurrentState = Models.Enums.PageState.Success;
                        ActivityIndicator.ShowMessage = true;
                        ActivityIndicator.Message = Localization.Resources.SaveSuccessfullyMsg;
                        // Refreshes the snapshot so that no later load on this page overwrites
                        // what was just saved.
                        this.BankDetailsJson = JsonSerializer.Serialize(this.BankDetails);
                        results = true;
                    }
                    else
                    {
                        ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                        ActivityIndicator.ShowMessage = true;
                        ActivityIndicator.IsTryAgainButtonVisible = false;
                        ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                    }

                }
                else
                {
                    ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                    ActivityIndicator.ShowMessage = true;
                    ActivityIndicator.IsTryAgainButtonVisible = false;
                    ActivityIndicator.Message = Localization.Resources.ValidationFailedMsg;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, for example a null Value or selected item above, report ErrorMsg
                // without a retry button and are logged.
                ActivityIndicator.CurrentState = Models.Enums.PageState.Failed;
                ActivityIndicator.ShowMessage = true;
                ActivityIndicator.IsTryAgainButtonVisible = false;
                ActivityIndicator.Message = Localization.Resources.ErrorMsg;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                ActivityIndicator.IsBusy = false;
            }

            return results;
        }
        #endregion

        #region BankDetailsTab Events
        /// <summary>
        /// Closes the page and announces IsFinancialInfoIncomplete only when OnSave returns true.
        /// On failure the page stays open with OnSave's message.
        /// </summary>
        private async void BankDetailTabSection_SaveSelectedTapped(object sender, EventArgs e)
        {
            if (await OnSave())
            {
                await base.NavigateModallyBackToAsync();
                MessagingCenter.Send(new TripWireActionItem() { TripWireType = TripWireType.IsFinancialInfoIncomplete },
                    "TripWireMessage");


            }

        }

        private async void BankDetailTabSection_CancelSelectedTapped(object sender, EventArgs e)
        {
            await base.NavigateModallyBackToAsync();
        }

        /// <summary>
        /// Opens the contact page through the base page's external-site launcher; the form is left
        /// as it is.
        /// </summary>
        private async void BankDetailTabSection_ContactQuatezoSelectedTapped(object sender, EventArgs e)
        {
            await base.LaunchExternalSite("https://www.playerportal.example/contact/player-relations");
        }

        /// <summary>
        /// Rebuilds the mailing address from BankDetails each time the checkbox changes. When
        /// checked it copies the contact address. When unchecked it restores the stored prize-money
        /// mailing address, not values typed before checking.
        /// </summary>
        private void BankDetailTabSection_OnMailingAddressInfoChanged(object sender, EventArgs e)
        {

            if (this.BankDetailTabSection.SameAsMailingAddress)
            {

                this.BankDetailTabSection.MailingAddress = new AddressInfo();
                this.BankDetailTabSection.MailingAddress.Street1.Value = this.BankDetails.ContactInfo.Street1;
                this.BankDetailTabSection.MailingAddress.Street2.Value = this.BankDetails.ContactInfo.Street2;
                this.BankDetailTabSection.MailingAddress.City.Value = this.BankDetails.ContactInfo.City;
                this.BankDetailTabSection.MailingAddress.State.Value = this.BankDetails.ContactInfo.StateProvince;
                this.BankDetailTabSection.MailingAddress.ZipCode.Value = this.BankDetails.ContactInfo.ZipCode;

                // An empty contact country shows the shared placeholder. Otherwise a new item
                // titled with the country is used.
                this.BankDetailTabSection.MailingAddress.Country.Value = !string.IsNullOrEmpty(this.BankDetails.ContactInfo.Country) ? new QUATEZOCheckMenuItem()
                {
                    Title = this.BankDetails.ContactInfo.Country
                } : SelectACountryItem;


            }
            else
            {
                // A fresh AddressInfo replaces the current one, so edits typed into the old
                // address are dropped.
                this.BankDetailTabSection.MailingAddress = new AddressInfo();
                this.BankDetailTabSection.MailingAddress.Street1.Value = this.BankDetails.FinancialInfo.PrizeMoneyMailingStreet;
                this.BankDetailTabSection.MailingAddress.Street2.Value = this.BankDetails.FinancialInfo.PrizeMoneyMailingStreet2;
                this.BankDetailTabSection.MailingAddress.City.Value = this.BankDetails.FinancialInfo.PrizeMoneyMailingCity;
                this.BankDetailTabSection.MailingAddress.State.Value = this.BankDetails.FinancialInfo.PrizeMoneyMailingState;
                this.BankDetailTabSection.MailingAddress.ZipCode.Value = this.BankDetails.FinancialInfo.PrizeMoneyMailingZip;

                // Falls back to the placeholder when no mailing country is stored.
                this.BankDetailTabSection.MailingAddress.Country.Value = !string.IsNullOrEmpty(this.BankDetails.FinancialInfo.PrizeMoneyMailingCountry) ? new QUATEZOCheckMenuItem()
                {
                    Title = this.BankDetails.FinancialInfo.PrizeMoneyMailingCountry
                } : SelectACountryItem;
            }


        }

        /// <summary>
        /// Same rebuild rule as the mailing address. Checked copies the contact address; unchecked
        /// restores the stored tax-residence address from BankDetails.
        /// </summary>
        private void BankDetailTabSection_OnTaxResidenceAddressInfoChanged(object sender, EventArgs e)
        {

            if (this.BankDetailTabSection.SameAsTaxResidenceAddress)
            {


                this.BankDetailTabSection.TaxResidenceAddress = new AddressInfo();
                this.BankDetailTabSection.TaxResidenceAddress.Street1.Value = this.BankDetails.ContactInfo.Street1;
                this.BankDetailTabSection.TaxResidenceAddress.Street2.Value = this.BankDetails.ContactInfo.Street2;
                this.BankDetailTabSection.TaxResidenceAddress.City.Value = this.BankDetails.ContactInfo.City;
                this.BankDetailTabSection.TaxResidenceAddress.State.Value = this.BankDetails.ContactInfo.StateProvince;
                this.BankDetailTabSection.TaxResidenceAddress.ZipCode.Value = this.BankDetails.ContactInfo.ZipCode;

                // An empty contact country falls back to the shared placeholder item.
                this.BankDetailTabSection.TaxResidenceAddress.Country.Value = !string.IsNullOrEmpty(this.BankDetails.ContactInfo.Country) ? new QUATEZOCheckMenuItem()
                {
                    Title = this.BankDetails.ContactInfo.Country
                } : SelectACountryItem;


            }
            else
            {


                // Replacing the AddressInfo drops any unsaved edits to the tax-residence fields.
                this.BankDetailTabSection.TaxResidenceAddress = new AddressInfo();
                this.BankDetailTabSection.TaxResidenceAddress.Street1.Value = this.BankDetails.FinancialInfo.TaxResidenceStreet;
                this.BankDetailTabSection.TaxResidenceAddress.Street2.Value = this.BankDetails.FinancialInfo.TaxResidenceStreet2;
                this.BankDetailTabSection.TaxResidenceAddress.City.Value = this.BankDetails.FinancialInfo.TaxResidenceCity;
                this.BankDetailTabSection.TaxResidenceAddress.State.Value = this.BankDetails.FinancialInfo.TaxResidenceState;
                this.BankDetailTabSection.TaxResidenceAddress.ZipCode.Value = this.BankDetails.FinancialInfo.TaxResidenceZip;

                // Falls back to the placeholder when no tax-residence country is stored.
                this.BankDetailTabSection.TaxResidenceAddress.Country.Value = !string.IsNullOrEmpty(this.BankDetails.FinancialInfo.TaxResidenceCountry) ? new QUATEZOCheckMenuItem()
                {
                    Title = this.BankDetails.FinancialInfo.TaxResidenceCountry
                } : SelectACountryItem;
            }
        }

        #endregion

        #endregion
    }
}
