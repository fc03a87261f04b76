namespace Com.TormeRix.Mobilesdk.Http {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.oracle.cx.mobilesdk.http']/interface[@name='ORAHTTPResponseCallback']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/http/ORAHTTPResponseCallback", "", "Com.TormeRix.Mobilesdk.Http.IORAHTTPResponseCallbackInvoker")]
	public interface IORAHTTPResponseCallback : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.http']/interface[@name='ORAHTTPResponseCallback']/method[@name='onResponse' and count(parameter)=1 and parameter[1][@type='com.oracle.cx.mobilesdk.http.ORAResponse']]"
		[global::Android.Runtime.Register ("onResponse", "(Lcom/oracle/cx/mobilesdk/http/ORAResponse;)V", "GetOnResponse_Lcom_tormerix_mobilesdk_http_ORAResponse_Handler:Com.TormeRix.Mobilesdk.Http.IORAHTTPResponseCallbackInvoker, LorreVel")]
		void OnResponse (global::Com.TormeRix.Mobilesdk.Http.ORAResponse p0);
	}
}
