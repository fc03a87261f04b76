/*
 * Builds the passenger-details page. The constructor hands the passenger lists and the entry flag
 * to PassengerInfoViewModel, runs its prepare command with the flight-summary layout, and adds a
 * tap handler to that layout. For multi-city trips, each tap toggles the summary between two
 * states: a bottom strip that shows only its first child, and a panel covering the lower three
 * quarters of the screen. Each toggle also animates the layout and flips stackLayout's visibility
 * to match. Taps on other trip types change nothing.
 */
using DallaVex.Booking;
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using static DallaVex.Shared.BaseViewModel;
using DallaVex.Shared;
using System.Collections.ObjectModel;

namespace DallaVex.Booking
{
    // [XamlFilePath("UI\\Pages\\Booking\\PassengerInfoPage.xaml")] (XamlG writes this attribute)
    public partial class PassengerInfoPage : PassengerInfoPageXaml
    {
        public PassengerInfoPage(ObservableCollection<PassengerPartialInfo> passengerPartialInfoList, ObservableCollection<PassengerDetailsViewModel> enteredPassangerInfoList, bool isFromBookingTripSummary = false)
        {
            try
            {
                InitializeComponent();
                ViewModel.EnteredPassangerInfoList = enteredPassangerInfoList;
                ViewModel.PassengerPartialInfoList = passengerPartialInfoList;
                ViewModel.IsFromBookingTripSummary = isFromBookingTripSummary;
                // The layout itself is the command parameter, so the view model receives the same
                // flightSummeryStackLayout instance that the tap handler later resizes.
                ViewModel.PrepareViewModelCommand.Execute(flightSummeryStackLayout);

                var summeryTapGestureRec = new TapGestureRecognizer();
                summeryTapGestureRec.Tapped += (source, eve) =>
                {
                    OnFlightSummeryTapped();
                };
                flightSummeryStackLayout.GestureRecognizers.Add(summeryTapGestureRec);
            }
            catch (Exception ex)
            {
                // The error is logged with the partial passenger list as context and not rethrown,
                // so the page is still created, possibly without the tap handler.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, passengerPartialInfoList);
            }
        }

        void OnFlightSummeryTapped()
        {
            using (new Busy(ViewModel))
            {
                try
                {
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.TripType == TripType.MultiCity)
                    {
                        // The height is read once, on the first multi-city tap, and kept as the
                        // collapsed height; later taps reuse it instead of the current height.
                        if (!ViewModel.IsTripSummaryInitialized)
                        {
                            ViewModel.FlightSummaryStackLayoutHeight = flightSummeryStackLayout.Height;
                            ViewModel.IsTripSummaryInitialized = true;
                        }

                        Rectangle collapsedRectangle;

                        if (ViewModel.IsTripSummaryCollapsed)
                        {
                            // The expanded frame starts a quarter of the way down and is three
                            // quarters tall, so it ends at the bottom: a grid height of 800 gives
                            // y 200 and height 600.
                            collapsedRectangle = new Rectangle(0, fullScreenGrid.Height / 4, fullScreenGrid.Width, fullScreenGrid.Height / 2 + fullScreenGrid.Height / 4);

                            ViewModel.IsTripSummaryCollapsed = false;

                            int index = 0;
                            foreach (var stack in flightSummeryStackLayout.Children)
                            {
                                // Index 0 is skipped in both branches, so the first child's
                                // visibility is never changed by a tap.
                                if (index > 0)
                                {
                                    stack.IsVisible = true;
                                }
                                index++;
                            }

                            stackLayout.IsVisible = false;
                        }
                        else
                        {
                            ViewModel.IsTripSummaryCollapsed = true;

                            // The collapsed frame sits at the bottom at the saved height: a grid
                            // height of 800 and a saved height of 120 give y 680 and height 120.
                            collapsedRectangle = new Rectangle(0, fullScreenGrid.Height - ViewModel.FlightSummaryStackLayoutHeight, fullScreenGrid.Width, ViewModel.FlightSummaryStackLayoutHeight);

                            int index = 0;
                            foreach (var stack in flightSummeryStackLayout.Children)
                            {
                                if (index > 0)
                                {
                                    stack.IsVisible = false;
                                }
                                index++;
                            }

                            stackLayout.IsVisible = true;
                        }

                        flightSummeryStackLayout.LayoutTo(collapsedRectangle, 500, Easing.SpringOut);
                        On<Xamarin.Forms.PlatformConfiguration.iOS>().SafeAreaInsets();
                    }
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails);
                }
            }
        }
    }

    /// <summary>
    /// Non-generic base that ties the page to PassengerInfoViewModel through BaseContentPage, which
    /// provides the ViewModel property used above.
    /// </summary>
    public class PassengerInfoPageXaml : BaseContentPage<PassengerInfoViewModel>
    {
    }
}
