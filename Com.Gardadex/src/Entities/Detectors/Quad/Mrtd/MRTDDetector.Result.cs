namespace Com.Gardadex.Entities.Detectors.Quad.Mrtd
{
	public partial class MRTDDetector
	{
		// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.detectors.quad.mrtd']/class[@name='MRTDDetector']/class[@name='Result']"
		[global::Android.Runtime.Register ("com/gardadex/entities/detectors/quad/mrtd/MRTDDetector$Result", DoNotGenerateAcw=true)]
		public sealed partial class Result : global::Com.Gardadex.Entities.Detectors.Quad.QuadWithSizeDetector.Result {
		}
	}
}
