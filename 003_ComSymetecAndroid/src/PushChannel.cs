/*
 * Exposes the Java Parcelable class com/symetec/android/PushChannel to C#, reading and writing its
 * fields and invoking its methods through JNI. Every member goes through the single static
 * _members table, which finds fields and methods by name plus JNI signature on the Java class.
 * Getters wrap returned local references and take ownership of them. Setters make a temporary
 * local reference, store it and delete it in finally. The n_ callbacks let Java calls to
 * describeContents and writeToParcel reach C# overrides, and each callback delegate is created
 * once and cached.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Symetec.Android {
    [global::Android.Runtime.RegisterAttribute("com/symetec/android/PushChannel", DoNotGenerateAcw=true)]
    public partial class PushChannel : global::Java.Lang.Object, global::Android.OS.IParcelable {
        [global::Android.Runtime.RegisterAttribute("CREATOR")]
        public static unsafe global::Android.OS.IParcelableCreator? Creator {
            get {
                // Reads the static CREATOR field on every access, and TransferLocalRef gives the
                // wrapper ownership of the returned local reference. If the field holds null, the
                // handle is zero and GetObject yields null.
                return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator>(_members.StaticFields.GetObjectValue("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
        
        [global::Android.Runtime.RegisterAttribute("isSubscribed")]
        public bool IsSubscribed {
            get {
                // The key "isSubscribed.Z" names the field and its JNI type, where Z means
                // boolean. If it does not match the Java field, the lookup fails at run time.
                var __z = _members.InstanceFields.GetBooleanValue("isSubscribed.Z", this);
                return __z;
            }
            set  {
                _members.InstanceFields.SetValue("isSubscribed.Z", this, value);
            }
        }
        
        [global::Android.Runtime.RegisterAttribute("meta")]
        public unsafe global::Org.Json.JSONObject? Meta {
            get {
                return global::Java.Lang.Object.GetObject<global::Org.Json.JSONObject>(_members.InstanceFields.GetObjectValue("meta.Lorg/json/JSONObject;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set  {
                // A local reference is made so the field store can take a JNI handle. The finally
                // block deletes it even if SetValue throws, because the Java field holds its own
                // reference once set. A null value gives a zero handle, which stores null.
                global::System.IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
                try {
                    _members.InstanceFields.SetValue("meta.Lorg/json/JSONObject;", this, new global::Java.Interop.JniObjectReference (native_value));
                } finally {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
        
        [global::Android.Runtime.RegisterAttribute("name")]
        public unsafe string? Name {
            get {
                return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue("name.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set  {
                // NewString copies the C# string into a new Java string held by a local reference,
                // which is deleted after the store.
                global::System.IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue("name.Ljava/lang/String;", this, new global::Java.Interop.JniObjectReference (native_value));
                } finally {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
        
        [global::Android.Runtime.RegisterAttribute("uuid")]
        public unsafe string? Uuid {
            get {
                // Follows the same pattern as Name, but on the uuid field, and a null Java string
                // comes back as null.
                return global::Android.Runtime.JNIEnv.GetString (_members.InstanceFields.GetObjectValue("uuid.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
            }
            set  {
                global::System.IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
                try {
                    _members.InstanceFields.SetValue("uuid.Ljava/lang/String;", this, new global::Java.Interop.JniObjectReference (native_value));
                } finally {
                    global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }
        /// <summary>
        /// Returns the Java class handle held by the shared _members table.
        /// </summary>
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
        /// Used when an existing Java object is wrapped, and transfer says whether this wrapper
        /// takes over the handle.
        /// </summary>
        protected PushChannel (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
        
        static Delegate? cb_describeContents;
#pragma warning disable 0169
        static Delegate GetDescribeContentsHandler ()
        {
            // The delegate is created on the first request and reused afterwards. This handler is
            // the one named in the RegisterAttribute on DescribeContents.
            if (cb_describeContents == null)
                cb_describeContents = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_DescribeContents);
            return cb_describeContents;
        }
        
        static int n_DescribeContents (IntPtr jnienv, IntPtr native__this)
        {
            // DoNotTransfer is used because the reference belongs to the JNI call, so the wrapper
            // must not delete it.
            global::Com.Symetec.Android.PushChannel __this = global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.PushChannel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.DescribeContents ();
        }
#pragma warning restore 0169
        
        [global::Android.Runtime.RegisterAttribute("describeContents", "()I", "GetDescribeContentsHandler")]
        public unsafe virtual int DescribeContents ()
        {
            // Virtual dispatch through JNI runs the most derived Java override, and null means no
            // arguments are passed.
            var __rm = _members.InstanceMethods.InvokeVirtualInt32Method ("describeContents.()I", this, null);
            return __rm;
        }
        
        static Delegate? cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
        static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
        {
            if (cb_writeToParcel_Landroid_os_Parcel_I == null)
                cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
            return cb_writeToParcel_Landroid_os_Parcel_I;
        }
        
        static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_dest, int native_flags)
        {
            global::Com.Symetec.Android.PushChannel __this = global::Java.Lang.Object.GetObject<global::Com.Symetec.Android.PushChannel> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Android.OS.Parcel? dest = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_dest, JniHandleOwnership.DoNotTransfer);
            // The int is cast to the enum without validation, so unknown bits pass through
            // unchanged.
            global::Android.OS.ParcelableWriteFlags flags = (global::Android.OS.ParcelableWriteFlags) native_flags;
            // dest! only silences the null warning, so a null parcel from Java still arrives as
            // null.
            __this.WriteToParcel (dest!, flags);
        }
#pragma warning restore 0169
        
        [global::Android.Runtime.RegisterAttribute("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
        public unsafe virtual void WriteToParcel (global::Android.OS.Parcel dest, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags)
        {
            const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue [2];
            // A null dest becomes a zero handle, which Java receives as null.
            __args [0] = new JniArgumentValue((dest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) dest).Handle);
            __args [1] = new JniArgumentValue ((int) flags);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            // KeepAlive keeps dest's wrapper from being collected until the JNI call returns, so
            // its handle stays valid for the whole call.
            if (dest is not null) GC.KeepAlive (dest);
        }
        
        /// <summary>
        /// Binds this type to the Java class name, and every field and method lookup above goes
        /// through this table.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/symetec/android/PushChannel", typeof (PushChannel));
    }
}
