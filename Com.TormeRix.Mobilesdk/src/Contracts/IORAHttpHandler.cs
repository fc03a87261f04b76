namespace Com.TormeRix.Mobilesdk.Contracts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAHttpHandler']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/contracts/IORAHttpHandler", "", "Com.TormeRix.Mobilesdk.Contracts.IORAHttpHandlerInvoker")]
	public interface IORAHttpHandler : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAHttpHandler']/method[@name='request' and count(parameter)=1 and parameter[1][@type='com.oracle.cx.mobilesdk.http.ORARequest']]"
		[global::Android.Runtime.Register ("request", "(Lcom/oracle/cx/mobilesdk/http/ORARequest;)Lcom/oracle/cx/mobilesdk/http/ORAResponse;", "GetRequest_Lcom_tormerix_mobilesdk_http_ORARequest_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAHttpHandlerInvoker, LorreVel")]
		global::Com.TormeRix.Mobilesdk.Http.ORAResponse Request (global::Com.TormeRix.Mobilesdk.Http.ORARequest p0);
	}
}
