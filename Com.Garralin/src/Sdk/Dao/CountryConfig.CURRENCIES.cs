/*
 * Binds the nested managed class CURRENCIES to the Java nested class CountryConfig$CURRENCIES, so
 * the runtime has one cached class lookup and a way to wrap Java instances of it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Garralin.Sdk.Dao
{
	// The peer plumbing of CountryConfig.CURRENCIES, whose constants stand in CountryConfig.CurrenciesAToK.cs.
	public partial class CountryConfig
	{
		public sealed partial class CURRENCIES
		{
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/garralin/sdk/dao/CountryConfig$CURRENCIES", typeof (CURRENCIES));

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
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
			/// Wraps an existing Java reference; transfer says whether this wrapper takes over that
			/// reference or leaves the caller's copy alone.
			/// </summary>
			internal CURRENCIES (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
