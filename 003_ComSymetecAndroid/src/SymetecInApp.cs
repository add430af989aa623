/*
 * Exposes a Java class to .NET through JNI. Each static method looks up its Java method ID on
 * first use and caches it, then packs the arguments into a stack-allocated JValue array. It calls
 * the Java static method on the class handle and turns the returned local reference into a managed
 * object, list or bool. A nested enum wrapper reads its constants through static field lookups
 * that are cached in the same lazy way. Every lookup and call targets the class handle from the
 * type's JniPeerMembers, so that class must resolve before any member works.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Symetec.Android {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecInApp']"
	[global::Android.Runtime.Register ("com/symetec/android/SymetecInApp", DoNotGenerateAcw=true)]
	public class SymetecInApp : global::Java.Lang.Object {
		/// <summary>
		/// Binds the JNI class name to this managed type; class_ref, JniPeerMembers, ThresholdClass
		/// and ThresholdType all read from this one instance, so they always agree on the class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/symetec/android/SymetecInApp", typeof (SymetecInApp));

		/// <summary>
		/// Raw JNI class handle that every GetMethodID, GetStaticMethodID and static call below
		/// targets; 'new' hides the base member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Points the Java.Lang.Object base at this class's peer handle and managed type rather
		/// than at its own.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether this wrapper takes over the
		/// handle or leaves ownership with the caller.
		/// </summary>
		protected SymetecInApp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached ID of the no-argument Java constructor, zero until this exact type is first
		/// constructed directly; subclasses never fill it.
		/// </summary>
		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecInApp']/constructor[@name='SymetecInApp' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe  SymetecInApp () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java peer is already attached, so creating another Java
			// object here would leave two.
			if (Handle != IntPtr.Zero)
				return;

			// For a managed subclass the Java object is created from the runtime type, so Java
			// sees the subclass's own type; id_ctor is skipped because it names the base class's
			// constructor.
			if (GetType () != typeof (SymetecInApp)) {
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "()V"),
						JniHandleOwnership.TransferLocalRef);
				// Creation is split into allocate-then-construct: StartCreateInstance yields a
				// local ref that SetHandle takes over via TransferLocalRef, and
				// FinishCreateInstance then runs the constructor on it.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
				return;
			}

			// The constructor ID is looked up once; later constructions reuse it.
			if (id_ctor == IntPtr.Zero)
				id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
			SetHandle (
					global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
		}

		/// <summary>
		/// Each static method has its own ID cache like this one, filled on that method's first
		/// call.
		/// </summary>
		static IntPtr id_deleteMessageFromInbox_Landroid_content_Context_Lcom_symetec_android_InAppInboxItem_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecInApp']/method[@name='deleteMessageFromInbox' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.symetec.android.InAppInboxItem']]"
		[Register ("deleteMessageFromInbox", "(Landroid/content/Context;Lcom/symetec/android/InAppInboxItem;)Z", "")]
		public unsafe static bool DeleteMessageFromInbox (global::Android.Content.Context context, global::Com.Symetec.Android.InAppInboxItem item)
		{
			// If two threads both see zero, each looks up the same ID and stores the same value,
			// so the race only costs a repeated lookup.
			if (id_deleteMessageFromInbox_Landroid_content_Context_Lcom_symetec_android_InAppInboxItem_ == IntPtr.Zero)
				id_deleteMessageFromInbox_Landroid_content_Context_Lcom_symetec_android_InAppInboxItem_ = JNIEnv.GetStaticMethodID (class_ref, "deleteMessageFromInbox", "(Landroid/content/Context;Lcom/symetec/android/InAppInboxItem;)Z");
			bool __ret;
			// The stack-allocated array only needs to live for this call, since JNI reads the
			// arguments during the call.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (context);
			__args [1] = new JValue (item);
			// The Java boolean result is returned as is; what true or false means is decided by
			// the Java method.
			__ret = JNIEnv.CallStaticBooleanMethod (class_ref, id_deleteMessageFromInbox_Landroid_content_Context_Lcom_symetec_android_InAppInboxItem_, __args);
			// Keeps the managed wrappers, and so their Java handles, reachable until the Java call
			// has returned; without this the GC could collect them mid-call.
			GC.KeepAlive (context);
			GC.KeepAlive (item);
			return __ret;
		}

		static IntPtr id_getInboxItems_Landroid_content_Context_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecInApp']/method[@name='getInboxItems' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getInboxItems", "(Landroid/content/Context;)Ljava/util/List;", "")]
		public unsafe static global::System.Collections.Generic.IList<global::Com.Symetec.Android.InAppInboxItem> GetInboxItems (global::Android.Content.Context context)
		{
			if (id_getInboxItems_Landroid_content_Context_ == IntPtr.Zero)
				id_getInboxItems_Landroid_content_Context_ = JNIEnv.GetStaticMethodID (class_ref, "getInboxItems", "(Landroid/content/Context;)Ljava/util/List;");
			global::System.Collections.Generic.IList<global::Com.Symetec.Android.InAppInboxItem> __ret;
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (context);
			// The returned java.util.List local ref is handed to JavaList with TransferLocalRef,
			// which takes ownership, so no DeleteLocalRef follows here.
			__ret = global::Android.Runtime.JavaList<global::Com.Symetec.Android.InAppInboxItem>.FromJniHandle (JNIEnv.CallStaticObjectMethod  (class_ref, id_getInboxItems_Landroid_content_Context_, __args), JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (context);
			return __ret;
		}

		static IntPtr id_presentInboxMessage_Landroid_content_Context_Lcom_symetec_android_InAppInboxItem_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecInApp']/method[@name='presentInboxMessage' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='com.symetec.android.InAppInboxItem']]"
		[Register ("presentInboxMessage", "(Landroid/content/Context;Lcom/symetec/android/InAppInboxItem;)Lcom/symetec/android/SymetecInApp$InboxMessagePresentationResult;", "")]
		public unsafe static global::Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult PresentInboxMessage (global::Android.Content.Context context, global::Com.Symetec.Android.InAppInboxItem item)
		{
			if (id_presentInboxMessage_Landroid_content_Context_Lcom_symetec_android_InAppInboxItem_ == IntPtr.Zero)
				id_presentInboxMessage_Landroid_content_Context_Lcom_symetec_android_InAppInboxItem_ = JNIEnv.GetStaticMethodID (class_ref, "presentInboxMessage", "(Landroid/content/Context;Lcom/symetec/android/InAppInboxItem;)Lcom/symetec/android/SymetecInApp$InboxMessagePresentationResult;");
			global::Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult __ret;
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (context);
			__args [1] = new JValue (item);
			// GetObject maps the returned local ref to the managed enum wrapper and takes
			// ownership of that reference.
			__ret = global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult> (JNIEnv.CallStaticObjectMethod  (class_ref, id_presentInboxMessage_Landroid_content_Context_Lcom_symetec_android_InAppInboxItem_, __args), JniHandleOwnership.TransferLocalRef);
			GC.KeepAlive (context);
			GC.KeepAlive (item);
			return __ret;
		}

		static IntPtr id_setDeepLinkHandler_Lcom_symetec_android_InAppDeepLinkHandlerInterface_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecInApp']/method[@name='setDeepLinkHandler' and count(parameter)=1 and parameter[1][@type='com.symetec.android.InAppDeepLinkHandlerInterface']]"
		[Register ("setDeepLinkHandler", "(Lcom/symetec/android/InAppDeepLinkHandlerInterface;)V", "")]
		public unsafe static void SetDeepLinkHandler (global::Com.Symetec.Android.IInAppDeepLinkHandlerInterface handler)
		{
			if (id_setDeepLinkHandler_Lcom_symetec_android_InAppDeepLinkHandlerInterface_ == IntPtr.Zero)
				id_setDeepLinkHandler_Lcom_symetec_android_InAppDeepLinkHandlerInterface_ = JNIEnv.GetStaticMethodID (class_ref, "setDeepLinkHandler", "(Lcom/symetec/android/InAppDeepLinkHandlerInterface;)V");
			JValue* __args = stackalloc JValue [1];
			// new JValue(handler) passes the handler's Java handle, so whatever implements the
			// interface must be backed by a Java peer.
			__args [0] = new JValue (handler);
			JNIEnv.CallStaticVoidMethod (class_ref, id_setDeepLinkHandler_Lcom_symetec_android_InAppDeepLinkHandlerInterface_, __args);
			// Only the handler needs KeepAlive; the class handle comes from the static _members
			// and stays reachable.
			GC.KeepAlive (handler);
		}

		static IntPtr id_updateConsentForUser_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecInApp']/method[@name='updateConsentForUser' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("updateConsentForUser", "(Z)V", "")]
		public unsafe static void UpdateConsentForUser (bool consentGiven)
		{
			// No GC.KeepAlive follows this call because the only argument is a bool stored by
			// value in the JValue.
			if (id_updateConsentForUser_Z == IntPtr.Zero)
				id_updateConsentForUser_Z = JNIEnv.GetStaticMethodID (class_ref, "updateConsentForUser", "(Z)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (consentGiven);
			JNIEnv.CallStaticVoidMethod (class_ref, id_updateConsentForUser_Z, __args);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecInApp$InboxMessagePresentationResult']"
		[global::Android.Runtime.Register ("com/symetec/android/SymetecInApp$InboxMessagePresentationResult", DoNotGenerateAcw=true)]
		public sealed class InboxMessagePresentationResult : global::Java.Lang.Enum {
			/// <summary>
			/// The nested enum has its own peer members and class handle, separate from the outer
			/// class's.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/symetec/android/SymetecInApp$InboxMessagePresentationResult", typeof (InboxMessagePresentationResult));

			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, so managed code cannot create new enum values; instances only come from
			/// Java through GetObject in the members below.
			/// </summary>
			internal InboxMessagePresentationResult (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Cache for the enum's static valueOf(String) method ID.
			/// </summary>
			static IntPtr id_valueOf_Ljava_lang_String_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecInApp$InboxMessagePresentationResult']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/symetec/android/SymetecInApp$InboxMessagePresentationResult;", "")]
			public unsafe static global::Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult ValueOf (string name)
			{
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/symetec/android/SymetecInApp$InboxMessagePresentationResult;");
				// NewString creates a Java string local ref; the finally block frees it whether
				// the call returns or throws. Java's Enum.valueOf rejects a name that matches no
				// constant.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					global::Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult __ret;
					JValue* __args = stackalloc JValue [1];
					__args [0] = new JValue (native_name);
					__ret = global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
					return __ret;
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			static IntPtr id_values;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecInApp$InboxMessagePresentationResult']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/symetec/android/SymetecInApp$InboxMessagePresentationResult;", "")]
			public unsafe static global::Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult[] Values ()
			{
				// values() takes no arguments, so it is called without an argument array.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/symetec/android/SymetecInApp$InboxMessagePresentationResult;");
				// GetArray converts the returned Java array, whose local ref it takes over, into a
				// managed array whose element type is given by the typeof argument.
				return (global::Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult));
			}

			/// <summary>
			/// One field-ID cache per constant, each filled by its own getter on first read.
			/// </summary>
			static IntPtr id_get_Failed;
			static IntPtr id_get_FailedExpired;
			static IntPtr id_get_Presented;
			// Metadata.xml XPath field reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecInApp$InboxMessagePresentationResult']/field[@name='FAILED_EXPIRED']"
			[Register ("FAILED_EXPIRED")]
			public static global::Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult FailedExpired {
				get {
					if (id_get_FailedExpired == IntPtr.Zero)
						id_get_FailedExpired = JNIEnv.GetStaticFieldID (class_ref, "FAILED_EXPIRED", "Lcom/symetec/android/SymetecInApp$InboxMessagePresentationResult;");
					// Each read fetches the static field through JNI again; only the field ID is
					// cached, not the constant.
					return global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult> (JNIEnv.GetStaticObjectField (class_ref, id_get_FailedExpired), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecInApp$InboxMessagePresentationResult']/field[@name='FAILED']"
			[Register ("FAILED")]
			public static global::Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult Failed {
				get {
					if (id_get_Failed == IntPtr.Zero)
						id_get_Failed = JNIEnv.GetStaticFieldID (class_ref, "FAILED", "Lcom/symetec/android/SymetecInApp$InboxMessagePresentationResult;");
					// Same pattern as FailedExpired, for the FAILED constant.
					return global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult> (JNIEnv.GetStaticObjectField (class_ref, id_get_Failed), JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecInApp$InboxMessagePresentationResult']/field[@name='PRESENTED']"
			[Register ("PRESENTED")]
			public static global::Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult Presented {
				get {
					if (id_get_Presented == IntPtr.Zero)
						id_get_Presented = JNIEnv.GetStaticFieldID (class_ref, "PRESENTED", "Lcom/symetec/android/SymetecInApp$InboxMessagePresentationResult;");
					// Same pattern again for PRESENTED; GetObject takes ownership of the local ref
					// returned by GetStaticObjectField.
					return global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecInApp.InboxMessagePresentationResult> (JNIEnv.GetStaticObjectField (class_ref, id_get_Presented), JniHandleOwnership.TransferLocalRef);
				}
			}

		}

	}
}
