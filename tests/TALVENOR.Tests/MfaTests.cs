/*
 * Tests two-step verification at sign-in and on the profile's MFA page against the server's
 * per-user MFA state. SignInUntil stops on the first MFA screen instead of Home. SMS codes are
 * read back from the OTP the server stored for the user. Authenticator codes are computed locally
 * by Totp from the device secret, so the test and the server must fall in the same 30-second step.
 * Wrong codes are made by picking, from two fixed strings, the one that differs from the right
 * code, so a bad guess can never match by chance.
 */
using System.Buffers.Binary;
using System.Security.Cryptography;
using TALVENOR.Features.Home;
using TALVENOR.Features.PingOneMFA.Template;
using Xamarin.Forms;
using Xunit;

namespace TALVENOR.Tests
{
    /// <summary>MFA at sign-in (SMS code, authenticator code, enrolment) and the MFA page (view, register, delete).</summary>
    public class MfaTests : AppTest
    {
        void SignInUntil(string userName, string text)
        {
            // Unlike SignIn, this waits for the given text, so a test can continue on whichever
            // MFA screen appears.
            Start();
            Phone.Type("Username", userName);
            Phone.Type("Password", Password);
            Phone.Tap("SIGN IN");
            Phone.WaitFor(text);
        }

        /// <summary>The last SMS code the server sent to the user.</summary>
        string SmsCode(string userName) => (string)State.User(userName)["otp"]["code"];

        /// <summary>The current RFC 6238 code (HMAC-SHA1, 30 s, 6 digits) of a base32 secret.</summary>
        static string Totp(string secret)
        {
            // Decodes base32: each character adds 5 bits to the buffer, and whenever 8 or more are
            // pending the top byte is emitted. A character outside the upper-case alphabet, such
            // as '=' padding, gives IndexOf -1 and breaks the key.
            var key = new List<byte>();
            int buffer = 0, bits = 0;
            foreach (var c in secret)
            {
                buffer = buffer << 5 | "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567".IndexOf(c);
                if ((bits += 5) >= 8) key.Add((byte)(buffer >> (bits -= 8)));
            }
            var counter = new byte[8];
            // The counter is the Unix time in seconds divided by 30, written as 8 big-endian
            // bytes. For example, 95 s gives step 3.
            BinaryPrimitives.WriteInt64BigEndian(counter, DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 30);
            var hash = HMACSHA1.HashData(key.ToArray(), counter);
            // The low 4 bits of the last hash byte pick an offset from 0 to 15. Four bytes from
            // there are read big-endian, the sign bit is cleared, and the result is taken modulo
            // 1,000,000 and zero-padded to six digits.
            return ((BinaryPrimitives.ReadInt32BigEndian(hash.AsSpan(hash[^1] & 15)) & 0x7FFFFFFF) % 1000000).ToString("D6");
        }

        [Fact]
        public void SmsUserEntersTheCodeSentToThePhone()
        {
            SignInUntil("mfa.sms", "Enter the 6-digit code we sent to your phone.");
            // The code field is found by its "__" placeholder. One wrong code leaves two attempts.
            Phone.Type("__", SmsCode("mfa.sms") == "000000" ? "111111" : "000000");
            Phone.Tap("VALIDATE");
            Phone.WaitFor("Attempts remaining: 2");
            Phone.Type("__", SmsCode("mfa.sms"));
            Phone.Tap("VALIDATE");
            Phone.WaitForPage<HomePage>();
        }

        [Fact]
        public void SmsCodeLocksAfterThreeWrongTriesAndOnlyTheLastCodeSentCounts()
        {
            SignInUntil("mfa.sms", "VALIDATE");
            var first = SmsCode("mfa.sms");
            // Three wrong codes count the attempts down 2, 1, 0, after which the VALIDATE button
            // is gone.
            for (int left = 2; left >= 0; left--)
            {
                Phone.Type("__", first == "000000" ? "111111" : "000000");
                Phone.Tap("VALIDATE");
                Phone.WaitFor("Attempts remaining: " + left);
            }
            Assert.DoesNotContain("VALIDATE", Phone.Screen);
            // Resending restores the code entry without an attempts counter. If a new code was
            // issued, the old one is rejected and costs an attempt.
            Phone.Tap("RESEND CODE");
            Phone.WaitFor("VALIDATE");
            Assert.DoesNotContain("Attempts remaining", Phone.Screen);
            var last = SmsCode("mfa.sms");
            if (first != last)
            {
                Phone.Type("__", first);
                Phone.Tap("VALIDATE");
                Phone.WaitFor("Attempts remaining: 2");
            }
            Phone.Type("__", last);
            Phone.Tap("VALIDATE");
            Phone.WaitForPage<HomePage>();
        }

        [Fact]
        public void AuthenticatorUserSignsInWithTheCurrentCode()
        {
            SignInUntil("mfa.totp", "Enter the 6-digit code from your authenticator app.");
            Phone.Type("Enter the auth", Totp("JBSWY3DPEHPK3PXP"));
            Phone.Tap("SUBMIT");
            Phone.WaitForPage<HomePage>();
        }

