// Binding of the document scanning SDK class Entity (and Entity.Result), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities']/class[@name='Entity']"
	[global::Android.Runtime.Register ("com/gardadex/entities/Entity", DoNotGenerateAcw=true)]
	public abstract partial class Entity : global::Java.Lang.Object, global::Android.OS.IParcelable {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities']/class[@name='Entity.Result']"
		[global::Android.Runtime.Register ("com/gardadex/entities/Entity$Result", DoNotGenerateAcw=true)]
		public abstract partial class Result : global::Java.Lang.Object {
			/// <summary>
			/// Caches the JNI class lookup and method IDs for the nested Java Result class; it is
			/// static, so every Result wrapper shares one table, and each derived Result type
			/// declares its own.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/Entity$Result", typeof (Result));

			/// <summary>
			/// Raw JNI handle of the Java class, read from the cached table; the table owns this
			/// reference, so callers use it but must not release it.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the base object's member lookups at this type's table, so calls resolve
			/// against the nested Java class rather than a base class.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// The runtime compares ThresholdType with the instance's managed type; when they
			/// differ, it uses this Java class as the target of a non-virtual call.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed type bound to the Java class; an instance of any other managed type here is
			/// a managed subclass.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps a Java object that already exists; transfer says whether the wrapper takes
			/// over the JNI reference it is given or leaves it with the caller.
			/// </summary>
			protected Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		[global::Android.Runtime.Register ("com/gardadex/entities/Entity$Result", DoNotGenerateAcw=true)]
		internal partial class ResultInvoker : Result {
			/// <summary>
			/// The abstract Result cannot be created, so the runtime builds this concrete type when
			/// Java hands back a Result whose exact managed type is not bound.
			/// </summary>
			public ResultInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// Hides the parent table with one whose managed type is this invoker, so calls on
			/// invoker instances are not mistaken for calls on a managed override.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/Entity$Result", typeof (ResultInvoker));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
		}

		/// <summary>
		/// Table for the Java Entity class; instance methods such as writeToParcel are looked up in
		/// it by name and JNI signature, and the result is cached.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/Entity", typeof (Entity));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Inherited by EntityInvoker, which overrides only ThresholdType, so both dispatch against
		/// the same Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected Entity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Holds the callback delegate after the handler below first creates it; it stays null
		/// until the runtime asks for it.
		/// </summary>
		static Delegate cb_writeToParcel_Landroid_os_Parcel_I;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on WriteToParcel; the runtime calls it when a managed
		/// subclass overrides that method and its Java peer must send writeToParcel back into
		/// managed code.
		/// </summary>
		static Delegate GetWriteToParcel_Landroid_os_Parcel_IHandler ()
		{
			if (cb_writeToParcel_Landroid_os_Parcel_I == null)
				cb_writeToParcel_Landroid_os_Parcel_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_WriteToParcel_Landroid_os_Parcel_I);
			return cb_writeToParcel_Landroid_os_Parcel_I;
		}

		/// <summary>
		/// Java calls this for such subclasses: it wraps this and the parcel without taking the JNI
		/// references, which stay with the caller, then casts the raw int flags to
		/// ParcelableWriteFlags before the virtual call.
		/// </summary>
		static void n_WriteToParcel_Landroid_os_Parcel_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Entity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Parcel> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.WriteToParcel (p0, (global::Android.OS.ParcelableWriteFlags) native_p1);
		}
#pragma warning restore 0169

		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "GetWriteToParcel_Landroid_os_Parcel_IHandler")]
		public virtual unsafe void WriteToParcel (global::Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
		{
			// The lookup key is the method name plus its JNI signature, here a Parcel and an int
			// returning void; it must match the Java method exactly, or the lookup fails.
			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
			// Two argument slots on the stack; a null parcel becomes IntPtr.Zero, which Java
			// receives as null.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue ((int) p1);
			// Virtual or non-virtual Java dispatch is chosen by whether this is a managed
			// subclass, so an override that calls base reaches the Java code instead of looping
			// back into itself.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			// Only the parcel's raw handle was passed, so this keeps its wrapper from being
			// collected before the Java call returns.
			GC.KeepAlive (p0);
		}
	}

	[global::Android.Runtime.Register ("com/gardadex/entities/Entity", DoNotGenerateAcw=true)]
	internal partial class EntityInvoker : Entity {
		public EntityInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/Entity", typeof (EntityInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
