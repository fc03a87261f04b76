// Stand-in for Mono.Android's Android.Runtime (JNIEnv, JValue, Register, IJavaObject...): no Java VM here.
// JNIEnv's handles name managed values in a table (strings, arrays, peers); calls into Java reach nothing and give defaults.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Java.Interop;

namespace Android.Runtime {
	public enum JniHandleOwnership {
		DoNotTransfer = 0,
		TransferLocalRef = 1,
		TransferGlobalRef = 2,
		DoNotRegister = 16,
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute {
		public RegisterAttribute (string name) { Name = name; }
		public RegisterAttribute (string name, string signature, string connector)
		{
			Name = name;
			Signature = signature;
			Connector = connector;
		}
		public string Name { get; }
		public string Signature { get; set; }
		public string Connector { get; set; }
		public bool DoNotGenerateAcw { get; set; }
		public int ApiSince { get; set; }
	}

	[AttributeUsage (AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = false)]
	public sealed class GeneratedEnumAttribute : Attribute {}

	[AttributeUsage (AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = true)]
	public sealed class IntDefinitionAttribute : Attribute {
		public IntDefinitionAttribute (string constantMember) { ConstantMember = constantMember; }
		public string ConstantMember { get; }
		public string JniField { get; set; }
	}

	[AttributeUsage (AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class NamespaceMappingAttribute : Attribute {
		public string Java { get; set; }
		public string Managed { get; set; }
	}

	[AttributeUsage (AttributeTargets.All, AllowMultiple = true)]
	public sealed class PreserveAttribute : Attribute {
		public bool AllMembers;
		public bool Conditional;
	}

	public interface IJavaObject : IDisposable {
		IntPtr Handle { get; }
	}

	public class XAPeerMembers : JniPeerMembers {
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) {}
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType, bool isInterface) : base (jniPeerTypeName, managedPeerType, isInterface) {}
	}

	public static class JNINativeWrapper {
		/// <summary>
		/// Returns the delegate unchanged. Mono.Android instead wraps it so that a managed
		/// exception thrown inside is passed to Java rather than escaping.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Explicit)]
	public struct JValue {
		[System.Runtime.InteropServices.FieldOffset (0)] bool z;
		[System.Runtime.InteropServices.FieldOffset (0)] sbyte b;
		[System.Runtime.InteropServices.FieldOffset (0)] char c;
		[System.Runtime.InteropServices.FieldOffset (0)] short s;
		[System.Runtime.InteropServices.FieldOffset (0)] int i;
		[System.Runtime.InteropServices.FieldOffset (0)] long j;
		[System.Runtime.InteropServices.FieldOffset (0)] float f;
		[System.Runtime.InteropServices.FieldOffset (0)] double d;
		[System.Runtime.InteropServices.FieldOffset (0)] IntPtr l;
		public JValue (bool value) : this () { z = value; }
		public JValue (sbyte value) : this () { b = value; }
		public JValue (char value) : this () { c = value; }
		public JValue (short value) : this () { s = value; }
		public JValue (int value) : this () { i = value; }
		public JValue (long value) : this () { j = value; }
		public JValue (float value) : this () { f = value; }
		public JValue (double value) : this () { d = value; }
		public JValue (IntPtr value) : this () { l = value; }
		public static readonly JValue Zero = new JValue (IntPtr.Zero);
		public JValue (IJavaObject value) : this () { l = value == null ? IntPtr.Zero : value.Handle; }
		public bool BooleanValue => z;
		public int Int32Value => i;
		public long Int64Value => j;
		public float SingleValue => f;
		public double DoubleValue => d;
		public IntPtr Handle => l;
		public override string ToString () => j.ToString ();
	}

	public static class JNIEnv {
		/// <summary>
		/// Always zero, because there is no JNI environment. In Mono.Android this is the current
		/// thread's JNIEnv pointer.
		/// </summary>
		public static IntPtr Handle => IntPtr.Zero;

		public static IntPtr NewString (string text) => HandleTable.Add (text);
		public static IntPtr NewString (Java.Lang.ICharSequence text) => HandleTable.Add (text?.ToString ());

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			var o = HandleTable.Get (value);
			if (transfer == JniHandleOwnership.TransferLocalRef || transfer == JniHandleOwnership.TransferGlobalRef)
				HandleTable.Delete (value);
			return o == null ? null : o.ToString ();
		}

		public static void DeleteLocalRef (IntPtr handle) => HandleTable.Delete (handle);
		/// <summary>
		/// The handle is ignored here, while Mono.Android deletes the JNI global reference.
		/// </summary>
		public static void DeleteGlobalRef (IntPtr handle) {}
		public static void DeleteWeakGlobalRef (IntPtr handle) {}
		/// <summary>
		/// Returns the same handle rather than a new reference as JNI does, so DeleteLocalRef on
		/// either value reaches the same table entry.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr handle) => handle;
		public static IntPtr NewLocalRef (IntPtr handle) => handle;

