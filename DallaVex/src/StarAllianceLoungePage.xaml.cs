/*
 * A Xamarin.Forms page that turns four entry fields into launchers for modal pickers and writes
 * each choice back into its view model. The constructor builds the XAML, starts view-model
 * initialization on a background task without waiting for it, and then attaches the focus
 * handlers. Each handler unfocuses its entry, builds picker data from the view model, and pushes
 * the picker through the shared PageService. The departure and arrival pickers each receive the
 * airport already chosen for the other end. Those two pickers are popped from their own callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DallaVex.ViewModels;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared;
using DallaVex.Shared.Interfaces;
using DallaVex.Models.Lounge_Finder;

namespace DallaVex
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("UI\\Page\\StarAllinaceLoungePage.xaml")]
    public partial class StarAllianceLoungePage : StarAllianceLoungeXaml
    {
        public StarAllianceLoungePage()
        {
            InitializeComponent();
            // This task is not awaited, so InitializePage runs at once. A focus handler can
            // therefore fire while the view model's lists are still being loaded.
            Task.Run(async () => {
                await ViewModel.InitializViewModel();
            });
            InitializePage();
        }

        /// <summary>
        /// Each call adds another set of handlers to the same entries, so calling it more than once
        /// makes every handler run more than once per focus.
        /// </summary>
        protected void InitializePage()
        {
            From.Focused += async (sender, e) => {
                if (e.IsFocused)
                {
                    // Dropping focus right away means the next tap on the entry raises a new
                    // Focused event and reopens the picker.
                    From.Unfocus();
                    IAZDepartureAirport selectAirport = new AZAirport();
                    selectAirport.SelectedArrivalAirport = null;
                    // The arrival airport is passed in as the previous airport so the picker knows
                    // the other end of the route.
                    selectAirport.PrevDepartureAirport = this.ViewModel.ArrivalAirportObj;

                    // The callback receives the selected airport, or null when nothing was picked.
                    // The modal is popped in both cases, but the view model changes only on a real
                    // selection.
                    var airportPicker = new AirportPickerTabbedPage(selectAirport, async (selectedDepartureAirport) =>
                    {
                        if (selectedDepartureAirport is object)
                        {
                            this.ViewModel.DepartureAirport = selectedDepartureAirport.AirportName;
                            this.ViewModel.DepartureAirportObj = selectedDepartureAirport;
                            // A successful selection also recolors this page's bar.
                            BarBackgroundColor = Color.FromHex("517842");
                        }
                        await PageService.GetPageServiceInstance.OnPopModalAsync();
                    },
                    this.ViewModel.ArrivalAirportObj?.AirportCode, this.ViewModel.ArrivalAirportObj?.AirportName,
                    true, false, null, null);
                    await PageService.GetPageServiceInstance.OnPushModalAsync(airportPicker);
                }
            };

            // This handler mirrors the departure handler with the roles swapped. The current
            // departure airport is passed as context, and the constructor call passes one argument
            // fewer.
            To.Focused += async (sender, e) => {
                if (e.IsFocused)
                {
                    To.Unfocus();
                    IAZArrivalAirport selectAirport = new AZAirport();
                    selectAirport.SelectedDepartureAirport = null;
                    selectAirport.PrevArrivalAirport = this.ViewModel.DepartureAirportObj;

                    var airportPicker = new AirportPickerTabbedPage(selectAirport, async (selectedArrivalAirport) =>
                    {
                        if (selectedArrivalAirport is object)
                        {
                            this.ViewModel.ArrivalAirport = selectedArrivalAirport.AirportName;
                            this.ViewModel.ArrivalAirportObj = selectedArrivalAirport;
                            BarBackgroundColor = Color.FromHex("#2E7D32"); 
                        }
                        await PageService.GetPageServiceInstance.OnPopModalAsync();
                    },
                    this.ViewModel.DepartureAirportObj?.AirportCode, this.ViewModel.DepartureAirportObj?.AirportName,
                    false, false, null);
                    await PageService.GetPageServiceInstance.OnPushModalAsync(airportPicker);
                }
            };

            // Unlike the airport handlers, this one does not check e.IsFocused, so it runs on
            // every Focused event.
            etyPartnerAirlines.Focused += async (sender, e) => {
                etyPartnerAirlines.Unfocus();
                // Each airline maps its name to Name, its code to Value and its country to NameEN.
                // The callback later reverses this mapping to rebuild an AirlinesRes.
                var list = new List<PopupDataPickerModel>();
                foreach(var item in this.ViewModel.PartnerAirlinesList)
                {
                    list.Add(new PopupDataPickerModel
                    {
                        Name = item.AirlineName,
                        Value = item.AirlineCode,
                        NameEN = item.CountryName
                    });
                }
                var popupPage = new PopupDataPickerPage(list, Shared.Resources.PartnerAirlines, (selectedPartnerAirlines) => { 
                    if (selectedPartnerAirlines is object)
                    {
                        // A Value of "DEFAULT", in any letter case, clears the airline. A null
                        // Value makes the comparison null != "DEFAULT", which is true, so it
                        // counts as a real selection.
                        if (selectedPartnerAirlines.Value?.ToUpper() != "DEFAULT")
                        {
                            // The view model's display text comes from the picker's Label, while
                            // the stored object is rebuilt from Name, Value and NameEN.
                            this.ViewModel.AirlineName = selectedPartnerAirlines.Label;
                            this.ViewModel.AirlineNameObj = new AirlinesRes
                            {
                                AirlineName = selectedPartnerAirlines.Name,
                                AirlineCode = selectedPartnerAirlines.Value,
                                CountryName = selectedPartnerAirlines.NameEN
                            };
                        }
                        else
                        {
                            this.ViewModel.AirlineName = string.Empty;
                            this.ViewModel.AirlineNameObj = null;
                        }
                    }
                    else
                    {
                        this.ViewModel.AirlineName = string.Empty;
                        this.ViewModel.AirlineNameObj = null;
                    }
                }, true, false);
                popupPage.BarBackgroundColor = Color.White;
                await PageService.GetPageServiceInstance.OnPushModalAsync(popupPage);
            };

            etyFrequentFlyerProgram.Focused += async (sender, e) => {
                etyFrequentFlyerProgram.Unfocus();
                var list = new List<PopupDataPickerModel>();
                // When the program list is null, focusing the entry only unfocuses it and no
                // picker opens.
                if (this.ViewModel.FrequentFlyerProgramList is object)
                {
                    list.AddRange(this.ViewModel.FrequentFlyerProgramList.Select((item) =>
                    {
                        return new PopupDataPickerModel
                        {
                            Id = item.Id,
                            Name = item.Name,
                            Value = item.Value,
                            NameEN = item.NameEN,
                            ThreeDigitCountryCode = item.MemberAirlines
                        };
                    }));
                    var popupPage = new PopupDataPickerPage(list, Shared.Resources.LoyaltyProgram, (selectedFFPLocalObj) => {
                        if (selectedFFPLocalObj is object)
                        {
                            if (selectedFFPLocalObj.Value?.ToUpper() != "DEFAULT")
                            {
                                this.ViewModel.FrequentFlyerProgram = selectedFFPLocalObj.Label;
                                this.ViewModel.FrequentFlyerProgramObj = new Shared.FrequentFlyerProgram
                                {
                                    Id = selectedFFPLocalObj.Id,
                                    Value = selectedFFPLocalObj.Value, 
                                    Name = selectedFFPLocalObj.Name, 
                                    NameEN = selectedFFPLocalObj.NameEN, 
                                    MemberAirlines = selectedFFPLocalObj.ThreeDigitCountryCode
                                };
                                // Choosing a program resets the status label and the tier level,
                                // so a tier picked for an earlier program does not carry over.
                                this.ViewModel.FFPStatusLabel = Shared.Resources.Select;
                                this.ViewModel.SelectedTierLevel = new StarAllianceTierLevels();
                            }
                            else
                            {
                                // Clearing sets the program text to null, not to an empty string
                                // as the airline path does. The status label and tier are left
                                // unchanged here.
                                this.ViewModel.FrequentFlyerProgram = null;
                                this.ViewModel.FrequentFlyerProgramObj = null;
                            }
                        }
                        else
                        {
                            this.ViewModel.FrequentFlyerProgram = null;
                            this.ViewModel.FrequentFlyerProgramObj = null;
                        }
                    }, true, true);
                    popupPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushModalAsync(popupPage);
                }
            };
        }
    }
}
