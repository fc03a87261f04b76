/*
 * Lets the user choose departure and arrival airports through a modal picker that opens when
 * either entry field gains focus. Each focus handler drops focus from its field and builds an
 * airport object that carries the other endpoint as the previous selection. It then pushes an
 * AirportPickerTabbedPage. The picker's callback writes the chosen airport's name and object into
 * the view model, recolours the bar and pops the modal. Each handler seeds its picker from the
 * airport the other side last stored in the view model.
 */
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using DallaVex.Shared;
using DallaVex.Shared.Interfaces;
using DallaVex.ViewModels;

namespace DallaVex
{
    public partial class EarnMilesCalculatorPage : EarnMilesCalculatorPageXaml
    {
        public EarnMilesCalculatorPage()
        {
            // Any exception from loading the XAML or wiring the handlers is swallowed, so the page
            // can appear without working airport pickers instead of failing to construct.
            try
            {
                InitializeComponent();
                InitializePage();
            }
            catch (Exception)
            {
            }
        }

        protected void InitializePage()
        {
            From.Focused += async (object sender, FocusEventArgs e) =>
            {
                if (e.IsFocused)
                {
                    // Focus is dropped at once so the field never keeps focus under the modal, and
                    // a later tap raises Focused again.
                    From.Unfocus();

                    IAZDepartureAirport departureAirportData = new AZAirport();
                    departureAirportData.SelectedArrivalAirport = null;
                    // The current arrival is passed as the opposite endpoint; it may still be
                    // null, which is why the arguments below use null-conditional access.
                    departureAirportData.PrevDepartureAirport = ViewModel.ArrivalAirportObj;

                    var airportPickerTabbedPage = new AirportPickerTabbedPage(departureAirportData, async selectedDepartureAirport =>
                    {
                        // A null selection leaves the view model and bar colour unchanged, but the
                        // modal is still popped below.
                        if (selectedDepartureAirport != null)
                        {
                            ViewModel.DepartureAirport = selectedDepartureAirport.AirportName;
                            ViewModel.DepartureAirportObj = selectedDepartureAirport;
                            BarBackgroundColor = Color.FromHex("517842");
                        }

                        await PageService.GetPageServiceInstance.OnPopModalAsync();
                    }
                    , ViewModel.ArrivalAirportObj?.AirportCode, ViewModel.ArrivalAirportObj?.AirportName, true, false, null, null);
                    await PageService.GetPageServiceInstance.OnPushModalAsync(airportPickerTabbedPage);
                }
            };

            To.Focused += async (object sender, FocusEventArgs e) =>
            {
                if (e.IsFocused)
                {
                    To.Unfocus();

                    IAZArrivalAirport arrivalAirportData = new AZAirport();
                    arrivalAirportData.SelectedDepartureAirport = null;
                    arrivalAirportData.PrevArrivalAirport = ViewModel.DepartureAirportObj;

                    var airportPickerTabbedPage = new AirportPickerTabbedPage(arrivalAirportData, async selectedArrivalAirport =>
                    {
                        if (selectedArrivalAirport != null)
                        {
                            ViewModel.ArrivalAirport = selectedArrivalAirport.AirportName;
                            ViewModel.ArrivalAirportObj = selectedArrivalAirport;
                            BarBackgroundColor = Color.FromHex("#2E7D32");
                        }

                        await PageService.GetPageServiceInstance.OnPopModalAsync();
                    }
                    , ViewModel.DepartureAirportObj?.AirportCode, ViewModel.DepartureAirportObj?.AirportName, false, false, null);
                    await PageService.GetPageServiceInstance.OnPushModalAsync(airportPickerTabbedPage);
                }
            };
        }
    }

    /// <summary>
    /// Closes the generic base over EarnMilesCalculatorViewModel, which is the type of the
    /// ViewModel property both handlers read and write.
    /// </summary>
    public class EarnMilesCalculatorPageXaml : BaseContentPage<EarnMilesCalculatorViewModel>
    {
        public EarnMilesCalculatorPageXaml()
        {
        }
    }
}