		public static IntPtr ToLocalJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;
		public static IntPtr ToJniHandle (IJavaObject value) => value == null ? IntPtr.Zero : value.Handle;
		public static IntPtr ToLocalJniHandle (string value) => NewString (value);

		public static IntPtr FindClass (string classname) => new JniType (classname).PeerReference.Handle;
		public static IntPtr FindClass (Type type) => FindClass (type.FullName);
		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			var o = HandleTable.Get (jobject);
			return o == null ? IntPtr.Zero : FindClass (o.GetType ());
		}
		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			var o = HandleTable.Get (jobject);
			// Gives the managed type's full name, or the text null for an unknown handle, while
			// Mono.Android returns the Java class name.
			return o == null ? "null" : o.GetType ().FullName;
		}
		// There is no Java type information: any object is taken for what the binding asks.
		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz) => true;
		public static bool IsSameObject (IntPtr ref1, IntPtr ref2) => ref1 == ref2;

		/// <summary>
		/// Never fails, because the name and signature are only recorded in the table. Mono.Android
		/// throws NoSuchMethodError for a member the class lacks, and the field ID lookups below
		/// share this path.
		/// </summary>
		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => HandleTable.Add (name + "." + signature);
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => GetMethodID (kls, name, signature);
		public static IntPtr GetFieldID (IntPtr kls, string name, string signature) => GetMethodID (kls, name, signature);
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => GetMethodID (kls, name, signature);

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) {}
		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) {}
		public static unsafe void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) {}
		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => default;
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => default;
		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => default;
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => default;
		public static unsafe long CallLongMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => default;
		public static long CallLongMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => default;
		public static unsafe float CallFloatMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => default;
		public static float CallFloatMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => default;
		public static unsafe double CallDoubleMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => default;
		public static double CallDoubleMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => default;
		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, JValue* parms) => IntPtr.Zero;
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => IntPtr.Zero;
		public static unsafe IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) => IntPtr.Zero;
		public static unsafe void CallStaticVoidMethod (IntPtr jclass, IntPtr jmethod, JValue* parms) {}
		public static unsafe IntPtr NewObject (IntPtr jclass, IntPtr jmethod, JValue* parms) => HandleTable.NewHandle ();

		// Arrays: the handle names a managed copy.
		public static IntPtr NewArray<T> (T [] array) => array == null ? IntPtr.Zero : HandleTable.Add (array.Clone ());
		public static IntPtr NewArray (Array array) => array == null ? IntPtr.Zero : HandleTable.Add (array.Clone ());
		public static IntPtr NewArray<T> (IList<T> list) => list == null ? IntPtr.Zero : HandleTable.Add (list.ToArray ());
		public static int GetArrayLength (IntPtr array_ptr) => (HandleTable.Get (array_ptr) as Array)?.Length ?? 0;

		public static T [] GetArray<T> (IntPtr array_ptr)
		{
			var a = HandleTable.Get (array_ptr) as Array;
			if (a == null)
				return null;
			var r = new T [a.Length];
			for (int i = 0; i < a.Length; i++)
				r [i] = (T) a.GetValue (i);
			return r;
		}

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			var a = HandleTable.Get (array_ptr) as Array;
			if (transfer == JniHandleOwnership.TransferLocalRef || transfer == JniHandleOwnership.TransferGlobalRef)
				HandleTable.Delete (array_ptr);
			if (a == null)
				return null;
			element_type = element_type ?? a.GetType ().GetElementType ();
			var r = Array.CreateInstance (element_type, a.Length);
			for (int i = 0; i < a.Length; i++)
				r.SetValue (a.GetValue (i), i);
			return r;
		}

		public static void CopyArray<T> (IntPtr src, T [] dest)
		{
			var a = HandleTable.Get (src) as Array;
			if (a == null || dest == null)
				return;
			for (int i = 0; i < a.Length && i < dest.Length; i++)
				dest [i] = (T) a.GetValue (i);
		}

		public static void CopyArray<T> (T [] src, IntPtr dest)
		{
			var a = HandleTable.Get (dest) as Array;
			if (a == null || src == null)
				return;
			for (int i = 0; i < a.Length && i < src.Length; i++)
				a.SetValue (src [i], i);
		}

		public static void CopyArray (IntPtr src, Array dest, Type elementType)
		{
			var a = HandleTable.Get (src) as Array;
			if (a == null || dest == null)
				return;
			for (int i = 0; i < a.Length && i < dest.Length; i++)
				dest.SetValue (a.GetValue (i), i);
		}

		public static void CopyArray (Array src, Type elementType, IntPtr dest)
		{
			var a = HandleTable.Get (dest) as Array;
			if (a == null || src == null)
				return;
			for (int i = 0; i < a.Length && i < src.Length; i++)
				a.SetValue (src.GetValue (i), i);
		}

		public static void ExceptionClear () {}
		/// <summary>
		/// Always reports that no exception is pending, since calls into Java never run.
		/// </summary>
		public static IntPtr ExceptionOccurred () => IntPtr.Zero;
	}
}
