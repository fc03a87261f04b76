namespace Com.TormeRix.Mobilesdk.Contracts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORABaseDataCollectorTriggerMethods']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/contracts/IORABaseDataCollectorTriggerMethods", "", "Com.TormeRix.Mobilesdk.Contracts.IORABaseDataCollectorTriggerMethodsInvoker")]
	public interface IORABaseDataCollectorTriggerMethods : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORABaseDataCollectorTriggerMethods']/method[@name='triggerEvent' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;'] and parameter[6][@type='boolean']]"
		[global::Android.Runtime.Register ("triggerEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Z)Ljava/util/Map;", "GetTriggerEvent_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ZHandler:Com.TormeRix.Mobilesdk.Contracts.IORABaseDataCollectorTriggerMethodsInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerEvent (string p0, string p1, string p2, string p3, global::System.Collections.Generic.IDictionary<string, string> p4, bool p5);
	}
}
