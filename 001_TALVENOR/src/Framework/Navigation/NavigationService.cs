/*
 * Defines the string keys that name the app's pages; MenuContentPage switches on these values to
 * choose which page a menu item opens.
 */
namespace TALVENOR.Framework.Navigation
{
    /// <summary>
    /// Keys are compared as plain strings, so each value must stay distinct; two equal keys both
    /// used as case labels in GetPage will not compile.
    /// </summary>
    public class NavigationService
    {
        /// <summary>
        /// Keys with no case in MenuContentPage.GetPage, such as this one, open SettingsPage when
        /// used as an internal menu link.
        /// </summary>
        public const string HomePageKey = "HomePageKey";

        public const string EntriesMenuPageKey = "EntriesMenuPageKey";

        public const string LoginPageKey = "LoginPageKey";

        public const string EntriesPageKey = "EntriesPageKey";

        public const string ProfilePageKey = "ProfilePageKey";

        public const string TournamentsPageKey = "TournamentsPageKey";

        public const string ResetPasswordPageKey = "ResetPasswordPageKey";

        public const string TripWireDialogPageKey = "TripWireDialogPageKey";

        public const string MorePageKey = "MorePageKey";

        public const string RulesPageKey = "RulesPageKey";

        public const string PlayerSearchPageKey = "PlayerSearchPageKey";

        public const string ArticleDetailsPageKey = "ArticleDetailsPageKey";

        public const string EntryConfirmPageKey = "EntryConfirmPageKey";

        public const string EntryReceiptPageKey = "EntryReceiptPageKey";

        /// <summary>
        /// Every key from here through ProtectedRankingPageKey has its own case in GetPage, except
        /// the withdrawal confirm and receipt keys.
        /// </summary>
        public const string AcceptancePageKey = "AcceptancePageKey";

        public const string PreliminaryListPageKey = "PreliminaryListPageKey";

        public const string EntryActivitiesPageKey = "EntryActivitiesPageKey";

        public const string WithdrawalPageKey = "WithdrawalPageKey";

        public const string WithdrawalConfirmPageKey = "WithdrawalConfirmPageKey";

        public const string WithdrawalReceiptPageKey = "WithdrawalReceiptPageKey";

        public const string FindPartnerPageKey = "FindPartnerPageKey";

        public const string ProtectedRankingPageKey = "ProtectedRankingPageKey";

        public const string TournamentSearchPageKey = "TournamentSearchPageKey";

        public const string TournamentGroupSearchPageKey = "TournamentGroupSearchPageKey";

        public const string AddEditTeamPageKey = "AddEditTeamPageKey";

        public const string ProfilePrizeMoneyPageKey = "ProfilePrizeMoneyPageKey";

        public const string ProfileMyAccountPageKey = "ProfileMyAccountPageKey";

        public const string DialogPageKey = "DialogPageKey";

        public const string FormsPageKey = "FormsPageKey";

        public const string BenefitsPageKey = "BenefitsPageKey";

        public const string AllBenefitsPageKey = "AllBenefitsPageKey";

        public const string BenefitDetailsPageKey = "BenefitDetailsPageKey";

        public const string ContactsPageKey = "ContactsPageKey";

        public const string NewsPageKey = "NewsPageKey";

        /// <summary>
        /// The value is "TripWireAccountPageKey", not the field's name, so any data holding raw key
        /// strings must match that value.
        /// </summary>
        public const string TripWirePageKey = "TripWireAccountPageKey";

        /// <summary>
        /// No case in GetPage names this key, yet it still opens SettingsPage there through the
        /// default branch.
        /// </summary>
        public const string SettingsPageKey = "SettingsPageKey";

        public const string RankingsPageKey = "RankingsPageKey";

        public const string ResourceMenuPageKey = "ResourceMenuPageKey";

        public const string ResourceDetailPageKey = "ResourceDetailPageKey";
    }
}
