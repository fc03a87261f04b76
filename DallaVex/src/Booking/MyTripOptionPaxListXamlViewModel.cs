/*
 * Backs the passenger list screen of a booked trip, where the user marks passengers and then opens
 * the document, meal or frequent flyer update page. Each action scans PassengerList for an entry
 * with IsUserSelectForUpdate set. If it finds one, it pushes the target page with
 * InitializeSeatsMTOResponse and the whole list; if not, it shows a warning toast.
 * ContinueAndUpdate_ButtonClicked picks the meal or frequent flyer action from UpdateType, so
 * UpdateType and PassengerList must be set before any command runs.
 */
using DallaVex.Shared;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class PassDetails
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
    /// <summary>
    /// Groups passenger names under a single passenger type string.
    /// </summary>
    public class PassList : IPassenger
    {
         public ObservableCollection<PassDetails> passDetails { get; set; }
        public string PassType { get; set; }
    }
    /// <summary>
    /// One row of the selectable passenger list. Only CheckBoxText and CheckBoxColor raise change
    /// notifications, so setting the plain flags below does not refresh bindings, though the view
    /// model's actions read IsUserSelectForUpdate directly.
    /// </summary>
    public class SelectedPNRPassenger : BaseViewModel
    {
        private string _checkBoxText;
        private Color _checkBoxColor;
        public string CheckBoxText
        {
            get { return _checkBoxText; }
            set
            {
                SetPropertyChanged(ref _checkBoxText, value);
            }
        }

        public Color CheckBoxColor
        {
            get { return _checkBoxColor; }
            set
            {
                SetPropertyChanged(ref _checkBoxColor, value);
            }
        }

        public string FullName { get; set; }
        public int PassengerIndex { get; set; }
        public bool IsUserSelectPax { get; set; }
        public bool IsUserSelectForUpdate { get; set; }
        public bool IsPaxInfant { get; set; }
    }
    /// <summary>
    /// The commands are created in the constructor and forward to the public handler methods, so a
    /// button and a direct call behave the same.
    /// </summary>
    public class MyTripOptionPaxListXamlViewModel : BaseViewModel
    {
        string updateType;
        public string UpdateType
        {
            get { return updateType; }
            set
            {
                updateType = value;

                SetPropertyChanged(nameof(UpdateType));
            }
        }

        bool isFromTicketConfirmation = false;
        public bool IsFromTicketConfirmation
        {
            get { return isFromTicketConfirmation; }
            set
            {
                isFromTicketConfirmation = value;

                SetPropertyChanged(nameof(IsFromTicketConfirmation));
            }
        }
        public InitializeSeatsMTOResponse InitializeSeatsMTOResponse { get; set; }
        public ICommand UpdateDocumentButtonClicked { get; private set; }

        public ICommand CloseButtonClicked { get; private set; }

        public ICommand UpdateMealButtonClicked { get; private set; }

        public ICommand AddFrequentFlyerNumberButtonClicked { get; private set; }

        public ICommand ContinueAndUpdateButtonClicked { get; private set; }

        MyReservationService myReservationService;

        public MyTripOptionPaxListXamlViewModel()
        {

            CloseButtonClicked = new Command(async () => await CloseButton_Clicked());
            UpdateDocumentButtonClicked = new Command(() => UpdateDocumentButton_Clicked());
            UpdateMealButtonClicked = new Command(() => UpdateMealButton_Clicked());
            AddFrequentFlyerNumberButtonClicked = new Command(() => AddFrequentFlyerNumber_ButtonClicked());
            myReservationService = new MyReservationService(new ApiMyReservationService());
            ContinueAndUpdateButtonClicked = new Command(() => ContinueAndUpdate_ButtonClicked());
        }
        ObservableCollection<SelectedPNRPassenger> _passengerList;
        public ObservableCollection<SelectedPNRPassenger> PassengerList
        {
            get
            {
                return _passengerList;
            }
            set
            {
                _passengerList = value;
                SetPropertyChanged(nameof(PassengerList));
            }
        }

        string _pnr;
        public string PNR
        {
            get
            {
                return _pnr;
            }
            set
            {
                // The value is trimmed before it is stored and validated, so " AB12 " is kept as
                // "AB12"; null is stored and validated unchanged.
                if (value != null)
                    value = value.Trim();

                SetPropertyChanged(ref _pnr, value);
                ValidateProperty(value);
            }
        }



        /// <summary>
        /// Matching ignores case, so "updatemeal" also routes to the meal action; any other
        /// UpdateType does nothing. Equals is called on UpdateType itself, so it must be non-null
        /// here.
        /// </summary>
        public async void ContinueAndUpdate_ButtonClicked()
        {

            if (UpdateType.Equals("UpdateMeal", StringComparison.OrdinalIgnoreCase))
            {
                UpdateMealButton_Clicked();
            }
            else if (UpdateType.Equals("UpdateFrequentFlyerNumber", StringComparison.OrdinalIgnoreCase))
            {
                AddFrequentFlyerNumber_ButtonClicked();
            }

        }

        public async Task CloseButton_Clicked()
        {
            // The null argument is passed where a second text would go; Yes returns true, which
            // leads to the pop below.
            var result = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSureYouWantToCancelThis, null, Resources.Yes, Resources.No);
            if (!result)
            {
                return;
            }
            // Confirming discards the whole flow back to the root page, not just this page.
            await PageService.GetPageServiceInstance.OnPopToRoot();
           
        }

        public async void UpdateDocumentButton_Clicked()
        {
            // Only the existence of a selected passenger is checked here; the full list goes to
            // the next page, which receives every selection at once.
            var response = PassengerList.Where(s => s.IsUserSelectForUpdate == true)?.FirstOrDefault();
            if (response != null)
            {
                await PageService.GetPageServiceInstance.OnPushAsync(new MyTripOptionPax(InitializeSeatsMTOResponse, PassengerList));
            }
            else
            {
                Resources.PleaseSelectAtleastOnePassenger.ToToast(ToastNotificationType.Warning, Resources.Warning);
            }
        }
        public async void UpdateMealButton_Clicked()
        {
            var response = PassengerList.Where(s => s.IsUserSelectForUpdate == true)?.FirstOrDefault();
            if (response != null)
            {
                // The false argument is passed through to the meal page as given; its meaning
                // depends on that page.
                await PageService.GetPageServiceInstance.OnPushAsync(new MyTripOptionUpdateMeal(InitializeSeatsMTOResponse, PassengerList, false));
            }
            else
            {
                Resources.PleaseSelectAtleastOnePassenger.ToToast(ToastNotificationType.Warning, Resources.Warning);
            }
        }
        public async void AddFrequentFlyerNumber_ButtonClicked()
        {
            try
            {
                // Only the first selected passenger is examined, so the infant check below covers
                // that passenger alone. For example, if an adult is selected first and an infant
                // second, the frequent flyer page still opens.
                var paxSelected = PassengerList.Where(s => s.IsUserSelectForUpdate == true)?.FirstOrDefault();
                if (paxSelected != null && paxSelected.IsPaxInfant)
                {
                    Resources.YoucantaddFFPforinfant.ToToast(ToastNotificationType.Warning, Resources.Warning);
                    return;
                }


                if (paxSelected != null)
                {
                    await PageService.GetPageServiceInstance.OnPushAsync(new MyTripOptionAddFrequentFlyer(InitializeSeatsMTOResponse, PassengerList));
                }
                else
                {
                    Resources.PleaseSelectAtleastOnePassenger.ToToast(ToastNotificationType.Warning, Resources.Warning);
                }
            }
            catch (Exception exception)
            {
                // The method is async void, so exceptions are logged here because there is no
                // awaiting caller to receive them.
                Utility.ErrorLog(exception, $"{this.GetType().FullName}.{this.GetType().Name}");
            }
        }

    }
}
