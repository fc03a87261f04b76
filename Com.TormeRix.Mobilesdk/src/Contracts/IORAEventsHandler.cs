/*
 * Delegate matching the listener callback: nullable event map in and out.
 */
namespace Com.TormeRix.Mobilesdk.Contracts {

	public delegate global::Com.TormeRix.Mobilesdk.ORAEventMap? ORAEventHandler (global::Com.TormeRix.Mobilesdk.ORAEventMap? p0);
}
