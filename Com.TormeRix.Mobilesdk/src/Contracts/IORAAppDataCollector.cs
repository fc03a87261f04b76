/*
 * Declares the C# side of a Java collector interface, so C# code can call these methods or
 * implement them; the methods are named for app, activity, fragment, notification, screen-view and
 * custom events. Each member has a Register attribute that names the Java method and its JNI
 * signature. The Register attribute on the interface names the Java type and the invoker class
 * used to wrap Java objects that implement it. Every trigger method returns a Java Map marshalled
 * as IDictionary<string, string>. The last map argument of those methods is annotated nullable, so
 * the compiler accepts null there. Lookup goes by the Java type path in the Register string, which
 * differs from the C# namespace. Editing that string breaks the binding; renaming the namespace
 * does not.
 */
namespace Com.TormeRix.Mobilesdk.Contracts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/contracts/IORAAppDataCollector", "", "Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker")]
	public interface IORAAppDataCollector : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='isAppInForeground' and count(parameter)=0]"
		bool IsAppInForeground {
			// The Register attribute sits on the getter, not the property, because the getter is
			// what maps to the Java method isAppInForeground. The signature ()Z means no arguments
			// and a Java boolean result, which marshals to bool. The connector string names a
			// handler method on the invoker type in the LorreVel assembly. That handler is how
			// Java calls reach a C# class that implements this interface. So the Java name, the
			// signature and the connector must change together, or the call will not resolve at
			// run time.
			[global::Android.Runtime.Register ("isAppInForeground", "()Z", "GetIsAppInForegroundHandler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='enableORAInWebView' and count(parameter)=1 and parameter[1][@type='android.webkit.WebView']]"
		[global::Android.Runtime.Register ("enableORAInWebView", "(Landroid/webkit/WebView;)V", "GetEnableORAInWebView_Landroid_webkit_WebView_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		void EnableORAInWebView (global::Android.Webkit.WebView p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerActivityPauseEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("triggerActivityPauseEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerActivityPauseEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerActivityResumeEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("triggerActivityResumeEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerActivityResumeEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerActivityStartEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("triggerActivityStartEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerActivityStartEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerActivityStopEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("triggerActivityStopEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerActivityStopEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerApplicationEnterBackgroundEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("triggerApplicationEnterBackgroundEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerApplicationEnterBackgroundEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerApplicationEnterForegroundEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("triggerApplicationEnterForegroundEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerApplicationEnterForegroundEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerApplicationErrorEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("triggerApplicationErrorEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerApplicationErrorEvent (string p0, string p1, global::System.Collections.Generic.IDictionary<string, string>? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerApplicationStartEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("triggerApplicationStartEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerApplicationStartEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerApplicationTerminateEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("triggerApplicationTerminateEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerApplicationTerminateEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerCustomEvent' and count(parameter)=1 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta']]"
		[global::Android.Runtime.Register ("triggerCustomEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;", "GetTriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerCustomEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerFragmentPauseEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("triggerFragmentPauseEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerFragmentPauseEvent (string p0, string p1, global::System.Collections.Generic.IDictionary<string, string>? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerFragmentResumeEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("triggerFragmentResumeEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerFragmentResumeEvent (string p0, string p1, global::System.Collections.Generic.IDictionary<string, string>? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerFragmentStartEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("triggerFragmentStartEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerFragmentStartEvent (string p0, string p1, global::System.Collections.Generic.IDictionary<string, string>? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerFragmentStopEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("triggerFragmentStopEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerFragmentStopEvent (string p0, string p1, global::System.Collections.Generic.IDictionary<string, string>? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerNotificationEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[global::Android.Runtime.Register ("triggerNotificationEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerNotificationEvent (string p0, string p1, global::System.Collections.Generic.IDictionary<string, string>? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAAppDataCollector']/method[@name='triggerScreenViewEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("triggerScreenViewEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;", "GetTriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAAppDataCollectorInvoker, LorreVel")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerScreenViewEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta p0, string p1);
	}
}
