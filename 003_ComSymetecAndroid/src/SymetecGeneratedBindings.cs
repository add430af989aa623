/*
 * Exposes two Java callback interfaces to .NET: one takes an in-app deep link as a Context and
 * JSON object, the other a push action as a Context, push message and string. Register attributes
 * map each type and method to its Java name, JNI signature and invoker class.
 */
using Android.Runtime;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Com.Symetec.Android {
	[Register ("com/symetec/android/InAppDeepLinkHandlerInterface", "", "Com.Symetec.Android.IInAppDeepLinkHandlerInterfaceInvoker")]
	public interface IInAppDeepLinkHandlerInterface : IJavaObject, IDisposable, Java.Interop.IJavaPeerable {

		/// <summary>
		/// The JNI signature must match the Java method exactly; the trailing V marks a void
		/// return.
		/// </summary>
		[Register ("handle", "(Landroid/content/Context;Lorg/json/JSONObject;)V", "GetHandle_Landroid_content_Context_Lorg_json_JSONObject_Handler:Com.Symetec.Android.IInAppDeepLinkHandlerInterfaceInvoker, Symetec.Android.Binding")]
		void Handle (global::Android.Content.Context p0, global::Org.Json.JSONObject p1);

	}

	[Register ("com/symetec/android/PushActionHandlerInterface", "", "Com.Symetec.Android.IPushActionHandlerInterfaceInvoker")]
	public interface IPushActionHandlerInterface : IJavaObject, IDisposable, Java.Interop.IJavaPeerable {

		[Register ("handle", "(Landroid/content/Context;Lcom/symetec/android/PushMessage;Ljava/lang/String;)V", "GetHandle_Landroid_content_Context_Lcom_symetec_android_PushMessage_Ljava_lang_String_Handler:Com.Symetec.Android.IPushActionHandlerInterfaceInvoker, Symetec.Android.Binding")]
		void Handle (global::Android.Content.Context p0, global::Com.Symetec.Android.PushMessage p1, string p2);

	}
}
