/*
 * Shows the forms returned by the forms service as a list of external-link menu items, with a busy
 * indicator and a message area for empty or failed loads. Data is fetched when the page first
 * appears and again on pull-to-refresh. The cached menu collection decides whether a later
 * appearance fetches again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TALVENOR.Features.Audit;
using TALVENOR.Features.Forms.Models;
using TALVENOR.Features.Forms.Service;
using TALVENOR.Features.Localization;
using TALVENOR.Framework;
using TALVENOR.Models;
using TALVENOR.Models.Enums;
using TALVENOR.Templates.NavBars;
using TALVENOR.Utils;
using Xamarin.Forms;

namespace TALVENOR.Features.Forms
{
  public partial class FormsPage : MenuContentPage
  {
    private readonly IFormsService formsService;

    private List<QUATEZOMenuItem> _quatezoMenuCollection;
    private List<FormsItem> _formsPageItems;

    public FormsPage()
    {
      InitializeComponent();

      Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
      {
        IconOverride = Application.Current.Resources["BackArrowIconDark"] as FontImageSource,
        Command = new Command(async () => await OnBackPress())
      });

      formsService = ServiceLocator.Instance.Resolve<IFormsService>();

      // Starting empty makes the first OnAppearing fetch from the service.
      _quatezoMenuCollection = new List<QUATEZOMenuItem>();                                                   
    }

    private async void FormsCollView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Clearing the selection lets the same item be tapped again.
      FormsCollView.SelectedItem = null;
      await OnMenuSelectedCommand(e.CurrentSelection.FirstOrDefault() as QUATEZOMenuItem);
    }


    protected override async void OnAppearing()
    {
      base.OnAppearing();

      ActivityStatusGridName.IsBusy = true;
      await LoadFormsData();
      ActivityStatusGridName.IsBusy = false;

      //Audit
      PZTelemetryService.SetName("Forms", "Forms");
      await PZTelemetryService.SendAuditInfo("Forms", ActionType.PageLoad, LogType.Message, 0);

    }

    private async Task LoadFormsData()
    {
      try
      {
        // A fetch happens only with no menu yet or during a pull-to-refresh, so returning to the
        // page reuses the list while refreshing always reloads.
        if (!_quatezoMenuCollection.Any() || RefreshViewName.IsRefreshing)
        {
          var formsResponse = await formsService.GetFormsList();
          // A null response and an empty list both show the empty message and leave any existing
          // menu unchanged.
          if (formsResponse?.FormsItems != null && formsResponse.FormsItems.Any())
          {
            _formsPageItems = formsResponse.FormsItems;

            InitializeMenu();
            ActivityStatusGridName.ShowMessage = false;
          }
          else
          {
            ActivityStatusGridName.ShowMessage = true;
            ActivityStatusGridName.MessageType = MessageTypes.InformationMsg;
            ActivityStatusGridName.Message = TALVENOR.Features.Localization.Resources.EmptyMsg;
          }
        }
      }
      catch (Exception e)
      {
        // Failures are shown and sent to telemetry instead of escaping to the async void callers.
        ActivityStatusGridName.ShowMessage = true;
        ActivityStatusGridName.MessageType = MessageTypes.ErrorMsg;
        ActivityStatusGridName.Message = TALVENOR.Features.Localization.Resources.ErrorMessage;
        PZTelemetryService.TrackException(e);
      }
    }

    private void InitializeMenu()
    {
      var formsMenu = new List<QUATEZOMenuItem>();

      // Each form becomes one external menu item, in service order, with its page URL as the link
      // target.
      _formsPageItems.ForEach(item =>
      {
        var menuItem = new QUATEZOMenuItem
        {
          LaunchImage = Application.Current.Resources["ExternalIconDark"],
          Title = item.Title,
          LinkType = QUATEZOLinkType.External,
          PageNameOrUri = item.FormPageUrl
        };

        formsMenu.Add(menuItem);
      });

      _quatezoMenuCollection = formsMenu;
      FormsCollView.ItemsSource = _quatezoMenuCollection;
    }

    public async void OnRefreshing(object sender, EventArgs e)
    {
      // This is set before loading so the check in LoadFormsData sees a refresh in progress and
      // fetches again.
      RefreshViewName.IsRefreshing = true;
      await LoadFormsData();
      RefreshViewName.IsRefreshing = false;
    }
  }
}
