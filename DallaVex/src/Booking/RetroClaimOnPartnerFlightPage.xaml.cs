/*
 * Drives the partner-flight retro claim form by turning its read-only entries into picker
 * launchers: focusing an entry unfocuses it at once and opens a popup list, airport picker or
 * action sheet, and the chosen value is written back onto the view model. The constructor first
 * calls Initialize, which loads the XAML, prepares the view model and wires the route, cabin and
 * booking-class pickers plus row tap forwarding. It then attaches the partner-airline and
 * flight-date handlers, which depend on the controls Initialize created. The view model is the
 * only shared state; every picker reads current selections from it and writes results back to it.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared;
using DallaVex.Shared.Interfaces;
using Rg.Plugins.Popup.Services;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public partial class RetroClaimOnPartnerFlightPage : RetroClaimOnPartnerFlightPageXaml
    {
        public RetroClaimOnPartnerFlightPage()
        {


            if (Device.RuntimePlatform == "iOS")
            {
                IconImageSource = "selroria.png";
            }
            // Must run before the handler wiring below, because InitializeComponent inside it
            // assigns etyPartnerAirlines and etyFlightDate; subscribing earlier would hit null
            // fields.
            Initialize();



            // This try guards only attaching the handler; exceptions thrown later while the
            // handler itself runs are outside it.
            try
            {
                etyPartnerAirlines.Focused += async (sender, e) =>
                {
                    // Unfocusing immediately keeps the keyboard closed and lets a later tap raise
                    // Focused again, so the entry acts as a button that opens the picker.
                    etyPartnerAirlines.Unfocus();
                    List<PopupDataPickerModel> popupDataPickerModels = new List<PopupDataPickerModel>();

                    // Each airline maps AirlineName to Name, AirlineCode to Value and CountryName
                    // to NameEN; the callback reverses this mapping to rebuild the selection.
                    foreach (AirlinesRes func in base.ViewModel.PartnerAirlinesList)
                    {
                        popupDataPickerModels.Add(new PopupDataPickerModel()
                        {
                            Name = func.AirlineName,
                            Value = func.AirlineCode,
                            NameEN = func.CountryName
                        });
                    }
                    var popup = new PopupDataPickerPage(popupDataPickerModels, DallaVex.Shared.Resources.PartnerAirlines, (model) =>
                    {
                        // A null model, or one whose upper-cased Value is "DEFAULT" (so "default"
                        // too), falls through and clears both label and object; a null Value gives
                        // null != "DEFAULT", which counts as a real pick.
                        if (model != null)
                        {
                            if (model.Value?.ToUpper() != "DEFAULT")
                            {
                                // The displayed text comes from model.Label, while the stored
                                // object is rebuilt from Name, Value and NameEN.
                                base.ViewModel.PartnerAirlines = model.Label;
                                base.ViewModel.PartnerAirlinesObj = new AirlinesRes()
                                {
                                    AirlineName = model.Name,
                                    AirlineCode = model.Value,
                                    CountryName = model.NameEN
                                };
                                return;
                            }
                        }
                        base.ViewModel.PartnerAirlines = String.Empty;
                        base.ViewModel.PartnerAirlinesObj = null;
                    });
                    popup.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushModalAsync(popup);
                };


                // Set once after the handlers are attached; a view model already marked true is
                // left unchanged.
                if (!base.ViewModel.IsViewModelInitialed)
                {
                    base.ViewModel.IsViewModelInitialed = true;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, "RetroClaimOnPartnerFlightPage()");
            }

            try
            {
                etyFlightDate.Focused += async (sender, e) =>
                {
                    etyFlightDate.Unfocus();
                    try
                    {
                        // Only two branches exist, so every platform other than iOS takes the
                        // Android date-picking path.
                        if (Device.RuntimePlatform == "iOS")
                        {
                            await base.ViewModel.GetFlightDateFromiOS();

                        }
                        else
                        {
                            await base.ViewModel.GetFlightDateFromAndroid();

                        }
                    }
                    catch (Exception ex)
                    {

                        // The log source is built from the runtime type, e.g.
                        // "DallaVex.Booking.RetroClaimOnPartnerFlightPage.RetroClaimOnPartnerFlightPage".
                        Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                    }
                };
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, "RetroClaimOnPartnerFlightPage()");
            }

        }

        /// <summary>
        /// Loads the XAML, lets the view model prepare the partner claim, hides the navigation bar,
        /// turns the From, To, cabin and bookingclass entries into picker triggers, and makes each
        /// surrounding grid forward taps to its entry.
        /// </summary>
        protected override void Initialize()
        {
            InitializeComponent();
            base.ViewModel.PrepareRetroClaimOnPartner();
            NavigationPage.SetHasNavigationBar(this, false);

            From.Focused +=
            async (sender, e) =>
            {
                if (e.IsFocused)
                {
                    From.Unfocus();
                    // The picker is seeded with the current departure as the previous choice and
                    // no arrival selection.
                    IAZDepartureAirport airports = new AZAirport();
                    airports.SelectedArrivalAirport = null;
                    airports.PrevDepartureAirport = base.ViewModel.DepartureAirportObj;

                    // The opposite endpoint's code and name (arrival here) are passed in; the true
                    // flag is the only argument that differs from the To picker.
                    var page = new AirportPickerTabbedPage(airports, async selectedDepartureAirport =>
                    {
                        if (selectedDepartureAirport != null)
                        {
                            NewMethod(selectedDepartureAirport);
                            base.ViewModel.DepartureAirportObj = selectedDepartureAirport;
                            BarBackgroundColor = Color.FromHex("517842");
                        }
                        // The modal is popped whether or not an airport was chosen, so a null
                        // result just closes the picker and keeps the earlier values.
                        await PageService.GetPageServiceInstance.OnPopModalAsync();
                    }, base.ViewModel.ArrivalAirportObj?.AirportCode, base.ViewModel.ArrivalAirportObj?.AirportName, true, false, null);

                    await PageService.GetPageServiceInstance.OnPushModalAsync(page);
                }
            };

            To.Focused +=
            async (sender, e) =>
            {
                if (e.IsFocused)
                {
                    To.Unfocus();
                    IAZArrivalAirport airports = new AZAirport();
                    airports.SelectedDepartureAirport = null;
                    airports.PrevArrivalAirport = base.ViewModel.ArrivalAirportObj;
                    // Mirror of the departure picker: it passes the departure endpoint and a false
                    // flag, and writes Destination and ArrivalAirportObj, setting Destination
                    // inline rather than through NewMethod.
                    var page = new AirportPickerTabbedPage(airports, async selectedArrivalAirport =>
                    {
                        if (selectedArrivalAirport != null)
                        {
                            base.ViewModel.Destination = selectedArrivalAirport.AirportName;
                            base.ViewModel.ArrivalAirportObj = selectedArrivalAirport;
                            BarBackgroundColor = Color.FromHex("#2E7D32");
                        }
                        await PageService.GetPageServiceInstance.OnPopModalAsync();
                    }, base.ViewModel.DepartureAirportObj?.AirportCode, base.ViewModel.DepartureAirportObj?.AirportName, false, false, null);

                    await PageService.GetPageServiceInstance.OnPushModalAsync(page);
                }
            };

            cabin.Focused +=
            async (sender, e) =>
            {
                if (e.IsFocused)
                {
                    cabin.Unfocus();
                    // Choices are localized resource strings, and the chosen label itself is
                    // stored in CabinClassRetro, so the stored value follows the UI language.
                    var actions = new List<string>
                    {
                        DallaVex.Shared.Resources.First, DallaVex.Shared.Resources.Economy, DallaVex.Shared.Resources.Business
                    };
                    var choice = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.CabinClass, DallaVex.Shared.Resources.Cancel, null, actions.ToArray());
                    // A null result from a dismissed sheet and the Cancel text (compared ignoring
                    // case) both leave the current value unchanged.
                    if (choice != null && !choice.Equals(DallaVex.Shared.Resources.Cancel, StringComparison.OrdinalIgnoreCase))
                    {
                        base.ViewModel.CabinClassRetro = choice;
                    }

                }
            };

            bookingclass.Focused +=
            async (sender, e) =>
            {
                if (e.IsFocused)
                {
                    bookingclass.Unfocus();
                    // Offers the 26 single letters A through Z; the chosen letter is stored as is
                    // in BookingClass.
                    var actions = new List<string>
                    {
                        "A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z"
                    };
                    var choice = await PageService.GetPageServiceInstance.OnDisplayActionSheet(DallaVex.Shared.Resources.BookingClass, DallaVex.Shared.Resources.Cancel, null, actions.ToArray());
                    if (choice != null && !choice.Equals(DallaVex.Shared.Resources.Cancel, StringComparison.OrdinalIgnoreCase))
                    {
                        base.ViewModel.BookingClass = choice;
                    }
                }
            };

            // Tapping anywhere on a row's grid calls Focus on its entry, which raises the Focused
            // handler above, so the whole row opens the same picker.
            var OrignTapped = new TapGestureRecognizer();
            OrignTapped.Tapped += (s, e) =>
            {
                From.Focus();
            };
            OrignGrid.GestureRecognizers.Add(OrignTapped);

            var DestinationTapped = new TapGestureRecognizer();
            DestinationTapped.Tapped += (s, e) =>
            {
                To.Focus();
            };
            DestinationGrid.GestureRecognizers.Add(DestinationTapped);

            var CabinTapped = new TapGestureRecognizer();
            CabinTapped.Tapped += (s, e) =>
            {
                cabin.Focus();
            };
            CabinClassGrid.GestureRecognizers.Add(CabinTapped);

            var BookingTapped = new TapGestureRecognizer();
            BookingTapped.Tapped += (s, e) =>
            {
                bookingclass.Focus();
            };
            BookingClassGrid.GestureRecognizers.Add(BookingTapped);
        }

        /// <summary>
        /// Sets only Origin from the airport name; the caller sets DepartureAirportObj right after.
        /// </summary>
        private void NewMethod(Airport selectedDepartureAirport)
        {
            base.ViewModel.Origin = selectedDepartureAirport.AirportName;
        }



        /// <summary>
        /// Only scrolls, with animation, so that userFreindly sits at the top of pageScrollView.
        /// </summary>
        private async void ContinueBookingButton_Clicked(object source, EventArgs args)
        {
            await pageScrollView.ScrollToAsync(userFreindly, ScrollToPosition.Start, true);
        }

        /// <summary>
        /// Same partner-airline picker logic as the constructor's Focused handler, including the
        /// field mapping and the "DEFAULT" rule, but with no try/catch around it.
        /// </summary>
        private async void fes(object sender, FocusEventArgs e)
        {
            etyPartnerAirlines.Unfocus();
            List<PopupDataPickerModel> pickerItems = new List<PopupDataPickerModel>();

            foreach (AirlinesRes airline in base.ViewModel.PartnerAirlinesList)
            {
                pickerItems.Add(new PopupDataPickerModel()
                {
                    Name = airline.AirlineName,
                    Value = airline.AirlineCode,
                    NameEN = airline.CountryName
                });
            }
            var pickerPage = new PopupDataPickerPage(pickerItems, DallaVex.Shared.Resources.PartnerAirlines, (selected) =>
            {
                if (selected != null)
                {
                    if (selected.Value?.ToUpper() != "DEFAULT")
                    {
                        base.ViewModel.PartnerAirlines = selected.Label;
                        base.ViewModel.PartnerAirlinesObj = new AirlinesRes()
                        {
                            AirlineName = selected.Name,
                            AirlineCode = selected.Value,
                            CountryName = selected.NameEN
                        };
                        return;
                    }
                }
                base.ViewModel.PartnerAirlines = String.Empty;
                base.ViewModel.PartnerAirlinesObj = null;
            });
            pickerPage.BarBackgroundColor = Color.White;
            await PageService.GetPageServiceInstance.OnPushModalAsync(pickerPage);
        }

        /// <summary>
        /// Same date-picking logic as the constructor's handler, using an early return after the
        /// iOS branch instead of else; errors are logged under the page type name.
        /// </summary>
        private async void feu(object sender, FocusEventArgs e)
        {
            etyFlightDate.Unfocus();
            try
            {
                if (Device.RuntimePlatform == "iOS")
                {
                    await base.ViewModel.GetFlightDateFromiOS();
                    return;
                }
                await base.ViewModel.GetFlightDateFromAndroid();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
