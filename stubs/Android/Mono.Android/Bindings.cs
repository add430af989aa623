// Stands in for the Mono.Android bindings of Android's Java classes that 002, 003 and their callers use: Java.Lang.Object
// (peers of Java objects), Enum and the exceptions Java throws, Android.OS parcels, Android.Content.Context with the app's
// context, and Org.Json.JSONObject. Each wraps an object of the Art runtime stand-in.
using System;
using Android.Runtime;
using Art;
using Java.Interop;

namespace Java.Lang {
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject, IJavaPeerable, IDisposable {
		static readonly JniPeerMembers members = new JniPeerMembers ("java/lang/Object", typeof (Object));

		// A managed subclass gets a Java object of its own, through which Java calls its interface methods.
		public Object ()
		{
			SetHandle (JNIEnv.StartCreateInstance (GetType (), "()V"), JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (Handle, "()V");
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle { get; private set; }
		public virtual JniPeerMembers JniPeerMembers => members;
		protected virtual IntPtr ThresholdClass => members.JniPeerType.PeerReference.Handle;
		protected virtual Type ThresholdType => typeof (Object);

		// The peer keeps a global reference of its own; a transferred local reference is released.
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			if (value == IntPtr.Zero)
				return;
			Handle = Vm.NewGlobalRef (value);
			Vm.Bind (Vm.Deref (Handle), this);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JNIEnv.DeleteLocalRef (value);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => (T) GetObject (handle, transfer, typeof (T));
		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject => GetObject<T> (handle, transfer);

		// One peer a Java object: the one already bound, else a new one of the most derived bound type.
		internal static IJavaObject GetObject (IntPtr handle, JniHandleOwnership transfer, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			var peer = Vm.Peer (handle, type);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JNIEnv.DeleteLocalRef (handle);
			return peer;
		}

		public override string ToString () => Vm.Deref (Handle)?.ToString ();

		public void Dispose ()
		{
			if (Handle == IntPtr.Zero)
				return;
			Vm.Unbind (Vm.Deref (Handle));
			Vm.DeleteGlobalRef (Handle);
			Handle = IntPtr.Zero;
		}
	}

	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract class Enum : Object {
		protected Enum (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}

	public class Throwable : Exception {
		public Throwable (string message) : base (message)
		{
		}
	}

	public class IllegalArgumentException : Throwable {
		public IllegalArgumentException (string message) : base (message)
		{
		}
	}
}

namespace Android.OS {
	public interface IParcelable : IJavaObject {
		int DescribeContents ();
		void WriteToParcel (Parcel dest, [GeneratedEnum] ParcelableWriteFlags flags);
	}

	public interface IParcelableCreator : IJavaObject {
		Java.Lang.Object CreateFromParcel (Parcel source);
	}

	// Wraps a creator implemented in Java.
	internal sealed class IParcelableCreatorInvoker : Java.Lang.Object, IParcelableCreator {
		public IParcelableCreatorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public Java.Lang.Object CreateFromParcel (Parcel source) => GetObject<Java.Lang.Object> (
			Vm.NewLocalRef (Vm.CallMethod (Vm.Deref (Handle), "createFromParcel", "(Landroid/os/Parcel;)Ljava/lang/Object;", Vm.Deref (source.Handle))),
			JniHandleOwnership.TransferLocalRef);
	}

	[Register ("android/os/Parcel", DoNotGenerateAcw = true)]
	public sealed class Parcel : Java.Lang.Object {
		internal Parcel (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public static Parcel Obtain () => GetObject<Parcel> (Vm.NewLocalRef (Art.Parcel.obtain ()), JniHandleOwnership.TransferLocalRef);
		public void SetDataPosition (int pos) => ((Art.Parcel) Vm.Deref (Handle)).setDataPosition (pos);
	}

	public enum ParcelableWriteFlags {
		None = 0,
	}
}

namespace Android.Content {
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract class Context : Java.Lang.Object {
		protected Context (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}

namespace Android.App {
	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : Android.Content.Context {
		protected Application (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		// The app's context, as the head passes it to the SDK.
		public static Android.Content.Context Context => GetObject<Android.Content.Context> (Vm.NewLocalRef (Art.Application.Instance), JniHandleOwnership.TransferLocalRef);
	}
}

namespace Org.Json {
	[Register ("org/json/JSONObject", DoNotGenerateAcw = true)]
	public class JSONObject : Java.Lang.Object {
		protected JSONObject (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		public JSONObject (string json) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			SetHandle (Vm.NewLocalRef (new Art.JsonObject (json)), JniHandleOwnership.TransferLocalRef);
		}
	}
}
