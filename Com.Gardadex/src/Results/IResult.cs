// Binding of the document scanning SDK class IResult (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Results {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.results']/interface[@name='Result']"
	[Register ("com/gardadex/results/Result", "", "Com.Gardadex.Results.IResultInvoker")]
	public partial interface IResult : IJavaObject, IJavaPeerable {
		global::Java.Lang.Object NativeResult {
			[Register ("getNativeResult", "()Ljava/lang/Object;", "")] get;
		}

		string StringResult {
			[Register ("getStringResult", "()Ljava/lang/String;", "")] get;
		}
	}
}
