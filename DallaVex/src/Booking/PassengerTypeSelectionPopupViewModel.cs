using System;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The passenger counts of the booking popup: adults, children and infants, handed back to the
    /// caller's action when the user is done.
    /// </summary>
    public class PassengerTypeSelectionPopupViewModel : BaseViewModel
    {
        int numberOfAdult = 1;
        public int NumberOfAdult
        {
            get => numberOfAdult;
            set { SetPropertyChanged(ref numberOfAdult, value, nameof(NumberOfAdult)); InitializeButtonColors(); }
        }

        int numberOfChild;
        public int NumberOfChild
        {
            get => numberOfChild;
            set { SetPropertyChanged(ref numberOfChild, value, nameof(NumberOfChild)); InitializeButtonColors(); }
        }

        int numberOfInfant;
        public int NumberOfInfant
        {
            get => numberOfInfant;
            set { SetPropertyChanged(ref numberOfInfant, value, nameof(NumberOfInfant)); InitializeButtonColors(); }
        }

        /// <summary>
        /// Receives adults, children and infants when the user is done.
        /// </summary>
        public Action<int, int, int> PaxSelectionAction { get; set; }

        Color adultMinusColor, childMinusColor, infantMinusColor;
        public Color AdultMinusColor { get => adultMinusColor; set => SetPropertyChanged(ref adultMinusColor, value, nameof(AdultMinusColor)); }
        public Color ChildMinusColor { get => childMinusColor; set => SetPropertyChanged(ref childMinusColor, value, nameof(ChildMinusColor)); }
        public Color InfantMinusColor { get => infantMinusColor; set => SetPropertyChanged(ref infantMinusColor, value, nameof(InfantMinusColor)); }

        public ICommand DoneCommand { get; }

        public PassengerTypeSelectionPopupViewModel()
        {
            DoneCommand = new Command(() =>
            {
                try
                {
                    PaxSelectionAction?.Invoke(NumberOfAdult, NumberOfChild, NumberOfInfant);
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName);
                }
            });
        }

        /// <summary>
        /// Greys the minus of a count that is already at its least (one adult, no child, no infant).
        /// </summary>
        public void InitializeButtonColors()
        {
            AdultMinusColor = NumberOfAdult > 1 ? Color.Black : Color.FromHex("#8e8e8e");
            ChildMinusColor = NumberOfChild > 0 ? Color.Black : Color.FromHex("#8e8e8e");
            InfantMinusColor = NumberOfInfant > 0 ? Color.Black : Color.FromHex("#8e8e8e");
        }
    }
}
