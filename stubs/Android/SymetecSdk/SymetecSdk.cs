// Stands in for the Symetec Java SDK (package com.symetec.android), the library that 003 binds; it is not served here.
// Written from the binding's JNI names and signatures, it runs on the Art runtime stand-in: a builder whose settings the
// built configuration returns, the consent strategies and presentation results, an in-app inbox that keeps the messages
// delivered to it, the user's consent that it records, a deep-link handler that it calls when a message with a deep link
// is presented (there is no screen to tap, so presenting counts as following the link), and PushChannel with its
// Parcelable creator. SymetecBackend plays the SDK's server, which sends the in-app messages.
using System;
using System.Collections.Generic;
using Art;

namespace SymetecSdk {
	[JavaClass ("com/symetec/android/SymetecConfig")]
	public sealed class SymetecConfig {
		internal string apiKey, secretKey;
		internal bool crashReporting;
		internal InAppConsentStrategy inAppConsentStrategy;
		internal int notificationSmallIconId, sessionIdleTimeoutSeconds;
		internal JsonObject runtimeInfo, sdkInfo;

		[Java ("getApiKey", "()Ljava/lang/String;")] public string getApiKey () => apiKey;
		[Java ("getSecretKey", "()Ljava/lang/String;")] public string getSecretKey () => secretKey;
		[Java ("getNotificationSmallIconId", "()I")] public int getNotificationSmallIconId () => notificationSmallIconId;
		[Java ("getRuntimeInfo", "()Lorg/json/JSONObject;")] public JsonObject getRuntimeInfo () => runtimeInfo;
		[Java ("getSdkInfo", "()Lorg/json/JSONObject;")] public JsonObject getSdkInfo () => sdkInfo;
		[Java ("getSessionIdleTimeoutSeconds", "()I")] public int getSessionIdleTimeoutSeconds () => sessionIdleTimeoutSeconds;
		[Java ("crashReportingEnabled", "()Z")] public bool crashReportingEnabled () => crashReporting;

		[JavaClass ("com/symetec/android/SymetecConfig$Builder")]
		public sealed class Builder {
			readonly SymetecConfig config = new SymetecConfig ();

			[Java ("<init>", "(Ljava/lang/String;Ljava/lang/String;)V")]
			public Builder (string apiKey, string secretKey)
			{
				config.apiKey = apiKey;
				config.secretKey = secretKey;
			}

			// Each build is a configuration of its own: later calls on the builder leave it as it was.
			[Java ("build", "()Lcom/symetec/android/SymetecConfig;")]
			public SymetecConfig build () => (SymetecConfig) config.MemberwiseClone ();

			[Java ("enableCrashReporting", "()Lcom/symetec/android/SymetecConfig$Builder;")]
			public Builder enableCrashReporting () => Set (() => config.crashReporting = true);

			[Java ("enableInAppMessaging", "(Lcom/symetec/android/SymetecConfig$InAppConsentStrategy;)Lcom/symetec/android/SymetecConfig$Builder;")]
			public Builder enableInAppMessaging (InAppConsentStrategy strategy) => Set (() => config.inAppConsentStrategy = strategy);

			[Java ("setPushSmallIconId", "(I)Lcom/symetec/android/SymetecConfig$Builder;")]
			public Builder setPushSmallIconId (int drawableIconId) => Set (() => config.notificationSmallIconId = drawableIconId);

			[Java ("setRuntimeInfo", "(Lorg/json/JSONObject;)Lcom/symetec/android/SymetecConfig$Builder;")]
			public Builder setRuntimeInfo (JsonObject info) => Set (() => config.runtimeInfo = info);

			[Java ("setSdkInfo", "(Lorg/json/JSONObject;)Lcom/symetec/android/SymetecConfig$Builder;")]
			public Builder setSdkInfo (JsonObject info) => Set (() => config.sdkInfo = info);

			[Java ("setSessionIdleTimeoutSeconds", "(I)Lcom/symetec/android/SymetecConfig$Builder;")]
			public Builder setSessionIdleTimeoutSeconds (int idleTimeSeconds) => Set (() => config.sessionIdleTimeoutSeconds = idleTimeSeconds);

			Builder Set (Action change)
			{
				change ();
				return this;
			}
		}

		[JavaClass ("com/symetec/android/SymetecConfig$InAppConsentStrategy")]
		public sealed class InAppConsentStrategy (string name) : JavaEnum (name) {
			[Java ("AUTO_ENROLL", "Lcom/symetec/android/SymetecConfig$InAppConsentStrategy;")]
			public static readonly InAppConsentStrategy AUTO_ENROLL = new InAppConsentStrategy ("AUTO_ENROLL");

			[Java ("EXPLICIT_BY_USER", "Lcom/symetec/android/SymetecConfig$InAppConsentStrategy;")]
			public static readonly InAppConsentStrategy EXPLICIT_BY_USER = new InAppConsentStrategy ("EXPLICIT_BY_USER");

			[Java ("values", "()[Lcom/symetec/android/SymetecConfig$InAppConsentStrategy;")]
			public static InAppConsentStrategy[] values () => new[] { AUTO_ENROLL, EXPLICIT_BY_USER };

			[Java ("valueOf", "(Ljava/lang/String;)Lcom/symetec/android/SymetecConfig$InAppConsentStrategy;")]
			public static InAppConsentStrategy valueOf (string name) => ValueOf (values (), name);
		}
	}

	[JavaClass ("com/symetec/android/SymetecInApp")]
	public class SymetecInApp {
		static readonly List<InAppInboxItem> inbox = new List<InAppInboxItem> ();
		static object deepLinkHandler;

