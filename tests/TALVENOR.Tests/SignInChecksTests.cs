/*
 * Signs in as seeded users whose stored records carry trip wires, roles or TIU data, and checks
 * where the app lands: a trip-wire dialog, Home, or back on the sign-in page with a message. It
 * also covers biometric sign-in, the forgotten-password e-mail, and resume after the app was sent
 * to the background. Expected texts come from the localized Resources through the alias R, often
 * upper-cased as the buttons show them. The last two tests call
 * TripWireValidationManager.ValidateAll directly. The first item of its result says whether the
 * user passes, and the second describes the dialog's message and actions.
 */
using TALVENOR.Features.Config;
using TALVENOR.Features.Login;
using TALVENOR.Features.TripWire;
using TALVENOR.Features.TripWire.Model;
using TALVENOR.Framework.Authorization;
using Xunit;
using R = TALVENOR.Features.Localization.Resources;

namespace TALVENOR.Tests
{
    /// <summary>The checks around sign-in: compliance (trip wires), TIPP/TIU, biometrics, forgotten password, idle sign-out.</summary>
    public class SignInChecksTests : AppTest
    {
        /// <summary>
        /// Only taps SIGN IN and waits for nothing, so each test chooses what to wait on next.
        /// </summary>
        void SignInTo(string userName)
        {
            Start();
            Phone.Type("Username", userName);
            Phone.Type("Password", Password);
            Phone.Tap("SIGN IN");
        }

        [Fact]
        public void BlockingTripWireShowsItsDialogWhoseActionOpensTheFixPage()
        {
            SignInTo("pwd.change");
            Phone.WaitFor(R.ChnagePasswordMsg);
            Phone.Tap(R.ChangePasswordText.ToUpper());
            // The fix page's title matches the dialog's upper-cased change-password button text.
            Assert.Equal(R.ChangePasswordText.ToUpper(), Phone.WaitForPage<TripWirePage>().Title);
        }

        [Fact]
        public void SkippingATripWireInItsGracePeriodLetsTheUserOn()
        {
            SignInTo("dues.grace");
            Phone.Tap(R.SkipBtnTxt.ToUpper());
            Phone.WaitForPage<Features.Home.HomePage>();
        }

        [Fact]
        public void AgreeingToTheTermsIsRecordedAndLetsTheUserOn()
        {
            SignInTo("tc.required");
            Phone.Tap(R.IAgreeBtnText.ToUpper());
            Phone.WaitForPage<Features.Home.HomePage>();
            // Agreeing empties the stored trip wires of that user.
            Assert.Empty(State.User("tc.required")["tripwires"].AsArray());
        }

        /// <summary>
        /// A null role keeps the seeded role. A null dialogMessage means no dialog is expected, and
        /// a null pageMessage means no message is awaited on the sign-in page. Messages are given
        /// as resource keys and looked up through ResourceManager.
        /// </summary>
        [Theory]
        [InlineData("locked", null, "TripWireAccountLockedMessage", null)]
        [InlineData("inactive", null, "TripWireInActiveAccountMessage", null)]
        [InlineData("player", "Official", "TripWireInActiveAccountMessage", "InActiveUserMessage")]
        [InlineData("player", "NoSuchRole", null, "TripWireException")]
        public void LockedInactiveOrUncheckableAccountStaysOnSignInWithItsMessage(string userName, string role, string dialogMessage, string pageMessage)
        {
            if (role != null) State.User(userName)["role"] = role;
            SignInTo(userName);
            if (dialogMessage != null)
            {
                Phone.WaitFor(R.ResourceManager.GetString(dialogMessage));
                // The dialog is left through its send-email button, after which the sign-in page
                // must be shown.
                Phone.Tap(R.SendEmailBtnText);
            }
            Phone.WaitForPage<LoginPage>();
            if (pageMessage != null) Phone.WaitFor(R.ResourceManager.GetString(pageMessage));
        }

        [Fact]
        public void TippThatTheTiuReportsDoneNoLongerBlocksAndTheServerKeepsTheDate()
        {
            SignInTo("tipp.done");
            Phone.WaitForPage<Features.Home.HomePage>();
            var user = State.User("tipp.done");
            // The stored TIU date must equal State.Today minus five days, plus two years.
            Assert.Equal(State.Today.AddDays(-5).AddYears(2), DateTime.Parse((string)user["tiuDate"]));
            Assert.Empty(user["tripwires"].AsArray());
        }

        [Fact]
        public void TippWithoutACompletionAtTheTiuStaysBlockedUnlessARegistrationDateStandsIn()
        {
            SignInTo("tipp.due");
            Phone.WaitFor(R.TIPPAfterGracePreiodMsg);
            Phone.Tap(R.LaunchBtnText.ToUpper());
            // Launching from the blocking TIPP dialog returns to the sign-in page rather than
            // going on.
            Phone.WaitForPage<LoginPage>();

            // A registration date 30 days back lets the second sign-in reach Home.
            State.User("tipp.due")["tiu"]["dateRegisteredInDays"] = -30;
            SignInTo("tipp.due");
            Phone.WaitForPage<Features.Home.HomePage>();
        }

        [Fact]
        public void BiometricSignInOnASecondStartReusesTheStoredCredentials()
        {
            Start();
            Phone.Type("Username", "player");
            Phone.Type("Password", Password);
            Phone.Tap(R.SignInTouchIdBtnText);
            // OK answers the biometric prompt on the first, typed sign-in.
            Phone.Answer("OK");
            Phone.WaitForPage<Features.Home.HomePage>();

            // Restarts the app. Answering the biometric prompt alone must reach Home, without
            // typing.
            Phone.Start();
            Phone.Answer("OK");
            Phone.WaitForPage<Features.Home.HomePage>();
        }

