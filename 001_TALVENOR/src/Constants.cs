/*
 * Shared compile-time values for the app: string keys and section identifiers, event-type codes,
 * preformatted fee labels, date formats, a password pattern, MFA status and device-type strings,
 * and HTML fragments that wrap content in a light or dark styled page. Every member is const, so
 * C# copies each value into any assembly that reads it. A changed value only takes effect in code
 * rebuilt against it. Nothing here holds state or runs logic.
 */
namespace TALVENOR
{
    public static class Constants
    {
        public const string ArticleIDKey = "ArticleIDKey";
        public const string TripWireActionKey = "TripWireActionKey";
        public const string TournamentsCollectionKey = "TournamentsCollectionKey";
        public const string EntryActivityKey = "EntryActivityKey";
        public const string DialogConfigKey = "DialogConfigKey";
        /// <summary>
        /// Its value is "Dialog", not its own name, so a text search for "DialogMessageKey" in data
        /// or resources will not find it.
        /// </summary>
        public const string DialogMessageKey = "Dialog";
        /// <summary>
        /// Event-type codes are text: "250", "500" and "1000" look numeric but "GS" does not, so
        /// parsing all of them as integers fails on the grand-slam code.
        /// </summary>
        public const string EventType_250 = "250";
        public const string EventType_500 = "500";
        public const string EventType_1000 = "1000";
        public const string EventType_GrandSlam = "GS";
        public const string PDFPageTitle = "PDFPageTitle";
        public const string PDFPageSource = "PDFPageSource";
        public const string TeamMemberKey = "TeamMemberKey";
        public const string LaunchImage = "Launch";
        public const string SelectACountry = "SELECT A COUNTRY";
        public const string DeadlineDateKey = "DeadlineDateKey";
        public const string UserWithdrawals = "UserWithdrawals";
        public const string WithdrawalTab = "WithdrawalTab";
        public const string TotalWithdrawalEvents = "TotalWithdrawalEvents";
        public const string WithdrawalDeadlineDate = "WithdrawalDeadlineDate";
        public const string WithdrawalDate = "WithdrawalDate";
        public const string EnteredEvents = "EnteredEvents";
        public const string EntriesTab = "EntriesTab";
        public const string TotalEnteredEvents = "TotalEnteredEvents";
        public const string EntryDeadlineDate = "EntryDeadlineDate";
        public const string EnteredDate = "EnteredDate";
        public const string MatchTypeTab = "MatchTypeTab";
        /// <summary>
        /// Holds the same value as AddEditTeamMember below, so the two strings compare equal.
        /// </summary>
        public const string AddEditTeamMemberMsgKey = "AddEditTeamMember";
        public const string PhotoChangeMsgKey = "MyAccountPhoto";
        public const string QuatezoTournaments = "QUATEZO Tournaments";
        public const string BenefitIdKey = "BenefitIdKey";
        /// <summary>
        /// Holds "Quatezo" in mixed case; C# string equality is case-sensitive, so it is not equal
        /// to the upper-case spelling used in QuatezoTournaments.
        /// </summary>
        public const string QUATEZO = "Quatezo";
        public const string NewsDetailArticle = "NewsDetailArticle";
        public const string CurrentTab = "CurrentTab";

        /// <summary>
        /// Fees are preformatted display strings with a dollar sign, and "$1,250" also has a
        /// thousands comma, so they must be parsed with a currency-aware format before any
        /// arithmetic.
        /// </summary>
        public const string DivisionIPlayerFees = "$1,250";
        public const string DivisionIIPlayerFees = "$300";
        public const string RegisteredPlayerFees = "$250";
        public const string AluminiCoachPlayerFees = "$150";

        public const string ChangePasswordKey = "ChangePassword";
        public const string ChangeBioKey = "ChangeBio";
        public const string ChangeBankInfoKey = "ChangeBankInfo";
        public const string ChangePhotoInfoKey = "ChangePhotoInfo";
        public const string AcceptedTermConditionKey = "AcceptedTermCondition";
        public const string TripWireMessageKey = "TripWireMessage";
        public const string TripWireKey = "TripWireKey";
        public const string TIPPSkipKey = "TIPPSkipKey";
        /// <summary>
        /// Its value is "TripPaymentKey", which differs from the constant's name.
        /// </summary>
        public const string TripHomeBtnKey = "TripPaymentKey";

    /// <summary>
    /// Custom .NET format: two-digit day, the culture's abbreviated month name and a four-digit
    /// year, so day 5 of March gives "05 Mar" followed by the year under an English culture.
    /// </summary>
    public const string DateMonthYearFormat = "dd MMM yyyy";
    /// <summary>
    /// Adds a 12-hour time with no leading zero on the hour and the culture's AM/PM designator;
    /// 14:05:09 renders as "2:05:09 PM" under an English culture.
    /// </summary>
    public const string Receipt12HrFormat = "dd MMM yyyy h:mm:ss tt";
    /// <summary>
    /// The two lookaheads require at least one letter and one digit anywhere. The first character
    /// must be a letter or digit, followed by 7 to 19 characters from letters, digits and
    /// !@#$%^&amp;*()_+, so total length is 8 to 20. "abc12345" passes; "abcdefgh" fails with no
    /// digit, "!abc1234" fails by starting with a symbol, and "abc1234" fails at 7 characters.
    /// </summary>
    public const string PasswordRegularEx = @"^(?=.*[a-zA-Z])(?=.*\d)[A-Za-z\d][A-Za-z\d!@#$%^&*()_+]{7,19}$";
    public const string PZEmailAddress = "members@support.playerportal.example";
    public const string PzWebsite = "https://www.playerportal.example";
    public const string Singles = "Singles";
    public const string Doubles = "Doubles";
    public const string DoublesOnSite = "DoublesOnSite";
    public const string UnitedCup = "UnitedCup";
    public const string Acceptance = "Acceptance";

