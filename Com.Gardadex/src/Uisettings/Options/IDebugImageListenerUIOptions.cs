// Binding of the document scanning SDK class IDebugImageListenerUIOptions (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Uisettings.Options {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.uisettings.options']/interface[@name='DebugImageListenerUIOptions']"
	[Register ("com/gardadex/uisettings/options/DebugImageListenerUIOptions", "", "")]
	public partial interface IDebugImageListenerUIOptions : IJavaObject, IJavaPeerable {
		[Register ("setDebugImageListener", "(Lcom/gardadex/image/DebugImageListener;)V", "")]
		void SetDebugImageListener (global::Com.Gardadex.Image.IDebugImageListener p0);
	}
}
