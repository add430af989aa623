// Uses the Symetec binding as the Android head would: configure the SDK with in-app messaging, handle deep links, record
// the user's consent, then list, show and delete the in-app inbox. SymetecBackend, a stand-in, plays the SDK's server
// that sends the two messages.
using System;
using Android.App;
using Android.Content;
using Com.Symetec.Android;
using Org.Json;
using SymetecBackend = SymetecSdk.SymetecBackend;

var context = Application.Context;
var config = new SymetecConfig.Builder ("talvenor-api-key", "talvenor-secret-key")
	.EnableInAppMessaging (SymetecConfig.InAppConsentStrategy.ExplicitByUser)
	.SetSessionIdleTimeoutSeconds (300)
	.Build ();
Console.WriteLine ($"SDK configured for {config.ApiKey}, sessions idle out after {config.SessionIdleTimeoutSeconds} s");

SymetecInApp.SetDeepLinkHandler (new DeepLinkHandler ());
SymetecInApp.UpdateConsentForUser (true);

SymetecBackend.SendInAppMessage ("Entry deadline on Friday", DateTimeOffset.UtcNow.AddDays (3), "{\"url\":\"talvenor://entries\"}");
SymetecBackend.SendInAppMessage ("Last week's draw", DateTimeOffset.UtcNow.AddDays (-1));

foreach (var item in SymetecInApp.GetInboxItems (context)) {
	Console.WriteLine ($"Inbox: {item}");
	Console.WriteLine ($"  presented: {SymetecInApp.PresentInboxMessage (context, item)}");
	Console.WriteLine ($"  deleted: {SymetecInApp.DeleteMessageFromInbox (context, item)}");
}
Console.WriteLine ($"Inbox items left: {SymetecInApp.GetInboxItems (context).Count}");

class DeepLinkHandler : Java.Lang.Object, IInAppDeepLinkHandlerInterface {
	public new void Handle (Context context, JSONObject data) => Console.WriteLine ($"  deep link: {data}");
}
