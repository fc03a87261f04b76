// Binding of the document scanning SDK class ICombinedRecognizer (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid']/interface[@name='CombinedRecognizer']"
	[Register ("com/gardadex/entities/recognizers/blinkid/CombinedRecognizer", "", "")]
	public partial interface ICombinedRecognizer : IJavaObject, IJavaPeerable {
		global::Com.Gardadex.Entities.Recognizers.Blinkid.ICombinedResult CombinedResult {
			[Register ("getCombinedResult", "()Lcom/gardadex/entities/recognizers/blinkid/CombinedResult;", "")] get;
		}
	}
}
