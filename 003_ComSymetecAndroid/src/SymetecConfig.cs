/*
 * Exposes a Java configuration class, its builder and its consent enum to .NET code, and routes
 * each C# call through the Java Native Interface (JNI) to the matching Java member. The outer
 * class is sealed and read-only: its getters and its one method forward to abstract-dispatched
 * Java calls and turn the returned JNI references into .NET strings, ints, bools or JSONObject
 * wrappers. The intended order is to construct a Builder with the two keys, chain its setters,
 * then call Build to get the immutable configuration. Builder methods are virtual and each has a
 * static connector, so Java can reach a managed subclass override. Each nested type keeps its own
 * static member table, which caches JNI class and method lookups.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Symetec.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']"
	[global::Android.Runtime.Register ("com/symetec/android/SymetecConfig", DoNotGenerateAcw=true)]
	public sealed class SymetecConfig : global::Java.Lang.Object {
		/// <summary>
		/// JNI class handle for the Java type, taken from the shared member table rather than
		/// looked up on each use.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the runtime this type's member table, so every instance call below resolves method
		/// IDs against this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The threshold class and type let Java.Lang.Object tell a plain peer from a managed
		/// subclass when it picks virtual or non-virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference, and the transfer flag says whether this peer takes
		/// ownership of the local ref. The constructor is internal, so outside code gets instances
		/// only from Builder.Build.
		/// </summary>
		internal SymetecConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/method[@name='getApiKey' and count(parameter)=0]"
		public unsafe global::System.String ApiKey {
			[global::Android.Runtime.Register ("getApiKey", "()Ljava/lang/String;", "")]
			get {
				// The key is the Java method name and its JNI signature joined by a dot; the
				// member table uses it to find and cache the jmethodID.
				const string __id = "getApiKey.()Ljava/lang/String;";
				try {
					// Makes a plain virtual Java call and returns a local JNI reference that the
					// next line must release.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// Converts the Java string to a .NET string and, with TransferLocalRef,
					// deletes the local reference. A null Java result comes back as null.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/method[@name='getNotificationSmallIconId' and count(parameter)=0]"
		public unsafe int NotificationSmallIconId {
			[global::Android.Runtime.Register ("getNotificationSmallIconId", "()I", "")]
			get {
				const string __id = "getNotificationSmallIconId.()I";
				try {
					// Primitive ints come back by value, so there is no reference to release.
					int __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/method[@name='getRuntimeInfo' and count(parameter)=0]"
		public unsafe global::Org.Json.JSONObject RuntimeInfo {
			[global::Android.Runtime.Register ("getRuntimeInfo", "()Lorg/json/JSONObject;", "")]
			get {
				const string __id = "getRuntimeInfo.()Lorg/json/JSONObject;";
				try {
					// Same call path as ApiKey, but the reference is wrapped as a JSONObject
					// instead of copied into a string.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// GetObject takes ownership of the local reference and returns null when Java
					// returned null.
					return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/method[@name='getSdkInfo' and count(parameter)=0]"
		public unsafe global::Org.Json.JSONObject SdkInfo {
			[global::Android.Runtime.Register ("getSdkInfo", "()Lorg/json/JSONObject;", "")]
			get {
				const string __id = "getSdkInfo.()Lorg/json/JSONObject;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/method[@name='getSecretKey' and count(parameter)=0]"
		public unsafe global::System.String SecretKey {
			[global::Android.Runtime.Register ("getSecretKey", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSecretKey.()Ljava/lang/String;";
				try {
					// Follows the same string path as ApiKey: fetch a local reference, copy it to
					// a .NET string and release it.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/method[@name='getSessionIdleTimeoutSeconds' and count(parameter)=0]"
		public unsafe int SessionIdleTimeoutSeconds {
			[global::Android.Runtime.Register ("getSessionIdleTimeoutSeconds", "()I", "")]
			get {
				const string __id = "getSessionIdleTimeoutSeconds.()I";
				try {
					// Returns the Java int unchanged; no check on sign or range is made here.
					int __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
					return __rm;
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/method[@name='crashReportingEnabled' and count(parameter)=0]"
		[global::Android.Runtime.Register ("crashReportingEnabled", "()Z", "")]
		public unsafe bool CrashReportingEnabled ()
		{
			// This is a method rather than a property, and it is registered under the Java name
			// crashReportingEnabled with a boolean return type.
			const string __id = "crashReportingEnabled.()Z";
			try {
				// The JNI boolean is converted to a C# bool by the invoke helper.
				bool __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// A static readonly field is initialised before any static or instance member is first
		/// used, even though it is declared after them.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/symetec/android/SymetecConfig", typeof (SymetecConfig));

		/// <summary>
		/// The Java class already exists, so no Android callable wrapper is generated. Because this
		/// class is not sealed, each Java method comes with a connector, which lets a managed
		/// subclass override it.
		/// </summary>
		[global::Android.Runtime.Register ("com/symetec/android/SymetecConfig$Builder", DoNotGenerateAcw=true)]
	public class Builder : global::Java.Lang.Object {
		/// <summary>
		/// Builder has its own class handle, separate from the outer class, because it has its own
		/// member table.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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
		/// Used when the runtime wraps a Java Builder it did not create from C#; subclasses can
		/// chain to it for the same purpose.
		/// </summary>
		protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The cached delegate is created on first request by the handler method named in the
		/// Register attribute on Build.
		/// </summary>
		static Delegate cb_build;
#pragma warning disable 0169
		/// <summary>
		/// Called by the runtime only when a managed subclass overrides Build and must be
		/// registered as the native implementation of build.
		/// </summary>
		static Delegate GetBuildHandler ()
		{
			if (cb_build == null)
				cb_build = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Build);
			return cb_build;
		}

		/// <summary>
		/// Java calls this when build runs on a managed subclass. The peer is looked up with
		/// DoNotTransfer because the caller owns that reference, and the result is handed back as a
		/// new local reference.
		/// </summary>
		static IntPtr n_Build (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Symetec.Android.SymetecConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives IntPtr.Zero for a null result, so Java sees null.
			return JNIEnv.ToLocalJniHandle (__this.Build ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Follows the same lazy delegate caching as cb_build, for enableCrashReporting.
		/// </summary>
		static Delegate cb_enableCrashReporting;
#pragma warning disable 0169
		static Delegate GetEnableCrashReportingHandler ()
		{
			if (cb_enableCrashReporting == null)
				cb_enableCrashReporting = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_EnableCrashReporting);
			return cb_enableCrashReporting;
		}

		/// <summary>
		/// Resolves the managed Builder from the incoming this pointer and calls the C# method,
		/// which may be an override, then returns its result as a local reference.
		/// </summary>
		static IntPtr n_EnableCrashReporting (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Symetec.Android.SymetecConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.EnableCrashReporting ());
		}
#pragma warning restore 0169

		/// <summary>
		/// The field name carries the Java parameter type, so overloads of enableInAppMessaging
		/// would get separate cached delegates.
		/// </summary>
		static Delegate cb_enableInAppMessaging_Lcom_symetec_android_SymetecConfig_InAppConsentStrategy_;
#pragma warning disable 0169
		static Delegate GetEnableInAppMessaging_Lcom_symetec_android_SymetecConfig_InAppConsentStrategy_Handler ()
		{
			if (cb_enableInAppMessaging_Lcom_symetec_android_SymetecConfig_InAppConsentStrategy_ == null)
				cb_enableInAppMessaging_Lcom_symetec_android_SymetecConfig_InAppConsentStrategy_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_EnableInAppMessaging_Lcom_symetec_android_SymetecConfig_InAppConsentStrategy_);
			return cb_enableInAppMessaging_Lcom_symetec_android_SymetecConfig_InAppConsentStrategy_;
		}

		/// <summary>
		/// Both incoming references are borrowed, so neither wrapper lookup takes ownership. A null
		/// strategy pointer resolves to a null wrapper.
		/// </summary>
		static IntPtr n_EnableInAppMessaging_Lcom_symetec_android_SymetecConfig_InAppConsentStrategy_ (IntPtr jnienv, IntPtr native__this, IntPtr native_strategy)
		{
			global::Com.Symetec.Android.SymetecConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Symetec.Android.SymetecConfig.InAppConsentStrategy strategy = global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.InAppConsentStrategy> (native_strategy, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.EnableInAppMessaging (strategy));
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_setPushSmallIconId_I;
#pragma warning disable 0169
		static Delegate GetSetPushSmallIconId_IHandler ()
		{
			if (cb_setPushSmallIconId_I == null)
				cb_setPushSmallIconId_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetPushSmallIconId_I);
			return cb_setPushSmallIconId_I;
		}

		/// <summary>
		/// The icon ID arrives as a plain int and is passed to the override without conversion or
		/// validation.
		/// </summary>
		static IntPtr n_SetPushSmallIconId_I (IntPtr jnienv, IntPtr native__this, int drawableIconId)
		{
			global::Com.Symetec.Android.SymetecConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetPushSmallIconId (drawableIconId));
		}
#pragma warning restore 0169

		static Delegate cb_setRuntimeInfo_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetSetRuntimeInfo_Lorg_json_JSONObject_Handler ()
		{
			if (cb_setRuntimeInfo_Lorg_json_JSONObject_ == null)
				cb_setRuntimeInfo_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetRuntimeInfo_Lorg_json_JSONObject_);
			return cb_setRuntimeInfo_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Borrows the JSONObject reference from Java, wraps it and forwards it to SetRuntimeInfo.
		/// </summary>
		static IntPtr n_SetRuntimeInfo_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_info)
		{
			global::Com.Symetec.Android.SymetecConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject info = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_info, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetRuntimeInfo (info));
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_setSdkInfo_Lorg_json_JSONObject_;
#pragma warning disable 0169
		static Delegate GetSetSdkInfo_Lorg_json_JSONObject_Handler ()
		{
			if (cb_setSdkInfo_Lorg_json_JSONObject_ == null)
				cb_setSdkInfo_Lorg_json_JSONObject_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetSdkInfo_Lorg_json_JSONObject_);
			return cb_setSdkInfo_Lorg_json_JSONObject_;
		}

		/// <summary>
		/// Mirrors the runtime-info connector, but targets SetSdkInfo.
		/// </summary>
		static IntPtr n_SetSdkInfo_Lorg_json_JSONObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_info)
		{
			global::Com.Symetec.Android.SymetecConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Json.JSONObject info = global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject> (native_info, JniHandleOwnership.DoNotTransfer);
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetSdkInfo (info));
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_setSessionIdleTimeoutSeconds_I;
#pragma warning disable 0169
		static Delegate GetSetSessionIdleTimeoutSeconds_IHandler ()
		{
			if (cb_setSessionIdleTimeoutSeconds_I == null)
				cb_setSessionIdleTimeoutSeconds_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_SetSessionIdleTimeoutSeconds_I);
			return cb_setSessionIdleTimeoutSeconds_I;
		}

		/// <summary>
		/// The timeout passes through unchanged; any range rule would live in the Java method or in
		/// an override.
		/// </summary>
		static IntPtr n_SetSessionIdleTimeoutSeconds_I (IntPtr jnienv, IntPtr native__this, int idleTimeSeconds)
		{
			global::Com.Symetec.Android.SymetecConfig.Builder __this = global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.Builder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetSessionIdleTimeoutSeconds (idleTimeSeconds));
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/class[@name='SymetecConfig$Builder']/constructor[@name='SymetecConfig.Builder' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe Builder (string apiKey, string secretKey) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists, for example when Java
			// activated this managed peer, so creating a second one would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			// Each key becomes a JNI local reference that must be deleted after the call.
			IntPtr native_apiKey = JNIEnv.NewString (apiKey);
			IntPtr native_secretKey = JNIEnv.NewString (secretKey);
			try {
				// Arguments go on the stack in the order of the constructor signature, apiKey
				// first and then secretKey.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_apiKey);
				__args [1] = new JniArgumentValue (native_secretKey);
				// Passing the runtime type lets a managed subclass get its own Java peer class; a
				// plain Builder gets the base Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", ((object) this).GetType (), __args);
				// The handle is bound before FinishCreateInstance, so a callback into managed code
				// during the Java constructor already finds this peer.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Deleting in finally frees both local references even if construction throws; the
				// Java object keeps its own references to the strings.
				JNIEnv.DeleteLocalRef (native_apiKey);
				JNIEnv.DeleteLocalRef (native_secretKey);
			}
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/class[@name='SymetecConfig$Builder']/method[@name='build' and count(parameter)=0]"
		[Register ("build", "()Lcom/symetec/android/SymetecConfig;", "GetBuildHandler")]
		public virtual unsafe global::Com.Symetec.Android.SymetecConfig Build ()
		{
			// Build is the step that turns the accumulated builder state into the read-only
			// configuration.
			const string __id = "build.()Lcom/symetec/android/SymetecConfig;";
			try {
				// Virtual invocation uses the threshold type: on a managed subclass it calls the
				// Java base method non-virtually, so a C# override calling base does not recurse
				// into itself.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// Wraps the returned Java configuration in the sealed C# peer, taking ownership of
				// the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/class[@name='SymetecConfig$Builder']/method[@name='enableCrashReporting' and count(parameter)=0]"
		[Register ("enableCrashReporting", "()Lcom/symetec/android/SymetecConfig$Builder;", "GetEnableCrashReportingHandler")]
		public virtual unsafe global::Com.Symetec.Android.SymetecConfig.Builder EnableCrashReporting ()
		{
			// Takes no arguments, so null is passed for the argument array.
			const string __id = "enableCrashReporting.()Lcom/symetec/android/SymetecConfig$Builder;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned Builder is whatever Java returns, wrapped as a peer, so callers can
				// chain further setters.
				return global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/class[@name='SymetecConfig$Builder']/method[@name='enableInAppMessaging' and count(parameter)=1 and parameter[1][@type='com.symetec.android.SymetecConfig.InAppConsentStrategy']]"
		[Register ("enableInAppMessaging", "(Lcom/symetec/android/SymetecConfig$InAppConsentStrategy;)Lcom/symetec/android/SymetecConfig$Builder;", "GetEnableInAppMessaging_Lcom_symetec_android_SymetecConfig_InAppConsentStrategy_Handler")]
		public virtual unsafe global::Com.Symetec.Android.SymetecConfig.Builder EnableInAppMessaging (global::Com.Symetec.Android.SymetecConfig.InAppConsentStrategy strategy)
		{
			const string __id = "enableInAppMessaging.(Lcom/symetec/android/SymetecConfig$InAppConsentStrategy;)Lcom/symetec/android/SymetecConfig$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null strategy is sent to Java as a null reference; how Java treats that is
				// decided on the Java side.
				__args [0] = new JniArgumentValue (strategy == null ? IntPtr.Zero : ((global::Java.Lang.Object) strategy).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// KeepAlive stops the managed wrapper from being collected, and its handle
				// released, while Java is still using the raw handle.
				GC.KeepAlive (strategy);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/class[@name='SymetecConfig$Builder']/method[@name='setPushSmallIconId' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setPushSmallIconId", "(I)Lcom/symetec/android/SymetecConfig$Builder;", "GetSetPushSmallIconId_IHandler")]
		public virtual unsafe global::Com.Symetec.Android.SymetecConfig.Builder SetPushSmallIconId (int drawableIconId)
		{
			const string __id = "setPushSmallIconId.(I)Lcom/symetec/android/SymetecConfig$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int goes straight into the argument slot with no boxing and no reference to
				// free.
				__args [0] = new JniArgumentValue (drawableIconId);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/class[@name='SymetecConfig$Builder']/method[@name='setRuntimeInfo' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("setRuntimeInfo", "(Lorg/json/JSONObject;)Lcom/symetec/android/SymetecConfig$Builder;", "GetSetRuntimeInfo_Lorg_json_JSONObject_Handler")]
		public virtual unsafe global::Com.Symetec.Android.SymetecConfig.Builder SetRuntimeInfo (global::Org.Json.JSONObject info)
		{
			const string __id = "setRuntimeInfo.(Lorg/json/JSONObject;)Lcom/symetec/android/SymetecConfig$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null JSONObject is sent as a Java null.
				__args [0] = new JniArgumentValue (info == null ? IntPtr.Zero : ((global::Java.Lang.Object) info).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps info reachable until the JNI call returns, so its handle stays valid
				// during the call.
				GC.KeepAlive (info);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/class[@name='SymetecConfig$Builder']/method[@name='setSdkInfo' and count(parameter)=1 and parameter[1][@type='org.json.JSONObject']]"
		[Register ("setSdkInfo", "(Lorg/json/JSONObject;)Lcom/symetec/android/SymetecConfig$Builder;", "GetSetSdkInfo_Lorg_json_JSONObject_Handler")]
		public virtual unsafe global::Com.Symetec.Android.SymetecConfig.Builder SetSdkInfo (global::Org.Json.JSONObject info)
		{
			const string __id = "setSdkInfo.(Lorg/json/JSONObject;)Lcom/symetec/android/SymetecConfig$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The argument is marshalled the same way as in SetRuntimeInfo, but the method ID
				// targets setSdkInfo.
				__args [0] = new JniArgumentValue (info == null ? IntPtr.Zero : ((global::Java.Lang.Object) info).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the wrapper alive for the same reason as in SetRuntimeInfo.
				GC.KeepAlive (info);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/class[@name='SymetecConfig$Builder']/method[@name='setSessionIdleTimeoutSeconds' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setSessionIdleTimeoutSeconds", "(I)Lcom/symetec/android/SymetecConfig$Builder;", "GetSetSessionIdleTimeoutSeconds_IHandler")]
		public virtual unsafe global::Com.Symetec.Android.SymetecConfig.Builder SetSessionIdleTimeoutSeconds (int idleTimeSeconds)
		{
			const string __id = "setSessionIdleTimeoutSeconds.(I)Lcom/symetec/android/SymetecConfig$Builder;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The timeout is passed as given, including zero or negative values.
				__args [0] = new JniArgumentValue (idleTimeSeconds);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Builder's own member table, keyed by the nested Java class name.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/symetec/android/SymetecConfig$Builder", typeof (Builder));
	}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/class[@name='SymetecConfig$InAppConsentStrategy']"
		[global::Android.Runtime.Register ("com/symetec/android/SymetecConfig$InAppConsentStrategy", DoNotGenerateAcw=true)]
		public sealed class InAppConsentStrategy : global::Java.Lang.Enum {
			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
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
			/// Used only when wrapping enum references that come back from Java.
			/// </summary>
			internal InAppConsentStrategy (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/class[@name='SymetecConfig$InAppConsentStrategy']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/symetec/android/SymetecConfig$InAppConsentStrategy;", "")]
			public static unsafe global::Com.Symetec.Android.SymetecConfig.InAppConsentStrategy ValueOf (string name)
			{
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/symetec/android/SymetecConfig$InAppConsentStrategy;";
				// The name becomes a local reference that is deleted in finally, whether the
				// lookup succeeds or throws.
				IntPtr native_name = JNIEnv.NewString (name);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// Static call on the enum class. By Java enum rules an unknown name throws
					// IllegalArgumentException, which surfaces in C# as a Java exception.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.InAppConsentStrategy> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/class[@name='SymetecConfig$InAppConsentStrategy']/method[@name='values' and count(parameter)=0]"
			[global::Android.Runtime.Register ("values", "()[Lcom/symetec/android/SymetecConfig$InAppConsentStrategy;", "")]
			public static unsafe global::Com.Symetec.Android.SymetecConfig.InAppConsentStrategy[] Values ()
			{
				const string __id = "values.()[Lcom/symetec/android/SymetecConfig$InAppConsentStrategy;";
				try {
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// Copies the Java array into a new managed array of wrappers, so changing the
					// C# array does not affect Java.
					return (global::Com.Symetec.Android.SymetecConfig.InAppConsentStrategy[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Symetec.Android.SymetecConfig.InAppConsentStrategy));
				} finally {
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/class[@name='SymetecConfig$InAppConsentStrategy']/field[@name='AUTO_ENROLL']"
			[Register ("AUTO_ENROLL")]
			public static global::Com.Symetec.Android.SymetecConfig.InAppConsentStrategy AutoEnroll {
				// Each read fetches the static field again through the cached field ID and wraps a
				// fresh local reference.
				get {
					const string __id = "AUTO_ENROLL.Lcom/symetec/android/SymetecConfig$InAppConsentStrategy;";
					// The field key has the same dot-joined form as the method keys, here the
					// field name and its type signature.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.InAppConsentStrategy> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.symetec.android']/class[@name='SymetecConfig']/class[@name='SymetecConfig$InAppConsentStrategy']/field[@name='EXPLICIT_BY_USER']"
			[Register ("EXPLICIT_BY_USER")]
			public static global::Com.Symetec.Android.SymetecConfig.InAppConsentStrategy ExplicitByUser {
				// Read the same way as AutoEnroll, by fetching the static field on each access.
				get {
					const string __id = "EXPLICIT_BY_USER.Lcom/symetec/android/SymetecConfig$InAppConsentStrategy;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.SymetecConfig.InAppConsentStrategy> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The enum's member table backs class_ref, ValueOf, Values and both static fields.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/symetec/android/SymetecConfig$InAppConsentStrategy", typeof (InAppConsentStrategy));
		}
	}
}
