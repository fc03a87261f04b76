namespace Com.Gardadex.Entities.Detectors.Quad
{
	public partial class QuadDetector
	{
		// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.detectors.quad']/class[@name='QuadDetector']/class[@name='Result']"
		[global::Android.Runtime.Register ("com/gardadex/entities/detectors/quad/QuadDetector$Result", DoNotGenerateAcw=true)]
		public abstract partial class Result : global::Com.Gardadex.Entities.Detectors.Detector.Result {
		}
	}
}