        public const string EntryActivity = "EntryActivity";

        public const string AddEditTeamMember = "AddEditTeamMember";

        public const string AppHealth = "AppHealth";
        
        public const string ResourceDetail = "ResourceDetail";

        public const string Resource = "Resource";
        public const string Benefits = "Benefits";

        public const string AllBenefits = "AllBenefits";
        public const string BenefitDetails = "BenefitDetails";

        public const string EntriesMenu = "EntriesMenu";
        public const string Entries = "Entries";
        public const string EntriesConfirmation = "EntriesConfirmation";
        public const string EntriesReceipt = "EntriesReceipt";

        public const string Forms = "Forms";

        public const string Home = "Home";

        public const string ArticleDetails = "ArticleDetails";
        public const string Login = "Login";
        public const string More = "More";
        public const string News = "News";
        public const string Rankings = "Rankings";
        public const string Rules = "Rules";
        public const string FindPartner = "FindPartner";
        public const string ResetPassword = "ResetPassword";
        public const string PlayerSearch = "PlayerSearch";
        public const string PreliminaryList = "PreliminaryList";
        public const string Profile = "Profile";
        public const string PrizeMoney = "PrizeMoney";
        public const string Photo = "Photo";
        public const string MyAccount = "MyAccount";
        public const string BIO = "BIO";
        public const string Social = "Social";
        public const string Password = "Password";
        public const string Receipts = "Receipts";
        public const string Taxes = "Taxes";
        public const string BankDetails = "BankDetails";
        public const string Contact = "Contact";
        public const string ProtectedRanking = "ProtectedRanking";
        public const string Settings = "Settings";
        public const string TournamentGroupSearch = "TournamentGroupSearch";
        public const string TournamentSearch = "TournamentSearch";
        public const string Tournament = "Tournament";
        public const string Calendar = "Calendar";
        /// <summary>
        /// Unlike its name, the value contains a hyphen: "Cut-Offs".
        /// </summary>
        public const string CutOffs = "Cut-Offs";
        public const string DetailSheet = "DetailSheet";
        public const string Hotel = "Hotel";
        public const string Visa = "Visa";
        public const string Trasnportation = "Trasnportation";
        public const string WithdrawalConfirmation = "WithdrawalConfirmation";
        public const string Withdrawal = "Withdrawal";
        public const string WithdrawalReceipt = "WithdrawalReceipt";

        public const string Contacts = "Contacts";
        public const string PlayerAndMemberServices = "PlayerAndMemberServices";
        public const string MedicalService = "MedicalService";
        public const string CouncilAndBoard = "CouncilAndBoard";
        public const string Directories = "Directories";
        public const string FAQs = "FAQs";
        public const string TripWire = "TripWire";
        public const string TripWireDialog = "TripWireDialog";

        public const string TripWireTiuPublicKey = "";
        public const string TripWireTiuSecretKey = "YOUR_TRIPWIRE_SECRET_KEY";

        public const int SmallWidthResolution = 768;
        public const int SmallHeightResolution = 1280;

        // MFA Details
        public const string MFA = "MFA";
        public const string MFAViewDevice = "MFAViewDevice";
        public const string MFARegisterDevice = "MFARegisterDevice";
        public const string MFADeleteDevice = "MFADeleteDevice";
        /// <summary>
        /// Upper-case status and device-type strings; C# string equality is ordinal and
        /// case-sensitive, so "active" does not equal StatusActive.
        /// </summary>
        public const string StatusActive = "ACTIVE";
        public const string DeviceTypeSMS = "SMS";    
        public const string DeviceTypeTOTP = "TOTP";
        /// <summary>
        /// Outcome labels that, like the MFA values above, only match with the same casing.
        /// </summary>
        public const string LoginSuccess = "Success";
        public const string LoginFailure = "Failure";
        public const int MFAValidationDaysLimit = 6;
        /// <summary>
        /// Opening half of a full HTML page. It declares a MyFont face loaded from a font file at a
        /// relative Fonts path, which a web view resolves against its base URL. It then sets
        /// #051224 text on a #FFFFFF background and opens body. The concatenated literals form one
        /// compile-time constant.
        /// </summary>
        public const string LightHtmlStartStyleTag = "<html><head><style type=\"text/css\">@font-face {" +
                                    "font-family: MyFont;" +
                                    "src: url(\"Fonts/Roboto-Regular.ttf\")" +
                                    "}" +
                                    "body {" +
                                    "font-family: MyFont;" +
                                    "color: #051224; background-color: #FFFFFF;" +
                                    "}" +
                                    "</style></head><body>";

        /// <summary>
        /// Dark variant, identical except that the text and background colours are swapped, so a
        /// font or style change to one start tag must be repeated in the other to keep both themes
        /// alike.
        /// </summary>
        public const string DarkHtmlStartStyleTag = "<html><head><style type=\"text/css\">@font-face {" +
                                   "font-family: MyFont;" +
                                   "src: url(\"Fonts/Roboto-Regular.ttf\")" +
                                   "}" +
                                   "body {" +
                                   "font-family: MyFont;" +
                                   "color: #FFFFFF; background-color: #051224;" +
                                   "}" +
                                   "</style></head><body>";
        /// <summary>
        /// Closes what either start tag opens; LightHtmlStartStyleTag + "&lt;p&gt;Hi&lt;/p&gt;" +
        /// htmlEndStyleTag forms a complete page.
        /// </summary>
        public const string htmlEndStyleTag = "</body></html>";
    }
}
