/*
 * Shows the hours offered for one service and stores the one the user confirms for a passenger.
 * Service must be set before PrepareViewModel, which turns each string in Service.hoursList into
 * an AvailableHours row. AvailableTimeSlotCommand marks one row as chosen by setting the flag pair
 * on every row, and ConfirmButtonCommand writes that row's SlotTime into HOURS of the passenger's
 * first SERVICETYPE in the shared select request held by AirportServicesGlobalVariables, then pops
 * two pages.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;
using System.Linq;
using System.Threading.Tasks;

namespace DallaVex.Booking
{
    public class AvailabletimeSlotViewModel : BaseViewModel
    {
        private string _slotTime;
        private bool _isChecked;
        private AvailableHours _selectedItem;
        /// <summary>
        /// Holds the row last tapped through AvailableTimeSlotCommand; ConfirmButton_Clicked reads
        /// this, not SelectedItem.
        /// </summary>
        private AvailableHours _selectedItemValue;
        private Servicelist _service;
        private ServicePassengerList _selectedPassenger;
        private string _paxName;
        private ObservableCollection<AvailableHours> _availableTimeSlots;
        private List<AvailableHours> _availableTimeSlotList;
        public string SlotTime
        {
            set
            {
                _slotTime = value;
                SetPropertyChanged("SlotTime");
            }
            get => _slotTime;
        }

        public bool IsChecked
        {
            set
            {
                _isChecked = value;
                SetPropertyChanged("IsChecked");
            }
            get => _isChecked;
        }
        public string PaxName
        {
            set
            {
                _paxName = value;
                SetPropertyChanged("PaxName");
            }
            get => _paxName;
        }
        public ObservableCollection<AvailableHours> AvailableTimeSlots
        {

            set
            {
                _availableTimeSlots = value;
                SetPropertyChanged("AvailableTimeSlots");
            }
            get => _availableTimeSlots;
        }
        /// <summary>
        /// Private working list; AvailableTimeSlots is built as an observable copy of it.
        /// </summary>
        private List<AvailableHours> AvailableTimeSlotList
        {
            set
            {
                _availableTimeSlotList = value;
                SetPropertyChanged("AvailableTimeSlotList");
            }
            get => _availableTimeSlotList;
        }

        public AvailableHours SelectedItem
        {
            set
            {
                _selectedItem = value;
                SetPropertyChanged("SelectedItem");
            }
            get => _selectedItem;

        }

        public AvailableHours SelectedItemValue
        {
            set
            {
                _selectedItemValue = value;
                SetPropertyChanged("SelectedItem");
            }
            get => _selectedItemValue;

        }

        public Servicelist Service
        {
            set
            {
                _service = value;
                SetPropertyChanged("Service");
            }
            get => _service;
        }

        public ServicePassengerList SelectedPassenger
        {
            set
            {
                _selectedPassenger = value;
                SetPropertyChanged("SelectedPassenger");
            }
            get => _selectedPassenger;
        }
        public ICommand ConfirmButtonCommand { get; private set; }
        public ICommand AvailableTimeSlotCommand { get; private set; }
        public AvailabletimeSlotViewModel()
        {
            ConfirmButtonCommand = new Command(async () =>
            {
                await ConfirmButton_Clicked();
            });
            // Command<AvailableHours> hands the tapped row in as the command parameter.
            AvailableTimeSlotCommand = new Command<AvailableHours>(async (AvailableHours timeSlot) =>
            {
                await AvailableTimeSlot_Clicked(timeSlot);
            });
        }

        public void PrepareViewModel()
        {
            try
            {
                using (var hud = new HUD())
                {
                    // When hoursList is empty nothing is assigned, so AvailableTimeSlots keeps its
                    // previous value, which is null on first use.
                    if (Service.hoursList.Any())
                    {
                        AvailableTimeSlotList = new List<AvailableHours>();
                        foreach (var item in Service.hoursList)
                        {
                            // Each slot starts unselected with the two flags set as opposites, and
                            // AvailableTimeSlot_Clicked keeps them opposite.
                            AvailableHours _availableTimeSlot =
                                new AvailableHours
                                {
                                    SlotTime = item,
                                    IsServiceSelected = false,
                                    IsServiceNotSelected = true
                                };
                            AvailableTimeSlotList.Add(_availableTimeSlot);
                        }
                        AvailableTimeSlots = new ObservableCollection<AvailableHours>(AvailableTimeSlotList);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        async Task AvailableTimeSlot_Clicked(AvailableHours timeSlot)
        {
            try
            {
                // The tapped row is remembered for ConfirmButton_Clicked before the rows are
                // updated.
                SelectedItemValue = timeSlot;
                // Every row is visited so the old choice is cleared and the new one set in one
                // pass; rows are compared by SlotTime text, e.g. with slots "10:00" and "11:00",
                // tapping "11:00" sets the second row's IsServiceSelected true and the first row's
                // false, and rows with equal text would all be marked.
                foreach (var item in AvailableTimeSlots)
                {
                    if (timeSlot.SlotTime == item.SlotTime)
                    {
                        item.IsServiceNotSelected = false;
                        item.IsServiceSelected = true;
                    }
                    else
                    {
                        item.IsServiceNotSelected = true;
                        item.IsServiceSelected = false;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        async System.Threading.Tasks.Task ConfirmButton_Clicked()
        {
            try
            {
                // Without a tapped slot the user gets the NotYetSelected message and stays on the
                // page.
                if (SelectedItemValue != null)
                {
                    // The request entry is matched by trimmed name, using
                    // SelectedPassenger.FullName when a passenger is set and PaxName otherwise;
                    // with a passenger set, the entry's first SERVICETYPE must also carry the same
                    // flight number, so a name booked on two flights picks the entry for this
                    // flight. Only the first match is used.
                    var passenger = AirportServicesGlobalVariables.GetGlobalVariables.SelectAirportServiceReq.
                                SelectedServiceByPax.Where(pax => pax.PAXNAME.Trim() == (SelectedPassenger?.FullName ?? PaxName)?.Trim()
                                && (SelectedPassenger == null || pax.SERVICETYPE?.FirstOrDefault()?.FLIGHTNUMBER == SelectedPassenger.FlightNumber)).FirstOrDefault();
                    // The first SERVICETYPE is the one AvailableServicesViewModel added, since it
                    // adds one only while the list is empty.
                    var _serviceType = passenger?.SERVICETYPE.FirstOrDefault();
                    _serviceType.HOURS = SelectedItemValue?.SlotTime;

                    // Two pops remove this page and the page beneath it.
                    await PageService.GetPageServiceInstance.OnPopAsync();
                    await PageService.GetPageServiceInstance.OnPopAsync();
                }
                else
                {
                    AppUserFreindlyMessage.StatusNotOkMessage(Resources.NotYetSelected);
                }
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Row model for one hour slot; it derives from BaseViewModel so flag changes made after the
    /// list is bound raise change notifications.
    /// </summary>
    public class AvailableHours : BaseViewModel
    {
        private string _slotTime;

        private bool _isServiceSelected;

        private bool _isServiceNotSelected;
        public bool IsServiceSelected
        {
            set
            {
                _isServiceSelected = value;
                SetPropertyChanged("IsServiceSelected");
            }
            get => _isServiceSelected;
        }

        public bool IsServiceNotSelected
        {
            set
            {
                _isServiceNotSelected = value;
                SetPropertyChanged("IsServiceNotSelected");
            }
            get => _isServiceNotSelected;
        }

        public string SlotTime
        {
            set
            {
                _slotTime = value;
                SetPropertyChanged("SlotTime");
            }
            get => _slotTime;
        }

    }
}
