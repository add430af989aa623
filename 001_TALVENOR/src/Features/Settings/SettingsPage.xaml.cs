/*
 * Shows the settings page with a dark back-arrow button that runs OnBackPress, fills a version
 * label once when built, and records telemetry and a page-load audit each time the page appears.
 */
using System;
using TALVENOR.Features.Audit;
using TALVENOR.Framework;
using Microsoft.AppCenter.Analytics;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TALVENOR.Features.Settings
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SettingsPage : ContentBasePage
	{
		public SettingsPage()
		{
			InitializeComponent();
			// Replaces the shell's default back button so back taps go through OnBackPress.
			Xamarin.Forms.Shell.SetBackButtonBehavior(this, new BackButtonBehavior
			{
				IconOverride = (FontImageSource)Xamarin.Forms.Application.Current.Resources["BackArrowIconDark"],
				Command = new Command(async () =>
				{
					await OnBackPress();
				})
			});
			GetAppVersion();
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			// The telemetry name is set before the audit call is awaited.
			PZTelemetryService.SetName("Settings", "Settings");
			await PZTelemetryService.SendAuditInfo("Settings", ActionType.PageLoad, LogType.Message);
		}

		private void GetAppVersion()
		{
			// Appends the installed app version to the localized prefix text.
			VersionLabel.Text = TALVENOR.Features.Localization.Resources.VersionText + VersionTracking.CurrentVersion;
		}
	}
}
