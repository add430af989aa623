/*
 * Turns a trip-wire check into navigation and handles small login inputs. ValidateTripWire checks
 * the session's trip wires and returns a status with an optional action. HandleTripWireAction
 * routes that status to the shell, a trip-wire dialog, a fresh login page or an on-page message.
 * When a dialog is shown, the page subscribes to "TripWireMessage". UpdateTripWireAction then
 * unsubscribes, drops the reported trip-wire type from the session and validates again, so dialogs
 * repeat while a failure with an action remains. The other handlers hide error labels as the user
 * types, open an authenticator store page after a copy and record the chosen country code.
 */
namespace TALVENOR.Features.Login
{
    using TALVENOR.Controls;
    using TALVENOR.Features.Config;
    using TALVENOR.Features.Localization;
    using TALVENOR.Features.PingOneMFA;
    using TALVENOR.Features.Shell;
    using TALVENOR.Features.TripWire;
    using TALVENOR.Features.TripWire.Model;
    using TALVENOR.Framework;
    using FFImageLoading.Forms;
    using Microsoft.AppCenter.Analytics;
    using Microsoft.AppCenter.Crashes;
    using Rg.Plugins.Popup.Services;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using System.Windows.Input;

#pragma warning disable CS0618 // Type or member is obsolete
    public partial class LoginPage : ContentBasePage
#pragma warning restore CS0618 // Type or member is obsolete
    {
        private async Task HandleTripWireAction(Tuple<TripWireStatus, TripWireAction> status)
        {
            // Item1 picks the branch and Item2 is the action for the dialog. ValidateTripWire only
            // yields Valid or InValid, so the Exception and InActive branches serve statuses built
            // by other callers.
            switch (status.Item1)
            {
                case TripWireStatus.Valid:
                    App.Current.MainPage = new AppShell();
                    break;
                case TripWireStatus.InValid:
                    if (status.Item2 != null)
                    {
                        // The subscription is made before the popup opens so a message from the
                        // dialog is caught; UpdateTripWireAction removes it, so each dialog is
                        // handled once.
                        MessagingCenter.Subscribe<TripWireActionItem>(this, "TripWireMessage", async (t) =>
                        {
                            await UpdateTripWireAction(t);
                        });
                        await PopupNavigation.Instance.PushAsync(new TripWireDialogPage(status.Item2), true);
                    }
                    else
                    {
                        // With no action to offer, a new login page replaces the current one.
                        App.Current.MainPage = new LoginPage();
                    }
                    break;
                case TripWireStatus.Exception:
                    ActivityStatusGridName.ShowMessage = true;
                    ActivityStatusGridName.IsTryAgainButtonVisible = false;
                    ActivityStatusGridName.Message = Features.Localization.Resources.TripWireException;
                    break;
                // Unlike InValid, this branch sets the on-page message before it opens a dialog or
                // resets the page.
                case TripWireStatus.InActive:
                    ActivityStatusGridName.ShowMessage = true;
                    ActivityStatusGridName.IsTryAgainButtonVisible = false;
                    ActivityStatusGridName.Message = Features.Localization.Resources.InActiveUserMessage;
                    if (status.Item2 != null)
                    {
                        MessagingCenter.Subscribe<TripWireActionItem>(this, "TripWireMessage", async (t) =>
                        {
                            await UpdateTripWireAction(t);
                        });
                        await PopupNavigation.Instance.PushAsync(new TripWireDialogPage(status.Item2), true);
                    }
                    else
                    {
                        App.Current.MainPage = new LoginPage();
                    }
                    break;
            }
        }

        private Tuple<TripWireStatus, TripWireAction> ValidateTripWire()
        {
            // An empty trip-wire list skips all checks and yields Valid with a null action.
            if (App.UserSession.TripWires.Any())
            {
                _tripWService.ValidateTiuDateViaTippService();
                var result = TripWireValidationManager.ValidateAll(App.UserSession);
                // A false Item1 means a trip wire failed, and Item2 carries the action passed on
                // to the dialog.
                if (!result.Item1)
                {
                    return new Tuple<TripWireStatus, TripWireAction>(TripWireStatus.InValid, result.Item2);
                }
            }
            return new Tuple<TripWireStatus, TripWireAction>(TripWireStatus.Valid, null);
        }

        private async Task UpdateTripWireAction(TripWireActionItem actionitem)
        {
            // Unsubscribing first keeps this handler from running twice and lets
            // HandleTripWireAction subscribe again cleanly.
            MessagingCenter.Unsubscribe<TripWireActionItem>(this, "TripWireMessage");
            // If the type is already gone, nothing is removed but validation still runs. For
            // example, with two trip wires, removing the reported one leaves one, so a second
            // dialog may follow.
            if (App.UserSession.TripWires.Contains(actionitem.TripWireType))
            {
                App.UserSession.TripWires.Remove(actionitem.TripWireType);
            }
            var triggeredStatus = ValidateTripWire();
            await HandleTripWireAction(triggeredStatus);
        }

        private async void OnRetryTapped(object sender, EventArgs e)
        {
            // Hiding the message first clears the view before biometric login is tried again.
            ActivityStatusGridName.ShowMessage = false;
            await LoadBioMetricLogin();
        }

        private void OnUserNameTextChanged(object sender, TextChangedEventArgs e)
        {
            UserNameErrorLabel.IsVisible = false;
        }

        private void OnPasswordTextChanged(object sender, TextChangedEventArgs e)
        {
            PasswordErrorLabel.IsVisible = false;
        }

        private void OnOtpEntryChanged(object sender, TextChangedEventArgs e)
        {

            // OTP edits clear the password error label, because no separate OTP label is used
            // here.
            PasswordErrorLabel.IsVisible = false;
        }

        private async void RegisterDeviceTemplate_OnTextCopied(object sender, EventArgs e)
        {

            await DisplayAlert("Success", $"Copied TOTP Secret Key", "OK");
            if (Device.RuntimePlatform == "iOS")
            {
                await Launcher.OpenAsync(AppSettings.AuthenicatorAppStoreUrliOS);

            }
            else
            {
                await Launcher.OpenAsync(AppSettings.AuthenicatorAppStoreUrlAndroid);
            }
        }



        private void RegisterDeviceTemplate_OnCountryilterTapped(object sender, FilterItemArgs e)
        {
            // The key is stored even when empty; the country-code error is cleared only for a
            // non-empty key.
            _selectedCountryCode = e.QUATEZOCheckMenuItem.Key;
            if (!string.IsNullOrEmpty(_selectedCountryCode))
            {
                RegisterDeviceTemplate.ShowCountryCodeErrorMsg = false;
            }
        }
    }

}
