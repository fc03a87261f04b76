// Binding of the document scanning SDK class IBeepSoundUIOptions (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Uisettings.Options {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.uisettings.options']/interface[@name='BeepSoundUIOptions']"
	[Register ("com/gardadex/uisettings/options/BeepSoundUIOptions", "", "")]
	public partial interface IBeepSoundUIOptions : IJavaObject, IJavaPeerable {
		[Register ("setBeepSoundResourceID", "(I)V", "")]
		void SetBeepSoundResourceID (int p0);
	}
}
