// Binding of the document scanning SDK class IMrzFilter (a Java interface), in the generated style of the files beside it.
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/interface[@name='MrzFilter']"
	[Register ("com/gardadex/entities/recognizers/blinkid/mrtd/MrzFilter", "", "Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.IMrzFilterInvoker")]
	public partial interface IMrzFilter : IJavaObject, IJavaPeerable, global::Android.OS.IParcelable {
		[Register ("mrzFilter", "(Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrzResult;)Z", "")]
		bool MrzFilter (global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrzResult p0);

		// Parcelable's members, which MrzFilter extends; the invoker answers them for Java objects.
		[Register ("describeContents", "()I", "")]
		int DescribeContents ();

		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
		void WriteToParcel (global::Android.OS.Parcel dest, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags flags);
	}
}
