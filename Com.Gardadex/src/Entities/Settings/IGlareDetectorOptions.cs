// Binding of the document scanning SDK class IGlareDetectorOptions (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Settings {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.settings']/interface[@name='GlareDetectorOptions']"
	[Register ("com/gardadex/entities/settings/GlareDetectorOptions", "", "")]
	public partial interface IGlareDetectorOptions : IJavaObject, IJavaPeerable {
		[Register ("setDetectGlare", "(Z)V", "")]
		void SetDetectGlare (bool p0);

		[Register ("shouldDetectGlare", "()Z", "")]
		bool ShouldDetectGlare ();
	}
}
