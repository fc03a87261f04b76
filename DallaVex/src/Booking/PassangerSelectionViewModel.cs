/*
 * Holds the adult, child and infant counts and their limits. Each setter clamps the incoming
 * value, and only a change reported by SetPropertyChanged refreshes the three label texts and
 * calls OnPassengersSelectedChanged. Lowering MaximumNumberOfInfant below the current count pulls
 * the infant count down through its own setter.
 */
using System;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Passenger counts chosen on PassangerSelectionPage / PopUpPassangerSelection. Every change is
    /// reported through OnPassengersSelectedChanged with this view model.
    /// </summary>
    public class PassangerSelectionViewModel : BaseViewModel
    {
        int numberOfAdult = 1;
        int numberOfChild;
        int numberOfInfant;
        int maximumNumberOfInfant = 1;

        public Action<PassangerSelectionViewModel> OnPassengersSelectedChanged { get; set; }

        /// <summary>
        /// At least one adult; adults and children together at most nine.
        /// </summary>
        public int NumberOfAdult
        {
            get => numberOfAdult;
            set
            {
                // Example: with 3 children, asking for 8 adults stores 6 (nine less three), and
                // asking for 0 stores 1.
                int adults = Math.Max(1, Math.Min(value, 9 - numberOfChild));
                if (SetPropertyChanged(ref numberOfAdult, adults, nameof(NumberOfAdult)))
                    PassengersChanged();
            }
        }

        public int NumberOfChild
        {
            get => numberOfChild;
            set
            {
                // Example: with 2 adults, asking for 9 children stores 7; since adults never drop
                // below 1, children never exceed 8.
                int children = Math.Max(0, Math.Min(value, 9 - numberOfAdult));
                if (SetPropertyChanged(ref numberOfChild, children, nameof(NumberOfChild)))
                    PassengersChanged();
            }
        }

        /// <summary>
        /// Infants travel on an adult's lap, so there are never more than MaximumNumberOfInfant.
        /// </summary>
        public int NumberOfInfant
        {
            get => numberOfInfant;
            set
            {
                // The cap comes from MaximumNumberOfInfant alone; the adult count is not read
                // here.
                int infants = Math.Max(0, Math.Min(value, maximumNumberOfInfant));
                if (SetPropertyChanged(ref numberOfInfant, infants, nameof(NumberOfInfant)))
                    PassengersChanged();
            }
        }

        public int MaximumNumberOfInfant
        {
            get => maximumNumberOfInfant;
            set
            {
                // Raising the limit never raises the infant count; lowering it below the count
                // clamps through NumberOfInfant, which then reports the change.
                SetPropertyChanged(ref maximumNumberOfInfant, value, nameof(MaximumNumberOfInfant));
                if (numberOfInfant > value)
                    NumberOfInfant = value;
            }
        }

        /// <summary>
        /// A count of 0 or 1 takes the singular resource, and anything above 1 takes the plural.
        /// </summary>
        public string NumberOfAdultText => $"{NumberOfAdult} {(NumberOfAdult > 1 ? Resources.Adults : Resources.Adult)}";
        public string NumberOfChildText => $"{NumberOfChild} {(NumberOfChild > 1 ? Resources.Children : Resources.Child)}";
        public string NumberOfInfantText => $"{NumberOfInfant} {(NumberOfInfant > 1 ? Resources.Infants : Resources.Infant)}";

        void PassengersChanged()
        {
            SetPropertyChanged(nameof(NumberOfAdultText));
            SetPropertyChanged(nameof(NumberOfChildText));
            SetPropertyChanged(nameof(NumberOfInfantText));
            OnPassengersSelectedChanged?.Invoke(this);
        }
    }
}
