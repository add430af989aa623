// Stands in for the Android runtime (ART) and its JNI, which only a phone has. Java objects are .NET objects: a class is
// a type marked [JavaClass], its methods, constructors and fields are marked [Java (name, signature)], java.lang.String is
// string, a java.util.List a .NET list, a Java array a .NET array. Handles are JNI local and global references kept in one
// table; use or deletion of a deleted reference is refused, as CheckJNI does. A managed subclass of Java.Lang.Object gets a
// ManagedPeer, whose interface methods Java calls through the connector that the interface's [Register] names. Java
// libraries are found in the assemblies that a binding names with [assembly: AssemblyMetadata ("JavaLibrary", name)].
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Art {
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class JavaClassAttribute (string name) : Attribute {
		public string Name => name;
	}

	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Field)]
	public sealed class JavaAttribute (string name, string signature) : Attribute {
		public string Name => name;
		public string Signature => signature;
	}

	// The Java object of a managed subclass: its Java base class's object, and the managed type that implements the rest.
	public sealed class ManagedPeer (Type type, object javaBase) {
		public Type Type => type;
		public object JavaBase => javaBase;
		public override string ToString () => type.FullName;
	}

	public static class Vm {
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly;
		static readonly Dictionary<IntPtr, (object Target, bool Global)> refs = new ();
		static long lastRef;
		static readonly List<(MemberInfo Member, string Signature)> ids = new ();
		static readonly Dictionary<object, Java.Lang.Object> peers = new (ReferenceEqualityComparer.Instance);
		static readonly Dictionary<string, Type> classes = new () { ["java/lang/Object"] = typeof (object), ["java/lang/String"] = typeof (string) };
		static readonly Dictionary<string, Type> bound = new ();
		static readonly HashSet<Assembly> scanned = new ();

		public static IntPtr NewLocalRef (object target) => NewRef (target, false);
		public static IntPtr NewGlobalRef (IntPtr handle) => NewRef (Deref (handle), true);
		public static IntPtr ClassRef (string name) => NewRef (FindClass (name), true);
		public static void DeleteLocalRef (IntPtr handle) => Delete (handle, false);
		public static void DeleteGlobalRef (IntPtr handle) => Delete (handle, true);

		static IntPtr NewRef (object target, bool global)
		{
			if (target == null)
				return IntPtr.Zero;
			var handle = (IntPtr) (++lastRef);
			refs.Add (handle, (target, global));
			return handle;
		}

		static void Delete (IntPtr handle, bool global)
		{
			if (handle == IntPtr.Zero)
				return;
			if (!refs.TryGetValue (handle, out var r) || r.Global != global)
				throw new InvalidOperationException ($"JNI ERROR: Delete{(global ? "Global" : "Local")}Ref of 0x{handle:x}, which is no such reference");
			refs.Remove (handle);
		}

		public static object Deref (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			return refs.TryGetValue (handle, out var r) ? r.Target : throw new InvalidOperationException ($"JNI ERROR: use of deleted or invalid reference 0x{handle:x}");
		}

		// The Java object that a managed peer's calls run on.
		public static object Target (object peer)
		{
			var target = Deref (((IJavaObject) peer).Handle);
			return target is ManagedPeer managed ? managed.JavaBase : target;
		}

		public static Type FindClass (string name)
		{
			Scan ();
			return classes.TryGetValue (name, out var type) ? type : throw new Java.Lang.Throwable ($"java.lang.NoClassDefFoundError: {name}");
		}

		static void Scan ()
		{
			Assembly[] fresh;
			while ((fresh = AppDomain.CurrentDomain.GetAssemblies ().Where (scanned.Add).ToArray ()).Length > 0) {
				foreach (var assembly in fresh.Where (a => a == typeof (Vm).Assembly || a.GetReferencedAssemblies ().Any (r => r.Name == "Mono.Android"))) {
					foreach (var library in assembly.GetCustomAttributes<AssemblyMetadataAttribute> ().Where (a => a.Key == "JavaLibrary"))
						Assembly.Load (library.Value);
					foreach (var type in assembly.GetTypes ()) {
						if (type.GetCustomAttribute<JavaClassAttribute> (false) is { } java)
							classes [java.Name] = type;
						if (type.GetCustomAttribute<RegisterAttribute> (false) is { DoNotGenerateAcw: true } register && !type.IsInterface)
							bound [register.Name] = type;
					}
				}
			}
		}

		public static MemberInfo Member (Type type, string name, string signature, bool isStatic)
		{
			for (var t = type; t != null; t = t.BaseType)
				foreach (var member in t.GetMembers (All))
					if (member.GetCustomAttribute<JavaAttribute> () is { } java && java.Name == name && java.Signature == signature
							&& (member is FieldInfo field ? field.IsStatic : ((MethodBase) member).IsStatic) == isStatic)
						return member;
			string kind = signature.StartsWith ('(') ? "Method" : "Field";
			throw new Java.Lang.Throwable ($"java.lang.NoSuch{kind}Error: {type.GetCustomAttribute<JavaClassAttribute> ()?.Name ?? type.FullName}.{name}{signature}");
		}

		public static IntPtr MemberId (Type type, string name, string signature, bool isStatic)
		{
			ids.Add ((Member (type, name, signature, isStatic), signature));
			return ids.Count;
		}

		public static unsafe object CallId (IntPtr id, object target, long* args)
		{
			var (member, signature) = ids [(int) id - 1];
			return Call (member, target, Arguments (signature, args));
		}

		public static object StaticField (IntPtr id) => ((FieldInfo) ids [(int) id - 1].Member).GetValue (null);

		// Runs a Java method or constructor; a constructor runs on the object that Allocate made.
		public static object Call (MemberInfo member, object target, object[] args) =>
			((MethodBase) member).Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);

		// A Java object of the managed type's Java class, or a ManagedPeer for a managed subclass; not yet constructed.
		public static object Allocate (Type type)
		{
			var boundType = type;
			RegisterAttribute register;
			while ((register = boundType.GetCustomAttribute<RegisterAttribute> (false)) is not { DoNotGenerateAcw: true })
				boundType = boundType.BaseType;
			var java = RuntimeHelpers.GetUninitializedObject (FindClass (register.Name));
			return boundType == type ? java : new ManagedPeer (type, java);
		}

		public static void Construct (object instance, string signature, object[] args)
		{
			var target = instance is ManagedPeer managed ? managed.JavaBase : instance;
			if (target.GetType () != typeof (object))
				Call (Member (target.GetType (), "<init>", signature, false), target, args);
		}

		// Decodes JNI arguments (one 64-bit slot each) by the parameter types of a signature.
		public static unsafe object[] Arguments (string signature, long* values)
		{
			var types = new List<char> ();
			for (int i = 1; signature [i] != ')'; i++) {
				types.Add (signature [i]);
				while (signature [i] == '[')
					i++;
				if (signature [i] == 'L')
					i = signature.IndexOf (';', i);
			}
			return types.Select ((type, i) => type switch {
				'Z' => values [i] != 0,
				'I' => (int) values [i],
				'J' => values [i],
				_ => Deref ((IntPtr) values [i]),
			}).ToArray ();
		}

		// A Java call from Java code: into a Java method, or through the connector into the managed peer.
		public static object CallMethod (object target, string name, string signature, params object[] args)
		{
			if (target is not ManagedPeer managed)
				return Call (Member (target.GetType (), name, signature, false), target, args);
			var register = managed.Type.GetInterfaces ().SelectMany (i => i.GetMethods ())
				.Select (m => m.GetCustomAttribute<RegisterAttribute> ())
				.FirstOrDefault (r => r != null && r.Name == name && r.Signature == signature);
			if (register == null)
				return Call (Member (managed.JavaBase.GetType (), name, signature, false), managed.JavaBase, args);
			var connector = register.Connector.Split (':', 2);
			var handler = (Delegate) Type.GetType (connector [1], true).GetMethod (connector [0], All).Invoke (null, null);
			var locals = new List<IntPtr> { NewLocalRef (target) };
			var native = new List<object> { IntPtr.Zero, locals [0] };
			foreach (var arg in args) {
				if (arg is bool or int or long) {
					native.Add (arg);
				} else {
					locals.Add (NewLocalRef (arg));
					native.Add (locals [^1]);
				}
			}
			try {
				var result = handler.Method.Invoke (handler.Target, BindingFlags.DoNotWrapExceptions, null, native.ToArray (), null);
				return result is IntPtr handle ? Deref (handle) : result;
			} finally {
				locals.ForEach (DeleteLocalRef);
			}
		}

		internal static void Bind (object java, Java.Lang.Object peer) => peers [java] = peer;
		internal static void Unbind (object java) => peers.Remove (java);

		internal static Java.Lang.Object Peer (IntPtr handle, Type wanted)
		{
			var java = Deref (handle);
			if (peers.TryGetValue (java, out var peer))
				return peer;
			Scan ();
			Type type = null;
			for (var t = java.GetType (); t != null && type == null; t = t.BaseType)
				if (t.GetCustomAttribute<JavaClassAttribute> (false) is { } c && bound.TryGetValue (c.Name, out var b) && wanted.IsAssignableFrom (b))
					type = b;
			type ??= wanted.IsInterface ? wanted.Assembly.GetType (wanted.FullName + "Invoker", true) : wanted;
			return (Java.Lang.Object) Activator.CreateInstance (type, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
				new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
		}
	}
}
