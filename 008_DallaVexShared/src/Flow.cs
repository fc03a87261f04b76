namespace DallaVex.Shared
{
    /// <summary>
    /// Booking flow the user is in; values are implicit from zero.
    /// </summary>
    public enum Flow
    {
        BTOC,
        MYB,
        EXC
    }
}
