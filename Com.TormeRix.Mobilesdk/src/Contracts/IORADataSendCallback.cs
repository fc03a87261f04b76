namespace Com.TormeRix.Mobilesdk.Contracts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataSendCallback']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/contracts/IORADataSendCallback", "", "Com.TormeRix.Mobilesdk.Contracts.IORADataSendCallbackInvoker")]
	public interface IORADataSendCallback : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataSendCallback']/method[@name='result' and count(parameter)=3 and parameter[1][@type='com.oracle.cx.mobilesdk.ORADataSendResults.DataSendResult'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORADataSendResults.DataSendError'] and parameter[3][@type='java.lang.Exception']]"
		[global::Android.Runtime.Register ("result", "(Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendResult;Lcom/oracle/cx/mobilesdk/ORADataSendResults$DataSendError;Ljava/lang/Exception;)V", "GetResult_Lcom_tormerix_mobilesdk_ORADataSendResults_DataSendResult_Lcom_tormerix_mobilesdk_ORADataSendResults_DataSendError_Ljava_lang_Exception_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataSendCallbackInvoker, LorreVel")]
		void Result (global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendResult p0, global::Com.TormeRix.Mobilesdk.ORADataSendResults.DataSendError p1, global::Java.Lang.Exception? p2);
	}
}