        [Fact]
        public void AuthenticatorCodeWrongThreeTimesGoesBackToSignIn()
        {
            SignInUntil("mfa.totp", "SUBMIT");
            var wrong = Totp("JBSWY3DPEHPK3PXP") == "000000" ? "111111" : "000000";
            foreach (var left in new[] { 2, 1 })
            {
                Phone.Type("Enter the auth", wrong);
                Phone.Tap("SUBMIT");
                Phone.WaitFor("Attempts remaining: " + left);
            }
            Phone.Type("Enter the auth", wrong);
            Phone.Tap("SUBMIT");
            // The third wrong authenticator code returns to the sign-in form.
            Phone.WaitFor("SIGN IN");
            Assert.DoesNotContain("SUBMIT", Phone.Screen);
        }

        [Fact]
        public void UserWithoutDeviceEnrolsAPhoneAndVerifies()
        {
            SignInUntil("mfa.new", "Authenticator App");
            // Reaching the device choice has already given the user's MFA record a pingOneUserId.
            Assert.NotNull((string)State.User("mfa.new")["mfa"]["pingOneUserId"]);
            Phone.Tap("SMS");
            // "12" without a country asks for the country code, and with Spain chosen the short
            // number is still rejected. A full number is stored with the country code prefixed.
            Phone.Type("Enter Phone Number", "12");
            Phone.Tap("REGISTER DEVICE");
            Phone.WaitFor("Please select your country code.");
            Phone.Tap("Select Country");
            Phone.Select("Spain (+34)");
            Phone.Tap("REGISTER DEVICE");
            Phone.WaitFor("The phone number could not be registered.");
            Phone.Type("Enter Phone Number", "600123456");
            Phone.Tap("REGISTER DEVICE");
            Phone.WaitFor("VALIDATE");
            Assert.Equal("+34600123456", (string)State.User("mfa.new")["mfa"]["devices"][0]["phone"]);
            Phone.Type("__", SmsCode("mfa.new"));
            Phone.Tap("VALIDATE");
            Phone.WaitForPage<HomePage>();
        }

        [Fact]
        public void UserWithoutDeviceActivatesAnAuthenticatorWithTheIssuedSecret()
        {
            SignInUntil("mfa.nodevice", "Authenticator App");
            Phone.Tap("Authenticator App");
            // Waits for the server to issue the device, then expects its secret printed on screen
            // next to the QR code.
            Phone.WaitUntil(() => State.User("mfa.nodevice")["mfa"]["devices"].AsArray().Count > 0, "the new device");
            var secret = (string)State.User("mfa.nodevice")["mfa"]["devices"][0]["secret"];
            Phone.WaitFor(secret);
            Assert.Contains("Scan the QR code", Phone.Screen);
            // Walks the current page's logical tree to find the single registration template and
            // checks that its QR image is visible.
            Assert.True(Phone.Run(() => FindAll(Phone.Current).OfType<RegisterDeviceTemplate>().Single().FindByName<View>("QRCodeImg").IsVisible));
            Phone.Type("Enter Authentication Code", Totp(secret) == "000000" ? "111111" : "000000");
            Phone.Tap("ACTIVATE DEVICE");
            Phone.WaitFor("The code is not valid. Please try again.");
            Phone.Type("Enter Authentication Code", Totp(secret));
            Phone.Tap("ACTIVATE DEVICE");
            // Activation leads to the authenticator code screen, where a current code completes
            // sign-in.
            Phone.WaitFor("SUBMIT");
            Phone.Type("Enter the auth", Totp(secret));
            Phone.Tap("SUBMIT");
            Phone.WaitForPage<HomePage>();
        }

        /// <summary>
        /// Lists an element followed by all its logical descendants, depth first.
        /// </summary>
        static IEnumerable<Element> FindAll(Element e) =>
            new[] { e }.Concat(((IElementController)e).LogicalChildren.SelectMany(FindAll));

        [Fact]
        public void MfaPageListsDeletesAndRegistersDevices()
        {
            SignIn("mfa.trusted");
            Phone.Tab("More");
            Phone.Tap("Profile");
            Phone.Tap("TWO-STEP VERIFICATION");
            Phone.WaitFor("+43660100200");
            Phone.Tap("VIEW DEVICE");
            Phone.Select("DELETE DEVICE");
            Phone.Show();
            // The confirming button is tapped by its number rather than its text.
            Phone.Tap("#2");
            Phone.WaitFor("DEVICE SUCCESSFULLY DELETED");
            // Deleting on screen must empty the server's device list.
            Assert.Empty(State.User("mfa.trusted")["mfa"]["devices"].AsArray());
            Phone.Tap("DELETE DEVICE");
            Phone.Select("REGISTER DEVICE");
            Phone.Tap("SMS");
            Phone.Tap("Select Country");
            Phone.Select("Spain (+34)");
            Phone.Type("Enter Phone Number", "600123456");
            Phone.Show();
            // As with the deletion, the confirming button is tapped by its number.
            Phone.Tap("#6");
            Phone.WaitFor("DEVICE SUCCESSFULLY REGISTERED");
            Phone.Tap("REGISTER DEVICE");
            Phone.Select("VIEW DEVICE");
            Phone.WaitFor("+34600123456");
        }
    }
}
