namespace Com.TormeRix.Mobilesdk.Contracts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAConfigSetting']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/contracts/IORAConfigSetting", "", "Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettingInvoker")]
	public interface IORAConfigSetting : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAConfigSetting']/method[@name='getDefault' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("getDefault", "(Landroid/content/Context;)Ljava/lang/String;", "GetGetDefault_Landroid_content_Context_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettingInvoker, LorreVel")]
		string? GetDefault (global::Android.Content.Context? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAConfigSetting']/method[@name='isValid' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("isValid", "(Ljava/lang/String;)Z", "GetIsValid_Ljava_lang_String_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettingInvoker, LorreVel")]
		bool IsValid (string? p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAConfigSetting']/method[@name='keyDescription' and count(parameter)=0]"
		[global::Android.Runtime.Register ("keyDescription", "()Ljava/lang/String;", "GetKeyDescriptionHandler:Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettingInvoker, LorreVel")]
		string? KeyDescription ();

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='IORAConfigSetting']/method[@name='keyName' and count(parameter)=0]"
		[global::Android.Runtime.Register ("keyName", "()Ljava/lang/String;", "GetKeyNameHandler:Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettingInvoker, LorreVel")]
		string? KeyName ();
	}
}
