// Stands in for the members of Java.Interop that the binding (003) calls: the member tables that reach Java methods and
// fields by "name.signature" keys, and the reference and argument types they take. Calls go to the Art runtime stand-in.
using System;
using System.Reflection;
using Art;

namespace Java.Interop {
	/// <summary>
	/// Has no members here, unlike the Java.Interop interface, which gives a peer its
	/// PeerReference, its JniPeerMembers and lifetime methods; the calls below reach a peer's
	/// handle through Android.Runtime.IJavaObject instead.
	/// </summary>
	public interface IJavaPeerable {
	}

	/// <summary>
	/// Carries only a handle, unlike the Java.Interop struct, which also records whether the
	/// reference is local, global or weak.
	/// </summary>
	public struct JniObjectReference {
		public JniObjectReference (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }
	}

	/// <summary>
	/// Each argument is widened into one 64-bit slot, which Vm.Arguments reads back as a long by
	/// the parameter types of the signature; only int and handle constructors exist here, while the
	/// Java.Interop struct also takes bool, long, double and the other primitives.
	/// </summary>
	public struct JniArgumentValue {
		readonly long value;

		public JniArgumentValue (IntPtr value)
		{
			this.value = (long) value;
		}

		public JniArgumentValue (int value)
		{
			this.value = value;
		}
	}

	public sealed class JniType {
		internal JniType (IntPtr handle)
		{
			PeerReference = new JniObjectReference (handle);
		}

		public JniObjectReference PeerReference { get; }
	}

	public class JniPeerMembers {
		readonly string jniPeerTypeName;
		JniType jniPeerType;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			this.jniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
			InstanceFields = new JniInstanceFields (this);
			StaticFields = new JniStaticFields (this);
		}

		public JniType JniPeerType => jniPeerType ??= new JniType (Vm.ClassRef (jniPeerTypeName));
		public Type ManagedPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticFields StaticFields { get; }

		// encodedMember is "name.(parameters)return" for a method and "name.type" for a field.
		(MemberInfo Member, string Signature) Find (string encodedMember, bool isStatic)
		{
			int dot = encodedMember.IndexOf ('.');
			string signature = encodedMember.Substring (dot + 1);
			var type = (Type) Vm.Deref (JniPeerType.PeerReference.Handle);
			return (Vm.Member (type, encodedMember.Substring (0, dot), signature, isStatic), signature);
		}

		unsafe object Invoke (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		{
			var (method, signature) = Find (encodedMember, self == null);
			return Vm.Call (method, self == null ? null : Vm.Target (self), Vm.Arguments (signature, (long*) parameters));
		}

		static JniObjectReference Local (object value) => new JniObjectReference (Vm.NewLocalRef (value));

		public sealed class JniInstanceMethods {
			readonly JniPeerMembers members;

			internal JniInstanceMethods (JniPeerMembers members)
			{
				this.members = members;
			}

			// Java never calls these methods here, so a managed subclass's override is not looked for: virtual and
			// non-virtual calls both run the Java method.
			public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Local (members.Invoke (encodedMember, self, parameters));
			public unsafe int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (int) members.Invoke (encodedMember, self, parameters);
			public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Invoke (encodedMember, self, parameters);
			public unsafe JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Local (members.Invoke (encodedMember, self, parameters));
			public unsafe int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (int) members.Invoke (encodedMember, self, parameters);
			public unsafe bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => (bool) members.Invoke (encodedMember, self, parameters);

			public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters) => Local (Vm.Allocate (declaringType));

			public unsafe void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) =>
				Vm.Construct (Vm.Deref (((Android.Runtime.IJavaObject) self).Handle), constructorSignature, Vm.Arguments (constructorSignature, (long*) parameters));
		}

		public sealed class JniStaticMethods {
			readonly JniPeerMembers members;

			internal JniStaticMethods (JniPeerMembers members)
			{
				this.members = members;
			}

			public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) => Local (members.Invoke (encodedMember, null, parameters));
		}

		public sealed class JniInstanceFields {
			readonly JniPeerMembers members;

			internal JniInstanceFields (JniPeerMembers members)
			{
				this.members = members;
			}

			FieldInfo Field (string encodedMember) => (FieldInfo) members.Find (encodedMember, false).Member;

			public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => (bool) Field (encodedMember).GetValue (Vm.Target (self));
			public void SetValue (string encodedMember, IJavaPeerable self, bool value) => Field (encodedMember).SetValue (Vm.Target (self), value);
			public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) => Local (Field (encodedMember).GetValue (Vm.Target (self)));
			public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) => Field (encodedMember).SetValue (Vm.Target (self), Vm.Deref (value.Handle));
		}

		public sealed class JniStaticFields {
			readonly JniPeerMembers members;

			internal JniStaticFields (JniPeerMembers members)
			{
				this.members = members;
			}

			public JniObjectReference GetObjectValue (string encodedMember) => Local (((FieldInfo) members.Find (encodedMember, true).Member).GetValue (null));
		}
	}
}
