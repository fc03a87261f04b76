namespace Com.TormeRix.Mobilesdk.Contracts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAHTTPManager']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/contracts/IORAHTTPManager", "", "Com.TormeRix.Mobilesdk.Contracts.IORAHTTPManagerInvoker")]
	public interface IORAHTTPManager : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAHTTPManager']/method[@name='addRequest' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.http.ORARequest'] and parameter[2][@type='com.oracle.cx.mobilesdk.http.ORAHTTPResponseCallback']]"
		[global::Android.Runtime.Register ("addRequest", "(Lcom/oracle/cx/mobilesdk/http/ORARequest;Lcom/oracle/cx/mobilesdk/http/ORAHTTPResponseCallback;)V", "GetAddRequest_Lcom_tormerix_mobilesdk_http_ORARequest_Lcom_tormerix_mobilesdk_http_ORAHTTPResponseCallback_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAHTTPManagerInvoker, LorreVel")]
		void AddRequest (global::Com.TormeRix.Mobilesdk.Http.ORARequest p0, global::Com.TormeRix.Mobilesdk.Http.IORAHTTPResponseCallback? p1);
	}
}
