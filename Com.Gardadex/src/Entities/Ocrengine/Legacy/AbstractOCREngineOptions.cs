// Binding of the document scanning SDK class AbstractOCREngineOptions, in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Ocrengine.Legacy {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.ocrengine.legacy']/class[@name='AbstractOCREngineOptions']"
	[global::Android.Runtime.Register ("com/gardadex/entities/ocrengine/legacy/AbstractOCREngineOptions", DoNotGenerateAcw=true)]
	public abstract partial class AbstractOCREngineOptions : global::Java.Lang.Object {
		/// <summary>
		/// Member table for the Java options class; it is static and shared by all wrappers, and
		/// this abstract class binds no members of its own yet.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/ocrengine/legacy/AbstractOCREngineOptions", typeof (AbstractOCREngineOptions));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Used with ThresholdType: when an instance's managed type differs, calls go non-virtually
		/// to this Java class.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Only the runtime and subclasses can call this; it wraps an existing Java object under
		/// the stated ownership of its JNI reference.
		/// </summary>
		protected AbstractOCREngineOptions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	[global::Android.Runtime.Register ("com/gardadex/entities/ocrengine/legacy/AbstractOCREngineOptions", DoNotGenerateAcw=true)]
	internal partial class AbstractOCREngineOptionsInvoker : AbstractOCREngineOptions {
		/// <summary>
		/// Concrete type the runtime creates when Java returns one of these options objects, since
		/// the abstract class itself cannot be instantiated.
		/// </summary>
		public AbstractOCREngineOptionsInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Uses the same Java class but names the invoker as its managed type, so invoker instances
		/// are treated as the bound type and not as an override.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/ocrengine/legacy/AbstractOCREngineOptions", typeof (AbstractOCREngineOptionsInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
