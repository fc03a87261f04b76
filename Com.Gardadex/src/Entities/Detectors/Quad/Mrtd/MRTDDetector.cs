using Android.Runtime;

namespace Com.Gardadex.Entities.Detectors.Quad.Mrtd {
    public sealed partial class MRTDDetector {
    }
}
