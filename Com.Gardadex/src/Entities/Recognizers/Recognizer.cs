// Binding of the document scanning SDK class Recognizer (and Recognizer.Result), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.recognizers']/class[@name='Recognizer']"
	[global::Android.Runtime.Register ("com/gardadex/entities/recognizers/Recognizer", DoNotGenerateAcw=true)]
	public abstract partial class Recognizer : global::Com.Gardadex.Entities.Entity {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.recognizers']/class[@name='Recognizer.Result']"
		[global::Android.Runtime.Register ("com/gardadex/entities/recognizers/Recognizer$Result", DoNotGenerateAcw=true)]
		public abstract partial class Result : global::Com.Gardadex.Entities.Entity.Result {
			/// <summary>
			/// Table for the Java Recognizer.Result class; it replaces the Entity.Result table for
			/// lookups on recognizer results.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/recognizers/Recognizer$Result", typeof (Result));

			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returned in place of the Entity.Result table, so member calls on a recognizer result
			/// resolve against this class.
			/// </summary>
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
			/// Forwards the reference and ownership mode up through Entity.Result.
			/// </summary>
			protected Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		[global::Android.Runtime.Register ("com/gardadex/entities/recognizers/Recognizer$Result", DoNotGenerateAcw=true)]
		internal partial class ResultInvoker : Result {
			/// <summary>
			/// Concrete wrapper for recognizer results whose exact type is not bound in managed
			/// code.
			/// </summary>
			public ResultInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// It hides the parent table with new, and its managed type is this invoker, so invoker
			/// instances count as the bound type.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/recognizers/Recognizer$Result", typeof (ResultInvoker));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
		}

		/// <summary>
		/// Table for the Java Recognizer class; inherited methods such as WriteToParcel look up
		/// their IDs here when called on a Recognizer.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/recognizers/Recognizer", typeof (Recognizer));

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
		/// An instance whose managed type is not Recognizer, such as TemplatingRecognizer, counts
		/// as a subclass, so base calls on it go non-virtually to this Java class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected, so only the runtime and subclasses can create it; it wraps an existing Java
		/// object.
		/// </summary>
		protected Recognizer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	[global::Android.Runtime.Register ("com/gardadex/entities/recognizers/Recognizer", DoNotGenerateAcw=true)]
	internal partial class RecognizerInvoker : Recognizer {
		/// <summary>
		/// Built by the runtime when Java returns a Recognizer of a type with no managed binding.
		/// </summary>
		public RecognizerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		/// <summary>
		/// Its managed type is the invoker, so calls through it are not treated as coming from a
		/// managed override.
		/// </summary>
		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/recognizers/Recognizer", typeof (RecognizerInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
