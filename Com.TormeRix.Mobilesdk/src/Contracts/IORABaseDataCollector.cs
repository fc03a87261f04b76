/*
 * Declares the C# side of a Java collector base interface. It has two read-only state properties
 * and URL rewriting in two forms: one returns a string directly, the other returns a nullable Java
 * Future. It also has transmission and send-scheduling calls that take no arguments and return
 * nothing, and a session setter that takes an Activity. Each member binds through a Register
 * attribute that pairs the Java name with its JNI signature and a handler on
 * IORABaseDataCollectorInvoker. Lookup uses the Java type path in the interface's own attribute,
 * not the C# namespace.
 */
namespace Com.TormeRix.Mobilesdk.Contracts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORABaseDataCollector']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/contracts/IORABaseDataCollector", "", "Com.TormeRix.Mobilesdk.Contracts.IORABaseDataCollectorInvoker")]
	public interface IORABaseDataCollector : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORABaseDataCollector']/method[@name='getEventsCount' and count(parameter)=0]"
		int EventsCount {
			// getEventsCount has the signature ()I, a Java int. A Java int is a 32-bit signed
			// value like a C# int, so the value maps across without conversion. The property has
			// only a getter because the Java side binds no setter. Adding a set accessor would
			// need a matching Java method and its own Register attribute, as the Value property of
			// the config settings interface shows.
			[global::Android.Runtime.Register ("getEventsCount", "()I", "GetGetEventsCountHandler:Com.TormeRix.Mobilesdk.Contracts.IORABaseDataCollectorInvoker, LorreVel")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORABaseDataCollector']/method[@name='isRunning' and count(parameter)=0]"
		bool IsRunning {
			// isRunning keeps its Java "is" prefix in the C# name IsRunning, and the ()Z signature
			// gives a Java boolean marshalled to bool. The connector GetIsRunningHandler must name
			// a handler that exists on IORABaseDataCollectorInvoker. Renaming the property without
			// updating that string breaks calls from Java into C# implementations.
			[global::Android.Runtime.Register ("isRunning", "()Z", "GetIsRunningHandler:Com.TormeRix.Mobilesdk.Contracts.IORABaseDataCollectorInvoker, LorreVel")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORABaseDataCollector']/method[@name='appendSessionParamsToUrl' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("appendSessionParamsToUrl", "(Ljava/lang/String;)Ljava/lang/String;", "GetAppendSessionParamsToUrl_Ljava_lang_String_Handler:Com.TormeRix.Mobilesdk.Contracts.IORABaseDataCollectorInvoker, LorreVel")]
		string AppendSessionParamsToUrl (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORABaseDataCollector']/method[@name='appendSessionParamsToUrlAsync' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("appendSessionParamsToUrlAsync", "(Ljava/lang/String;)Ljava/util/concurrent/Future;", "GetAppendSessionParamsToUrlAsync_Ljava_lang_String_Handler:Com.TormeRix.Mobilesdk.Contracts.IORABaseDataCollectorInvoker, LorreVel")]
		global::Java.Util.Concurrent.IFuture? AppendSessionParamsToUrlAsync (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORABaseDataCollector']/method[@name='pauseEventTransmission' and count(parameter)=0]"
		[global::Android.Runtime.Register ("pauseEventTransmission", "()V", "GetPauseEventTransmissionHandler:Com.TormeRix.Mobilesdk.Contracts.IORABaseDataCollectorInvoker, LorreVel")]
		void PauseEventTransmission ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORABaseDataCollector']/method[@name='resumeEventTransmission' and count(parameter)=0]"
		[global::Android.Runtime.Register ("resumeEventTransmission", "()V", "GetResumeEventTransmissionHandler:Com.TormeRix.Mobilesdk.Contracts.IORABaseDataCollectorInvoker, LorreVel")]
		void ResumeEventTransmission ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORABaseDataCollector']/method[@name='scheduleSend' and count(parameter)=0]"
		[global::Android.Runtime.Register ("scheduleSend", "()V", "GetScheduleSendHandler:Com.TormeRix.Mobilesdk.Contracts.IORABaseDataCollectorInvoker, LorreVel")]
		void ScheduleSend ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORABaseDataCollector']/method[@name='scheduleSendAll' and count(parameter)=0]"
		[global::Android.Runtime.Register ("scheduleSendAll", "()V", "GetScheduleSendAllHandler:Com.TormeRix.Mobilesdk.Contracts.IORABaseDataCollectorInvoker, LorreVel")]
		void ScheduleSendAll ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORABaseDataCollector']/method[@name='setSessionInfo' and count(parameter)=1 and parameter[1][@type='android.app.Activity']]"
		[global::Android.Runtime.Register ("setSessionInfo", "(Landroid/app/Activity;)V", "GetSetSessionInfo_Landroid_app_Activity_Handler:Com.TormeRix.Mobilesdk.Contracts.IORABaseDataCollectorInvoker, LorreVel")]
		void SetSessionInfo (global::Android.App.Activity p0);
	}
}
