/*
 * Shows a list of benefits fetched from the benefits service and opens a detail page when one is
 * tapped. The constructor starts the first load through InitializeMenu. Pull-to-refresh reuses
 * that same method. The loaded list is cached in a field, so InitializeMenu only calls the service
 * again while a refresh is in progress. Empty results and failures are reported through the
 * activity status grid's message instead of the list.
 */
using TALVENOR.Controls;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Benefits.Models;
using TALVENOR.Features.Benefits.Service;
using TALVENOR.Features.Benefits.Template;
using TALVENOR.Features.Localization;
using TALVENOR.Framework;
using TALVENOR.Models.Enums;
using TALVENOR.Templates.NavBars;
using TALVENOR.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Benefits
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AllBenefitsPage : MenuContentPage
    {
        /// <summary>
        /// Resolved once from the service locator in the constructor and used for every load.
        /// </summary>
        private readonly IAllBenefitsService _allBenefitsService;
        /// <summary>
        /// Stays null until a non-empty response arrives; after that, InitializeMenu refetches only
        /// while RefreshViewName.IsRefreshing is true.
        /// </summary>
        private List<AllBenefit> _allBenefitslist;

        public AllBenefitsPage()
        {
            InitializeComponent();
            Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
            {
                IconOverride = Xamarin.Forms.Application.Current.Resources["BackArrowIconDark"] as FontImageSource,
                Command = new Command(async () => await OnBackPress())
            });
            _allBenefitsService = ServiceLocator.Instance.Resolve<IAllBenefitsService>();
            // InitializeMenu is async void, so the constructor returns before the service call
            // completes.
            InitializeMenu();

        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            await PZTelemetryService.SendAuditInfo("AllBenefits", ActionType.PageLoad, LogType.Message);
        }

        private async void BenefitsCollView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var view = sender as CollectionView; // sender is an object of a CollectionView class
            // Clearing the selection lets the same benefit be tapped again; the change event this
            // raises has an empty selection, which the null check below skips.
            view.SelectedItem = null; // Unselect the item

            //Get the selected benefit
            AllBenefit benefit = e.CurrentSelection.FirstOrDefault() as AllBenefit;

            if (benefit != null)
            {
                await NavigateToAsync(new BenefitDetailsPage(benefit.Id));
            }
        }

        /// <summary>
        /// Loads the list of all benefits into the page.
        /// </summary>
        private async void  InitializeMenu()
        {
            try
            {
                // During pull-to-refresh the RefreshView shows its own spinner, so the busy
                // overlay is used only for the initial load.
                if (!RefreshViewName.IsRefreshing) { ActivityStatusGridName.IsBusy = true; }
                if (_allBenefitslist == null || RefreshViewName.IsRefreshing)
                {
                    var response = await _allBenefitsService.GetAllBenefitList();
                    if (response != null && response.AllBenefitsList != null && response.AllBenefitsList.Any())
                    {
                        _allBenefitslist = response.AllBenefitsList;
                        BenefitsCollView.ItemsSource = _allBenefitslist;
                        ActivityStatusGridName.ShowMessage = false;
                    }
                    else
                    {
                        // On a null or empty response the previous list, if any, stays as
                        // ItemsSource under the message.
                        ActivityStatusGridName.ShowMessage = true;
                        ActivityStatusGridName.MessageType = MessageTypes.InformationMsg;
                        ActivityStatusGridName.Message = TALVENOR.Features.Localization.Resources.EmptyMsg;
                    }
                }

            }
            catch (Exception ex)
            {
                ActivityStatusGridName.ShowMessage = true;
                ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
                ActivityStatusGridName.Message = TALVENOR.Features.Localization.Resources.ErrorMessage;
                PZTelemetryService.TrackException(ex);
            }
            finally
            {
                // Runs after success, empty result or exception alike, so the overlay never stays
                // on.
                ActivityStatusGridName.IsBusy = false;
            }
        }

        public void OnRefreshing(object sender, EventArgs e)
        {
            RefreshViewName.IsRefreshing = true;
            // InitializeMenu runs synchronously up to its first await, so it reads IsRefreshing
            // while still true; the next line runs while the service call is pending, not after it
            // finishes.
            InitializeMenu();
            RefreshViewName.IsRefreshing = false;
        }
    }
}
