namespace Com.Gardadex.Entities.Detectors.Quad {
    public abstract partial class QuadDetector {
    }
}
