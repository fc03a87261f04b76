/*
 * Lets .NET code call a Java event-collecting interface, and lets Java call back into managed
 * classes that implement it. IORADataCollector uses each method's Register attribute to map it to
 * a Java method name, a JNI signature and a handler getter on IORADataCollectorInvoker. The
 * invoker wraps a Java object handle. Its public methods look up a method ID on that object's
 * runtime class, pack the arguments into a JValue array, call through JNIEnv, wrap any returned
 * java.util.Map as an IDictionary and free the local references they created. Its static n_
 * methods run the same path in reverse, from Java into managed code.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.TormeRix.Mobilesdk;
using Java.Interop;

namespace Com.TormeRix.Mobilesdk.Contracts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']"
	[Register ("com/oracle/cx/mobilesdk/contracts/IORADataCollector", DoNotGenerateAcw=true)]
	public partial interface IORADataCollector : global::Android.Runtime.IJavaObject {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='enableORAInWebView' and count(parameter)=1 and parameter[1][@type='android.webkit.WebView']]"
		[Register ("enableORAInWebView", "(Landroid/webkit/WebView;)V", "GetEnableORAInWebView_Landroid_webkit_WebView_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		void EnableORAInWebView (global::Android.Webkit.WebView? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='openUrl' and count(parameter)=2 and parameter[1][@type='android.app.Activity'] and parameter[2][@type='java.lang.String']]"
		[Register ("openUrl", "(Landroid/app/Activity;Ljava/lang/String;)V", "GetOpenUrl_Landroid_app_Activity_Ljava_lang_String_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		void OpenUrl (global::Android.App.Activity? p0, string? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerActivityPauseEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("triggerActivityPauseEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerActivityPauseEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerActivityResumeEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("triggerActivityResumeEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerActivityResumeEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerActivityStartEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("triggerActivityStartEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerActivityStartEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerActivityStopEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("triggerActivityStopEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerActivityStopEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerAdClickEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String']]"
		[Register ("triggerAdClickEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;", "GetTriggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerAdClickEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerAdImpressionEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String[]']]"
		[Register ("triggerAdImpressionEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;[Ljava/lang/String;)Ljava/util/Map;", "GetTriggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerAdImpressionEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string[]? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerApplicationEnterBackgroundEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("triggerApplicationEnterBackgroundEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerApplicationEnterBackgroundEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerApplicationEnterForegroundEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("triggerApplicationEnterForegroundEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerApplicationEnterForegroundEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerApplicationErrorEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("triggerApplicationErrorEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerApplicationErrorEvent (string p0, string p1, global::System.Collections.Generic.IDictionary<string, string>? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerApplicationStartEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("triggerApplicationStartEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerApplicationStartEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerApplicationTerminateEvent' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("triggerApplicationTerminateEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerApplicationTerminateEvent (string p0, global::System.Collections.Generic.IDictionary<string, string>? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerButtonClickEvent' and count(parameter)=1 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta']]"
		[Register ("triggerButtonClickEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;", "GetTriggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerButtonClickEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerCartTransactionEvent' and count(parameter)=4 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.oracle.cx.mobilesdk.ORAProductMeta'] and parameter[4][@type='java.lang.String']]"
		[Register ("triggerCartTransactionEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Lcom/oracle/cx/mobilesdk/ORAProductMeta;Ljava/lang/String;)Ljava/util/Map;", "GetTriggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerCartTransactionEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1, global::Com.TormeRix.Mobilesdk.ORAProductMeta? p2, string? p3);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerContentViewEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String']]"
		[Register ("triggerContentViewEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;", "GetTriggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerContentViewEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerConversionEvent' and count(parameter)=3 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("triggerConversionEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;", "GetTriggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerConversionEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1, string? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerCustomEvent' and count(parameter)=1 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta']]"
		[Register ("triggerCustomEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;", "GetTriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerCustomEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerDragAndDropEvent' and count(parameter)=1 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta']]"
		[Register ("triggerDragAndDropEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;", "GetTriggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerDragAndDropEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerFragmentPauseEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("triggerFragmentPauseEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerFragmentPauseEvent (string p0, string p1, global::System.Collections.Generic.IDictionary<string, string>? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerFragmentResumeEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("triggerFragmentResumeEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerFragmentResumeEvent (string p0, string p1, global::System.Collections.Generic.IDictionary<string, string>? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerFragmentStartEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("triggerFragmentStartEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerFragmentStartEvent (string p0, string p1, global::System.Collections.Generic.IDictionary<string, string>? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerFragmentStopEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("triggerFragmentStopEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerFragmentStopEvent (string p0, string p1, global::System.Collections.Generic.IDictionary<string, string>? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerMediaEvent' and count(parameter)=3 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.oracle.cx.mobilesdk.ORAEventMedia']]"
		[Register ("triggerMediaEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Lcom/oracle/cx/mobilesdk/ORAEventMedia;)Ljava/util/Map;", "GetTriggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerMediaEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1, global::Com.TormeRix.Mobilesdk.ORAEventMedia? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerNotificationEvent' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.util.Map&lt;java.lang.String, java.lang.String&gt;']]"
		[Register ("triggerNotificationEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;", "GetTriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerNotificationEvent (string p0, string p1, global::System.Collections.Generic.IDictionary<string, string>? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerProductEvent' and count(parameter)=3 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='com.oracle.cx.mobilesdk.ORAProductMeta']]"
		[Register ("triggerProductEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Lcom/oracle/cx/mobilesdk/ORAProductMeta;)Ljava/util/Map;", "GetTriggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerProductEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1, global::Com.TormeRix.Mobilesdk.ORAProductMeta? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerScreenViewEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String']]"
		[Register ("triggerScreenViewEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;", "GetTriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerScreenViewEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerSearchEvent' and count(parameter)=3 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[Register ("triggerSearchEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;", "GetTriggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerSearchEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1, string? p2);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerVideoBeaconEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoBeaconEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerVideoBeaconEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerVideoCompletionEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoCompletionEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerVideoCompletionEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerVideoErrorEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoErrorEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerVideoErrorEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerVideoLoadEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoLoadEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerVideoLoadEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerVideoLoadMetaEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoLoadMetaEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerVideoLoadMetaEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerVideoPauseEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoPauseEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerVideoPauseEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerVideoPlayEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoPlayEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerVideoPlayEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerVideoQuartileEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoQuartileEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerVideoQuartileEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerVideoResumeEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoResumeEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerVideoResumeEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerVideoSeekEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoSeekEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerVideoSeekEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORADataCollector']/method[@name='triggerVideoVolumeChangeEvent' and count(parameter)=2 and parameter[1][@type='com.oracle.cx.mobilesdk.ORAEventMeta'] and parameter[2][@type='com.oracle.cx.mobilesdk.ORAVideoMeta']]"
		[Register ("triggerVideoVolumeChangeEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;", "GetTriggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler:Com.TormeRix.Mobilesdk.Contracts.IORADataCollectorInvoker, JalteLin, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")]
		global::System.Collections.Generic.IDictionary<string, string> TriggerVideoVolumeChangeEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1);
	}

	/// <summary>
	/// Gives the invoker the same Java interface name as IORADataCollector, so it serves as the
	/// managed peer for a Java object that implements the interface but has no managed class of its
	/// own. DoNotGenerateAcw stops the build from emitting a Java wrapper class for this type. The
	/// type only wraps Java objects that already exist and is never instantiated from Java.
	/// </summary>
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/contracts/IORADataCollector", DoNotGenerateAcw=true)]
	internal class IORADataCollectorInvoker : global::Java.Lang.Object, IORADataCollector {

		/// <summary>
		/// Holds the type information for the interface's JNI name and this invoker type, shared by
		/// every instance. Validate uses it through java_class_ref, and the JniPeerMembers override
		/// hands it to the base object so that base members use this type's identity rather than
		/// Java.Lang.Object's.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/oracle/cx/mobilesdk/contracts/IORADataCollector", typeof (IORADataCollectorInvoker));

		/// <summary>
		/// Handle of the interface class itself, not of the wrapped object's concrete class. The
		/// only use in this class is the instance test in Validate. All method lookups go through
		/// class_ref instead.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the shared static table, so every instance reports the same peer members. The
		/// base class consults this property in place of its own.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the base class the per-instance class reference. It is zero until the constructor
		/// body has run and again after Dispose has released it.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Reports the managed type recorded when _members was built, which is
		/// IORADataCollectorInvoker.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the runtime Java class of the wrapped object, owned by this instance
		/// alone. The constructor creates it and Dispose deletes it. Every GetMethodID lookup below
		/// resolves against it, so method IDs come from the concrete implementing class.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Hides the inherited static GetObject with the new modifier, so callers get a typed
		/// IORADataCollector back. The transfer value says who owns the incoming reference
		/// afterwards. With TransferLocalRef the wrapper takes over the local reference. With
		/// DoNotTransfer the caller keeps it and must free it.
		/// </summary>
		public static new IORADataCollector GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IORADataCollector> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument list, so a handle of the wrong type is
		/// rejected before the base Java.Lang.Object constructor records it and before this wrapper
		/// owns anything.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// Tests against the interface class, so any Java object whose class implements the
			// interface passes, including subclasses. On failure the message names the object's
			// actual Java class, read from the instance, and the interface's dotted Java name.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.oracle.cx.mobilesdk.contracts.IORADataCollector"));
			// Returns the handle unchanged so the result can go straight into base(...).
			return handle;
		}

		/// <summary>
		/// Releases the class reference this instance owns, then lets the base class release the
		/// object handle.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// Skips the delete when the reference is already zero. A second Dispose call, such as
			// an explicit Dispose followed by finalization, therefore does not delete the same
			// global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing the field after the delete is what makes the check above work on any later
			// call.
			this.class_ref = IntPtr.Zero;
			// Runs last, so the class reference is freed before the base class gives up the
			// wrapped object handle.
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs first, then the base constructor takes the handle with the given
		/// ownership, and only then does this body run, so Handle below already refers to the
		/// checked object.
		/// </summary>
		public IORADataCollectorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Fetches a local reference to the object's concrete runtime class, not to the
			// interface. If a Java class implements the interface, that implementing class is what
			// comes back.
			IntPtr value = JNIEnv.GetObjectClass (Handle);
			// Promotes the class to a global reference so it stays valid for later calls on any
			// thread. A local reference would lapse when the current native frame ends.
			class_ref = JNIEnv.NewGlobalRef (value);
			// The local reference is freed at once because the global reference now keeps the
			// class alive, and leaving it would only take up a slot in the local reference table.
			JNIEnv.DeleteLocalRef (value);
		}

		/// <summary>
		/// Static cache of the native-callable delegate for enableORAInWebView, shared by all
		/// instances. Holding it in a static field keeps the delegate reachable for the life of the
		/// process, so native code that was handed a pointer to it never calls into a collected
		/// delegate.
		/// </summary>
		static Delegate cb_enableORAInWebView_Landroid_webkit_WebView_;
#pragma warning disable 0169
		/// <summary>
		/// The Register attribute on the interface method names this getter, and the runtime calls
		/// it by that name when it binds the Java method to managed code for a Java-side object
		/// backed by a managed implementation. Every call after the first returns the same cached
		/// delegate.
		/// </summary>
		static Delegate GetEnableORAInWebView_Landroid_webkit_WebView_Handler ()
		{
			// Builds the delegate lazily on first request. JNINativeWrapper.CreateDelegate wraps
			// the static n_ method so that it can be entered from native code. The cast to
			// Action<IntPtr, IntPtr, IntPtr> gives three parameters: JNI environment, receiver and
			// the single WebView argument, with no return value.
			if (cb_enableORAInWebView_Landroid_webkit_WebView_ == null)
				cb_enableORAInWebView_Landroid_webkit_WebView_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_EnableORAInWebView_Landroid_webkit_WebView_);
			return cb_enableORAInWebView_Landroid_webkit_WebView_;
		}

		/// <summary>
		/// Entry point when Java calls enableORAInWebView on an object whose implementation is
		/// managed. It receives raw JNI handles and turns them back into managed objects before
		/// dispatching.
		/// </summary>
		static void n_EnableORAInWebView_Landroid_webkit_WebView_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Finds the managed object behind the Java receiver. DoNotTransfer is used because the
			// Java caller's frame still owns that reference and will release it.
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the WebView argument without taking over its reference, for the same reason as
			// the receiver.
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Webkit.WebView> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls through the interface, so whichever managed class implements IORADataCollector
			// handles the call.
			__this.EnableORAInWebView (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached JNI method ID, zero until first use. It is an instance field, not static, because
		/// it is resolved against this instance's own class_ref.
		/// </summary>
		IntPtr id_enableORAInWebView_Landroid_webkit_WebView_;
		/// <summary>
		/// Managed-to-Java call of enableORAInWebView on the wrapped object. It takes one object
		/// argument and returns nothing, so no result has to be marshalled back.
		/// </summary>
		public unsafe void EnableORAInWebView (global::Android.Webkit.WebView? p0)
		{
			// Resolves the method ID once per instance by name and by the JNI signature for one
			// WebView parameter returning void. If the name or signature does not match the Java
			// class, the lookup fails with an exception instead of returning an ID.
			if (id_enableORAInWebView_Landroid_webkit_WebView_ == IntPtr.Zero)
				id_enableORAInWebView_Landroid_webkit_WebView_ = JNIEnv.GetMethodID (class_ref, "enableORAInWebView", "(Landroid/webkit/WebView;)V");
			// One stack slot, matching the one parameter in the signature. The memory is
			// stack-allocated and is released on return without cleanup.
			JValue* __args = stackalloc JValue [1];
			// A JValue built from a Java.Lang.Object carries that object's existing handle, so no
			// new reference is created here and nothing has to be deleted after the call.
			__args [0] = new JValue (p0);
			// The call goes to the wrapped object's Handle through the resolved method ID, so Java
			// dispatches it to the implementing class.
			JNIEnv.CallVoidMethod (Handle, id_enableORAInWebView_Landroid_webkit_WebView_, __args);
		}

		/// <summary>
		/// Delegate cache for openUrl. It follows the same once-per-process pattern as the
		/// enableORAInWebView cache above.
		/// </summary>
		static Delegate cb_openUrl_Landroid_app_Activity_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute for openUrl. The runtime calls it by name to
		/// obtain the native entry point.
		/// </summary>
		static Delegate GetOpenUrl_Landroid_app_Activity_Ljava_lang_String_Handler ()
		{
			// Action<IntPtr, IntPtr, IntPtr, IntPtr> has four parameters: environment, receiver,
			// Activity and url string. Void methods use Action, while the map-returning methods
			// below use Func with a trailing IntPtr result.
			if (cb_openUrl_Landroid_app_Activity_Ljava_lang_String_ == null)
				cb_openUrl_Landroid_app_Activity_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OpenUrl_Landroid_app_Activity_Ljava_lang_String_);
			return cb_openUrl_Landroid_app_Activity_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed entry for openUrl. The Activity and the url arrive as raw handles and
		/// are converted one at a time.
		/// </summary>
		static void n_OpenUrl_Landroid_app_Activity_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Activity argument is wrapped without taking ownership, since the Java caller
			// still holds its reference.
			var p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, JniHandleOwnership.DoNotTransfer);
			// GetString turns the Java string handle into a managed string. DoNotTransfer leaves
			// the Java reference to the caller.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the managed implementation with the converted arguments in their
			// original order.
			__this.OpenUrl (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for openUrl, zero until the first call from this instance.
		/// </summary>
		IntPtr id_openUrl_Landroid_app_Activity_Ljava_lang_String_;
		/// <summary>
		/// Managed-to-Java openUrl. Unlike EnableORAInWebView, it must create a Java string for the
		/// url and release it afterwards.
		/// </summary>
		public unsafe void OpenUrl (global::Android.App.Activity? p0, string? p1)
		{
			// Resolves openUrl with a signature taking an Activity and a String and returning
			// void.
			if (id_openUrl_Landroid_app_Activity_Ljava_lang_String_ == IntPtr.Zero)
				id_openUrl_Landroid_app_Activity_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "openUrl", "(Landroid/app/Activity;Ljava/lang/String;)V");
			// Creates a Java string as a local reference that this method owns. It must stay alive
			// until the call below has returned.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Two slots, filled in signature order: the Activity first, then the string.
			JValue* __args = stackalloc JValue [2];
			// The Activity is passed by its existing handle and needs no cleanup.
			__args [0] = new JValue (p0);
			// The url goes in as the local reference just created, not as the managed string.
			__args [1] = new JValue (native_p1);
			// Invokes openUrl on the wrapped object. Any Java exception thrown here surfaces
			// before the cleanup line runs.
			JNIEnv.CallVoidMethod (Handle, id_openUrl_Landroid_app_Activity_Ljava_lang_String_, __args);
			// The string reference is deleted only after the call. Deleting it earlier would hand
			// Java a dead reference, and never deleting it would let local references pile up on
			// repeated calls.
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Delegate cache for triggerActivityPauseEvent, the first of the methods that take a name
		/// string and a string map and return a map.
		/// </summary>
		static Delegate cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute for triggerActivityPauseEvent.
		/// </summary>
		static Delegate GetTriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr> counts as environment, receiver, two
			// arguments and one returned handle, which makes five type arguments for a
			// two-parameter method.
			if (cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed entry for triggerActivityPauseEvent. It returns an IntPtr because Java
		/// expects a Map reference back.
		/// </summary>
		static IntPtr n_TriggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Resolves the managed implementation behind the Java receiver, leaving the reference
			// with the Java caller.
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the first argument, the name string, without taking its reference.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle presents the incoming java.util.Map as an IDictionary<string, string>
			// for the implementation. DoNotTransfer keeps the Java caller as the owner of the map
			// reference.
			global::System.Collections.Generic.IDictionary<string, string>? p1 = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// Runs the managed implementation, then turns its dictionary result into a new local
			// reference to a Java map, which becomes the value Java receives.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerActivityPauseEvent (p0, p1));
			// The handle goes back to Java as the method's return value. This method does not
			// delete it because it now belongs to the caller.
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerActivityPauseEvent. Each instance keeps its own, resolved
		/// against its own class.
		/// </summary>
		IntPtr id_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Managed-to-Java triggerActivityPauseEvent. Both arguments need fresh Java references,
		/// and the returned map is wrapped for managed use.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerActivityPauseEvent (string? p0, global::System.Collections.Generic.IDictionary<string, string>? p1)
		{
			// Resolves the method with a signature taking a String and a Map and returning a Map.
			// Two parameters means the JValue array below has two slots.
			if (id_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerActivityPauseEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// Creates the Java string for the name as a local reference owned by this call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Produces a local reference to a Java map for p1, so the dictionary can cross into
			// Java as a java.util.Map. It is freed below together with the string.
			IntPtr native_p1 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			// Two slots, in signature order: string, then map.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			// CallObjectMethod returns a local reference to the resulting Map. TransferLocalRef
			// hands that reference to the wrapper FromJniHandle builds, which is why it is not
			// deleted below while the two argument references are.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerActivityPauseEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// The argument references are released only after the Java call has finished with
			// them.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			// The caller receives the wrapped Java map. This method does nothing further with it.
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerActivityResumeEvent. It has the same string-plus-map shape as
		/// the pause variant above.
		/// </summary>
		static Delegate cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime looks up by the name given in the Register attribute for
		/// triggerActivityResumeEvent.
		/// </summary>
		static Delegate GetTriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// Five type arguments, one each for environment, receiver, name, map and the returned
			// map handle.
			if (cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed triggerActivityResumeEvent. It converts both arguments, calls the
		/// managed implementation and returns a map handle.
		/// </summary>
		static IntPtr n_TriggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The incoming map is exposed as an IDictionary while the Java caller keeps ownership
			// of its reference.
			global::System.Collections.Generic.IDictionary<string, string>? p1 = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// The dictionary the implementation returns becomes a fresh local map reference, owned
			// by the Java side once returned.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerActivityResumeEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID cache for triggerActivityResumeEvent.
		/// </summary>
		IntPtr id_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Managed-to-Java triggerActivityResumeEvent. Argument references are created before the
		/// call and released after it.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerActivityResumeEvent (string? p0, global::System.Collections.Generic.IDictionary<string, string>? p1)
		{
			// Looks up the method once by name and the String-and-Map-to-Map signature, against
			// this object's runtime class.
			if (id_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerActivityResumeEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// Local Java string for the name. Its lifetime ends with the DeleteLocalRef below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Local reference to a Java map standing for p1, released after the call.
			IntPtr native_p1 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			// The returned Map reference is adopted by the dictionary wrapper through
			// TransferLocalRef, so there is no DeleteLocalRef for it.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerActivityResumeEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// Cleanup follows the call. The two deletes may run in either order, but both must
			// come after CallObjectMethod.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerActivityStartEvent. It is created on first request and reused
		/// by every instance.
		/// </summary>
		static Delegate cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the Register attribute names for triggerActivityStartEvent.
		/// </summary>
		static Delegate GetTriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// Same five-argument Func shape as the other single-string-plus-map callbacks.
			if (cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed triggerActivityStartEvent.
		/// </summary>
		static IntPtr n_TriggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Name argument converted from its Java handle. The Java caller keeps the reference.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Map argument wrapped as an IDictionary, with ownership left with the Java caller.
			global::System.Collections.Generic.IDictionary<string, string>? p1 = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a local Java map reference that is returned to
			// Java.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerActivityStartEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerActivityStartEvent, zero until the first call.
		/// </summary>
		IntPtr id_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Managed-to-Java triggerActivityStartEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerActivityStartEvent (string? p0, global::System.Collections.Generic.IDictionary<string, string>? p1)
		{
			// Resolves the String-and-Map-to-Map method once for this instance.
			if (id_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerActivityStartEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// New local string for p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// New local map reference for p1.
			IntPtr native_p1 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			// The two stack slots line up with the two parameters in the signature.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			// The resulting Map reference passes to the dictionary wrapper, which takes ownership
			// of it.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerActivityStartEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// Frees the string and map argument references now that Java has returned.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerActivityStopEvent.
		/// </summary>
		static Delegate cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerActivityStopEvent. It returns the delegate cached in
		/// the static field.
		/// </summary>
		static Delegate GetTriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// The Func signature has receiver and environment first, then the two arguments, then
			// the result handle.
			if (cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed triggerActivityStopEvent.
		/// </summary>
		static IntPtr n_TriggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Incoming map wrapped as an IDictionary without taking its reference.
			global::System.Collections.Generic.IDictionary<string, string>? p1 = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// Calls the managed implementation and converts its dictionary into the return handle.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerActivityStopEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerActivityStopEvent.
		/// </summary>
		IntPtr id_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Managed-to-Java triggerActivityStopEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerActivityStopEvent (string? p0, global::System.Collections.Generic.IDictionary<string, string>? p1)
		{
			// One-time lookup by name and the String-and-Map-to-Map signature.
			if (id_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerActivityStopEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// Creates the local string for the name argument.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Creates the local map reference for the dictionary argument.
			IntPtr native_p1 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			// Wraps the returned Map and takes over its local reference.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerActivityStopEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// Releases the two argument references. The result's reference is owned by __ret.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerAdClickEvent, the first method whose first argument is an
		/// ORAEventMeta object rather than a string.
		/// </summary>
		static Delegate cb_triggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named by the Register attribute for triggerAdClickEvent. Its name carries the
		/// parameter types so that overload-like signatures stay distinct.
		/// </summary>
		static Delegate GetTriggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler ()
		{
			// Five type arguments: environment, receiver, ORAEventMeta handle, string handle and
			// returned map handle.
			if (cb_triggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ == null)
				cb_triggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_);
			return cb_triggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed triggerAdClickEvent.
		/// </summary>
		static IntPtr n_TriggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the ORAEventMeta argument as its managed type without taking over the caller's
			// reference.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Converts the second argument, a Java string, into a managed string.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the implementation and converts the resulting dictionary into a local
			// Java map reference for the return.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerAdClickEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerAdClickEvent.
		/// </summary>
		IntPtr id_triggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
		/// <summary>
		/// Managed-to-Java triggerAdClickEvent. Only the string argument needs a new Java
		/// reference, because ORAEventMeta already wraps a Java object.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerAdClickEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1)
		{
			// Resolves the method with a signature taking an ORAEventMeta and a String and
			// returning a Map.
			if (id_triggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ == IntPtr.Zero)
				id_triggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "triggerAdClickEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;");
			// Creates a local string for p1. This is the one reference this method must release.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			// ORAEventMeta goes in by its existing handle, so no reference is created for it.
			__args [0] = new JValue (p0);
			// Second slot holds the freshly created string reference.
			__args [1] = new JValue (native_p1);
			// The returned Map's local reference moves into the dictionary wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerAdClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Only the string reference is deleted. The ORAEventMeta handle belongs to its managed
			// wrapper, not to this call.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerAdImpressionEvent, the only method here that takes an array.
		/// </summary>
		static Delegate cb_triggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute for triggerAdImpressionEvent. The "array" part of
		/// its name marks the String[] parameter.
		/// </summary>
		static Delegate GetTriggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_Handler ()
		{
			// Same five-argument Func as the other two-parameter map methods. At the JNI level the
			// array arrives as a single handle.
			if (cb_triggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_ == null)
				cb_triggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_);
			return cb_triggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed triggerAdImpressionEvent. After the call it writes the managed array
		/// back into the Java array.
		/// </summary>
		static IntPtr n_TriggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the ORAEventMeta argument without taking ownership.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// GetArray builds a managed string array from the Java String[]. The typeof(string)
			// argument tells it the element type to produce.
			string?[]? p1 = (string?[]?) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (string));
			// Calls the implementation with the managed array and converts the returned dictionary
			// into a Java map handle.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerAdImpressionEvent (p0, p1));
			// When an array was passed, its elements are copied back into the Java array after the
			// call. If the implementation replaced p1[0] with "x", the Java caller sees "x" at
			// index 0 once this returns.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
			// Returns the map handle only after the array write-back is done.
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerAdImpressionEvent.
		/// </summary>
		IntPtr id_triggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_;
		/// <summary>
		/// Managed-to-Java triggerAdImpressionEvent. The string array crosses as a new Java array,
		/// and any element changes Java makes are carried back into the managed array.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerAdImpressionEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string[]? p1)
		{
			// Resolves the method with a signature taking an ORAEventMeta and a String array and
			// returning a Map.
			if (id_triggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_ == IntPtr.Zero)
				id_triggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "triggerAdImpressionEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;[Ljava/lang/String;)Ljava/util/Map;");
			// NewArray creates a Java String[] local reference holding the elements of p1.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			JValue* __args = stackalloc JValue [2];
			// ORAEventMeta is passed by its existing handle.
			__args [0] = new JValue (p0);
			// The new array reference fills the second slot.
			__args [1] = new JValue (native_p1);
			// The returned Map's local reference is handed to the dictionary wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerAdImpressionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Write-back and deletion are done only when a managed array was supplied.
			if (p1 != null) {
				// Copies the Java array's elements into p1 after the call. If p1 was {"a","b"} and
				// the Java side set index 1 to "c", the caller's p1 becomes {"a","c"}.
				JNIEnv.CopyArray (native_p1, p1);
				// Frees the array's local reference once its contents have been read back.
				JNIEnv.DeleteLocalRef (native_p1);
			}
			// The caller gets the wrapped map, and p1 now reflects the Java array's final
			// contents.
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerApplicationEnterBackgroundEvent.
		/// </summary>
		static Delegate cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerApplicationEnterBackgroundEvent.
		/// </summary>
		static Delegate GetTriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// Five-argument Func matching a name string, a map and a returned map.
			if (cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed triggerApplicationEnterBackgroundEvent.
		/// </summary>
		static IntPtr n_TriggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Name argument converted without taking its reference.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Map argument presented as an IDictionary. The Java caller still owns the reference.
			global::System.Collections.Generic.IDictionary<string, string>? p1 = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// The implementation's dictionary becomes a local Java map returned to the caller.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerApplicationEnterBackgroundEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerApplicationEnterBackgroundEvent.
		/// </summary>
		IntPtr id_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Managed-to-Java triggerApplicationEnterBackgroundEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerApplicationEnterBackgroundEvent (string? p0, global::System.Collections.Generic.IDictionary<string, string>? p1)
		{
			// One lookup per instance with the String-and-Map-to-Map signature.
			if (id_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerApplicationEnterBackgroundEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// Creates the local string for p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Creates the local map reference for p1.
			IntPtr native_p1 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			// The dictionary wrapper adopts the returned Map reference.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerApplicationEnterBackgroundEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// Both argument references are freed after the call has completed.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerApplicationEnterForegroundEvent.
		/// </summary>
		static Delegate cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named by the Register attribute for triggerApplicationEnterForegroundEvent.
		/// </summary>
		static Delegate GetTriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// Same Func shape as the background variant: environment, receiver, name, map and
			// result.
			if (cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed triggerApplicationEnterForegroundEvent.
		/// </summary>
		static IntPtr n_TriggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming map for the implementation, leaving ownership with Java.
			global::System.Collections.Generic.IDictionary<string, string>? p1 = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// Converts the implementation's result into a local map handle returned to Java.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerApplicationEnterForegroundEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerApplicationEnterForegroundEvent.
		/// </summary>
		IntPtr id_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Managed-to-Java triggerApplicationEnterForegroundEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerApplicationEnterForegroundEvent (string? p0, global::System.Collections.Generic.IDictionary<string, string>? p1)
		{
			// Resolves the method once, against the instance's runtime class.
			if (id_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerApplicationEnterForegroundEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// Local Java string for the name.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Local Java map reference for the dictionary.
			IntPtr native_p1 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			// The returned Map reference becomes owned by the wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerApplicationEnterForegroundEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// The argument references are released only now that the call is over.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerApplicationErrorEvent, the first method taking two strings
		/// before the map.
		/// </summary>
		static Delegate cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute for triggerApplicationErrorEvent.
		/// </summary>
		static Delegate GetTriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// Six type arguments: environment, receiver, two strings, one map and the returned map
			// handle.
			if (cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed triggerApplicationErrorEvent. It receives one more native argument than
		/// the single-string variants.
		/// </summary>
		static IntPtr n_TriggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// First string converted without taking its reference.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Second string converted the same way.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Map argument wrapped as an IDictionary, owned still by the Java caller.
			global::System.Collections.Generic.IDictionary<string, string>? p2 = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			// Passes all three converted arguments, in order, to the implementation, then converts
			// the result into a Java map handle.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerApplicationErrorEvent (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerApplicationErrorEvent.
		/// </summary>
		IntPtr id_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Managed-to-Java triggerApplicationErrorEvent. It creates three argument references and
		/// releases all three after the call.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerApplicationErrorEvent (string? p0, string? p1, global::System.Collections.Generic.IDictionary<string, string>? p2)
		{
			// Resolves the method with a signature taking two Strings and a Map and returning a
			// Map.
			if (id_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerApplicationErrorEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// Local string for p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Local string for p1.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Local map reference for p2.
			IntPtr native_p2 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p2);
			// Three slots for the three parameters, in signature order.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			// The result's local reference moves into the dictionary wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerApplicationErrorEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// Each of the three argument references is freed after the call, so none outlives this
			// method.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerApplicationStartEvent.
		/// </summary>
		static Delegate cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerApplicationStartEvent.
		/// </summary>
		static Delegate GetTriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// Five-argument Func: environment, receiver, name, map and the returned map handle.
			if (cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed triggerApplicationStartEvent.
		/// </summary>
		static IntPtr n_TriggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Incoming map exposed as an IDictionary, still owned by Java.
			global::System.Collections.Generic.IDictionary<string, string>? p1 = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// The dictionary the implementation returns is converted into the local map handle
			// Java receives.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerApplicationStartEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerApplicationStartEvent.
		/// </summary>
		IntPtr id_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Managed-to-Java triggerApplicationStartEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerApplicationStartEvent (string? p0, global::System.Collections.Generic.IDictionary<string, string>? p1)
		{
			// One-time lookup using the String-and-Map-to-Map signature.
			if (id_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerApplicationStartEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// Local string for the name.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Local map reference for the dictionary.
			IntPtr native_p1 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			// The returned Map reference is adopted by the wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerApplicationStartEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// Frees the argument references after the call.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerApplicationTerminateEvent.
		/// </summary>
		static Delegate cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named by the Register attribute for triggerApplicationTerminateEvent.
		/// </summary>
		static Delegate GetTriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// Func with five IntPtr type arguments, as in the other name-plus-map callbacks.
			if (cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed triggerApplicationTerminateEvent.
		/// </summary>
		static IntPtr n_TriggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Wraps the map argument without taking its reference.
			global::System.Collections.Generic.IDictionary<string, string>? p1 = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p1, JniHandleOwnership.DoNotTransfer);
			// Dispatches to the implementation and converts its result into a Java map handle.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerApplicationTerminateEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerApplicationTerminateEvent.
		/// </summary>
		IntPtr id_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Managed-to-Java triggerApplicationTerminateEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerApplicationTerminateEvent (string? p0, global::System.Collections.Generic.IDictionary<string, string>? p1)
		{
			// Resolves the method once per instance.
			if (id_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerApplicationTerminateEvent", "(Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// Local string for p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Local map reference for p1.
			IntPtr native_p1 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			// The returned Map's reference passes to the dictionary wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerApplicationTerminateEvent_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// Releases both argument references once Java has returned.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerButtonClickEvent, the first method with a single ORAEventMeta
		/// argument.
		/// </summary>
		static Delegate cb_triggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerButtonClickEvent.
		/// </summary>
		static Delegate GetTriggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler ()
		{
			// Four type arguments: environment, receiver, the ORAEventMeta handle and the returned
			// map handle.
			if (cb_triggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ == null)
				cb_triggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_);
			return cb_triggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
		}

		/// <summary>
		/// Java-to-managed triggerButtonClickEvent.
		/// </summary>
		static IntPtr n_TriggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the only argument as ORAEventMeta, leaving its reference with the Java caller.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The implementation's dictionary is converted into a local Java map handle for the
			// return.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerButtonClickEvent (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerButtonClickEvent.
		/// </summary>
		IntPtr id_triggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
		/// <summary>
		/// Managed-to-Java triggerButtonClickEvent. The argument is already a Java object, so no
		/// references are created and none are deleted.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerButtonClickEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0)
		{
			// Resolves the method with a signature taking one ORAEventMeta and returning a Map.
			if (id_triggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ == IntPtr.Zero)
				id_triggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ = JNIEnv.GetMethodID (class_ref, "triggerButtonClickEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;");
			// A single slot for the single parameter.
			JValue* __args = stackalloc JValue [1];
			// Passes the ORAEventMeta by its existing handle.
			__args [0] = new JValue (p0);
			// The returned Map's local reference is handed to the wrapper. Nothing else needs
			// releasing.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerButtonClickEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerCartTransactionEvent, the method with the most parameters
		/// here.
		/// </summary>
		static Delegate cb_triggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute for triggerCartTransactionEvent.
		/// </summary>
		static Delegate GetTriggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_Handler ()
		{
			// Seven type arguments: environment, receiver, ORAEventMeta, string, ORAProductMeta,
			// string and the returned map handle.
			if (cb_triggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_ == null)
				cb_triggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_);
			return cb_triggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed triggerCartTransactionEvent. It receives four argument handles after the
		/// environment and receiver.
		/// </summary>
		static IntPtr n_TriggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// First argument wrapped as ORAEventMeta without taking ownership.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Second argument converted from a Java string.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Third argument wrapped as ORAProductMeta, again leaving the reference with Java.
			var p2 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAProductMeta> (native_p2, JniHandleOwnership.DoNotTransfer);
			// Fourth argument converted from a Java string.
			string? p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			// Calls the implementation with all four arguments in signature order and converts its
			// dictionary into a Java map handle.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerCartTransactionEvent (p0, p1, p2, p3));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerCartTransactionEvent.
		/// </summary>
		IntPtr id_triggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_;
		/// <summary>
		/// Managed-to-Java triggerCartTransactionEvent. Only the two string arguments need new Java
		/// references.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerCartTransactionEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1, global::Com.TormeRix.Mobilesdk.ORAProductMeta? p2, string? p3)
		{
			// Resolves the method with a signature taking ORAEventMeta, String, ORAProductMeta and
			// String and returning a Map.
			if (id_triggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_ == IntPtr.Zero)
				id_triggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "triggerCartTransactionEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Lcom/oracle/cx/mobilesdk/ORAProductMeta;Ljava/lang/String;)Ljava/util/Map;");
			// Local string for p1.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Local string for p3.
			IntPtr native_p3 = JNIEnv.NewString (p3);
			// Four slots, one per parameter.
			JValue* __args = stackalloc JValue [4];
			// ORAEventMeta passed by its existing handle.
			__args [0] = new JValue (p0);
			// Second slot holds the new string reference for p1.
			__args [1] = new JValue (native_p1);
			// ORAProductMeta passed by its existing handle.
			__args [2] = new JValue (p2);
			// Fourth slot holds the new string reference for p3.
			__args [3] = new JValue (native_p3);
			// The returned Map reference is adopted by the dictionary wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerCartTransactionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Only the two string references are deleted. Slots 0 and 2 reference objects owned by
			// their managed wrappers.
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p3);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerContentViewEvent.
		/// </summary>
		static Delegate cb_triggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerContentViewEvent.
		/// </summary>
		static Delegate GetTriggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler ()
		{
			// Five type arguments: environment, receiver, ORAEventMeta, string and the returned
			// map handle.
			if (cb_triggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ == null)
				cb_triggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_);
			return cb_triggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed triggerContentViewEvent. It has the same argument shape as
		/// triggerAdClickEvent.
		/// </summary>
		static IntPtr n_TriggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta wrapped without taking its reference.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// String argument converted to a managed string.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Converts the implementation's dictionary into the return handle.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerContentViewEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerContentViewEvent.
		/// </summary>
		IntPtr id_triggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
		/// <summary>
		/// Managed-to-Java triggerContentViewEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerContentViewEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1)
		{
			// Resolves the method taking an ORAEventMeta and a String and returning a Map.
			if (id_triggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ == IntPtr.Zero)
				id_triggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "triggerContentViewEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;");
			// The single new reference this call owns, for the string.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			// ORAEventMeta is passed by its handle.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			// The returned Map's reference moves into the wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerContentViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Frees the string reference after the call.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerConversionEvent.
		/// </summary>
		static Delegate cb_triggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named by the Register attribute for triggerConversionEvent.
		/// </summary>
		static Delegate GetTriggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Six type arguments: environment, receiver, ORAEventMeta, two strings and the
			// returned map handle.
			if (cb_triggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_triggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_);
			return cb_triggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed triggerConversionEvent.
		/// </summary>
		static IntPtr n_TriggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta argument wrapped without taking ownership.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// First string argument converted.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Second string argument converted.
			string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			// Dispatches with the three converted arguments and converts the resulting dictionary
			// for Java.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerConversionEvent (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerConversionEvent.
		/// </summary>
		IntPtr id_triggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Managed-to-Java triggerConversionEvent. The two strings each get a new local reference.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerConversionEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1, string? p2)
		{
			// Resolves the method taking an ORAEventMeta and two Strings and returning a Map.
			if (id_triggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_triggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "triggerConversionEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;");
			// Local string for p1.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Local string for p2.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// Three slots matching the three parameters.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			// The returned Map reference is handed to the dictionary wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerConversionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Deletes both string references after the call, leaving the ORAEventMeta handle
			// alone.
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerCustomEvent.
		/// </summary>
		static Delegate cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerCustomEvent.
		/// </summary>
		static Delegate GetTriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler ()
		{
			// Four type arguments, as for triggerButtonClickEvent: environment, receiver,
			// ORAEventMeta and the result.
			if (cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ == null)
				cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_);
			return cb_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
		}

		/// <summary>
		/// Java-to-managed triggerCustomEvent.
		/// </summary>
		static IntPtr n_TriggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the single ORAEventMeta argument, leaving its reference with Java.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Turns the implementation's dictionary into a local Java map handle.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerCustomEvent (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerCustomEvent.
		/// </summary>
		IntPtr id_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
		/// <summary>
		/// Managed-to-Java triggerCustomEvent. No argument references are created, so there is
		/// nothing to clean up except what the wrapper owns.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerCustomEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0)
		{
			// Resolves the method taking one ORAEventMeta and returning a Map.
			if (id_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ == IntPtr.Zero)
				id_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ = JNIEnv.GetMethodID (class_ref, "triggerCustomEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;");
			// One slot for the one parameter.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The returned Map reference is owned by the wrapper from here on.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerCustomEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerDragAndDropEvent.
		/// </summary>
		static Delegate cb_triggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute for triggerDragAndDropEvent.
		/// </summary>
		static Delegate GetTriggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Handler ()
		{
			// Same four-argument Func as the other single-ORAEventMeta callbacks.
			if (cb_triggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ == null)
				cb_triggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_);
			return cb_triggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
		}

		/// <summary>
		/// Java-to-managed triggerDragAndDropEvent.
		/// </summary>
		static IntPtr n_TriggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta argument wrapped without ownership transfer.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the implementation and converts its result for the return to Java.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerDragAndDropEvent (p0));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerDragAndDropEvent.
		/// </summary>
		IntPtr id_triggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_;
		/// <summary>
		/// Managed-to-Java triggerDragAndDropEvent, with the same single-object shape as
		/// triggerCustomEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerDragAndDropEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0)
		{
			// Resolves the method once per instance.
			if (id_triggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ == IntPtr.Zero)
				id_triggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_ = JNIEnv.GetMethodID (class_ref, "triggerDragAndDropEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;)Ljava/util/Map;");
			JValue* __args = stackalloc JValue [1];
			// Passes ORAEventMeta by its existing handle.
			__args [0] = new JValue (p0);
			// The dictionary wrapper takes over the returned Map reference.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerDragAndDropEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerFragmentPauseEvent, the first of the four fragment methods
		/// taking two strings and a map.
		/// </summary>
		static Delegate cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerFragmentPauseEvent.
		/// </summary>
		static Delegate GetTriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// Six type arguments: environment, receiver, two strings, a map and the result.
			if (cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed triggerFragmentPauseEvent.
		/// </summary>
		static IntPtr n_TriggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// First string converted without taking its reference.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Second string converted the same way.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Map argument exposed as an IDictionary, with the reference left to the Java caller.
			global::System.Collections.Generic.IDictionary<string, string>? p2 = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			// Calls the implementation with all three arguments and converts its dictionary into
			// the return handle.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerFragmentPauseEvent (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerFragmentPauseEvent.
		/// </summary>
		IntPtr id_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Managed-to-Java triggerFragmentPauseEvent. It creates and releases three argument
		/// references.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerFragmentPauseEvent (string? p0, string? p1, global::System.Collections.Generic.IDictionary<string, string>? p2)
		{
			// Resolves the method taking two Strings and a Map and returning a Map.
			if (id_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerFragmentPauseEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// Local string for p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Local string for p1.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Local map reference for p2.
			IntPtr native_p2 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p2);
			// Three slots, in signature order.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			// The returned Map's reference is adopted by the wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerFragmentPauseEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// All three argument references are released only after the call has returned.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerFragmentResumeEvent.
		/// </summary>
		static Delegate cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named by the Register attribute for triggerFragmentResumeEvent.
		/// </summary>
		static Delegate GetTriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// Same six-argument Func as the fragment pause callback.
			if (cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed triggerFragmentResumeEvent.
		/// </summary>
		static IntPtr n_TriggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// First string argument converted.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Second string argument converted.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Map argument wrapped as an IDictionary, not owned by this method.
			global::System.Collections.Generic.IDictionary<string, string>? p2 = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			// Result converted into a local Java map reference for the return.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerFragmentResumeEvent (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerFragmentResumeEvent.
		/// </summary>
		IntPtr id_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Managed-to-Java triggerFragmentResumeEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerFragmentResumeEvent (string? p0, string? p1, global::System.Collections.Generic.IDictionary<string, string>? p2)
		{
			// One lookup per instance with the two-String-and-Map signature.
			if (id_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerFragmentResumeEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// Local string for p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Local string for p1.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Local map reference for p2.
			IntPtr native_p2 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			// The returned Map reference moves into the wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerFragmentResumeEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// Releases the three argument references after the call.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerFragmentStartEvent.
		/// </summary>
		static Delegate cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerFragmentStartEvent.
		/// </summary>
		static Delegate GetTriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// Six IntPtr type arguments, the last being the returned map handle.
			if (cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed triggerFragmentStartEvent.
		/// </summary>
		static IntPtr n_TriggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// First string converted without ownership transfer.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Second string converted without ownership transfer.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Map argument wrapped, with Java keeping its reference.
			global::System.Collections.Generic.IDictionary<string, string>? p2 = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			// The implementation's dictionary becomes the local map handle returned to Java.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerFragmentStartEvent (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerFragmentStartEvent.
		/// </summary>
		IntPtr id_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Managed-to-Java triggerFragmentStartEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerFragmentStartEvent (string? p0, string? p1, global::System.Collections.Generic.IDictionary<string, string>? p2)
		{
			// Resolves the method once, against this instance's class.
			if (id_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerFragmentStartEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// Local string for p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Local string for p1.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Local map reference for p2.
			IntPtr native_p2 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			// The dictionary wrapper adopts the returned Map reference.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerFragmentStartEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// The three argument references are freed now that Java is done with them.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerFragmentStopEvent.
		/// </summary>
		static Delegate cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute for triggerFragmentStopEvent.
		/// </summary>
		static Delegate GetTriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// Same six-argument Func as the other fragment callbacks.
			if (cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed triggerFragmentStopEvent.
		/// </summary>
		static IntPtr n_TriggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// First string converted.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Second string converted.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Map argument exposed as an IDictionary, owned still by the Java caller.
			global::System.Collections.Generic.IDictionary<string, string>? p2 = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			// Calls the implementation and converts its dictionary for the return.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerFragmentStopEvent (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerFragmentStopEvent.
		/// </summary>
		IntPtr id_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Managed-to-Java triggerFragmentStopEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerFragmentStopEvent (string? p0, string? p1, global::System.Collections.Generic.IDictionary<string, string>? p2)
		{
			// Resolves the method taking two Strings and a Map and returning a Map.
			if (id_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerFragmentStopEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// Local string for p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Local string for p1.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Local map reference for p2.
			IntPtr native_p2 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			// The returned Map's reference is handed to the wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerFragmentStopEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// Each argument reference is released after the call.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerMediaEvent.
		/// </summary>
		static Delegate cb_triggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerMediaEvent.
		/// </summary>
		static Delegate GetTriggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_Handler ()
		{
			// Six type arguments: environment, receiver, ORAEventMeta, string, ORAEventMedia and
			// the returned map handle.
			if (cb_triggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_ == null)
				cb_triggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_);
			return cb_triggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_;
		}

		/// <summary>
		/// Java-to-managed triggerMediaEvent.
		/// </summary>
		static IntPtr n_TriggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta wrapped without taking ownership.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// String argument converted to a managed string.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// ORAEventMedia wrapped without taking ownership.
			var p2 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMedia> (native_p2, JniHandleOwnership.DoNotTransfer);
			// Dispatches with the three arguments and converts the resulting dictionary for Java.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerMediaEvent (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerMediaEvent.
		/// </summary>
		IntPtr id_triggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_;
		/// <summary>
		/// Managed-to-Java triggerMediaEvent. Only the middle string needs a new reference, because
		/// both outer arguments already wrap Java objects.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerMediaEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1, global::Com.TormeRix.Mobilesdk.ORAEventMedia? p2)
		{
			// Resolves the method taking ORAEventMeta, String and ORAEventMedia and returning a
			// Map.
			if (id_triggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_ == IntPtr.Zero)
				id_triggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_ = JNIEnv.GetMethodID (class_ref, "triggerMediaEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Lcom/oracle/cx/mobilesdk/ORAEventMedia;)Ljava/util/Map;");
			// Local string for p1, the only reference created here.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [3];
			// ORAEventMeta passed by its existing handle.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			// ORAEventMedia passed by its existing handle.
			__args [2] = new JValue (p2);
			// The returned Map reference is adopted by the wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerMediaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAEventMedia_, __args), JniHandleOwnership.TransferLocalRef);
			// Frees the string reference. The two object handles are left to their managed
			// wrappers.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerNotificationEvent.
		/// </summary>
		static Delegate cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named by the Register attribute for triggerNotificationEvent.
		/// </summary>
		static Delegate GetTriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// Six type arguments: environment, receiver, two strings, a map and the result.
			if (cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Java-to-managed triggerNotificationEvent.
		/// </summary>
		static IntPtr n_TriggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// First string converted.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Second string converted.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Map argument wrapped as an IDictionary without ownership.
			global::System.Collections.Generic.IDictionary<string, string>? p2 = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
			// Converts the implementation's dictionary into a local Java map handle.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerNotificationEvent (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerNotificationEvent.
		/// </summary>
		IntPtr id_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Managed-to-Java triggerNotificationEvent. It creates three argument references and
		/// deletes all three afterwards.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerNotificationEvent (string? p0, string? p1, global::System.Collections.Generic.IDictionary<string, string>? p2)
		{
			// Resolves the method taking two Strings and a Map and returning a Map.
			if (id_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == IntPtr.Zero)
				id_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "triggerNotificationEvent", "(Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)Ljava/util/Map;");
			// Local string for p0.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// Local string for p1.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Local map reference for p2.
			IntPtr native_p2 = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			// The dictionary wrapper takes over the returned Map reference.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerNotificationEvent_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
			// The argument references are released after the call, one per created handle.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerProductEvent.
		/// </summary>
		static Delegate cb_triggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerProductEvent.
		/// </summary>
		static Delegate GetTriggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_Handler ()
		{
			// Six type arguments: environment, receiver, ORAEventMeta, string, ORAProductMeta and
			// the returned map handle.
			if (cb_triggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_ == null)
				cb_triggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_);
			return cb_triggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_;
		}

		/// <summary>
		/// Java-to-managed triggerProductEvent.
		/// </summary>
		static IntPtr n_TriggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta wrapped without taking its reference.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// String argument converted.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// ORAProductMeta wrapped without taking its reference.
			var p2 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAProductMeta> (native_p2, JniHandleOwnership.DoNotTransfer);
			// Calls the implementation and converts its dictionary for the return.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerProductEvent (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerProductEvent.
		/// </summary>
		IntPtr id_triggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_;
		/// <summary>
		/// Managed-to-Java triggerProductEvent. It has the same shape as
		/// triggerCartTransactionEvent minus the trailing string.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerProductEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1, global::Com.TormeRix.Mobilesdk.ORAProductMeta? p2)
		{
			// Resolves the method taking ORAEventMeta, String and ORAProductMeta and returning a
			// Map.
			if (id_triggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_ == IntPtr.Zero)
				id_triggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_ = JNIEnv.GetMethodID (class_ref, "triggerProductEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Lcom/oracle/cx/mobilesdk/ORAProductMeta;)Ljava/util/Map;");
			// Local string for p1, the only reference this call creates.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [3];
			// ORAEventMeta passed by its existing handle.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			// ORAProductMeta passed by its existing handle.
			__args [2] = new JValue (p2);
			// The returned Map reference moves into the wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerProductEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Lcom_tormerix_mobilesdk_ORAProductMeta_, __args), JniHandleOwnership.TransferLocalRef);
			// Deletes only the string reference created above.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerScreenViewEvent.
		/// </summary>
		static Delegate cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute for triggerScreenViewEvent.
		/// </summary>
		static Delegate GetTriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Handler ()
		{
			// Five type arguments: environment, receiver, ORAEventMeta, string and the result.
			if (cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ == null)
				cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_);
			return cb_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed triggerScreenViewEvent.
		/// </summary>
		static IntPtr n_TriggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta wrapped without ownership transfer.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// String argument converted to a managed string.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The implementation's dictionary becomes the local map handle Java receives.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerScreenViewEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerScreenViewEvent.
		/// </summary>
		IntPtr id_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_;
		/// <summary>
		/// Managed-to-Java triggerScreenViewEvent, with the same argument shape as
		/// triggerContentViewEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerScreenViewEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1)
		{
			// Resolves the method taking an ORAEventMeta and a String and returning a Map.
			if (id_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ == IntPtr.Zero)
				id_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "triggerScreenViewEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;)Ljava/util/Map;");
			// Local string for p1.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			// ORAEventMeta passed by its handle.
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			// The dictionary wrapper adopts the returned Map reference.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerScreenViewEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Frees the string reference after the call.
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerSearchEvent.
		/// </summary>
		static Delegate cb_triggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerSearchEvent.
		/// </summary>
		static Delegate GetTriggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Six type arguments: environment, receiver, ORAEventMeta, two strings and the result.
			if (cb_triggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_triggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_);
			return cb_triggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed triggerSearchEvent.
		/// </summary>
		static IntPtr n_TriggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta wrapped without taking its reference.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// First string argument converted.
			string? p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// Second string argument converted.
			string? p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			// Dispatches with all three arguments and converts the dictionary result for Java.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerSearchEvent (p0, p1, p2));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerSearchEvent.
		/// </summary>
		IntPtr id_triggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Managed-to-Java triggerSearchEvent, with the same shape as triggerConversionEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerSearchEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, string? p1, string? p2)
		{
			// Resolves the method taking an ORAEventMeta and two Strings and returning a Map.
			if (id_triggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_triggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "triggerSearchEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Ljava/lang/String;Ljava/lang/String;)Ljava/util/Map;");
			// Local string for p1.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			// Local string for p2.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			// Three slots, in signature order.
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (native_p2);
			// The returned Map reference is handed to the wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerSearchEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			// Releases both string references, leaving the ORAEventMeta handle untouched.
			JNIEnv.DeleteLocalRef (native_p1);
			JNIEnv.DeleteLocalRef (native_p2);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerVideoBeaconEvent, the first of ten video methods taking
		/// ORAEventMeta and ORAVideoMeta.
		/// </summary>
		static Delegate cb_triggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named by the Register attribute for triggerVideoBeaconEvent.
		/// </summary>
		static Delegate GetTriggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			// Five type arguments: environment, receiver, the two object handles and the returned
			// map handle.
			if (cb_triggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed triggerVideoBeaconEvent.
		/// </summary>
		static IntPtr n_TriggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta wrapped without ownership transfer.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ORAVideoMeta wrapped without ownership transfer.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Calls the implementation and converts its dictionary into a local Java map handle.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoBeaconEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerVideoBeaconEvent.
		/// </summary>
		IntPtr id_triggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		/// <summary>
		/// Managed-to-Java triggerVideoBeaconEvent. Both arguments are existing Java objects, so
		/// the call creates no argument references and deletes none.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerVideoBeaconEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1)
		{
			// Resolves the method taking ORAEventMeta and ORAVideoMeta and returning a Map.
			if (id_triggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == IntPtr.Zero)
				id_triggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNIEnv.GetMethodID (class_ref, "triggerVideoBeaconEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;");
			// Two slots for the two object parameters.
			JValue* __args = stackalloc JValue [2];
			// ORAEventMeta passed by its handle.
			__args [0] = new JValue (p0);
			// ORAVideoMeta passed by its handle.
			__args [1] = new JValue (p1);
			// The returned Map's local reference is adopted by the wrapper, so nothing remains to
			// free.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerVideoBeaconEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerVideoCompletionEvent.
		/// </summary>
		static Delegate cb_triggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerVideoCompletionEvent.
		/// </summary>
		static Delegate GetTriggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			// Same five-argument Func as the other video callbacks.
			if (cb_triggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed triggerVideoCompletionEvent.
		/// </summary>
		static IntPtr n_TriggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta argument wrapped.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ORAVideoMeta argument wrapped.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Converts the implementation's dictionary into the return handle.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoCompletionEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerVideoCompletionEvent.
		/// </summary>
		IntPtr id_triggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		/// <summary>
		/// Managed-to-Java triggerVideoCompletionEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerVideoCompletionEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1)
		{
			// Resolves the method once per instance.
			if (id_triggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == IntPtr.Zero)
				id_triggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNIEnv.GetMethodID (class_ref, "triggerVideoCompletionEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;");
			// Two slots, event data first and video data second.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The wrapper takes over the returned Map reference.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerVideoCompletionEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerVideoErrorEvent.
		/// </summary>
		static Delegate cb_triggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute for triggerVideoErrorEvent.
		/// </summary>
		static Delegate GetTriggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			// Five-argument Func for two object handles and a returned map.
			if (cb_triggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed triggerVideoErrorEvent.
		/// </summary>
		static IntPtr n_TriggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta wrapped, with Java keeping the reference.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ORAVideoMeta wrapped, with Java keeping the reference.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Result converted into a local map handle for Java.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoErrorEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerVideoErrorEvent.
		/// </summary>
		IntPtr id_triggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		/// <summary>
		/// Managed-to-Java triggerVideoErrorEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerVideoErrorEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1)
		{
			// Resolves the method taking ORAEventMeta and ORAVideoMeta and returning a Map.
			if (id_triggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == IntPtr.Zero)
				id_triggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNIEnv.GetMethodID (class_ref, "triggerVideoErrorEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;");
			// One slot per object parameter.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The returned Map reference moves into the dictionary wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerVideoErrorEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerVideoLoadEvent.
		/// </summary>
		static Delegate cb_triggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerVideoLoadEvent.
		/// </summary>
		static Delegate GetTriggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			// Five type arguments, as for every two-object video callback.
			if (cb_triggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed triggerVideoLoadEvent.
		/// </summary>
		static IntPtr n_TriggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta wrapped.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ORAVideoMeta wrapped.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Calls the implementation and converts its result for Java.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoLoadEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerVideoLoadEvent.
		/// </summary>
		IntPtr id_triggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		/// <summary>
		/// Managed-to-Java triggerVideoLoadEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerVideoLoadEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1)
		{
			// One-time lookup against this instance's class.
			if (id_triggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == IntPtr.Zero)
				id_triggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNIEnv.GetMethodID (class_ref, "triggerVideoLoadEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;");
			// Two slots for the two object handles.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The wrapper adopts the returned Map reference.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerVideoLoadEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerVideoLoadMetaEvent.
		/// </summary>
		static Delegate cb_triggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named by the Register attribute for triggerVideoLoadMetaEvent.
		/// </summary>
		static Delegate GetTriggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			// Same five-argument Func shape as the other video callbacks.
			if (cb_triggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed triggerVideoLoadMetaEvent.
		/// </summary>
		static IntPtr n_TriggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta wrapped without ownership transfer.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ORAVideoMeta wrapped without ownership transfer.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Converts the implementation's dictionary into the return handle.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoLoadMetaEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerVideoLoadMetaEvent.
		/// </summary>
		IntPtr id_triggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		/// <summary>
		/// Managed-to-Java triggerVideoLoadMetaEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerVideoLoadMetaEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1)
		{
			// Resolves the method taking ORAEventMeta and ORAVideoMeta and returning a Map.
			if (id_triggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == IntPtr.Zero)
				id_triggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNIEnv.GetMethodID (class_ref, "triggerVideoLoadMetaEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;");
			// Two slots in signature order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The returned Map reference passes to the wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerVideoLoadMetaEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerVideoPauseEvent.
		/// </summary>
		static Delegate cb_triggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerVideoPauseEvent.
		/// </summary>
		static Delegate GetTriggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			// Five-argument Func for the two object arguments and the returned map.
			if (cb_triggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed triggerVideoPauseEvent.
		/// </summary>
		static IntPtr n_TriggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta argument wrapped.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ORAVideoMeta argument wrapped.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The implementation's dictionary becomes a local Java map handle.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoPauseEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerVideoPauseEvent.
		/// </summary>
		IntPtr id_triggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		/// <summary>
		/// Managed-to-Java triggerVideoPauseEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerVideoPauseEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1)
		{
			// Resolves the method once for this instance.
			if (id_triggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == IntPtr.Zero)
				id_triggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNIEnv.GetMethodID (class_ref, "triggerVideoPauseEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;");
			// Two slots for the two object parameters.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The dictionary wrapper takes over the returned Map reference.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerVideoPauseEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerVideoPlayEvent.
		/// </summary>
		static Delegate cb_triggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute for triggerVideoPlayEvent.
		/// </summary>
		static Delegate GetTriggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			// Five type arguments: environment, receiver, two object handles and the result.
			if (cb_triggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed triggerVideoPlayEvent.
		/// </summary>
		static IntPtr n_TriggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta wrapped, with the reference left to Java.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ORAVideoMeta wrapped, with the reference left to Java.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Calls the implementation and converts the dictionary for the return.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoPlayEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerVideoPlayEvent.
		/// </summary>
		IntPtr id_triggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		/// <summary>
		/// Managed-to-Java triggerVideoPlayEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerVideoPlayEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1)
		{
			// Resolves the method taking ORAEventMeta and ORAVideoMeta and returning a Map.
			if (id_triggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == IntPtr.Zero)
				id_triggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNIEnv.GetMethodID (class_ref, "triggerVideoPlayEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;");
			// One slot per object parameter.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The returned Map reference is adopted by the wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerVideoPlayEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerVideoQuartileEvent.
		/// </summary>
		static Delegate cb_triggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerVideoQuartileEvent.
		/// </summary>
		static Delegate GetTriggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			// Same five-argument Func as the other video callbacks.
			if (cb_triggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed triggerVideoQuartileEvent.
		/// </summary>
		static IntPtr n_TriggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta wrapped.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ORAVideoMeta wrapped.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Converts the implementation's dictionary into the return handle.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoQuartileEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerVideoQuartileEvent.
		/// </summary>
		IntPtr id_triggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		/// <summary>
		/// Managed-to-Java triggerVideoQuartileEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerVideoQuartileEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1)
		{
			// One-time lookup with the two-object-to-Map signature.
			if (id_triggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == IntPtr.Zero)
				id_triggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNIEnv.GetMethodID (class_ref, "triggerVideoQuartileEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;");
			// Two slots for the two object handles.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The returned Map reference moves into the wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerVideoQuartileEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerVideoResumeEvent.
		/// </summary>
		static Delegate cb_triggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named by the Register attribute for triggerVideoResumeEvent.
		/// </summary>
		static Delegate GetTriggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			// Five-argument Func for two object arguments and a returned map.
			if (cb_triggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed triggerVideoResumeEvent.
		/// </summary>
		static IntPtr n_TriggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta wrapped without ownership transfer.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ORAVideoMeta wrapped without ownership transfer.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Result converted into a local Java map handle.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoResumeEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerVideoResumeEvent.
		/// </summary>
		IntPtr id_triggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		/// <summary>
		/// Managed-to-Java triggerVideoResumeEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerVideoResumeEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1)
		{
			// Resolves the method once per instance.
			if (id_triggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == IntPtr.Zero)
				id_triggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNIEnv.GetMethodID (class_ref, "triggerVideoResumeEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;");
			// Two slots in signature order.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The wrapper adopts the returned Map reference.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerVideoResumeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerVideoSeekEvent.
		/// </summary>
		static Delegate cb_triggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		/// <summary>
		/// Getter the runtime calls for triggerVideoSeekEvent.
		/// </summary>
		static Delegate GetTriggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			// Five type arguments, as for every two-object video callback.
			if (cb_triggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed triggerVideoSeekEvent.
		/// </summary>
		static IntPtr n_TriggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta argument wrapped.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ORAVideoMeta argument wrapped.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_p1, JniHandleOwnership.DoNotTransfer);
			// Calls the implementation and converts its dictionary for Java.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoSeekEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerVideoSeekEvent.
		/// </summary>
		IntPtr id_triggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		/// <summary>
		/// Managed-to-Java triggerVideoSeekEvent.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerVideoSeekEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1)
		{
			// Resolves the method taking ORAEventMeta and ORAVideoMeta and returning a Map.
			if (id_triggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == IntPtr.Zero)
				id_triggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNIEnv.GetMethodID (class_ref, "triggerVideoSeekEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;");
			// One slot per object parameter.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The returned Map reference is handed to the wrapper.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerVideoSeekEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

		/// <summary>
		/// Delegate cache for triggerVideoVolumeChangeEvent, the last of the video methods.
		/// </summary>
		static Delegate cb_triggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
#pragma warning disable 0169
		/// <summary>
		/// Getter named in the Register attribute for triggerVideoVolumeChangeEvent.
		/// </summary>
		static Delegate GetTriggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_Handler ()
		{
			// Same five-argument Func as the other video callbacks.
			if (cb_triggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == null)
				cb_triggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TriggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_);
			return cb_triggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		}

		/// <summary>
		/// Java-to-managed triggerVideoVolumeChangeEvent.
		/// </summary>
		static IntPtr n_TriggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<IORADataCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ORAEventMeta wrapped, with Java keeping its reference.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAEventMeta> (native_p0, JniHandleOwnership.DoNotTransfer);
			// ORAVideoMeta wrapped, with Java keeping its reference.
			var p1 = global::Java.Lang.Object.GetObject<global::Com.TormeRix.Mobilesdk.ORAVideoMeta> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The implementation's dictionary becomes the local map handle returned to Java.
			IntPtr __ret = Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.TriggerVideoVolumeChangeEvent (p0, p1));
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method ID cache for triggerVideoVolumeChangeEvent.
		/// </summary>
		IntPtr id_triggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_;
		/// <summary>
		/// Managed-to-Java triggerVideoVolumeChangeEvent. Like the other video methods, it creates
		/// no argument references.
		/// </summary>
		public unsafe global::System.Collections.Generic.IDictionary<string, string> TriggerVideoVolumeChangeEvent (global::Com.TormeRix.Mobilesdk.ORAEventMeta? p0, global::Com.TormeRix.Mobilesdk.ORAVideoMeta? p1)
		{
			// Resolves the method once, against this instance's runtime class.
			if (id_triggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ == IntPtr.Zero)
				id_triggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_ = JNIEnv.GetMethodID (class_ref, "triggerVideoVolumeChangeEvent", "(Lcom/oracle/cx/mobilesdk/ORAEventMeta;Lcom/oracle/cx/mobilesdk/ORAVideoMeta;)Ljava/util/Map;");
			// Two slots for the two object handles.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// The returned Map's local reference is adopted by the dictionary wrapper, which
			// leaves nothing for this method to free.
			global::System.Collections.Generic.IDictionary<string, string>? __ret = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_triggerVideoVolumeChangeEvent_Lcom_tormerix_mobilesdk_ORAEventMeta_Lcom_tormerix_mobilesdk_ORAVideoMeta_, __args), JniHandleOwnership.TransferLocalRef);
			return __ret;
		}

	}

}
