namespace Com.Gardadex.Entities.Detectors.Quad.Document {
    public sealed partial class DocumentSpecificationPreset {
    }
}
