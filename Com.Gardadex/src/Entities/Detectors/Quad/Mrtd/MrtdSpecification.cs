namespace Com.Gardadex.Entities.Detectors.Quad.Mrtd {
    public partial class MrtdSpecification {
    }
}
