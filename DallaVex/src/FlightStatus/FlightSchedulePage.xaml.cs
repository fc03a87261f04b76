/*
 * Code-behind for the flight schedule page. It lays the page out left-to-right or right-to-left
 * from the language setting, and it turns focus on the From and To entries into modal airport
 * pickers. Tapping either surrounding grid focuses its entry, which raises that entry's Focused
 * handler. The handler drops focus, seeds an AZAirport with the view model's current airport and
 * pushes an AirportPickerTabbedPage. The picker's callback writes the chosen airport back into the
 * view model and pops the modal. The date buttons hand off to the view model's platform-specific
 * date pickers and log any exception.
 */
namespace DallaVex.FlightStatus
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using DallaVex.Shared;
    using DallaVex.Shared.Interfaces;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    /// <summary>
    /// Flight schedule page
    /// </summary>
    public partial class FlightSchedulePage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FlightSchedulePage"/> class.
        /// </summary>
        public FlightSchedulePage()
        {
            // Must run first, because it creates the named elements that the rest of the
            // constructor dereferences: From, To, FromGrid, ToGrid and the plane images.
            this.InitializeComponent();

            this.ViewModel.IsViewModelInitialized = true;

            // Compares the stored setting with the enum member's name, so it matches only the
            // exact string "RightToLeft"; a null Settings.Current gives null and falls through to
            // left-to-right.
            if (Settings.Current?.LanguageFlowDirection == Enum.GetName(typeof(LanguageFlowDirction), LanguageFlowDirction.RightToLeft))
            {
                this.FlowDirection = FlowDirection.RightToLeft;
                // A 180-degree turn about the Y axis mirrors each plane image so it faces the
                // reading direction.
                this.departure_planeImage.RotationY = 180;
                this.arrival_planeImage.RotationY = 180;
            }
            else
            {
                this.FlowDirection = FlowDirection.LeftToRight;
            }

            // On iOS the page sets its own tab icon and localized title.
            if (Device.RuntimePlatform == Device.iOS)
            {
                this.IconImageSource = "schedule.png";
                this.Title = DallaVex.Shared.Resources.Scheduled;
            }

            this.From.Focused += async (sender, e) =>
            {
                if (e.IsFocused)
                {
                    // Dropping focus at once means the entry never stays focused, so the next tap
                    // on it or on its grid raises Focused again and reopens the picker.
                    this.From.Unfocus();

                    // The current departure is passed as the previous selection with no selected
                    // arrival, while the arrival airport's code and name go to the picker as
                    // separate arguments.
                    IAZDepartureAirport azDeparture = new AZAirport();
                    azDeparture.SelectedArrivalAirport = null;
                    azDeparture.PrevDepartureAirport = this.ViewModel.DepartureAirportObj;
                    AirportPickerTabbedPage DepartureAirportPickerPageContent = new AirportPickerTabbedPage(
                        azDeparture,
                        async selectedDepartureAirport =>
                        {
                            // A null selection leaves both view-model properties as they were, but
                            // the modal is still popped below.
                            if (selectedDepartureAirport != null)
                            {
                                this.ViewModel.DepartureAirport = selectedDepartureAirport.AirportName;
                                this.ViewModel.DepartureAirportObj = selectedDepartureAirport;
                            }

                            await PageService.GetPageServiceInstance.OnPopModalAsync();
                        },
                        this.ViewModel.ArrivalAirportObj?.AirportCode,
                        this.ViewModel.ArrivalAirportObj?.AirportName,
                        true,
                        false,
                        null,
                        null);

                    await PageService.GetPageServiceInstance.OnPushModalAsync(DepartureAirportPickerPageContent);
                }
            };

            // Mirrors the From handler with the roles swapped: the current arrival is the previous
            // selection, and the departure airport's code and name go to the picker.
            this.To.Focused += async (sender, e) =>
            {
                if (e.IsFocused)
                {
                    this.To.Unfocus();

                    IAZArrivalAirport azDestination = new AZAirport();
                    azDestination.SelectedDepartureAirport = null;
                    azDestination.PrevArrivalAirport = this.ViewModel.ArrivalAirportObj;
                    AirportPickerTabbedPage ArrivalAirportPickerPageContent = new AirportPickerTabbedPage(
                        azDestination,
                        async selectedArrivalAirport =>
                        {
                            if (selectedArrivalAirport != null)
                            {
                                this.ViewModel.ArrivalAirport = selectedArrivalAirport.AirportName;
                                this.ViewModel.ArrivalAirportObj = selectedArrivalAirport;
                            }

                            await PageService.GetPageServiceInstance.OnPopModalAsync();
                        },
                        this.ViewModel.DepartureAirportObj?.AirportCode,
                        this.ViewModel.DepartureAirportObj?.AirportName,
                        true,
                        false,
                        null);

                    await PageService.GetPageServiceInstance.OnPushModalAsync(ArrivalAirportPickerPageContent);
                }
            };

            // A tap anywhere in FromGrid focuses From, which fires the Focused handler above and
            // so opens the departure picker; ToGrid does the same for To.
            var fromGridGesture = new TapGestureRecognizer();
            fromGridGesture.Tapped += (s, e) =>
            {
                this.From.Focus();
            };
            this.FromGrid.GestureRecognizers.Add(fromGridGesture);

            var toGridGesture = new TapGestureRecognizer();
            toGridGesture.Tapped += (s, e) =>
            {
                this.To.Focus();
            };
            this.ToGrid.GestureRecognizers.Add(toGridGesture);
        }

        /// <summary>
        /// OnAppearing overide
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (Device.RuntimePlatform == Device.iOS)
            {
                // Each time the page appears on iOS, this replaces the schedule.png icon set in
                // the constructor with calendar_selected.png.
                this.IconImageSource = "calendar_selected.png";
            }
        }

        /// <summary>
        /// Async void event handler, so nothing awaits it and exceptions are caught here. On
        /// Android, true selects the departure date.
        /// </summary>
        private async void DepartureDateButton_Clicked(object source, EventArgs args)
        {
            try
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // ConfigureAwait(false) lets the continuation run off the UI thread, and only
                    // the catch block follows it.
                    await this.ViewModel.GetFlightDateFromiOS().ConfigureAwait(false);
                }
                else
                {
                    await this.ViewModel.GetFlightDateFromAndroid(true);
                }
            }
            catch (Exception ex)
            {
                // Logs the exception tagged with the page's full type name followed by its short
                // name.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Differs from the departure handler only on Android, where false selects the return date;
        /// on iOS both buttons make the same call.
        /// </summary>
        private async void ReturnDateButton_Clicked(object source, EventArgs args)
        {
            try
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    await this.ViewModel.GetFlightDateFromiOS();
                }
                else
                {
                    await this.ViewModel.GetFlightDateFromAndroid(false);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }

    /// <summary>
    /// Non-generic page type closed over FlightScheduleViewModel.
    /// </summary>
    public class FlightSchedulePageXaml : BaseContentPage<FlightScheduleViewModel>
    {
    }
}
