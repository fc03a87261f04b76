// Binding of the document scanning SDK class Parser (and Parser.Result), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Parsers {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.parsers']/class[@name='Parser']"
	[global::Android.Runtime.Register ("com/gardadex/entities/parsers/Parser", DoNotGenerateAcw=true)]
	public abstract partial class Parser : global::Com.Gardadex.Entities.Entity {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.parsers']/class[@name='Parser.Result']"
		[global::Android.Runtime.Register ("com/gardadex/entities/parsers/Parser$Result", DoNotGenerateAcw=true)]
		public abstract partial class Result : global::Com.Gardadex.Entities.Entity.Result {
			/// <summary>
			/// Table for the Java Parser.Result class; it shadows the Entity.Result table, so
			/// lookups made through a Parser result resolve against this class.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/parsers/Parser$Result", typeof (Result));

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
			/// Passes the reference and its ownership mode up through Entity.Result unchanged.
			/// </summary>
			protected Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		[global::Android.Runtime.Register ("com/gardadex/entities/parsers/Parser$Result", DoNotGenerateAcw=true)]
		internal partial class ResultInvoker : Result {
			/// <summary>
			/// The runtime builds this when Java returns a Parser result whose concrete type has no
			/// managed binding.
			/// </summary>
			public ResultInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// Marked new to hide the parent table; the managed type is the invoker, matching the
			/// instances that carry it.
			/// </summary>
			internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/parsers/Parser$Result", typeof (ResultInvoker));

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
		}

		/// <summary>
		/// Parser's own table; ClearResult is looked up here, not in Entity's table, because
		/// JniPeerMembers returns this one for Parser instances.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/parsers/Parser", typeof (Parser));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Overrides Entity's override, so even WriteToParcel, called on a Parser, resolves through
		/// the Parser class.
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
		/// Reaches Java.Lang.Object through Entity, which adds nothing on construction.
		/// </summary>
		protected Parser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached callback delegate for clearResult; it is created once by the handler below and
		/// then reused.
		/// </summary>
		static Delegate cb_clearResult;
#pragma warning disable 0169
		/// <summary>
		/// The runtime looks up this method by the name given in Register when a managed subclass
		/// overrides ClearResult.
		/// </summary>
		static Delegate GetClearResultHandler ()
		{
			if (cb_clearResult == null)
				cb_clearResult = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearResult);
			return cb_clearResult;
		}

		/// <summary>
		/// Called from Java for such a subclass; it finds the managed wrapper for the Java this
		/// without taking its reference and runs the managed ClearResult.
		/// </summary>
		static void n_ClearResult (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Parsers.Parser> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearResult ();
		}
#pragma warning restore 0169

		[Register ("clearResult", "()V", "GetClearResultHandler")]
		public virtual unsafe void ClearResult ()
		{
			// No parameters and void return, so the signature is ()V.
			const string __id = "clearResult.()V";
			// A null argument pointer is valid because the method takes no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
	}

	[global::Android.Runtime.Register ("com/gardadex/entities/parsers/Parser", DoNotGenerateAcw=true)]
	internal partial class ParserInvoker : Parser {
		public ParserInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

		internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/gardadex/entities/parsers/Parser", typeof (ParserInvoker));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}
}
