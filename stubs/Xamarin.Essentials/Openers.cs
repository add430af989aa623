// Stand-in for Xamarin.Essentials (the served 1.8.1 throws on every device call on net10): the
// other apps the phone would open. Each prints on standard output, in one line, what it was
// asked to open.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
    }

    public static class Launcher
    {
        public static Task OpenAsync(string uri)
        {
            Console.WriteLine($"[launcher] {uri}");
            return Task.CompletedTask;
        }
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            Console.WriteLine($"[browser] {uri}");
            return Task.CompletedTask;
        }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public List<string> To { get; set; } = new List<string>();
    }

    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message)
        {
            var to = string.Join(", ", message.To ?? new List<string>());
            var body = (message.Body ?? string.Empty).Replace("\r", " ").Replace("\n", " ");
            Console.WriteLine($"[email] to: {to}; subject: {message.Subject}; body: {body}");
            return Task.CompletedTask;
        }
    }

    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
                throw new ArgumentNullException(nameof(number));
            Console.WriteLine($"[phone] {number}");
        }
    }
}
