/*
 * Shows a rules menu whose collection view lists two external links and one internal page key. The
 * menu is built once in the constructor, after InitializeComponent has created RulesCollView.
 * Picking an entry clears the selection and passes the item to OnMenuSelectedCommand. Each
 * appearance sends a page-load audit, and the back button runs OnBackPress.
 */
using TALVENOR.Features.Audit;
using TALVENOR.Features.Localization;
using TALVENOR.Framework;
using TALVENOR.Models;
using static TALVENOR.Features.Localization.Resources;
using Enums = TALVENOR.Models.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.More;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RulesPage : MenuContentPage
{
    private List<QUATEZOMenuItem> _quatezoMenuCollection;

    public RulesPage()
	{
		InitializeComponent();

		Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
        {
            IconOverride = (FontImageSource)Application.Current.Resources["BackArrowIconDark"],
			Command = new Command(async () => { await OnBackPress(); })
        });

		_quatezoMenuCollection = new List<QUATEZOMenuItem>();
		// The list must be created first, because InitializeMenu calls Any() on this field.
		InitializeMenu();
    }
    protected override async void OnAppearing()
    {
        base.OnAppearing();

        await PZTelemetryService.SendAuditInfo("Rules", ActionType.PageLoad);
    }

    private async void RulesCollView_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        RulesCollView.SelectedItem = null;  // Un-select this item so navigation to same page will trigger
        // The event args were captured before the selection was cleared, so CurrentSelection still
        // holds the tapped item.
        await OnMenuSelectedCommand(e.CurrentSelection.FirstOrDefault() as QUATEZOMenuItem);
    }

    private void InitializeMenu()
    {
        // A filled list means the menu is already built, so a repeat call keeps the existing
        // items.
        if (_quatezoMenuCollection.Any())
        {
            return;
        }

        var MenuOptions = new List<QUATEZOMenuItem>
        {
            new QUATEZOMenuItem { LaunchImage = Application.Current.Resources["ExternalIconDark"], Title = RulebookText.ToUpper(), LinkType = Enums.QUATEZOLinkType.External, PageNameOrUri = "https://www.rulebook-site.example/en/corporate/rulebook" },
            new QUATEZOMenuItem { LaunchImage = Application.Current.Resources["ExternalIconDark"], Title = ComplianceText.ToUpper(), LinkType = Enums.QUATEZOLinkType.External, PageNameOrUri = "https://www.player-portal.example/rules/compliance" },
            new QUATEZOMenuItem { LaunchImage = Application.Current.Resources["ArrowRightSmallIconDark"], Title = FormsText.ToUpper(), LinkType = Enums.QUATEZOLinkType.Internal, PageNameOrUri = "FormsPageKey" },
        };

        if (App.UserSession.Role == Framework.Authorization.Roles.Alumni)
        {
            // SingleOrDefault throws if two titles match. When none matches, it gives null, and
            // Remove(null) leaves the list unchanged.
            var tippMenu = MenuOptions.SingleOrDefault(m => String.Compare(m.Title, TIPPText, ignoreCase: true) == 0);
            MenuOptions.Remove(tippMenu);
        }

        _quatezoMenuCollection = MenuOptions;
        // The view is bound to the same list that the field holds.
        RulesCollView.ItemsSource = _quatezoMenuCollection;
    }
}
