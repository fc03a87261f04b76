namespace DallaVex.Shared.Models
{
    /// <summary>
    /// Only two outcomes, so any failure of any kind maps to ERROR.
    /// </summary>
    public enum DatePickerStatus
    {
        OK,
        ERROR,
        // The name the Android date picker response check uses (same value).
        Failed = ERROR
    }
}
