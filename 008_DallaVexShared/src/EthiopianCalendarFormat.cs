namespace DallaVex.Shared
{
    /// <summary>
    /// Named date layouts for Ethiopian calendar display.
    /// </summary>
    public enum EthiopianCalendarFormat
    {
        Short,
        Long,
        dddMMMdd,
        dddMMMddyyyy,
        dddDDmmm,
        ddMMMMyyyy,
        MMMMdd,
        MMMyyyy,
        dddDD
    }
}
