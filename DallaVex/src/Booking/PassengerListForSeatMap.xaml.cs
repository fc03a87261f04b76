using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using System.Runtime.CompilerServices;
using DallaVex.Shared;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using ListView = Xamarin.Forms.ListView;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlFilePath("UI\\Pages\\SeatMap\\PassengerListForSeatMap.xaml")]
    public class PassengerListForSeatMap : PassengerListForSeatMapXaml
    {
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]private ToolbarItem btnClose;
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]private Grid fullScreenGrid;
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]private ListView PassengerSeatMapListView;
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]private Button ContinueButton;
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]private StackLayout flightSummeryStackLayout;
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]private Grid stackLayout;
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]private StackLayout StackLayoutFlightDetail;


        SeatMapResponse SeatMapResponse;
        BookingService bookingService;

        public PassengerListForSeatMap (SeatMapResponse _seatMapResponse, bool isForBundle = false)
        {
            try
            {
                if (_seatMapResponse?.segmentSeatMaps?.FirstOrDefault()?.passengerSeatMaps?.FirstOrDefault()?.passenger?.passengerDetails?.lastName != null)
                {
                    ViewModel.LastName = _seatMapResponse?.segmentSeatMaps?.FirstOrDefault()?.passengerSeatMaps?.FirstOrDefault()?.passenger?.passengerDetails?.lastName;
                }

                this.SeatMapResponse = _seatMapResponse;

                ViewModel.IsForBundle = isForBundle;

                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerInfoList.Count > 0 && !isForBundle)
                {
                    foreach (var item in BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerInfoList)
                    {
                        foreach (var itineraryItem in item.PassengerItineraryList)
                        {
                            if (!string.IsNullOrEmpty(item.SeatNumber))
                            {
                                ViewModel.SelectedSeatMapNumbers.Add ( new SeatRes()
                                {
                                    SeatNumber = item.SeatNumber,
                                    Destination = itineraryItem.Destination,
                                    Origin = itineraryItem.Origin,
                                    DepartureDateTime = itineraryItem.DepartureDate
                                });
                            }
                        }
                    }
                }
                ViewModel.PreparePassengerList (_seatMapResponse);

                foreach (var item in SeatMapResponse.segmentSeatMaps.FirstOrDefault().passengerSeatMaps)
                {
                    Passengers.Add (item.passenger);
                }

                bookingService = new BookingService (new ApiBookingService (null));
                InitializeComponent ();
                ContinueButton.IsVisible = !isForBundle;
            }
            catch (Exception exception)
            {
                Utility.ErrorLog (exception, GetType ().FullName);
            }
        }

        PassengerInfo selectedPassengerInfo { get; set; }

        List<SeatRes> SeatMapInfoList { get; set; } = new List<SeatRes>();

        List<string> SelectedSeatMapNumbers { get; set; } = new List<string>();
        List<DallaVex.Shared.Passenger> Passengers { get; set; } = new List<DallaVex.Shared.Passenger>();

        bool isViewModelInitialized;
        protected override async void OnAppearing ()
        {
            base.OnAppearing ();
            if (isViewModelInitialized)
                return;
            isViewModelInitialized = true;

            using (new HUD ())
            {
                await ViewModel.PrepareFlightSummeryStackViewModel (flightSummeryStackLayout);
            }
        }

        async void PassengerSeatMapListView_ItemTapped (object sender, ItemTappedEventArgs e)
        {
            if (e.Item != null)
            {
                try
                {
                    selectedPassengerInfo = PassengerSeatMapListView.SelectedItem as PassengerInfo;
                    PassengerSeatMapListView.SelectedItem = null;
                    var seatMap = SeatMapResponse.segmentSeatMaps.Where (sm => sm.segment.destination == selectedPassengerInfo.PassengerItineraryList.FirstOrDefault ().Destination
                                && sm.segment.origin == selectedPassengerInfo.PassengerItineraryList.FirstOrDefault ().Origin).FirstOrDefault ();

                    if (seatMap.seatMap != null)
                    {
                        List<string> occupiedSeatNumbers = new List<string>();
                        if (ViewModel.SelectedSeatMapNumbers.Count > 0)
                        {
                            foreach (var seatRes in ViewModel.SelectedSeatMapNumbers)
                            {
                                if (seatMap.segment.origin == seatRes.Origin && seatMap.segment.destination == seatRes.Destination && seatMap.segment.departure == seatRes.DepartureDateTime)
                                {
                                    if (!string.IsNullOrEmpty (seatRes.SeatNumber))
                                    {
                                        occupiedSeatNumbers.Add (seatRes.SeatNumber);
                                    }
                                }
                            }
                        }

                        using (new HUD ())
                        {
                            var _SeatMapResponse = JsonConvert.SerializeObject (SeatMapResponse);

                            Shared.SeatMap seatMap2;
                            if (seatMap.passengerSeatMaps.FirstOrDefault().passenger.passengerIndex == 0)
                            {
                                var paxIndex = Passengers.Where (px => px.passengerIndex == selectedPassengerInfo.PassengerIndex).FirstOrDefault ();
                                seatMap2 = seatMap.passengerSeatMaps.Where (ps => ps.passenger.@ref == paxIndex.id).FirstOrDefault ()?.seatMap ;
                            }
                            else
                            {
                                seatMap2 = seatMap.passengerSeatMaps.Where (ps => ps.passenger.passengerIndex == selectedPassengerInfo.PassengerIndex).FirstOrDefault ()?.seatMap ;
                            }

                            await PageService.GetPageServiceInstance.OnPushAsync ( new SeatMapPage (
                                SeatMapResponse, occupiedSeatNumbers, seatMap, selectedPassengerInfo.PassengerIndex.ToString (), async (SeatOperation, seatRes, PNR) =>
                               {
                                   if (ViewModel.SeatSelectRequest.seatOperations.Count > 0)
                                   {
                                       var index = new List<int> ();
                                       foreach (var item in ViewModel.SeatSelectRequest.seatOperations)
                                       {
                                           if (item.selectedSegment.origin.Equals (
                                                  SeatOperation.selectedSegment.origin, StringComparison.OrdinalIgnoreCase) && item.selectedSegment.destination.Equals (
                                                  SeatOperation.selectedSegment.destination, StringComparison.OrdinalIgnoreCase)
                                                  && item.selectedSegment.departure.Ticks.Equals (SeatOperation.selectedSegment.departure.Ticks)
                                                  && item.passengerIndex == selectedPassengerInfo.PassengerIndex)
                                           {
                                               index.Add (ViewModel.SeatSelectRequest.seatOperations.IndexOf (item));
                                           }
                                       }
                                       if (index.Count > 0)
                                       {
                                           foreach (var item in index)
                                           {
                                               ViewModel.SeatSelectRequest.seatOperations.Remove (ViewModel.SeatSelectRequest.seatOperations.ElementAt (item));
                                           }
                                       }
                                   }
                                   ViewModel.SeatSelectRequest.seatOperations.Add (SeatOperation);
                                   if (ViewModel.IsForBundle)
                                   {
                                       if (ViewModel.SeatSelectRequest.seatOperations.Count == ViewModel.PaxInfos.Count)
                                       {
                                           ContinueButton.IsVisible = true;
                                       }
                                       else
                                           ContinueButton.IsVisible = false;
                                   }

                                   foreach (var item in ViewModel.PassengerList)
                                   {
                                       foreach (var item2 in item)
                                       {
                                           foreach (var item3 in item2.PassengerItineraryList)
                                           {
                                               if (item3.Origin.Equals (SeatOperation.selectedSegment.origin,
                                                   StringComparison.OrdinalIgnoreCase) && item3.Destination.Equals (SeatOperation.selectedSegment.destination, StringComparison.OrdinalIgnoreCase) &&
                                                   item3.DepartureDate.Ticks.Equals (SeatOperation.selectedSegment.departure.Ticks) && item2.PassengerIndex == SeatOperation.passengerIndex)
                                               {
                                                   if (!string.IsNullOrEmpty (selectedPassengerInfo.SeatNumber) && selectedPassengerInfo.SeatNumber != SeatOperation.seatCode)
                                                   {
                                                       ViewModel.SelectedSeatMapNumbers.Remove (ViewModel.SelectedSeatMapNumbers.Where (seat => seat.SeatNumber == selectedPassengerInfo.SeatNumber
                                                            && seat.Destination == SeatOperation.selectedSegment.destination && seat.Origin == SeatOperation.selectedSegment.origin)
                                                                                                .FirstOrDefault ());
                                                   }

                                                   item2.SeatNumber = SeatOperation.seatCode;
                                                   selectedPassengerInfo.SeatNumber = SeatOperation.seatCode;
                                                   ViewModel.SelectedSeatMapNumbers.Add ( new SeatRes ()
                                                   { SeatNumber = SeatOperation.seatCode,
                                                     Destination = SeatOperation.selectedSegment.destination,
                                                     Origin= SeatOperation.selectedSegment.origin,
                                                     DepartureDateTime = SeatOperation.selectedSegment.departure
                                                   });
                                               }
                                           }
                                       }
                                   }

                                   await PageService.GetPageServiceInstance.OnPopAsync ();

                               }, selectedPassengerInfo, false, false, seatMap2, false, false, ViewModel.IsForBundle, null));
                        }

                    }
                    else
                    {
                        DallaVex.Shared.Resources.ThereIsNoSeatInformation.ToToast ();
                    }
                }
                catch (Exception exception)
                {
                    Utility.ErrorLog (exception, GetType ().FullName);
                }
            }
        }

        void OnFlightSummeryTapped (object sender, EventArgs e)
        {
            using (new BaseViewModel.Busy (ViewModel))
            {
                if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType == TripType.MultiCity)
                {
                    if (!ViewModel.IsTripSummaryInitialized)
                    {
                        ViewModel.FlightSummaryStackLayoutHeight = flightSummeryStackLayout.Height;
                        ViewModel.IsTripSummaryInitialized = true;
                    }
                    Rectangle originRect;
                    if (ViewModel.IsTripSummaryCollapsed)
                    {
                        originRect = new Rectangle (0, fullScreenGrid.Height / 4, fullScreenGrid.Width, fullScreenGrid.Height / 2 + fullScreenGrid.Height / 4);
                        ViewModel.IsTripSummaryCollapsed = false;
                        var index = 0;
                        foreach (var item in flightSummeryStackLayout.Children)
                        {
                            if (index > 0)
                            {
                                item.IsVisible = true;
                            }
                            index++;
                        }

                        stackLayout.IsVisible = false;
                    }
                    else
                    {
                        ViewModel.IsTripSummaryCollapsed = true;
                        originRect = new Rectangle (0, fullScreenGrid.Height - ViewModel.FlightSummaryStackLayoutHeight,
                                                    fullScreenGrid.Width, ViewModel.FlightSummaryStackLayoutHeight);
                        var index = 0;
                        foreach (var item in flightSummeryStackLayout.Children)
                        {
                            if (index > 0)
                            {
                                item.IsVisible = false;
                            }
                            index++;
                        }
                        stackLayout.IsVisible = true;
                    }

                    flightSummeryStackLayout.LayoutTo (originRect, 500, Easing.SpringOut);
                    this.On<iOS> ().SafeAreaInsets ();
                }
            }
        }

        [GeneratedCode ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0"), System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent ()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(PassengerListForSeatMap));
            btnClose = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ToolbarItem> (this, "btnClose");
            fullScreenGrid = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid> (this, "fullScreenGrid");
            PassengerSeatMapListView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ListView> (this, "PassengerSeatMapListView");
            ContinueButton = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Button> (this, "ContinueButton");
            flightSummeryStackLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout> (this, "flightSummeryStackLayout");
            stackLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid> (this, "stackLayout");
            StackLayoutFlightDetail = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout> (this, "StackLayoutFlightDetail");
        }
    }

    public class PassengerListForSeatMapXaml  : BaseContentPage<PassengerListForSeatMapViewModel>
    {
    }
}