		// What the user last answered, as updateConsentForUser recorded it; null before any answer.
		public static bool? ConsentGiven { get; private set; }

		[Java ("<init>", "()V")]
		public SymetecInApp ()
		{
		}

		internal static void Deliver (InAppInboxItem item) => inbox.Add (item);

		[Java ("getInboxItems", "(Landroid/content/Context;)Ljava/util/List;")]
		public static List<InAppInboxItem> getInboxItems (Context context) => new List<InAppInboxItem> (inbox);

		[Java ("deleteMessageFromInbox", "(Landroid/content/Context;Lcom/symetec/android/InAppInboxItem;)Z")]
		public static bool deleteMessageFromInbox (Context context, InAppInboxItem item) => inbox.Remove (item);

		[Java ("presentInboxMessage", "(Landroid/content/Context;Lcom/symetec/android/InAppInboxItem;)Lcom/symetec/android/SymetecInApp$InboxMessagePresentationResult;")]
		public static InboxMessagePresentationResult presentInboxMessage (Context context, InAppInboxItem item)
		{
			if (!inbox.Contains (item))
				return InboxMessagePresentationResult.FAILED;
			if (item.ExpiresAt <= DateTimeOffset.UtcNow)
				return InboxMessagePresentationResult.FAILED_EXPIRED;
			if (item.DeepLink != null && deepLinkHandler != null)
				Vm.CallMethod (deepLinkHandler, "handle", "(Landroid/content/Context;Lorg/json/JSONObject;)V", context, item.DeepLink);
			return InboxMessagePresentationResult.PRESENTED;
		}

		[Java ("setDeepLinkHandler", "(Lcom/symetec/android/InAppDeepLinkHandlerInterface;)V")]
		public static void setDeepLinkHandler (object handler) => deepLinkHandler = handler;

		[Java ("updateConsentForUser", "(Z)V")]
		public static void updateConsentForUser (bool consentGiven) => ConsentGiven = consentGiven;

		[JavaClass ("com/symetec/android/SymetecInApp$InboxMessagePresentationResult")]
		public sealed class InboxMessagePresentationResult (string name) : JavaEnum (name) {
			[Java ("FAILED_EXPIRED", "Lcom/symetec/android/SymetecInApp$InboxMessagePresentationResult;")]
			public static readonly InboxMessagePresentationResult FAILED_EXPIRED = new InboxMessagePresentationResult ("FAILED_EXPIRED");

			[Java ("FAILED", "Lcom/symetec/android/SymetecInApp$InboxMessagePresentationResult;")]
			public static readonly InboxMessagePresentationResult FAILED = new InboxMessagePresentationResult ("FAILED");

			[Java ("PRESENTED", "Lcom/symetec/android/SymetecInApp$InboxMessagePresentationResult;")]
			public static readonly InboxMessagePresentationResult PRESENTED = new InboxMessagePresentationResult ("PRESENTED");

			[Java ("values", "()[Lcom/symetec/android/SymetecInApp$InboxMessagePresentationResult;")]
			public static InboxMessagePresentationResult[] values () => new[] { FAILED_EXPIRED, FAILED, PRESENTED };

			[Java ("valueOf", "(Ljava/lang/String;)Lcom/symetec/android/SymetecInApp$InboxMessagePresentationResult;")]
			public static InboxMessagePresentationResult valueOf (string name) => ValueOf (values (), name);
		}
	}

	// An in-app message in the inbox; Java shows it by its title.
	[JavaClass ("com/symetec/android/InAppInboxItem")]
	public sealed class InAppInboxItem (string title, DateTimeOffset expiresAt, JsonObject deepLink) {
		internal DateTimeOffset ExpiresAt => expiresAt;
		internal JsonObject DeepLink => deepLink;
		public override string ToString () => title;
	}

	[JavaClass ("com/symetec/android/PushChannel")]
	public sealed class PushChannel {
		[Java ("isSubscribed", "Z")] public bool isSubscribed;
		[Java ("meta", "Lorg/json/JSONObject;")] public JsonObject meta;
		[Java ("name", "Ljava/lang/String;")] public string name;
		[Java ("uuid", "Ljava/lang/String;")] public string uuid;

		[Java ("CREATOR", "Landroid/os/Parcelable$Creator;")]
		public static readonly Creator CREATOR = new Creator ();

		[Java ("describeContents", "()I")]
		public int describeContents () => 0;

		[Java ("writeToParcel", "(Landroid/os/Parcel;I)V")]
		public void writeToParcel (Parcel dest, int flags)
		{
			dest.writeString (name);
			dest.writeString (uuid);
			dest.writeInt (isSubscribed ? 1 : 0);
			dest.writeString (meta?.ToString ());
		}

		/// <summary>
		/// The creator has only createFromParcel, unlike an Android Parcelable.Creator, which also
		/// gives newArray(int) for arrays of the type.
		/// </summary>
		[JavaClass ("com/symetec/android/PushChannel$1")]
		public sealed class Creator {
			[Java ("createFromParcel", "(Landroid/os/Parcel;)Ljava/lang/Object;")]
			public object createFromParcel (Parcel source) => new PushChannel {
				name = source.readString (),
				uuid = source.readString (),
				isSubscribed = source.readInt () != 0,
				meta = source.readString () is { } json ? new JsonObject (json) : null,
			};
		}
	}

	// Plays the SDK's server: an in-app message it sends to this user lands in the inbox.
	public static class SymetecBackend {
		public static void SendInAppMessage (string title, DateTimeOffset expiresAt, string deepLinkJson = null) =>
			SymetecInApp.Deliver (new InAppInboxItem (title, expiresAt, deepLinkJson == null ? null : new JsonObject (deepLinkJson)));
	}
}
