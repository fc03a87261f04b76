/*
 * Lists the airport services offered on the selected passenger's flight segment and records the
 * pick for that passenger. PrepareViewModel finds the segment in the shared schedule response held
 * by AirportServicesGlobalVariables and maps each service entry to an AvailableServices row.
 * ItemSelectedCommand runs AvailableSeviceItemSelected, which looks the same segment up again,
 * adds a SERVICETYPE to the passenger's entry in the shared select request and pushes an
 * AvailableTimeSlotPage. SelectedPassenger must be set before either runs, since both read its
 * flight number and route.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;
using System.Linq;

namespace DallaVex.Booking
{
    public class AvailableServicesViewModel : BaseViewModel
    {
        /// <summary>
        /// PrepareViewModel fills this plain list, and AvailableServicesList is then built as an
        /// observable copy of it.
        /// </summary>
        private List<AvailableServices> _availableSevices;
        private AvailableServices _selectedItem;
        private ServicePassengerList _selectedPassenger;
        private ObservableCollection<AvailableServices> _availableServicesList;
        private string _paxName;
        public List<AvailableServices> AvailableServices
        {
            get => _availableSevices;
            set => SetPropertyChanged(ref _availableSevices, value);
        }
        public ObservableCollection<AvailableServices> AvailableServicesList
        {
            get => _availableServicesList;
            set => SetPropertyChanged(ref _availableServicesList, value);
        }
        public AvailableServices SelectedItem
        {
            set
            {
                _selectedItem = value;
                SetPropertyChanged(nameof(SelectedItem));
            }
            get => _selectedItem;
        }
        public ServicePassengerList SelectedPassenger
        {
            set
            {
                _selectedPassenger = value;
                SetPropertyChanged(nameof(SelectedPassenger));
            }
            get => _selectedPassenger;
        }
        public string PaxName
        {
            set
            {
                _paxName = value;
                SetPropertyChanged(nameof(PaxName));
            }
            get => _paxName;
        }
        /// <summary>
        /// Runs AvailableSeviceItemSelected, which does nothing while SelectedItem is null.
        /// </summary>
        public ICommand ItemSelectedCommand { get; private set; }
        public AvailableServicesViewModel()
        {
            ItemSelectedCommand = new Command(async () =>
            {
                await AvailableSeviceItemSelected();
            });
        }

        public void PrepareViewModel()
        {
            try
            {
                // The HUD object is held while the list is built and disposed when the block ends,
                // also when an exception leaves it.
                using (var hud = new HUD())
                {
                    AvailableServices = new List<AvailableServices>();
                    // A segment matches when its flight number equals the passenger's and ORG and
                    // DST joined with " - " equal OriginDesitnation, e.g. ORG "AAA" and DST "BBB"
                    // give "AAA - BBB"; only the first match is used.
                    var serviceSegment = AirportServicesGlobalVariables.GetGlobalVariables.GetAirportServicesScheduleRes.AllSerivces.Where(segment => segment.FlightNumber == SelectedPassenger.FlightNumber
                    && (segment.ORG + " - " + segment.DST) == SelectedPassenger.OriginDesitnation).FirstOrDefault();
                    // With no matching segment or an empty service list, AvailableServices stays
                    // empty and the bound list below becomes an empty collection.
                    if (serviceSegment != null && serviceSegment.servicelist.Count > 0)
                    {
                        foreach (var item in serviceSegment.servicelist)
                        {
                            AvailableServices availableSeivices = new AvailableServices();
                            // Null fields fall back: the title to the raw service name, the
                            // description to the literal "Description" and the image to a fixed
                            // placeholder URL; values that are present are trimmed.
                            availableSeivices.Title = item.tittle != null ? item.tittle.Trim() : item.service;
                            availableSeivices.Description = item.description != null ? item.description.Trim() : "Description";
                            availableSeivices.ImageURL = item.imageUrl != null ? item.imageUrl.Trim() : "https://images.example/profile/placeholder.jpg";
                            // recId is kept as Id so AvailableSeviceItemSelected can find the same
                            // service entry again.
                            availableSeivices.Id = item.recId;
                            AvailableServices.Add(availableSeivices);
                        }
                    }

                    // A new ObservableCollection is assigned rather than items added one by one,
                    // so the setter raises one change notification for the whole list.
                    AvailableServicesList = new ObservableCollection<AvailableServices>(AvailableServices);
                }
            }
            catch (Exception)
            {
            }
        }

        async System.Threading.Tasks.Task AvailableSeviceItemSelected()
        {
            try
            {
                if (SelectedItem != null)
                {
                    // Same segment match as in PrepareViewModel; the schedule response is read
                    // again instead of keeping the segment from the earlier build.
                    var Service_segment = AirportServicesGlobalVariables.GetGlobalVariables.GetAirportServicesScheduleRes.AllSerivces.Where(segment => segment.FlightNumber == SelectedPassenger.FlightNumber
                    && (segment.ORG + " - " + segment.DST) == SelectedPassenger.OriginDesitnation).FirstOrDefault();
                    if (Service_segment != null && Service_segment.servicelist.Count > 0)
                    {
                        foreach (var item in Service_segment.servicelist)
                        {
                            if (item.recId == SelectedItem.Id)
                            {
                                //set the api request of the service selected by the user when the pax click on the service.
                                foreach (var p in AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq.SelectedServiceByPax)
                                {
                                    // Names are compared exactly and untrimmed against FullName,
                                    // so every request entry with that name gets the service.
                                    if (p.PAXNAME == SelectedPassenger.FullName)
                                    {
                                        // A service is only added when the passenger has none yet,
                                        // so a later pick does not replace the first one; a null
                                        // list is first replaced by an empty one.
                                        if ((p.SERVICETYPE) == null || (p.SERVICETYPE.Count) <= 0)
                                        {
                                            if (p.SERVICETYPE == null)
                                                p.SERVICETYPE = new List<SERVICETYPE>();
                                            // HOURS starts empty;
                                            // AvailabletimeSlotViewModel.ConfirmButton_Clicked
                                            // later writes the chosen slot into the first
                                            // SERVICETYPE entry.
                                            p.SERVICETYPE.Add(new SERVICETYPE { servicetype = item.service, LAUNGE = Service_segment.LoungeNAme, FLIGHTNUMBER = Service_segment.FlightNumber, HOURS = "" });
                                        }
                                    }
                                }
                                // The page receives the passenger and the raw service entry;
                                // because this sits inside the loop, a page is pushed for each
                                // entry whose recId matches.
                                AvailableTimeSlotPage availableTimeSlotPage = new AvailableTimeSlotPage(SelectedPassenger, item);
                                await PageService.GetPageServiceInstance.OnPushAsync(availableTimeSlotPage);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the type's full name followed by its short name, not the
                // method name.
                Utility.ErrorLog(ex, this.GetType().FullName + '.' + this.GetType().Name);
            }
        }
    }

    /// <summary>
    /// Display row built from one service entry, holding the trimmed texts and the entry's recId.
    /// </summary>
    public class AvailableServices
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string ImageURL { get; set; }
        public int Id { get; set; }
    }
}
