namespace Com.TormeRix.Mobilesdk.Contracts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAEventListener']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/contracts/IORAEventListener", "", "Com.TormeRix.Mobilesdk.Contracts.IORAEventListenerInvoker")]
	public interface IORAEventListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAEventListener']/method[@name='onEventFound' and count(parameter)=1 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMap']]"
		[global::Android.Runtime.Register ("onEventFound", "(Lcom/oracle/cx/mobilesdk/ORAEventMap;)Lcom/oracle/cx/mobilesdk/ORAEventMap;", "GetOnEventFound_Lcom_tormerix_mobilesdk_ORAEventMap_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAEventListenerInvoker, LorreVel")]
		global::Com.TormeRix.Mobilesdk.ORAEventMap? OnEventFound (global::Com.TormeRix.Mobilesdk.ORAEventMap? p0);
	}
}
