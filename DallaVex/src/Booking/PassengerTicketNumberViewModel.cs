using System.Collections.ObjectModel;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// The ticket number of each passenger of a booking.
    /// </summary>
    public class PassengerTicketNumberViewModel : BaseViewModel
    {
        ObservableCollection<PassengerTicketNumberList> passengerTicketList;
        public ObservableCollection<PassengerTicketNumberList> PassengerTicketList { get { return passengerTicketList; } set { SetPropertyChanged(ref passengerTicketList, value); } }
    }
}
