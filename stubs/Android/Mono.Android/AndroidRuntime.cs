// Stands in for the members of Mono.Android's Android.Runtime that 002 and 003 call: the Register attribute that names
// Java classes, methods and their connectors, JNIEnv with JValue, JavaList and the ownership flags. Calls go to the Art
// runtime stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Art;

namespace Android.Runtime {
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Property)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
	public sealed class GeneratedEnumAttribute : Attribute {
	}

	/// <summary>
	/// The Mono.Android enum also has TransferGlobalRef and DoNotRegister; this stub defines only
	/// these two, so code that uses the others does not compile against it.
	/// </summary>
	public enum JniHandleOwnership {
		DoNotTransfer = 0,
		TransferLocalRef = 1,
	}

	public interface IJavaObject {
		IntPtr Handle { get; }
	}

	public struct JValue {
		readonly long value;

		public JValue (bool value)
		{
			this.value = value ? 1 : 0;
		}

		public JValue (int value)
		{
			this.value = value;
		}

		public JValue (IntPtr value)
		{
			this.value = (long) value;
		}

		public JValue (IJavaObject value)
		{
			this.value = (long) (value?.Handle ?? IntPtr.Zero);
		}
	}

	public static class JNINativeWrapper {
		// Mono.Android wraps the callback so that a managed exception is raised in Java; here Java and .NET share one stack.
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class ResourceIdManager {
		// Copies resource ids of library projects into the app's Resource class; this app has no library resources.
		public static void UpdateIdValues ()
		{
		}
	}

	public static class JNIEnv {
		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			var text = (string) Vm.Deref (value);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (value);
			return text;
		}

		public static IntPtr NewString (string text) => Vm.NewLocalRef (text);
		public static void DeleteLocalRef (IntPtr handle) => Vm.DeleteLocalRef (handle);
		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : Vm.NewLocalRef (Vm.Deref (value.Handle));

		public static IntPtr GetMethodID (IntPtr jclass, string name, string signature) => Vm.MemberId ((Type) Vm.Deref (jclass), name, signature, false);
		public static IntPtr GetStaticMethodID (IntPtr jclass, string name, string signature) => Vm.MemberId ((Type) Vm.Deref (jclass), name, signature, true);
		public static IntPtr GetStaticFieldID (IntPtr jclass, string name, string signature) => Vm.MemberId ((Type) Vm.Deref (jclass), name, signature, true);

		public static IntPtr StartCreateInstance (Type type, string constructorSignature, params JValue[] constructorParameters) => Vm.NewLocalRef (Vm.Allocate (type));
		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) =>
			Vm.NewLocalRef (RuntimeHelpers.GetUninitializedObject ((Type) Vm.Deref (jclass)));

		public static unsafe void FinishCreateInstance (IntPtr instance, string constructorSignature, params JValue[] constructorParameters)
		{
			fixed (JValue* args = constructorParameters)
				Vm.Construct (Vm.Deref (instance), constructorSignature, Vm.Arguments (constructorSignature, (long*) args));
		}

		public static unsafe void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters)
		{
			fixed (JValue* args = constructorParameters)
				Vm.CallId (constructorId, Vm.Deref (instance), (long*) args);
		}

		public static unsafe bool CallStaticBooleanMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => (bool) Vm.CallId (jmethod, null, (long*) parms);
		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => Vm.NewLocalRef (Vm.CallId (jmethod, null, (long*) parms));
		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod) => CallStaticObjectMethod (jclass, jmethod, null);
		public static unsafe void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => Vm.CallId (jmethod, null, (long*) parms);
		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID) => Vm.NewLocalRef (Vm.StaticField (jfieldID));

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			var items = (Array) Vm.Deref (array_ptr);
			var result = Array.CreateInstance (element_type, items.Length);
			for (int i = 0; i < items.Length; i++)
				result.SetValue (Java.Lang.Object.GetObject (Vm.NewLocalRef (items.GetValue (i)), JniHandleOwnership.TransferLocalRef, element_type), i);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (array_ptr);
			return result;
		}
	}

	// Mono.Android's JavaList is a live view of the Java list; this one copies the items when the list is handed over.
	public class JavaList<T> {
		public static IList<T> FromJniHandle (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			var items = ((IList) Vm.Deref (handle)).Cast<object> ()
				.Select (item => (T) (object) Java.Lang.Object.GetObject (Vm.NewLocalRef (item), JniHandleOwnership.TransferLocalRef, typeof (T)))
				.ToList ();
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JNIEnv.DeleteLocalRef (handle);
			return items;
		}
	}
}
