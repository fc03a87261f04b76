using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// One passenger of a PNR in the tick lists of the ticket confirmation and trip option pages.
    /// </summary>
    public class SelectedPNRPassenger : BaseNotify
    {
        string fullName;
        public string FullName { get => fullName; set => SetPropertyChanged(ref fullName, value); }

        int passengerIndex;
        public int PassengerIndex { get => passengerIndex; set => SetPropertyChanged(ref passengerIndex, value); }

        string checkBoxText;
        public string CheckBoxText { get => checkBoxText; set => SetPropertyChanged(ref checkBoxText, value); }

        Color checkBoxColor;
        public Color CheckBoxColor { get => checkBoxColor; set => SetPropertyChanged(ref checkBoxColor, value); }

        bool isPaxInfant;
        public bool IsPaxInfant { get => isPaxInfant; set => SetPropertyChanged(ref isPaxInfant, value); }

        bool isUserSelectForUpdate;
        public bool IsUserSelectForUpdate { get => isUserSelectForUpdate; set => SetPropertyChanged(ref isUserSelectForUpdate, value); }

        bool isUserSelectPax;
        public bool IsUserSelectPax { get => isUserSelectPax; set => SetPropertyChanged(ref isUserSelectPax, value); }
    }
}
