namespace Com.TormeRix.Mobilesdk.Contracts {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='ORAConfigSettings']"
	[global::Android.Runtime.Register ("com/oracle/cx/mobilesdk/contracts/ORAConfigSettings", "", "Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettingsInvoker")]
	public interface IORAConfigSettings : global::Com.TormeRix.Mobilesdk.Contracts.IORAConfigSetting {
		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='ORAConfigSettings']/method[@name='getValue' and count(parameter)=0]"
		string? Value {
			// Value binds two Java methods, getValue and setValue, so each accessor has its own
			// Register attribute. The setter's signature (Ljava/lang/String;)V takes a string and
			// returns nothing.
			[global::Android.Runtime.Register ("getValue", "()Ljava/lang/String;", "GetGetValueHandler:Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettingsInvoker, LorreVel")]
			get;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='ORAConfigSettings']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setValue", "(Ljava/lang/String;)V", "GetSetValue_Ljava_lang_String_Handler:Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettingsInvoker, LorreVel")]
			set;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='ORAConfigSettings']/method[@name='getBoolValue' and count(parameter)=0]"
		bool BoolValue {
			// getBoolValue returns a Java boolean through ()Z; only a getter is bound, so the
			// value is read-only here.
			[global::Android.Runtime.Register ("getBoolValue", "()Z", "GetGetBoolValueHandler:Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettingsInvoker, LorreVel")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='ORAConfigSettings']/method[@name='getConfigType' and count(parameter)=0]"
		string? ConfigType {
			// ConfigType is a nullable string read from getConfigType; it has no setter.
			[global::Android.Runtime.Register ("getConfigType", "()Ljava/lang/String;", "GetGetConfigTypeHandler:Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettingsInvoker, LorreVel")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='ORAConfigSettings']/method[@name='getDoubleValue' and count(parameter)=0]"
		double DoubleValue {
			// The signature ()D marks a Java double, a 64-bit floating value that matches C#
			// double.
			[global::Android.Runtime.Register ("getDoubleValue", "()D", "GetGetDoubleValueHandler:Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettingsInvoker, LorreVel")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='ORAConfigSettings']/method[@name='getIntValue' and count(parameter)=0]"
		int IntValue {
			[global::Android.Runtime.Register ("getIntValue", "()I", "GetGetIntValueHandler:Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettingsInvoker, LorreVel")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='ORAConfigSettings']/method[@name='getMapValue' and count(parameter)=0]"
		global::System.Collections.IDictionary? MapValue {
			// MapValue uses the non-generic IDictionary, so keys and values come back as object
			// and need casts; the whole map may also be null.
			[global::Android.Runtime.Register ("getMapValue", "()Ljava/util/Map;", "GetGetMapValueHandler:Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettingsInvoker, LorreVel")]
			get;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.oracle.cx.mobilesdk.contracts']/interface[@name='ORAConfigSettings']/method[@name='getStringValue' and count(parameter)=0]"
		string? StringValue {
			// StringValue is read through getStringValue, a separate Java method from getValue,
			// and may be null.
			[global::Android.Runtime.Register ("getStringValue", "()Ljava/lang/String;", "GetGetStringValueHandler:Com.TormeRix.Mobilesdk.Contracts.IORAConfigSettingsInvoker, LorreVel")]
			get;
		}
	}
}
