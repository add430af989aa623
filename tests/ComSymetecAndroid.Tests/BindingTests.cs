/*
 * Tests the Android binding of the Symetec SDK: a config built through the builder, the consent
 * strategies taken from Java, the inbox, consent, the deep-link handler and the parcelling of a
 * push channel. The inbox tests first put messages on the SDK's back end with
 * Backend.SendInAppMessage, then find them through the binding with the Inbox helper. Every SDK
 * call gets the same application context.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Com.Symetec.Android;
using Org.Json;
using Xunit;
using Backend = SymetecSdk.SymetecBackend;
using Result = Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult;
using Strategy = Com.Symetec.Android.SymetecConfig.InAppConsentStrategy;

namespace ComSymetecAndroid.Tests {
	// One class, run in order: the SDK keeps one inbox, consent and deep-link handler for the app.
	public class BindingTests {
		readonly Context context = Application.Context;

		/// <summary>
		/// Finds an item whose ToString equals the title; Single throws if none or several match,
		/// so each test uses its own titles.
		/// </summary>
		InAppInboxItem Inbox (string title) => SymetecInApp.GetInboxItems (context).Single (item => item.ToString () == title);

		[Fact]
		public void BuiltConfigReadsBackTheBuildersSettings ()
		{
			var runtimeInfo = new JSONObject ("{\"app\":\"TALVENOR\"}");
			var config = new SymetecConfig.Builder ("api-key", "secret-key")
				.EnableInAppMessaging (Strategy.ExplicitByUser)
				.SetPushSmallIconId (0x7f020001)
				.SetSessionIdleTimeoutSeconds (300)
				.SetRuntimeInfo (runtimeInfo)
				.EnableCrashReporting ()
				.Build ();

			// A tuple lets one assertion check all four values the builder was given.
			Assert.Equal (("api-key", "secret-key", 0x7f020001, 300), (config.ApiKey, config.SecretKey, config.NotificationSmallIconId, config.SessionIdleTimeoutSeconds));
			Assert.Same (runtimeInfo, config.RuntimeInfo);
			// The builder never set SdkInfo, so it reads back as null.
			Assert.Null (config.SdkInfo);
			Assert.True (config.CrashReportingEnabled ());
		}

		[Fact]
		public void ConsentStrategiesComeFromJavaAndAnUnknownNameIsRefused ()
		{
			// ValueOf takes the Java constant name, as "EXPLICIT_BY_USER", not the C# member name.
			Assert.Equal (new[] { Strategy.AutoEnroll, Strategy.ExplicitByUser }, Strategy.Values ());
			Assert.Same (Strategy.ExplicitByUser, Strategy.ValueOf ("EXPLICIT_BY_USER"));
			Assert.Throws<Java.Lang.IllegalArgumentException> (() => Strategy.ValueOf ("SILENT"));
		}

		[Fact]
		public void InboxListsPresentsAndDeletesItsItems ()
		{
			Backend.SendInAppMessage ("Entry deadline", DateTimeOffset.UtcNow.AddDays (1));
			// Expired yesterday: it is still listed, so Inbox finds it, but presenting it yields
			// FailedExpired.
			Backend.SendInAppMessage ("Last week's draw", DateTimeOffset.UtcNow.AddDays (-1));
			var current = Inbox ("Entry deadline");

			Assert.Same (Result.Presented, SymetecInApp.PresentInboxMessage (context, current));
			Assert.Same (Result.FailedExpired, SymetecInApp.PresentInboxMessage (context, Inbox ("Last week's draw")));
			Assert.True (SymetecInApp.DeleteMessageFromInbox (context, current));
			Assert.DoesNotContain (current, SymetecInApp.GetInboxItems (context));
			// A second delete of the same item returns false, and presenting it afterwards gives
			// Failed rather than FailedExpired.
			Assert.False (SymetecInApp.DeleteMessageFromInbox (context, current));
			Assert.Same (Result.Failed, SymetecInApp.PresentInboxMessage (context, current));
		}

		[Fact]
		public void ConsentAndTheDeepLinkHandlerReachTheSdk ()
		{
			// Setting false before true shows each call takes effect, not a default.
			SymetecInApp.UpdateConsentForUser (false);
			Assert.False (SymetecSdk.SymetecInApp.ConsentGiven);
			SymetecInApp.UpdateConsentForUser (true);
			Assert.True (SymetecSdk.SymetecInApp.ConsentGiven);

			var handler = new DeepLinks ();
			SymetecInApp.SetDeepLinkHandler (handler);
			// The third argument is the message's data, which presenting passes on to the handler.
			Backend.SendInAppMessage ("Withdrawal confirmed", DateTimeOffset.UtcNow.AddDays (1), "{\"url\":\"talvenor://entries\"}");
			SymetecInApp.PresentInboxMessage (context, Inbox ("Withdrawal confirmed"));

			Assert.Same (context, handler.Context);
			Assert.Equal ("{\"url\":\"talvenor://entries\"}", handler.Data.ToString ());
		}

		[Fact]
		public void PushChannelFieldsRoundTrip ()
		{
			// An empty parcel gives a blank channel to fill in.
			var channel = (PushChannel) PushChannel.Creator.CreateFromParcel (Parcel.Obtain ());
			var meta = new JSONObject ("{\"topic\":\"draws\"}");
			channel.Name = "Draws";
			channel.Uuid = "channel-1";
			channel.IsSubscribed = true;
			channel.Meta = meta;
			Assert.Equal (("Draws", "channel-1", true), (channel.Name, channel.Uuid, channel.IsSubscribed));
			Assert.Same (meta, channel.Meta);

			var parcel = Parcel.Obtain ();
			channel.WriteToParcel (parcel, ParcelableWriteFlags.None);
			// Rewinds the parcel so that CreateFromParcel reads from the first written field.
			parcel.SetDataPosition (0);
			var copy = (PushChannel) PushChannel.Creator.CreateFromParcel (parcel);
			// Meta is compared by its text, since the copy holds its own JSONObject.
			Assert.Equal (("Draws", "channel-1", true, meta.ToString ()), (copy.Name, copy.Uuid, copy.IsSubscribed, copy.Meta.ToString ()));
		}

		class DeepLinks : Java.Lang.Object, IInAppDeepLinkHandlerInterface {
			public Context Context;
			public JSONObject Data;

			/// <summary>
			/// Records its arguments so that the test can check what the SDK passed.
			/// </summary>
			public new void Handle (Context context, JSONObject data)
			{
				Context = context;
				Data = data;
			}
		}
	}
}
