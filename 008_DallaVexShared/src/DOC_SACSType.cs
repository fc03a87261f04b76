namespace DallaVex.Shared
{
    /// <summary>
    /// Document types with fixed numbers 1 to 12; keep numbers stable, since zero is unnamed and
    /// values may be exchanged.
    /// </summary>
    public enum DOC_SACSType
    {
        PASSPORT = 1,
        ALIENCARD = 2,
        PERMANENTRESIDENTCARD = 3,
        FACILITATIONDOC = 4,
        MILITARYID = 5,
        NATURALIZATIONDOC = 6,
        REENTRYPERMIT = 7,
        BORDERCROSSINGCARD = 8,
        DATEOFBIRTH = 9,
        NATIONALID = 10,
        NEXUSCARD = 11,
        OTHER = 12
    }
}
