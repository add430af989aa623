// Stand-in for Microsoft.AppCenter, Microsoft.AppCenter.Analytics and Microsoft.AppCenter.Crashes
// (not served by NuGet here): a plain stand-in of the analytics and crash service. It sends and
// keeps nothing; each call is only written to System.Diagnostics.Debug.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        public static void Start(string appSecret, params Type[] services)
        {
            Debug.WriteLine($"[appcenter] start: {string.Join(", ", services.Select(service => service.Name))}");
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            Debug.WriteLine($"[appcenter] event: {name}");
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null, params ErrorAttachmentLog[] attachments)
        {
            Debug.WriteLine($"[appcenter] error: {exception}");
        }
    }

    public class ErrorAttachmentLog
    {
        public static ErrorAttachmentLog AttachmentWithText(string text, string fileName)
        {
            return new ErrorAttachmentLog();
        }
    }
}
