/*
 * Holds the baggage disclosure for each passenger for binding; replacing the whole collection
 * raises a property change, while item edits are signalled by the ObservableCollection itself.
 */
using System.Collections.ObjectModel;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class FreeBaggageAllowanceViewModel : BaseViewModel
	{
		ObservableCollection<PassengerBaggageDisclosure> passengerBaggageDisclosureList;
		public ObservableCollection<PassengerBaggageDisclosure> PassengerBaggageDisclosureList
		{
			set
			{
				passengerBaggageDisclosureList = value;
				SetPropertyChanged(nameof(PassengerBaggageDisclosureList));
			}
			get
			{
				return passengerBaggageDisclosureList;
			}
		}
    }
}
