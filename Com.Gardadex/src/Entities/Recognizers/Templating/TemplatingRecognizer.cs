// Binding of the document scanning SDK class TemplatingRecognizer (and its Result), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Templating {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.recognizers.templating']/class[@name='TemplatingRecognizer']"
	[global::Android.Runtime.Register ("com/gardadex/entities/recognizers/templating/TemplatingRecognizer", DoNotGenerateAcw=true)]
	public abstract partial class TemplatingRecognizer : global::Com.Gardadex.Entities.Recognizers.Recognizer {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.recognizers.templating']/class[@name='TemplatingRecognizer.Result']"
		[global::Android.Runtime.Register ("com/gardadex/entities/recognizers/templating/TemplatingRecognizer$Result", DoNotGenerateAcw=true)]
		public abstract partial class Result : global::Com.Gardadex.Entities.Recognizers.Recognizer.Result {
			/// <summary>
			/// Table for the Java TemplatingRecognizer.Result class, shadowing the
			/// Recognizer.Result table in the chain.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/recognizers/templating/TemplatingRecognizer$Result", typeof (Result));

			internal static IntPtr class_ref {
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
			/// Passes the reference up through Recognizer.Result and Entity.Result.
			/// </summary>
			protected Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		[global::Android.Runtime.Register ("com/gardadex/entities/recognizers/templating/TemplatingRecognizer$Result", DoNotGenerateAcw=true)]
		internal partial class ResultInvoker : Result {
			/// <summary>
			/// Concrete wrapper for templating results with no more specific managed binding.
			/// </summary>
			public ResultInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// It hides the parent table; its managed type is this invoker, so invoker instances
			/// are seen as the bound type.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/recognizers/templating/TemplatingRecognizer$Result", typeof (ResultInvoker));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
		}

		/// <summary>
		/// Table for the Java TemplatingRecognizer class; the glare methods below are found here by
		/// name and signature.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/recognizers/templating/TemplatingRecognizer", typeof (TemplatingRecognizer));

		internal static IntPtr class_ref {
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

		/// <summary>
		/// When the instance's managed type is not TemplatingRecognizer, the glare calls dispatch
		/// non-virtually to this Java class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected TemplatingRecognizer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached delegate for the setDetectGlare callback; it stays null until the runtime first
		/// requests it.
		/// </summary>
		static Delegate cb_setDetectGlare_Z;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute on SetDetectGlare, so the runtime calls it when a
		/// managed subclass overrides that method.
		/// </summary>
		static Delegate GetSetDetectGlare_ZHandler ()
		{
			if (cb_setDetectGlare_Z == null)
				cb_setDetectGlare_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDetectGlare_Z);
			return cb_setDetectGlare_Z;
		}

		/// <summary>
		/// Java calls this for an overriding subclass; it finds the wrapper for this without taking
		/// the reference and hands the flag to the managed method unchanged.
		/// </summary>
		static void n_SetDetectGlare_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Templating.TemplatingRecognizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDetectGlare (p0);
		}
#pragma warning restore 0169

		[Register ("setDetectGlare", "(Z)V", "GetSetDetectGlare_ZHandler")]
		public virtual unsafe void SetDetectGlare (bool p0)
		{
			// Z is the JNI code for a boolean parameter, so the signature reads one boolean in,
			// void out.
			const string __id = "setDetectGlare.(Z)V";
			// One stack slot holds the single argument.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The managed bool is stored as a JNI boolean: true as 1, false as 0.
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached delegate for the shouldDetectGlare callback; it is created on first request.
		/// </summary>
		static Delegate cb_shouldDetectGlare;
#pragma warning disable 0169
		/// <summary>
		/// The runtime calls this, named in Register on ShouldDetectGlare, when a managed subclass
		/// overrides that method.
		/// </summary>
		static Delegate GetShouldDetectGlareHandler ()
		{
			if (cb_shouldDetectGlare == null)
				cb_shouldDetectGlare = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_ShouldDetectGlare);
			return cb_shouldDetectGlare;
		}

		/// <summary>
		/// Java calls this for an overriding subclass; the managed result goes back to Java as its
		/// boolean return value.
		/// </summary>
		static bool n_ShouldDetectGlare (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Templating.TemplatingRecognizer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShouldDetectGlare ();
		}
#pragma warning restore 0169

		[Register ("shouldDetectGlare", "()Z", "GetShouldDetectGlareHandler")]
		public virtual unsafe bool ShouldDetectGlare ()
		{
			// The method takes no arguments and returns a boolean, so its signature is ()Z.
			const string __id = "shouldDetectGlare.()Z";
			// It calls the Java method and returns its boolean with no argument array; it never
			// caches the value, so each call asks Java again.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
	}

	[global::Android.Runtime.Register ("com/gardadex/entities/recognizers/templating/TemplatingRecognizer", DoNotGenerateAcw=true)]
	internal partial class TemplatingRecognizerInvoker : TemplatingRecognizer {
		/// <summary>
		/// Concrete wrapper the runtime uses when Java returns a TemplatingRecognizer of a type
		/// with no managed binding.
		/// </summary>
		public TemplatingRecognizerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// It hides the parent table, so calls made through the invoker are not taken for a managed
		/// override.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/recognizers/templating/TemplatingRecognizer", typeof (TemplatingRecognizerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
