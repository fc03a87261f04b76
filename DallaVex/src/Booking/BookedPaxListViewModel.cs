/*
 * Holds a bindable collection of booked passenger names. Assigning a new collection raises
 * PassengerList's change notification, while adding or removing items raises the
 * ObservableCollection's own collection events.
 */
using DallaVex.Shared;
using System.Collections.ObjectModel;

namespace DallaVex.Booking
{
    public class BookedPaxListViewModel : BaseViewModel
    {
        #region Fields and Properties
        private ObservableCollection<BookedPassengerNameList> passengerList;
        public ObservableCollection<BookedPassengerNameList> PassengerList { get { return passengerList; }
            set
            {
                passengerList = value;
                SetPropertyChanged(nameof(PassengerList));
            }
        }
        #endregion
    }
}
