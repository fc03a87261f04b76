// Stand-in for Java.Interop (the JNI layer under Xamarin.Android bindings): no Java VM here.
// Method calls reach no Java code and give defaults (but where a stand-in gives a class Java code: JavaCode); constructors make a handle naming the managed peer;
// fields keep what is stored in them, and a static field of the class's own type (an enum constant, a
// singleton) gives one stable peer per field, as does a static method returning one (getInstance).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Java.Interop {
	public struct JniObjectReference {
		public IntPtr Handle { get; }
		public JniObjectReferenceType Type { get; }
		public JniObjectReference (IntPtr handle) : this (handle, JniObjectReferenceType.Local) {}
		public JniObjectReference (IntPtr handle, JniObjectReferenceType type)
		{
			Handle = handle;
			Type = type;
		}
		public bool IsValid => Handle != IntPtr.Zero;
		public override string ToString () => "0x" + Handle.ToString ("x");
	}

	public enum JniObjectReferenceType { Invalid, Local, Global, WeakGlobal }

	[Flags]
	public enum JniObjectReferenceOptions { None = 0, Copy = 1, CopyAndDispose = 3, CopyAndDoNotRegister = 5 }

	[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Explicit)]
	public struct JniArgumentValue {
		[System.Runtime.InteropServices.FieldOffset (0)] bool z;
		[System.Runtime.InteropServices.FieldOffset (0)] sbyte b;
		[System.Runtime.InteropServices.FieldOffset (0)] char c;
		[System.Runtime.InteropServices.FieldOffset (0)] short s;
		[System.Runtime.InteropServices.FieldOffset (0)] int i;
		[System.Runtime.InteropServices.FieldOffset (0)] long j;
		[System.Runtime.InteropServices.FieldOffset (0)] float f;
		[System.Runtime.InteropServices.FieldOffset (0)] double d;
		[System.Runtime.InteropServices.FieldOffset (0)] IntPtr l;
		public JniArgumentValue (bool value) : this () { z = value; }
		public JniArgumentValue (sbyte value) : this () { b = value; }
		public JniArgumentValue (char value) : this () { c = value; }
		public JniArgumentValue (short value) : this () { s = value; }
		public JniArgumentValue (int value) : this () { i = value; }
		public JniArgumentValue (long value) : this () { j = value; }
		public JniArgumentValue (float value) : this () { f = value; }
		public JniArgumentValue (double value) : this () { d = value; }
		public JniArgumentValue (IntPtr value) : this () { l = value; }
		public JniArgumentValue (JniObjectReference value) : this () { l = value.Handle; }
		public JniArgumentValue (IJavaPeerable value) : this () { l = value == null ? IntPtr.Zero : value.PeerReference.Handle; }
		public bool BooleanValue => z;
		public int Int32Value => i;
		public long Int64Value => j;
		public float SingleValue => f;
		public double DoubleValue => d;
		public IntPtr Handle => l;
		public override string ToString () => j.ToString ();
	}

	public interface IJavaPeerable : IDisposable {
		JniObjectReference PeerReference { get; }
		JniPeerMembers JniPeerMembers { get; }
	}

	public sealed class JniType {
		public JniType (string name)
		{
			Name = name;
			// Any name is accepted and gets a new global handle, where the real JniType looks the
			// class up through JNI and throws when it cannot be found.
			PeerReference = new JniObjectReference (HandleTable.Add (this), JniObjectReferenceType.Global);
		}
		public string Name { get; }
		public JniObjectReference PeerReference { get; }
	}

	public class JniPeerMembers {
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType) : this (jniPeerTypeName, managedPeerType, false) {}
		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			IsInterface = isInterface;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
			InstanceFields = new JniInstanceFields (this);
			StaticFields = new JniStaticFields (this);
		}
		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public bool IsInterface { get; }
		public JniType JniPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticFields StaticFields { get; }
	}

	public sealed class JniInstanceMethods {
		readonly JniPeerMembers members;
		internal JniInstanceMethods (JniPeerMembers members) { this.members = members; }

		public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
		{
			return new JniObjectReference (HandleTable.NewHandle ());
		}
		public unsafe void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) => JavaCode.Run (members, constructorSignature, self, parameters);

		public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JavaCode.Run (members, encodedMember, self, parameters);
		/// <summary>
		/// Of the virtual calls, only the void, int and object ones reach a JavaCode handler. This
		/// and the other primitive kinds give zero or false even for a registered class.
		/// </summary>
		public unsafe bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe sbyte InvokeVirtualSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe char InvokeVirtualCharMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe short InvokeVirtualInt16Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JavaCode.Run (members, encodedMember, self, parameters) is int i ? i : default;
		public unsafe long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe float InvokeVirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe double InvokeVirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => JavaCode.Reference (JavaCode.Run (members, encodedMember, self, parameters));

		/// <summary>
		/// Non-virtual and abstract calls never reach a JavaCode handler: the void ones do nothing
		/// and the rest give the default.
		/// </summary>
		public unsafe void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) {}
		public unsafe bool InvokeNonvirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe sbyte InvokeNonvirtualSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe char InvokeNonvirtualCharMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe short InvokeNonvirtualInt16Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe int InvokeNonvirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe long InvokeNonvirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe float InvokeNonvirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe double InvokeNonvirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;

		public unsafe void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) {}
		public unsafe bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe sbyte InvokeAbstractSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe char InvokeAbstractCharMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe short InvokeAbstractInt16Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe long InvokeAbstractInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe float InvokeAbstractSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe double InvokeAbstractDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
		public unsafe JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => default;
	}

	/// <summary>
	/// The Java code of a bound Java library, where a stand-in gives it (no Java VM here): the
	/// constructors and virtual instance methods called on a registered Java class run its handler
	/// with the call's arguments (object handles; primitives as their bits), and its answer is the
	/// method's result (null: the default, as with no Java code).
	/// </summary>
	public static class JavaCode {
		public delegate object Handler (string encodedMember, IJavaPeerable self, IntPtr[] args);

		static readonly System.Collections.Concurrent.ConcurrentDictionary<string, Handler> classes = new System.Collections.Concurrent.ConcurrentDictionary<string, Handler> ();

		public static void Register (string jniClassName, Handler handler) => classes [jniClassName] = handler;

		/// <summary>What a handle names: a peer, a string, a list.</summary>
		public static object Get (IntPtr handle) => HandleTable.Get (handle);

		/// <summary>A new object of a bound Java class (its managed peer), as Java code makes one.</summary>
		public static T NewPeer<T> () where T : class, IJavaObject => (T) Java.Lang.Object.CreatePeer (typeof (T), HandleTable.NewHandle ());

		internal static unsafe object Run (JniPeerMembers members, string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		{
			if (!classes.TryGetValue (members.JniPeerTypeName, out var handler))
				return null;
			// the arguments' count from the JNI signature: "name.(Ljava/lang/String;IZ)V"
			int open = encodedMember.IndexOf ('('), count = 0;
			for (int i = open + 1; i > 0 && i < encodedMember.Length && encodedMember [i] != ')'; i++, count++) {
				while (encodedMember [i] == '[') i++;
				if (encodedMember [i] == 'L') i = encodedMember.IndexOf (';', i);
			}
			var args = new IntPtr [count];
			for (int i = 0; i < count; i++)
				args [i] = parameters [i].Handle;
			return handler (encodedMember, self, args);
		}

		internal static JniObjectReference Reference (object value) =>
			value == null ? default : new JniObjectReference (value is IJavaObject peer ? peer.Handle : HandleTable.Add (value));
	}

	public sealed class JniStaticMethods {
		readonly JniPeerMembers members;
		internal JniStaticMethods (JniPeerMembers members) { this.members = members; }
		/// <summary>
		/// Static calls reach no handler either, and only InvokeObjectMethod gives anything other
		/// than a default.
		/// </summary>
		public unsafe void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) {}
		public unsafe bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => default;
		public unsafe sbyte InvokeSByteMethod (string encodedMember, JniArgumentValue* parameters) => default;
		public unsafe char InvokeCharMethod (string encodedMember, JniArgumentValue* parameters) => default;
		public unsafe short InvokeInt16Method (string encodedMember, JniArgumentValue* parameters) => default;
		public unsafe int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters) => default;
		public unsafe long InvokeInt64Method (string encodedMember, JniArgumentValue* parameters) => default;
		public unsafe float InvokeSingleMethod (string encodedMember, JniArgumentValue* parameters) => default;
		public unsafe double InvokeDoubleMethod (string encodedMember, JniArgumentValue* parameters) => default;
		public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
		{
			// A static method returning the class's own type (getInstance of a singleton) gives one
			// peer, made on first call and kept, as the field rule below does; so does one returning a
			// registered class with a public parameterless constructor (an empty table: no Java fills it).
			lock (kept) {
				// The arguments are not part of the key, so a static method returning the class's
				// own type, such as a factory or valueOf, gives the same peer for every argument,
				// where Java may give a new object on each call. A method whose return type
				// matches neither rule keeps a null handle from then on.
				if (kept.TryGetValue (encodedMember, out var h))
					return new JniObjectReference (h);
				int close = encodedMember.IndexOf (')');
				string ret = close < 0 ? "" : encodedMember.Substring (close + 1);
				h = IntPtr.Zero;
				if (ret == "L" + members.JniPeerTypeName + ";" && members.ManagedPeerType != null) {
					var peer = Java.Lang.Object.CreatePeer (members.ManagedPeerType, HandleTable.NewHandle ());
					if (peer != null)
						h = (keptPeers [encodedMember] = peer).Handle;
				} else if (ret.StartsWith ("L") && ret.EndsWith (";")) {
					var type = RegisteredType (ret.Substring (1, ret.Length - 2));
					if (type != null && !type.IsAbstract && type.GetConstructor (Type.EmptyTypes) != null)
						h = (keptPeers [encodedMember] = (IJavaObject) Activator.CreateInstance (type)).Handle;
				}
				kept [encodedMember] = h;
				return new JniObjectReference (h);
			}
		}

		/// <summary>
		/// These are kept per JniStaticMethods instance, so two JniPeerMembers for the same Java
		/// class keep separate peers. keptPeers holds a reference to each peer made.
		/// </summary>
		readonly Dictionary<string, IntPtr> kept = new Dictionary<string, IntPtr> ();
		readonly Dictionary<string, IJavaObject> keptPeers = new Dictionary<string, IJavaObject> ();

		// The managed class whose [Register] names the Java class, among the loaded assemblies.
		static Type RegisteredType (string jniName)
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				Type[] types;
				try { types = assembly.GetTypes (); } catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (var t in types) {
					if (t != null && typeof (IJavaObject).IsAssignableFrom (t) && t.GetCustomAttribute<RegisterAttribute> (false)?.Name == jniName)
						return t;
				}
			}
			return null;
		}
	}

	// Fields keep what is stored in them.
	public sealed class JniInstanceFields {
		/// <summary>
		/// Fields are keyed by the managed object, not by its handle, so a second managed wrapper
		/// of the same handle reads its own empty fields, where in Java the fields belong to the
		/// one Java object.
		/// </summary>
		static readonly ConditionalWeakTable<object, Dictionary<string, object>> store = new ConditionalWeakTable<object, Dictionary<string, object>> ();
		readonly JniPeerMembers members;
		internal JniInstanceFields (JniPeerMembers members) { this.members = members; }

		object Get (string encodedMember, IJavaPeerable self)
		{
			var d = store.GetOrCreateValue (self);
			lock (d)
				return d.TryGetValue (encodedMember, out var v) ? v : null;
		}
		void Set (string encodedMember, IJavaPeerable self, object value)
		{
			var d = store.GetOrCreateValue (self);
			lock (d)
				d [encodedMember] = value;
		}
		static T As<T> (object v) => v is T t ? t : default;

		public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) => new JniObjectReference (As<IntPtr> (Get (encodedMember, self)));
		public bool GetBooleanValue (string encodedMember, IJavaPeerable self) => As<bool> (Get (encodedMember, self));
		public sbyte GetSByteValue (string encodedMember, IJavaPeerable self) => As<sbyte> (Get (encodedMember, self));
		public char GetCharValue (string encodedMember, IJavaPeerable self) => As<char> (Get (encodedMember, self));
		public short GetInt16Value (string encodedMember, IJavaPeerable self) => As<short> (Get (encodedMember, self));
		public int GetInt32Value (string encodedMember, IJavaPeerable self) => As<int> (Get (encodedMember, self));
		public long GetInt64Value (string encodedMember, IJavaPeerable self) => As<long> (Get (encodedMember, self));
		public float GetSingleValue (string encodedMember, IJavaPeerable self) => As<float> (Get (encodedMember, self));
		public double GetDoubleValue (string encodedMember, IJavaPeerable self) => As<double> (Get (encodedMember, self));

		public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) => Set (encodedMember, self, value.Handle);
		public void SetValue (string encodedMember, IJavaPeerable self, bool value) => Set (encodedMember, self, value);
		public void SetValue (string encodedMember, IJavaPeerable self, sbyte value) => Set (encodedMember, self, value);
		public void SetValue (string encodedMember, IJavaPeerable self, char value) => Set (encodedMember, self, value);
		public void SetValue (string encodedMember, IJavaPeerable self, short value) => Set (encodedMember, self, value);
		public void SetValue (string encodedMember, IJavaPeerable self, int value) => Set (encodedMember, self, value);
		public void SetValue (string encodedMember, IJavaPeerable self, long value) => Set (encodedMember, self, value);
		public void SetValue (string encodedMember, IJavaPeerable self, float value) => Set (encodedMember, self, value);
		public void SetValue (string encodedMember, IJavaPeerable self, double value) => Set (encodedMember, self, value);
	}

	public sealed class JniStaticFields {
		/// <summary>
		/// These are kept per JniPeerMembers instance, so two instances for the same Java class
		/// hold separate static fields, where Java has one set per class.
		/// </summary>
		readonly Dictionary<string, object> store = new Dictionary<string, object> ();
		readonly JniPeerMembers members;
		internal JniStaticFields (JniPeerMembers members) { this.members = members; }

		object Get (string encodedMember)
		{
			lock (store)
				return store.TryGetValue (encodedMember, out var v) ? v : null;
		}
		void Set (string encodedMember, object value)
		{
			lock (store)
				store [encodedMember] = value;
		}
		static T As<T> (object v) => v is T t ? t : default;

		public JniObjectReference GetObjectValue (string encodedMember)
		{
			lock (store) {
				if (store.TryGetValue (encodedMember, out var v))
					return new JniObjectReference (As<IntPtr> (v));
				// A field of the class's own type (an enum constant, a shared instance) names one
				// peer of that class, made on first read and kept.
				IntPtr h = IntPtr.Zero;
				// The encoded member is the field name, a dot, then its JNI type. For a class
				// com/x/Color, reading "RED.Lcom/x/Color;" makes and keeps a Color peer, while a
				// field of any other object type reads as null.
				int dot = encodedMember.IndexOf ('.');
				string sig = dot < 0 ? "" : encodedMember.Substring (dot + 1);
				if (sig == "L" + members.JniPeerTypeName + ";" && members.ManagedPeerType != null) {
					var peer = Java.Lang.Object.CreatePeer (members.ManagedPeerType, HandleTable.NewHandle ());
					if (peer != null)
						h = peer.Handle;
				}
				store [encodedMember] = h;
				return new JniObjectReference (h);
			}
		}
		/// <summary>
		/// A static field not set here reads as zero or false, where Java gives the field's
		/// initialised value, such as a constant's.
		/// </summary>
		public bool GetBooleanValue (string encodedMember) => As<bool> (Get (encodedMember));
		public sbyte GetSByteValue (string encodedMember) => As<sbyte> (Get (encodedMember));
		public char GetCharValue (string encodedMember) => As<char> (Get (encodedMember));
		public short GetInt16Value (string encodedMember) => As<short> (Get (encodedMember));
		public int GetInt32Value (string encodedMember) => As<int> (Get (encodedMember));
		public long GetInt64Value (string encodedMember) => As<long> (Get (encodedMember));
		public float GetSingleValue (string encodedMember) => As<float> (Get (encodedMember));
		public double GetDoubleValue (string encodedMember) => As<double> (Get (encodedMember));

		public void SetValue (string encodedMember, JniObjectReference value) => Set (encodedMember, value.Handle);
		public void SetValue (string encodedMember, bool value) => Set (encodedMember, value);
		public void SetValue (string encodedMember, sbyte value) => Set (encodedMember, value);
		public void SetValue (string encodedMember, char value) => Set (encodedMember, value);
		public void SetValue (string encodedMember, short value) => Set (encodedMember, value);
		public void SetValue (string encodedMember, int value) => Set (encodedMember, value);
		public void SetValue (string encodedMember, long value) => Set (encodedMember, value);
		public void SetValue (string encodedMember, float value) => Set (encodedMember, value);
		public void SetValue (string encodedMember, double value) => Set (encodedMember, value);
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
	public sealed class JavaTypeParametersAttribute : Attribute {
		public JavaTypeParametersAttribute (string [] typeParameters) { TypeParameters = typeParameters; }
		public string [] TypeParameters { get; }
	}

	[AttributeUsage (AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
	public sealed class ExportAttribute : Attribute {
		public ExportAttribute () {}
		public ExportAttribute (string name) { Name = name; }
		public string Name { get; }
	}

	public static class JavaObjectExtensions {
		public static TResult JavaCast<TResult> (this IJavaObject instance) where TResult : class, IJavaObject
		{
			if (instance == null)
				return null;
			if (instance is TResult r)
				return r;
			// Another managed wrapper of the same Java object.
			var peer = Java.Lang.Object.GetObject (instance.Handle, JniHandleOwnership.DoNotTransfer, typeof (TResult), true);
			if (peer is TResult p)
				return p;
			throw new InvalidCastException ($"Unable to convert instance of type '{instance.GetType ().FullName}' to type '{typeof (TResult).FullName}'.");
		}
	}

	public static class TypeManager {
		static readonly List<(string package, Converter<string, Type> lookup)> packages = new List<(string, Converter<string, Type>)> ();

		public static void RegisterPackages (string [] packages, Converter<string, Type> [] lookups)
		{
			lock (TypeManager.packages)
				for (int i = 0; i < packages.Length && i < lookups.Length; i++)
					TypeManager.packages.Add ((packages [i], lookups [i]));
		}

		public static void RegisterPackage (string package, Converter<string, Type> lookup)
		{
			RegisterPackages (new [] { package }, new [] { lookup });
		}

		// Entries are "java/name:Managed.Name"; the mappings are sorted by Java name in generated code,
		// but a linear search is enough here.
		public static string LookupTypeMapping (string [] mappings, string javaType)
		{
			if (mappings == null || javaType == null)
				return null;
			foreach (var m in mappings) {
				int c = m.IndexOf (':');
				if (c > 0 && string.CompareOrdinal (m, 0, javaType, 0, Math.Max (c, javaType.Length)) == 0 && c == javaType.Length)
					return m.Substring (c + 1);
			}
			return null;
		}

		public static Type GetJavaToManagedType (string javaType)
		{
			if (javaType == null)
				return null;
			int slash = javaType.LastIndexOf ('/');
			string package = slash < 0 ? "" : javaType.Substring (0, slash);
			lock (packages)
				foreach (var p in packages)
					if (p.package == package) {
						var t = p.lookup (javaType);
						if (t != null)
							return t;
					}
			return null;
		}
	}
}
