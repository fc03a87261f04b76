/*
 * Wraps a generic Java stack class for managed code. The Java type parameter T appears here only
 * as Java.Lang.Object, so callers must cast results themselves. Each member forwards to its Java
 * method through the shared lookup table and creates and releases local references around the
 * call. Each member also has a lazily cached callback and an n_ entry point, so a managed
 * subclass's overrides can be called from Java. The elements are stored only in the Java object;
 * this class has no fields that hold them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk.Utils
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.oracle.cx.mobilesdk.utils']/class[@name='ORAStack']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/utils/ORAStack", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public class ORAStack : global::Java.Lang.Object {
		// Lookup table for the stack's Java class; the constructor and all three members resolve
		// through it.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/utils/ORAStack", typeof (ORAStack));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected ORAStack (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.oracle.cx.mobilesdk.utils']/class[@name='ORAStack']/constructor[@name='ORAStack' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ORAStack () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the instance is already bound to a Java object, so no second
			// one is created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// The constructor takes no arguments, so a null argument pointer is passed to both
				// creation steps.
				JniObjectReference result = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
				SetHandle (result.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Cached getElement callback delegate, created on first request by GetGetElementHandler.
		static Delegate cb_getElement;
#pragma warning disable 0169 // The compiler complains about the delegate not being used
		static Delegate GetGetElementHandler ()
		{
			if (cb_getElement == null)
				cb_getElement = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetElement));
			return cb_getElement;
		}

		static IntPtr n_GetElement (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.Utils.ORAStack __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Utils.ORAStack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The override's result goes back to Java as a new local reference, or as a zero
			// handle when it is null.
			return JNIEnv.ToLocalJniHandle (__this.Element);
		}
#pragma warning restore 0169

		// Calls Java getElement on every read and caches nothing on the managed side, so two reads
		// can differ if the Java stack changed in between.
		public virtual unsafe global::Java.Lang.Object? Element {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.utils']/class[@name='ORAStack']/method[@name='getElement' and count(parameter)=0]"
			[Register ("getElement", "()Ljava/lang/Object;", "GetGetElementHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getElement.()Ljava/lang/Object;", this, null);
					// Wraps the returned object and takes over its local reference; a null Java
					// result gives null.
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate? cb_addElement_Ljava_lang_Object_;
#pragma warning disable 0169 // The compiler complains about the delegate not being used
		static Delegate GetAddElement_Ljava_lang_Object_Handler ()
		{
			if (cb_addElement_Ljava_lang_Object_ == null)
				cb_addElement_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_L (n_AddElement_Ljava_lang_Object_));
			return cb_addElement_Ljava_lang_Object_;
		}

		static IntPtr n_AddElement_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_elementToAdd)
		{
			global::Com.TormeRix.Mobilesdk.Utils.ORAStack __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Utils.ORAStack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object? p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_elementToAdd, JniHandleOwnership.DoNotTransfer);
			// Forwards the wrapped argument, which may be null, to the managed override and
			// returns its result as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.AddElement (p0));
			return __ret;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.utils']/class[@name='ORAStack']/method[@name='addElement' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register ("addElement", "(Ljava/lang/Object;)Ljava/lang/Object;", "GetAddElement_Ljava_lang_Object_Handler")]
		public virtual unsafe global::Java.Lang.Object? AddElement (global::Java.Lang.Object? elementToAdd)
		{
			// Creates a local reference for the element (zero for null), which the finally block
			// deletes after the call.
			IntPtr native_elementToAdd = JNIEnv.ToLocalJniHandle (elementToAdd);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_elementToAdd);
				// addElement returns an object; whatever Java returns is wrapped and passed to the
				// caller, with no check here that it is the element just added.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("addElement.(Ljava/lang/Object;)Ljava/lang/Object;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the argument's local reference, then keeps the managed element alive
				// until this point so its handle stayed valid during the call.
				JNIEnv.DeleteLocalRef (native_elementToAdd);
				GC.KeepAlive (elementToAdd);
			}
		}

		// Cached size callback delegate, filled on first request.
		static Delegate cb_size;
#pragma warning disable 0169 // The compiler complains about the delegate not being used
		static Delegate GetSizeHandler ()
		{
			if (cb_size == null)
				cb_size = JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_I (n_Size));
			return cb_size;
		}

		static int n_Size (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.TormeRix.Mobilesdk.Utils.ORAStack __this = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.Utils.ORAStack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns the managed override's count to Java as a JNI int.
			return __this.Size ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.utils']/class[@name='ORAStack']/method[@name='size' and count(parameter)=0]"
		[Register ("size", "()I", "GetSizeHandler")]
		public virtual unsafe int Size ()
		{
			try {
				// The count is the Java int from size(), returned without adjustment; an empty
				// stack gives whatever the Java method reports.
				int __ret = _members.InstanceMethods.InvokeVirtualInt32Method ("size.()I", this, null);
				return __ret;
			} finally {
			}
		}

	}
}