        [Fact]
        public void ResetPasswordSendsTheEmailForAKnownUserOnly()
        {
            Start();
            Phone.Tap(R.ForgotPasswordButtonText);
            Phone.Type("Username", "player");
            Phone.Tap(R.SendEmailBtnText);
            Phone.WaitFor(R.ResetPasswordEmailSentMsg);
            Phone.Type("Username", "nobody");
            Phone.Tap(R.SendEmailBtnText);
            Phone.WaitFor(R.ResetPasswordErrorMsg);
            // Tapping outside dismisses the reset view back to the sign-in page.
            Phone.TapOutside();
            Phone.WaitForPage<LoginPage>();
        }

        [Fact]
        public void ResumeRechecksHealthAndSignsOutOnlyPastTheIdleTime()
        {
            SignIn();
            // With the maintenance flag on, resuming leads to the app health page. Turning it off
            // and resuming again leads back to Home.
            State.Settings["maintenance"]["status"] = true;
            Phone.Sleep();
            Phone.Resume();
            Phone.WaitForPage<Features.AppHealth.AppHealthPage>();
            State.Settings["maintenance"]["status"] = false;
            Phone.Sleep();
            Phone.Resume();
            Phone.WaitForPage<Features.Home.HomePage>();

            Phone.Sleep();
            // The stored backgrounded time is a string, set here to one second before now. The
            // resume that follows must sign the user out and clear the session.
            AppConfigStore.BackgroundedTime = DateTime.Now.AddSeconds(-1).ToString();
            Phone.Resume();
            Phone.WaitForPage<LoginPage>();
            Assert.Null(App.UserSession);
        }

        [Fact]
        public void ValidationPutsTheStricterTripWireFirstAndOffersSkipOnlyInTheGracePeriod()
        {
            (bool passed, TripWireAction action) Check(Roles role, params TripWireType[] wires)
            {
                // The expiration date is fixed so the physical-exam message can be compared with
                // its dd MMM yyyy text.
                var r = TripWireValidationManager.ValidateAll(new SessionInfo { Role = role, TripWires = wires.ToList(), PlayerPhysicalExpirationDate = new DateTime(2030, 1, 2) });
                return (r.Item1, r.Item2);
            }

            var both = Check(Roles.DivisionIPlayer, TripWireType.IsAccountLocked, TripWireType.IsAccountInactive);
            // With the account both locked and inactive, the inactive message is the one shown.
            Assert.Equal(R.TripWireInActiveAccountMessage, both.action.MessageId);

            var dues = Check(Roles.DivisionIIPlayer, TripWireType.IsDuesPaymentDuringGracePeriod, TripWireType.IsDuesPaymentAfterGracePeriod);
            // Dues after the grace period win over dues during it. The message is formatted with
            // the role name and amount, and no second action is offered.
            Assert.Equal(string.Format(R.TripWirePaymentDueAfterGracePeriodMessage, "Division II Player", "$300"), dues.action.MessageId);
            Assert.False(dues.action.Action2.IsActionNeeded);
            var duesGrace = Check(Roles.DivisionIIPlayer, TripWireType.IsDuesPaymentDuringGracePeriod);
            // The grace-period dues dialog has action ids 1 and 2.
            Assert.Equal((1, 2), (duesGrace.action.Action1.ActionId, duesGrace.action.Action2.ActionId));

            var tipp = Check(Roles.RegisteredPlayer, TripWireType.IsTippDueDuringGracePeriod);
            // During the grace period TIPP offers a second action, and after it TIPP does not.
            Assert.True(tipp.action.Action2.IsActionNeeded);
            Assert.False(Check(Roles.RegisteredPlayer, TripWireType.IsTippDueAfterGracePeriod).action.Action2.IsActionNeeded);

            var physical = Check(Roles.DivisionIPlayer, TripWireType.IsMandatoryPhysicalDuringGracePeriod);
            Assert.Equal(string.Format(R.MandatoryPhysicalMsg, new DateTime(2030, 1, 2).ToString("dd MMM yyyy")), physical.action.MessageId);
            Assert.Equal(TripWireType.IsMandatoryPhysicalAfterGracePeriod,
                Check(Roles.DivisionIPlayer, TripWireType.IsMandatoryPhysicalAfterGracePeriod).action.Action1.TripWireType);
        }

        [Fact]
        public void TripWiresThatDoNotApplyToTheRolePassAndNoWiresPass()
        {
            // An empty wire list passes, as do wires that do not apply to the role, while a
            // missing headshot blocks staff.
            Assert.True(TripWireValidationManager.ValidateAll(new SessionInfo { Role = Roles.DivisionIPlayer, TripWires = new() }).Item1);
            Assert.True(TripWireValidationManager.ValidateAll(new SessionInfo { Role = Roles.QUATEZOStaff, TripWires = new() { TripWireType.IsDuesPaymentAfterGracePeriod } }).Item1);
            Assert.True(TripWireValidationManager.ValidateAll(new SessionInfo { Role = Roles.QUATEZOCoach, TripWires = new() { TripWireType.IsTippDueAfterGracePeriod, TripWireType.IsMandatoryPhysicalDuringGracePeriod } }).Item1);
            Assert.False(TripWireValidationManager.ValidateAll(new SessionInfo { Role = Roles.QUATEZOStaff, TripWires = new() { TripWireType.IsHeadshotMissing } }).Item1);
            // A wire that does not apply to the role leaves the later checks in force.
            Assert.False(TripWireValidationManager.ValidateAll(new SessionInfo { Role = Roles.QUATEZOStaff, TripWires = new() { TripWireType.IsDuesPaymentAfterGracePeriod, TripWireType.IsHeadshotMissing } }).Item1);
        }
    }
}
