/*
 * Opens the platform email composer prefilled with the given subject, body and recipients.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace TALVENOR.Utils
{
    public class EmailTask
    {
        public static async Task SendEmail(string subject, string body, List<string> recipients)
        {
            try
            {
                var message = new EmailMessage
                {
                    Subject = subject,
                    Body = body,
                    To = recipients
                };
                // Both catch blocks end quietly, so the returned task completes normally even when
                // the device has no composer or composing fails.
                await Email.ComposeAsync(message);
            }
            catch (FeatureNotSupportedException)
            {
            }
            catch (Exception)
            {
            }
        }
    }
}
