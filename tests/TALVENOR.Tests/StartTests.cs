/*
 * Drives the app's first screens through the shared Phone and State of AppTest: the health check
 * page, the sign-in form and its field errors. Each test sets server state or builds a page, then
 * waits for text on the rendered screen and checks the type of the current page. The validation
 * tests also check that State.Tokens stays empty while the form is refused.
 */
using TALVENOR.Features.AppHealth;
using TALVENOR.Features.Login;
using Xunit;

namespace TALVENOR.Tests
{
    public class StartTests : AppTest
    {
        [Fact]
        public void HealthCheckShowsMaintenanceElseMovesOnToSignIn()
        {
            // The maintenance flag sits in the server settings, so it has to be set before
            // Phone.Start triggers the health check.
            State.Settings["maintenance"]["status"] = true;
            Phone.Start();
            Phone.WaitFor("Under Maintenance");
            Assert.Contains("The app is under maintenance.", Phone.Settle());
            Assert.IsType<AppHealthPage>(Phone.Current);

            // With the flag turned off, calling Start again covers the second half of the test:
            // the same health check now lets the app go on.
            State.Settings["maintenance"]["status"] = false;
            Start();
        }

        [Fact]
        public void SignInReachesTheHomeTab()
        {
            SignIn();
            Assert.Contains("*Home", Phone.Screen);
        }

        [Fact]
        public void WrongPasswordShowsTheWrongCredentialsMessage()
        {
            Start();
            Phone.Type("Username", "player");
            Phone.Type("Password", "Wrong@123");
            Phone.Tap("SIGN IN");
            Phone.WaitFor("The username or password is incorrect.");
            // Staying on LoginPage shows that a refused sign-in does not navigate away.
            Assert.IsType<LoginPage>(Phone.Current);
        }

        [Fact]
        public void EmptyUserNameShowsItsFieldError()
        {
            Start();
            Phone.Type("Password", Password);
            Phone.Tap("SIGN IN");
            Phone.WaitFor("Please enter your username.");
            Phone.Type("Username", "player");
            // Typing into the field removes its error without another tap on SIGN IN.
            Assert.DoesNotContain("Please enter your username.", Phone.Screen);
            Assert.Empty(State.Tokens);
        }

        // The password is checked on the phone (empty, then the allowed characters and length) before any request.
        [Fact]
        public void PasswordFieldIsCheckedBeforeSigningIn()
        {
            Start();
            Phone.Type("Username", "player");
            Phone.Tap("SIGN IN");
            Phone.WaitFor("Please enter your password.");
            // "Player 123" is 10 characters long, inside the 7 to 20 range, so the error after the
            // next tap comes from the character check, not from the length check.
            Phone.Type("Password", "Player 123");
            Assert.DoesNotContain("Please enter your password.", Phone.Screen);
            Phone.Tap("SIGN IN");
            Phone.WaitFor("Password must be 7 to 20 characters");
            Assert.Empty(State.Tokens);
        }

        // The update flags come only from the code that creates the page (the server's answer doesn't set them).
        [Fact]
        public void ForcedUpdateBlocksAndOptionalUpdateIsOfferedOncePerVersion()
        {
            Start();
            // Setting MainPage inside Phone.Run builds the page straight from these flags, with
            // null as its first argument.
            Phone.Run(() => Phone.App.MainPage = new AppHealthPage(null, new AppHealthStatus { IsForcedUpdate = true }));
            Phone.WaitFor("no longer supported");
            var screen = Phone.Settle();
            Assert.Contains("button \"Update\"", screen);
            Assert.DoesNotContain("button \"Continue\"", screen);
            Assert.IsType<AppHealthPage>(Phone.Current);

            Phone.Run(() => Phone.App.MainPage = new AppHealthPage(null, new AppHealthStatus { IsUpdateForApp = true }));
            Phone.WaitFor("A new version of the app is available.");
            Phone.Tap("Continue");
            Phone.WaitForPage<LoginPage>();
            // A second optional-update page goes straight on to LoginPage because the offer was
            // already accepted once for this version.
            Phone.Run(() => Phone.App.MainPage = new AppHealthPage(null, new AppHealthStatus { IsUpdateForApp = true }));
            Phone.WaitForPage<LoginPage>();
        }
    }
}
