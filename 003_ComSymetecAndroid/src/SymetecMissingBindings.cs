/*
 * Gives managed types to three classes of the com.symetec.android Java library: a member-table
 * type, peers for InAppInboxItem and PushMessage, and the callback half of the deep-link handler's
 * invoker. Each peer class builds one static JniPeerMembers table from its JNI type name and
 * managed type. Its overrides hand that table, the Java class handle and the managed type to
 * Java.Lang.Object, so base-class lookups resolve against the right Java class. The peers have
 * only the handle-wrapping constructor, so instances come from Java objects that already exist.
 * Java reaches a managed deep-link handler through a delegate that is created once and then
 * cached.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Symetec.Android {

	/// <summary>
	/// Mono.Android keeps its XAPeerMembers internal, so this binding assembly carries its own member table type.
	/// </summary>
	internal class XAPeerMembers : JniPeerMembers {
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.symetec.android']/class[@name='InAppInboxItem']"
	[global::Android.Runtime.Register ("com/symetec/android/InAppInboxItem", DoNotGenerateAcw=true)]
	public class InAppInboxItem : global::Java.Lang.Object {
		/// <summary>
		/// The JNI name repeats the Register attribute's name, so the member table and the
		/// registration refer to the same Java class; a mismatch would look members up on a
		/// different class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/symetec/android/InAppInboxItem", typeof (InAppInboxItem));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			// The Java class handle is taken from the member table's peer type, so the threshold
			// and the members refer to the same class.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether the peer takes over the passed
		/// reference or leaves it owned by the caller.
		/// </summary>
		protected InAppInboxItem (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	// Metadata.xml XPath class reference: path="/api/package[@name='com.symetec.android']/class[@name='PushMessage']"
	[global::Android.Runtime.Register ("com/symetec/android/PushMessage", DoNotGenerateAcw=true)]
	public class PushMessage : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/symetec/android/PushMessage", typeof (PushMessage));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected PushMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	/// <summary>
	/// The connector that IInAppDeepLinkHandlerInterface's Register names: Java calls a managed handler through it.
	/// Only this Java-to-managed half is here; nothing hands a Java-implemented handler to managed code.
	/// </summary>
	internal partial class IInAppDeepLinkHandlerInterfaceInvoker {
		static Delegate cb_handle_Landroid_content_Context_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetHandle_Landroid_content_Context_Lorg_json_JSONObject_Handler ()
		{
			// The delegate is created on the first request and stored in the static field; later
			// requests return the stored instance.
			if (cb_handle_Landroid_content_Context_Lorg_json_JSONObject_ == null)
				cb_handle_Landroid_content_Context_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Handle_Landroid_content_Context_Lorg_json_JSONObject_);
			return cb_handle_Landroid_content_Context_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Java calls this with the handler's own handle and the two argument handles; jnienv is
		/// only passed along when the handler's peer is looked up.
		/// </summary>
		static void n_Handle_Landroid_content_Context_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Symetec.Android.IInAppDeepLinkHandlerInterface __this = global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.IInAppDeepLinkHandlerInterface> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer leaves the references Java passed in owned by the caller; the peers do
			// not release them.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject p1 = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Handle (p0, p1);
		}
#pragma warning restore 0169
	}
}
