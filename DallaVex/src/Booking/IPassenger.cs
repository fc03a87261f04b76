using System.Collections.ObjectModel;

namespace DallaVex.Booking
{
    /// <summary>
    /// A passenger group of a booking as the balance payment page lists it: the passenger type
    /// and the names of the passengers of that type.
    /// </summary>
    public interface IPassenger
    {
        string PassType { get; }
        ObservableCollection<PassDetails> passDetails { get; }
    }
}
