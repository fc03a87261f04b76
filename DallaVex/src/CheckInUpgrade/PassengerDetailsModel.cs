/*
 * Holds one passenger's check-in details as a bindable object. Its scalar properties raise
 * PropertyChanged on each assignment so bound views refresh, while the nested sub-models are plain
 * properties that raise nothing when replaced. The constructor creates four of the five sub-models
 * up front.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    public class PassengerDetailsModel : INotifyPropertyChanged
    {
        private bool isPassengerNotEntered;
        private bool isPassengerInfoEntered;
        private string passengerType;
        private string _profileStatus;
        private Color _profileStatusColor;


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached. The name defaults to the caller's
        /// member name, though each setter here passes it explicitly.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string name = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        public string PaxId { get; set; }

        /// <summary>
        /// Stored separately from IsPassengerInfoEntered, and setting one never updates the other,
        /// so callers must keep the pair consistent.
        /// </summary>
        public bool IsPassengerNotEntered
        {
            get => isPassengerNotEntered;
            set
            {
                isPassengerNotEntered = value;
                // Fires even when the value is unchanged, since no setter here compares old and
                // new values.
                OnPropertyChanged(nameof(IsPassengerNotEntered));
            }

        }

        public bool IsPassengerInfoEntered
        {
            get => isPassengerInfoEntered;
            set
            {
                isPassengerInfoEntered = value;
                OnPropertyChanged(nameof(IsPassengerInfoEntered));
            }

        }

        public string PassengerType
        {
            get => passengerType;
            set
            {
                passengerType = value;
                OnPropertyChanged(nameof(PassengerType));
            }

        }

        public string ProfileStatus
        {
            get => _profileStatus;
            set
            {
                _profileStatus = value;
                OnPropertyChanged(nameof(ProfileStatus));
            }
        }

        public Color ProfileStatusColor
        {
            get => _profileStatusColor;
            set
            {
                _profileStatusColor = value;
                OnPropertyChanged(nameof(ProfileStatusColor));
            }
        }
        /// <summary>
        /// Replacing any of these objects raises no PropertyChanged, so a view bound through them
        /// is not told of the swap.
        /// </summary>
        public PassportInfoModel  PassportInfoProp { get; set; }
        public WeightCategoryInfoModel WeightCategoryProp { get; set; }
        public AdditionalVerificationModel AdditionalVerificationProp { get; set; }
        public AddressInfoModel AddressInfoProp { get; set; }
        public EmergencyContactInfoModel EmergencyContactProp { get; set; }

        /// <summary>
        /// AdditionalVerificationProp is not created here and stays null until assigned, so readers
        /// must check it first.
        /// </summary>
        public PassengerDetailsModel()
        {
            PassportInfoProp = new PassportInfoModel();
            AddressInfoProp = new AddressInfoModel();
            WeightCategoryProp = new WeightCategoryInfoModel();
            EmergencyContactProp = new EmergencyContactInfoModel();
        }
    }
}
