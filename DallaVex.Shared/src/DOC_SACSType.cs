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
        OTHER = 12,
        // The names check-in's document list uses (same values), and P, the document type code
        // a reservation gives a passport (its own value, so Enum.GetName returns "P").
        ALIEN_RESIDENT_CARD = ALIENCARD,
        PERMANENT_RESIDENT_CARD = PERMANENTRESIDENTCARD,
        FACILITATION_DOCUMENT = FACILITATIONDOC,
        MILITARY_ID = MILITARYID,
        RE_ENTRY_PERMIT = REENTRYPERMIT,
        BORDER_CROSSING_CARD = BORDERCROSSINGCARD,
        DATE_OF_BIRTH = DATEOFBIRTH,
        NATIONAL_ID = NATIONALID,
        NEXUS_CARD = NEXUSCARD,
        P = 13,
        // Passport: the document type name PageService looks for in a reservation's documents (its own value).
        Passport = 14
    }
}
