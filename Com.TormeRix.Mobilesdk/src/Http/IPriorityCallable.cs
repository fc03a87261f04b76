/*
 * Extends a Java callable with an int priority. JavaTypeParameters records the Java type parameter
 * T, which this non-generic C# interface leaves out.
 */
namespace Com.TormeRix.Mobilesdk.Http {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.oracle.cx.mobilesdk.http']/interface[@name='PriorityCallable']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/http/PriorityCallable", "", "Com.TormeRix.Mobilesdk.Http.IPriorityCallableInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public interface IPriorityCallable : global::Java.Util.Concurrent.ICallable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.http']/interface[@name='PriorityCallable']/method[@name='getPriority' and count(parameter)=0]"
		int Priority {
			// getPriority, with signature ()I, maps to a read-only 32-bit int.
			[global::Android.Runtime.Register ("getPriority", "()I", "GetGetPriorityHandler:Com.TormeRix.Mobilesdk.Http.IPriorityCallableInvoker, LorreVel")]
			get;
		}
	}
}
