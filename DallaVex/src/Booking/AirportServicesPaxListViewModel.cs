/*
 * Builds the passenger list for airport services from the shared schedule response and marks which
 * passengers already have a service. It also keeps the shared SelectAirportServiceReq up to date
 * as passengers are opened and the selection is confirmed. PrepareViewModel flattens every
 * service's PaxList into rows. It flags rows that match either earlier selections or current
 * request entries that carry hours. Tapping a row makes sure the passenger has an entry in the
 * request and opens AvailableServicesPage. Confirm drops entries without hours and then either
 * sends the request or opens the email page when no address is known. State moves between pages
 * only through AirportServicesGlobalVariables.GetGlobalVariables.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Fusillade;
using Newtonsoft.Json;
using Plugin.Connectivity;
using Refit;
using Xamarin.Essentials;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace DallaVex.Booking
{
    public class AirportServicesPaxListViewModel : BaseViewModel
    {
        private ServicePassengerList selectedListItem;
        public ServicePassengerList SelectedListItem
        {
            get => selectedListItem;
            set
            {
                SetPropertyChanged(ref selectedListItem, value);
            }
        }

        /// <summary>
        /// This is the working list that PrepareViewModel fills. The view-facing
        /// AirportServicePassengers is an ObservableCollection copy of it, assigned only once the
        /// list has rows.
        /// </summary>
        private List<ServicePassengerList> _airportServicePassengersList;
        public List<ServicePassengerList> AirportServicePassengersList
        {
            get => _airportServicePassengersList;
            set
            {
                _airportServicePassengersList = value;
                SetPropertyChanged(nameof(AirportServicePassengersList));
            }
        }
        private ServicePassengerList selectedPassenger;
        public ServicePassengerList SelectedItem
        {
            get => selectedPassenger;
            set
            {
                selectedPassenger = value;

                SetPropertyChanged(nameof(SelectedItem));

            }
        }
        private ObservableCollection<ServicePassengerList> _airportServicePassengers;
        public ObservableCollection<ServicePassengerList> AirportServicePassengers
        {
            get => _airportServicePassengers;
            set
            {
                _airportServicePassengers = value;
                SetPropertyChanged(nameof(AirportServicePassengers));
            }
        }
        public ICommand AirportServicePassengersCommand { get; private set; }
        public ICommand ConfirmButtonCommand { get; private set; }

        IAirportServices_Service airportServices_Service;
        /// <summary>
        /// Commands and the service are created before PrepareViewModel runs, so the list is built
        /// at construction time.
        /// </summary>
        public AirportServicesPaxListViewModel()
        {
            try
            {

                // The command parameter is the tapped row, which is passed on to
                // PassengerList_Selected.
                AirportServicePassengersCommand = new Command<ServicePassengerList>(async (ServicePassengerList passenger) => await PassengerList_Selected(passenger));
                ConfirmButtonCommand = new Command(async () => await ConfirmButton_Clicked());

                this.airportServices_Service = new AirportServices_Service(new ApiAirportServices_Service(null));
                PrepareViewModel();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<string>(ex, GetType().FullName, GetType().Name);
            }
        }
        /// <summary>
        /// Rebuilds AirportServicePassengersList from scratch each call. The steps run in order:
        /// build rows, apply PrevSelections, prune the request, then apply the request's remaining
        /// entries. The pruning must come before the last step so that entries without hours cannot
        /// flag a row.
        /// </summary>
        public void PrepareViewModel()
        {
           

            bool show;
            try
            {
                show = false;
                using (new HUD())
                {
                   
                    AirportServicePassengersList = new List<ServicePassengerList>();
                    // With no schedule response or no services, the list is left empty and
                    // AirportServicePassengers keeps its previous value.
                    if (AirportServicesGlobalVariables.GetGlobalVariables.GetAirportServicesScheduleRes != null && AirportServicesGlobalVariables.GetGlobalVariables.GetAirportServicesScheduleRes.AllSerivces.Count > 0)
                    {

                        // show is set to true for each service and cleared after the first
                        // passenger, so only the first row of each segment shows the segment
                        // header. For example, services with 2 and 1 passengers give ShowSegment
                        // true, false, true.
                        foreach (var serivce in AirportServicesGlobalVariables.GetGlobalVariables.GetAirportServicesScheduleRes.AllSerivces)
                        {
                            show = true;
                            serivce.PaxList.ForEach(pax =>
                            {
                                // OriginDesitnation uses the form "ORG - DST", for example "AAA -
                                // BBB". The PrevSelections match below rebuilds the same string,
                                // so both must keep the same separator.
                                AirportServicePassengersList.Add(new ServicePassengerList { FullName = pax, IsServiceSelected = false, IsServiceNotSelected = true,OriginDesitnation = serivce.ORG+" - "+serivce.DST , FlightNumber = serivce.FlightNumber, ShowSegment = show });
                                show = false;
                            });
                        }

                        if (AirportServicePassengersList != null && AirportServicePassengersList.Count > 0)
                        {
                            if (AirportServicesGlobalVariables.GetGlobalVariables.GetAirportServicesScheduleRes.PrevSelections.Count > 0)
                            {
                                AirportServicePassengersList.ForEach(pax =>
                                {
                                   
                                    // A previous selection flags a row only when name, flight
                                    // number and the "ORG - DST" string all match exactly.
                                    if (AirportServicesGlobalVariables.GetGlobalVariables.GetAirportServicesScheduleRes.PrevSelections.Any(name => name.PAX_Name == pax.FullName && name.FltNum == pax.FlightNumber && name.ORG+" - "+name.DST==pax.OriginDesitnation))
                                    {
                                        pax.IsServiceSelected = true;
                                        pax.IsServiceNotSelected = false;
                                    }
                                });
                            }
                            if((AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq.SelectedServiceByPax!=null) && (AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq.SelectedServiceByPax.Count>0))
                            {
                                // Removes request entries whose SERVICETYPE is null or empty or
                                // whose first HOURS is empty. This drops passengers who were
                                // opened but never given a service time, and it changes the shared
                                // request itself.
                                AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq.SelectedServiceByPax.RemoveAll(selected => selected?.SERVICETYPE == null || selected?.SERVICETYPE.Count == 0 || selected?.SERVICETYPE.FirstOrDefault()?.HOURS == "");
                            }
                            

                            if ((AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq.SelectedServiceByPax !=null) && (AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq.SelectedServiceByPax.Count > 0 ))
                            {
                                
                                AirportServicePassengersList.ForEach(passenger =>
                                {
                                   
                                    // Names are compared after trimming both sides, and the flight
                                    // number comes from the entry's first SERVICETYPE. A match
                                    // flips the row to selected.
                                    if (AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq.SelectedServiceByPax.Any(pax => pax.PAXNAME.Trim() == passenger.FullName.Trim() && pax?.SERVICETYPE.FirstOrDefault()?.FLIGHTNUMBER == passenger.FlightNumber && pax.SERVICETYPE.FirstOrDefault().HOURS != ""))
                                    {
                                        passenger.IsServiceNotSelected = false;
                                    passenger.IsServiceSelected = true;

                                    }
                                });
                            }
                            // The copy is handed to the bound collection in one assignment, so the
                            // view gets a single property change rather than one per row.
                            AirportServicePassengers = new ObservableCollection<ServicePassengerList>(AirportServicePassengersList);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<string>(ex, GetType().FullName, GetType().Name);
            }
        }
        public void PrepareViewModelOnAppearing()
        {

        }
        /// <summary>
        /// Adds a request entry for the passenger only when none exists yet, then always opens
        /// AvailableServicesPage for that passenger.
        /// </summary>
        async Task PassengerList_Selected(ServicePassengerList passenger)
        {

            try
            {

                // Unlike PrepareViewModel, names here are compared without trimming. An entry
                // matches by PAXNAME and by the FLIGHTNUMBER of its first SERVICETYPE.
                if (!AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq.SelectedServiceByPax.Any(pax => pax.PAXNAME == passenger.FullName && pax?.SERVICETYPE?.FirstOrDefault()?.FLIGHTNUMBER == passenger.FlightNumber))
                {
                    // The new entry carries device id, name, PNR and platform but no service type.
                    // PLATFORM is "Android" only when RuntimePlatform is "Android" and "iOS" for
                    // any other platform. Until a service with hours is filled in, the pruning in
                    // PrepareViewModel and ConfirmButton_Clicked removes such an entry.
                    AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq.SelectedServiceByPax.Add(new SelectedServiceByPax
                    {
                        DIVICEID = Settings.Current.ChannelId,
                        PAXNAME = passenger.FullName,
                        PNR = AirportServicesGlobalVariables.GetGlobalVariables.GetAirportServicesScheduleRes.PNR,
                        PLATFORM = (Device.RuntimePlatform == "Android") ? "Android" : "iOS"
                    });
                }
                
                AvailableServicesPage availableServicesPage = new AvailableServicesPage(passenger);
                await PageService.GetPageServiceInstance.OnPushAsync(availableServicesPage);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog<string>(ex, this.GetType().FullName, this.GetType().Name);
            }
        }
        /// <summary>
        /// Prunes the shared request and reuses it when entries remain. It then sends the request
        /// if it has an email, opens AirportServicesEmailPage if it does not, and shows
        /// NotYetSelected when nothing is left.
        /// </summary>
        async Task ConfirmButton_Clicked()
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                    return;
                }
                using (new HUD())
                {
                    SelectAirportServiceRequest selectAirportServiceRequest = new SelectAirportServiceRequest();
                    if ((AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq.SelectedServiceByPax != null) && (AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq.SelectedServiceByPax.Count > 0))
                    {
                        // The same pruning rule as PrepareViewModel, applied again because
                        // passengers may have been opened since the list was built.
                        AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq.SelectedServiceByPax.RemoveAll(selected => selected?.SERVICETYPE == null || selected?.SERVICETYPE.Count == 0 || selected?.SERVICETYPE.FirstOrDefault()?.HOURS == "");
                    }

                    if (AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq.SelectedServiceByPax.Any())
                    {
                        // The schedule response's Email overwrites the request's Email only when
                        // it is non-empty; otherwise whatever the request already holds is kept.
                        if (!string.IsNullOrEmpty(AirportServicesGlobalVariables.GetGlobalVariables.GetAirportServicesScheduleRes.Email))
                        {
                            AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq.Email = AirportServicesGlobalVariables.GetGlobalVariables.GetAirportServicesScheduleRes.Email;
                        }
                        // From here on, selectAirportServiceRequest refers to the shared request.
                        // When no entries remained it stays the freshly constructed request, and
                        // its passenger list decides the NotYetSelected branch.
                        selectAirportServiceRequest = AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq;
                    }
                    if ((selectAirportServiceRequest.SelectedServiceByPax != null) && (selectAirportServiceRequest.SelectedServiceByPax.Count > 0))
                    {
                        if (!string.IsNullOrEmpty(selectAirportServiceRequest.Email))
                        {
                            var serializeobj = JsonConvert.SerializeObject(selectAirportServiceRequest);
                            // Success and failure handling matches AirportServicesEmailViewModel:
                            // OK with no "ERROR" item shows the confirmation and pops to root.
                            var response = await airportServices_Service.SelectServiceAsync(Priority.UserInitiated, selectAirportServiceRequest, "Bearer OAUTH-TOKEN");
                            if (response != null)
                            {
                                if (String.Equals(response.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                                {
                                    var serSerialier = JsonConvert.SerializeObject(response);

                                    if (!response.MyArray.Any(error => error.Message.ToUpper() == "ERROR"))
                                    {
                                        

                                        await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Confirmation, Resources.YourLoungeSelectionIsSuccessful + Resources.YouWillReceiveANotificationWhenItIsYourTurn, Resources.Ok);
                                        await PageService.GetPageServiceInstance.OnPopToRoot();
                                    }
                                    else
                                    {
                                       
                                        AppUserFreindlyMessage.StatusNotOkMessage(response.MyArray.Where(error => error.Message.ToUpper() == "ERROR").FirstOrDefault().Message);
                                    }

                                }
                                else
                                {
                                   
                                    if (response.MessageAPI != null)
                                    {
                                        AppUserFreindlyMessage.StatusNotOkMessage(response.MessageAPI);
                                    }
                                    else
                                    {
                                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.ErrorHasOccuredPleaseTryAgain);
                                    }
                                }
                            }
                            else
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage(Resources.ErrorHasOccuredPleaseTryAgain);
                            }
                        }
                        else
                        {
                            // With entries but no email, the request goes to the email page, whose
                            // view model can send it with a typed address or without one.
                            AirportServicesEmailPage airportServicesEmailPage = new AirportServicesEmailPage(selectAirportServiceRequest);
                            await PageService.GetPageServiceInstance.OnPushAsync(airportServicesEmailPage);
                        }
                    }
                    else
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.NotYetSelected);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged only; the HUD has already been disposed by the using
                // block.
                Utility.ErrorLog<string>(ex, this.GetType().FullName, GetType().Name);
            }
        }
    }
}
