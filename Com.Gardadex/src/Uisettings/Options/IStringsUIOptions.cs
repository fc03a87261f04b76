// Binding of the document scanning SDK class IStringsUIOptions (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Uisettings.Options {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.uisettings.options']/interface[@name='StringsUIOptions']"
	[Register ("com/gardadex/uisettings/options/StringsUIOptions", "", "")]
	public partial interface IStringsUIOptions : IJavaObject, IJavaPeerable {
		[Register ("setStrings", "(Ljava/lang/Object;)V", "")]
		void SetStrings (global::Java.Lang.Object p0);
	}
}
