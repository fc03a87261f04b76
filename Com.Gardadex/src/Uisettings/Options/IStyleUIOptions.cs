// Binding of the document scanning SDK class IStyleUIOptions (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Uisettings.Options {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.uisettings.options']/interface[@name='StyleUIOptions']"
	[Register ("com/gardadex/uisettings/options/StyleUIOptions", "", "")]
	public partial interface IStyleUIOptions : IJavaObject, IJavaPeerable {
		[Register ("setOverlayViewStyle", "(I)V", "")]
		void SetOverlayViewStyle (int p0);
	}
}
