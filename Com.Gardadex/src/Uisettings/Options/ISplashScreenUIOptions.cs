// Binding of the document scanning SDK class ISplashScreenUIOptions (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Uisettings.Options {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.uisettings.options']/interface[@name='SplashScreenUIOptions']"
	[Register ("com/gardadex/uisettings/options/SplashScreenUIOptions", "", "")]
	public partial interface ISplashScreenUIOptions : IJavaObject, IJavaPeerable {
		[Register ("setSplashScreenLayoutResourceID", "(I)V", "")]
		void SetSplashScreenLayoutResourceID (int p0);
	}
}
