namespace DallaVex.Shared.Models
{
    /// <summary>
    /// Range selection picks two dates, such as departure and return.
    /// </summary>
    public enum DateSelectionMode
    {
        SingleSelection,
        RangeSelection
    }
}
