/*
 * Code-behind for a booking request form. It turns focus on several entries into picker popups or
 * action sheets and writes each choice into ViewModel. It highlights one label per option group.
 * It reads a passport PDF or image into Base64, and keeps a list of up to six multi-city
 * destinations that are added or edited through a NextRequestAward page. All state lives in
 * ViewModel: the constructor only wires handlers, and OnAppearing prepares the view model once.
 * New destinations take increasing Ids from ViewModel.FlightId, and EditSelectedFlight relies on
 * MultiCities being in that Id order to find its date bounds.
 */
using DallaVex.Shared;
using DallaVex.Shared.UI.Templates;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace DallaVex.Booking
{
    /// <summary>
    /// Page to enter request award for beneficiary module.
    /// </summary>
    public partial class RequestAwardForBeneficiary : RequestAwardForBeneficiaryPageXaml
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RequestAwardForBeneficiary"/> class.
        /// </summary>
        public RequestAwardForBeneficiary()
        {
            // Every handler is wired inside one try block. An exception part way through is logged
            // and stops the wiring, so handlers after the failing step are never attached.
            try
            {
                InitializeComponent();
                if (Device.RuntimePlatform == "iOS")
                {
                    IconImageSource = "book.png";
                }
                // Selecting a destination opens it for editing; the list is deselected
                // so the same destination can be chosen again.
                MultiCitiesListView.ItemSelected += (source, args) =>
                {

                    // Setting SelectedItem to null below raises ItemSelected again with a null
                    // item; this check stops that second event from opening another editor.
                    if (args.SelectedItem != null)
                    {
                        EditSelectedFlight(args.SelectedItem as Destination);
                        MultiCitiesListView.SelectedItem = null;
                    }
                };
                // Submit scrolls to the first invalid field: its section (the flight number's the
                // first, every other field's the second) is shown again, the message under the field.
                ViewModel.ScrollToProperty += property =>
                {
                    // Worked example: a property of nameof(FlightNumber) gives first section true
                    // and second false; any other name, such as RequestOffice, gives first false
                    // and second true. The third section is hidden in both cases.
                    ViewModel.BeneficiaryFirstPage = property == nameof(ViewModel.FlightNumber);
                    ViewModel.BeneficiarySecondPage = !ViewModel.BeneficiaryFirstPage;
                    ViewModel.BeneficiaryThreedPage = false;
                };

                // Exactly one of the two flags is set on these platforms; on any other platform
                // neither flag is set.
                if (Device.RuntimePlatform == "Android")
                {
                    ViewModel.IsPlatformAndroid = true;
                }
                else if (Device.RuntimePlatform == "iOS")
                {
                    ViewModel.IsPlatformiOS = true;
                }

                #region Airport Office

                xAirportOffice.Focused += async (sender, e) =>
                {
                    // Focus is dropped at once so the entry acts like a button: without this it
                    // would stay focused and a second tap would not raise Focused again.
                    xAirportOffice.Unfocus();

                    var AirportOfficeList = new List<PopupDataPickerModel>();
                    // Office items are copied into picker models with the same Id, Name and Value.
                    // When the office list is null or empty, the view model is prepared instead of
                    // filling the picker list.
                    if (ViewModel?.AwardAirportOfficeList?.Count > 0)
                    {
                        AirportOfficeList.AddRange(ViewModel.AwardAirportOfficeList.Select(item => new PopupDataPickerModel
                        {
                            Id = item.Id,
                            Name = item.Name,
                            Value = item.Value
                        }));
                    }
                    else
                    {
                        await ViewModel.PrepareRequestAwardViewModel();
                    }

                    var popup = new PopupDataPickerPage(AirportOfficeList, Shared.Resources.RequestAward, (SelectedItem) =>
                    {
                        // A null selection leaves both the displayed office text and the stored
                        // office object unchanged.
                        if (SelectedItem != null)
                        {
                            ViewModel.RequestOffice = SelectedItem.Name;
                            // The stored office object is rebuilt from the three picker fields, so
                            // it carries the same Id, Value and Name the user saw.
                            ViewModel.RequestAwardOfficeObj = new AwardAirportOffice
                            {
                                Id = SelectedItem.Id,
                                Value = SelectedItem.Value,
                                Name = SelectedItem.Name
                            };
                        }
                    }, false);
                    popup.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushModalAsync(popup);
                };

                #endregion

                #region Title

                xTitle.Focused += async (sender, e) =>
                {
                    xTitle.Unfocus();

                    var TitleList = new List<PopupDataPickerModel>();
                    if (ViewModel?.AmaduesTitleList?.Count > 0)
                    {
                        // Title items map ComboId to Id, and Combovalue to both Name and Value.
                        // The source ComboName is not carried into the picker.
                        TitleList.AddRange(ViewModel.AmaduesTitleList.Select(item => new PopupDataPickerModel
                        {
                            Id = item.ComboId,
                            Name = item.Combovalue,
                            Value = item.Combovalue
                        }));
                    }
                    else
                    {
                        await ViewModel.PrepareRequestAwardViewModel();
                    }

                    var popup = new PopupDataPickerPage(TitleList, Shared.Resources.Title_Star, (SelectedItem) =>
                    {
                        if (SelectedItem != null)
                        {
                            // Worked example: an item with ComboId 3 and Combovalue "A" comes back
                            // as Id 3, Name "A", Value "A". TitleObj then gets ComboId 3,
                            // ComboName "A" and Combovalue "A", so its ComboName holds the value
                            // text.
                            ViewModel.AwardRequestTitle = SelectedItem.Value;
                            TitleList titleList = new TitleList();
                            titleList.ComboId = SelectedItem.Id;
                            titleList.ComboName = SelectedItem.Name;
                            titleList.Combovalue = SelectedItem.Value;
                            ViewModel.TitleObj = titleList;
                        }
                    }, false);
                    popup.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushModalAsync(popup);
                };

                #endregion

                #region Phone Number Country Code

                xCountryCode.Focused += async (sender, e) =>
                {
                    xCountryCode.Unfocus();

                    var Countries = new List<PopupDataPickerModel>();
                    // Unlike the office and title pickers, this popup opens only when the code
                    // list has items. With an empty or null list only the preparation runs, and
                    // the user has to focus the entry again to pick a code.
                    if (ViewModel.CountryCodeList?.Count > 0)
                    {
                        Countries.AddRange(ViewModel.CountryCodeList.Select(item => new PopupDataPickerModel
                        {
                            Id = item.Id,
                            Name = item.Name,
                            Value = item.Value,
                            NameEN = item.NameEN
                        }));

                        var popup = new PopupDataPickerPage(Countries, Shared.Resources.PhoneCountryCode, (a) =>
                        {
                            // The displayed code is the stored value with a plus sign in front,
                            // for example a Value of 44 becomes "+44". The full country object is
                            // kept alongside it.
                            ViewModel.RequestAwardCountryCode = $"+{a.Value}";
                            ViewModel.CountryCodeObj = new CountryPhoneCode
                            {
                                Id = a.Id,
                                Value = a.Value,
                                Name = a.Name,
                                NameEN = a.NameEN
                            };
                        }, false);
                        popup.BarBackgroundColor = Color.White;
                        await PageService.GetPageServiceInstance.OnPushModalAsync(popup);
                    }
                    else
                    {
                        await ViewModel.PrepareRequestAwardViewModel();
                    }
                };

                #endregion

                #region Relation with Beneficiary


                xRelationship.Focused += async (sender, eventArgs) =>
                {
                    xRelationship.Unfocus();

                    // The relationship choices are fixed literals, not resource strings, and the
                    // picked text is stored exactly as shown.
                    var RelationShipList = new List<string>
                    {
                        "Parent",
                        "Child",
                        "Sibling",
                        "Friend",
                        "Relative",
                        "Spouse",
                        "Other"
                    };

                    var result = await PageService.GetPageServiceInstance.OnDisplayActionSheet(
                              Shared.Resources.Relationship,
                              Shared.Resources.Cancel,
                              null,
                              RelationShipList.ToArray());

                    // A null or empty result, or the Cancel text coming back from the sheet, keeps
                    // the previous relationship.
                    if (!string.IsNullOrEmpty(result) && result != Shared.Resources.Cancel)
                    {
                        ViewModel.AwardRequestRelationShip = result;
                    }
                };

                #endregion
            }
            catch (Exception ex)
            {
                // The log entry is tagged with the page type's full name followed by its short
                // name, not with the member that failed.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }

        }
        #region Events
        /// <summary>
        /// Handles the departure date click event.
        /// </summary>
        /// <param name="source">The object that triggered the event.</param>
        /// <param name="args">The event arguments.</param>
        /// <returns>Shows departure flight date.</returns>
        /// <example>Departure Flight Date event.</example>
        private async void DepartureDateButton_Clicked(object source, EventArgs args)
        {
            try
            {
                // iOS uses GetFlightDateFromiOS; every other platform takes the Android routine.
                if (Device.RuntimePlatform == "iOS")
                {
                    await ViewModel.GetFlightDateFromiOS();

                }
                else
                {
                    await ViewModel.GetFlightDateFromAndroid();

                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Handles the return date click event.
        /// </summary>
        /// <param name="source">The object that triggered the event.</param>
        /// <param name="args">The event arguments.</param>
        /// <returns>Shows return flight date.</returns>
        /// <example>Return Flight Date event.</example>
        private async void ReturnDateButton_Clicked(object source, EventArgs args)
        {
            try
            {
                // Same platform choice as DepartureDateButton_Clicked: iOS calls
                // GetFlightDateFromiOS, any other platform calls GetFlightDateFromAndroid.
                if (Device.RuntimePlatform == "iOS")
                {
                    await ViewModel.GetFlightDateFromiOS();
                }
                else
                {
                    await ViewModel.GetFlightDateFromAndroid();
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        /// <summary>
        /// Prepares the view model the first time the page appears and resets the inactive colors.
        /// </summary>
        /// <example>Page appearance logic.</example>
        protected async override void OnAppearing()
        {
            try
            {
                base.OnAppearing();
                // OnAppearing runs again each time a pushed page, such as NextRequestAward, is
                // popped. This guard makes the preparation, color reset and initialize command
                // below run only on the first appearance for this view model.
                if (ViewModel.IsViewModelInitialed)
                {
                    return;
                }
                await ViewModel.PrepareRequestAwardViewModel();
                // The flag is set only after preparation finishes. If PrepareRequestAwardViewModel
                // throws, the flag stays false and the next appearance tries again.
                ViewModel.IsViewModelInitialed = true;
                // The colors come from the page resources under the key "InactiveFontColor". A
                // missing key makes the cast or lookup throw, which is logged; the flag is already
                // true by then, so the remaining steps are not retried.
                ViewModel.ArrivalAirportNameColor = (Color)Resources["InactiveFontColor"];
                ViewModel.ArrivalAirportCodeColor = (Color)Resources["InactiveFontColor"];
                ViewModel.ReturnDateLongColor = (Color)Resources["InactiveFontColor"];
                ViewModel.ReturnMonthDayColor = (Color)Resources["InactiveFontColor"];
                ViewModel.DepartureDateLongColor = (Color)Resources["InactiveFontColor"];
                ViewModel.DepartureMonthDayColor = (Color)Resources["InactiveFontColor"];
                // The initialize command runs after the inactive colors are set, with a null
                // parameter.
                ViewModel.OnInitializeViewModel.Execute(null);
                var swapTap = new TapGestureRecognizer();
                swapTap.Tapped += async (source, eventArgs) =>
                {
                    if (ViewModel.DepartureAirport != null && ViewModel.ArrivalAirport != null)
                    {
                        var tempAirport = ViewModel.DepartureAirport;
                        ViewModel.DepartureAirport = ViewModel.ArrivalAirport;
                        ViewModel.ArrivalAirport = tempAirport;
                        ViewModel.DepartureAirportCode = ViewModel.DepartureAirport?.AirportCode;
                        ViewModel.DepartureAirportName = ViewModel.DepartureAirport?.AirportShortName;
                        ViewModel.DepartureAirportFullName = ViewModel.DepartureAirport?.AirportName;
                        ViewModel.ArrivalAirportCode = ViewModel.ArrivalAirport?.AirportCode;
                        ViewModel.ArrivalAirportName = ViewModel.ArrivalAirport?.AirportShortName;
                        ViewModel.ArrivalAirportFullName = ViewModel.ArrivalAirport?.AirportName;
                    }
                };

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Track user selecting one of the booking class options.
        /// </summary>
        /// <returns>Sets booking class booleans plus highlights user selection.</returns>
        /// <example>Tracks booking class.</example>
        public async void ToggledAwardTicketButtonClicked(object source, EventArgs args)
        {
            // The two award buttons form one choice. The chosen button gets its border color as
            // background, "#FFFFFF" text, size 12 and the RobotoBold family. The other button gets
            // border-colored text on a "#FFFFFF" background at size 10 with no font attributes.
            btnAwardTicket.BorderColor = Color.FromHex("#60AC5D");
            btnAwardTicket.TextColor = Color.FromHex("#FFFFFF");
            btnAwardTicket.BackgroundColor = Color.FromHex("#60AC5D");
            btnAwardTicket.FontSize = 12;
            btnAwardTicket.FontFamily = "RobotoBold";
            // Choosing an award ticket sets the booking class to Economy. AwardTicketORUpdate and
            // AwardTicket become true and IsUpgradeMiles false, the reverse of the upgrade
            // handler.
            ViewModel.Bookingclass = BookingClass.Economy;

            btnUpgradeAward.FontSize = 10;
            btnUpgradeAward.FontAttributes = FontAttributes.None;
            btnUpgradeAward.BorderColor = Color.FromHex("#60AC5D");
            btnUpgradeAward.TextColor = Color.FromHex("#60AC5D");
            btnUpgradeAward.BackgroundColor = Color.FromHex("#FFFFFF");
            ViewModel.AwardTicketORUpdate = true;
            ViewModel.IsUpgradeMiles = false;
            ViewModel.AwardTicket = true;
        }

        /// <summary>
        /// Mirror of ToggledAwardTicketButtonClicked with the two buttons' styles swapped. It also
        /// fixes the booking class and trip type.
        /// </summary>
        public async void ToggledUpgradeAwardButtonClicked(object source, EventArgs args)
        {
            btnUpgradeAward.BorderColor = Color.FromHex("#60AC5D");
            btnUpgradeAward.TextColor = Color.FromHex("#FFFFFF");
            btnUpgradeAward.BackgroundColor = Color.FromHex("#60AC5D");
            btnUpgradeAward.FontSize = 12;
            btnUpgradeAward.FontFamily = "RobotoBold";
            btnAwardTicket.FontSize = 10;
            btnAwardTicket.FontAttributes = FontAttributes.None;
            btnAwardTicket.BorderColor = Color.FromHex("#60AC5D");
            btnAwardTicket.TextColor = Color.FromHex("#60AC5D");
            btnAwardTicket.BackgroundColor = Color.FromHex("#FFFFFF");
            ViewModel.AwardTicketORUpdate = false;
            ViewModel.IsUpgradeMiles = true;
            // An upgrade sets the class to CloudeNine, overriding any class chosen with the
            // service-class labels. Those labels keep their current highlighting; only
            // lblCloudNine is restyled.
            ViewModel.Bookingclass = BookingClass.CloudeNine;
            ViewModel.AwardTicket = false;
            lblCloudNine.TextColor = Color.FromHex("#212121");
            lblCloudNine.FontSize = 18;
            // Sets the same trip flags as OneWay_Tapped, so an upgrade always runs as one-way with
            // multi-city and round trip off. The trip labels are not restyled here.
            ViewModel.TripType = TripType.OneWay;
            ViewModel.MultiCityEnabled = false;
            ViewModel.IsRoundTrip = false;
            ViewModel.AddNewFlightInfo = false;
        }
        /// <summary>
        /// Track user selecting one of the Service class options.
        /// </summary>
        /// <returns>Sets Service class booleans plus highlights user selection.</returns>
        /// <remarks>also highlights unselected options with gray.</remarks>
        /// <example>Tracks booking class.</example>
        private void Economy_Tapped(object sender, EventArgs args)
        {
            // The three service-class labels act as one choice group. The tapped label gets
            // "#212121" at size 18, the other two get "#60000000" at size 16, and the matching
            // BookingClass is stored. The booking class is the only state changed.
            lblEconomy.TextColor = Color.FromHex("#212121");
            lblBoth.TextColor = Color.FromHex("#60000000");
            lblBusiness.TextColor = Color.FromHex("#60000000");
            lblEconomy.FontSize = 18;
            lblBoth.FontSize = 16;
            lblBusiness.FontSize = 16;
            ViewModel.Bookingclass = BookingClass.Economy;
        }

        /// <summary>
        /// Track user selecting one of the Service class options.
        /// </summary>
        /// <returns>Sets Service class booleans plus highlights user selection.</returns>
        /// <remarks>also highlights unselected options with gray.</remarks>
        /// <example>Tracks booking class.</example>
        private void Business_Tapped(object sender, EventArgs args)
        {
            lblBusiness.TextColor = Color.FromHex("#212121");
            lblBoth.TextColor = Color.FromHex("#60000000");
            lblEconomy.TextColor = Color.FromHex("#60000000");
            lblEconomy.FontSize = 16;
            lblBoth.FontSize = 16;
            lblBusiness.FontSize = 18;
            ViewModel.Bookingclass = BookingClass.Business;
        }

        /// <summary>
        /// Track user selecting one of the Service class options.
        /// </summary>
        /// <returns>Sets Service class booleans plus highlights user selection.</returns>
        /// <remarks>also highlights unselected options with gray.</remarks>
        /// <example>Tracks booking class.</example>
        private void First_Tapped(object sender, EventArgs args)
        {
            // First class is shown on the label named lblBoth, so First_Tapped highlights lblBoth
            // and dims the Economy and Business labels.
            lblBoth.TextColor = Color.FromHex("#212121");
            lblBusiness.TextColor = Color.FromHex("#60000000");
            lblEconomy.TextColor = Color.FromHex("#60000000");
            lblEconomy.FontSize = 16;
            lblBoth.FontSize = 18;
            lblBusiness.FontSize = 16;
            ViewModel.Bookingclass = BookingClass.First;
        }

        /// <summary>
        /// Track user selecting one of the Passenger options.
        /// </summary>
        /// <returns>Sets Passenger booleans plus highlights user selection.</returns>
        /// <remarks>also highlights unselected options with gray.</remarks>
        /// <example>Tracks Passenger.</example>
        private void Adult_Tapped(object sender, EventArgs args)
        {
            // The passenger labels follow the same highlight pattern as the service-class labels.
            // Only PassengersTypes changes, to Adult here.
            lblAdult.TextColor = Color.FromHex("#212121");
            lblInfant.TextColor = Color.FromHex("#60000000");
            lblChild.TextColor = Color.FromHex("#60000000");
            lblAdult.FontSize = 18;
            lblChild.FontSize = 16;
            lblInfant.FontSize = 16;
            ViewModel.PassengersTypes = PassengerType.Adult;
        }

        /// <summary>
        /// Track user selecting one of the Passenger options.
        /// </summary>
        /// <returns>Sets Passenger booleans plus highlights user selection.</returns>
        /// <remarks>also highlights unselected options with gray.</remarks>
        /// <example>Tracks Passenger.</example>
        private void Infant_Tapped(object sender, EventArgs args)
        {
            // Same pattern with Infant highlighted; PassengersTypes becomes Infant.
            lblInfant.TextColor = Color.FromHex("#212121");
            lblChild.TextColor = Color.FromHex("#60000000");
            lblAdult.TextColor = Color.FromHex("#60000000");
            lblAdult.FontSize = 16;
            lblChild.FontSize = 16;
            lblInfant.FontSize = 18;
            ViewModel.PassengersTypes = PassengerType.Infant;
        }

        /// <summary>
        /// Track user selecting one of the Passenger options.
        /// </summary>
        /// <returns>Sets Passenger booleans plus highlights user selection.</returns>
        /// <remarks>also highlights unselected options with gray.</remarks>
        /// <example>Tracks Passenger.</example>
        private void Child_Tapped(object sender, EventArgs args)
        {
            // Same pattern with Child highlighted; PassengersTypes becomes Child.
            lblChild.TextColor = Color.FromHex("#212121");
            lblInfant.TextColor = Color.FromHex("#60000000");
            lblAdult.TextColor = Color.FromHex("#60000000");
            lblAdult.FontSize = 16;
            lblChild.FontSize = 18;
            lblInfant.FontSize = 16;
            ViewModel.PassengersTypes = PassengerType.Child;
        }
        /// <summary>
        /// Track user selecting one of the Service trip options.
        /// </summary>
        /// <returns>Sets Service class booleans plus highlights user selection.</returns>
        /// <remarks>also highlights unselected options with gray.</remarks>
        /// <example>Tracks booking class.</example>
        private void OneWay_Tapped(object sender, EventArgs args)
        {
            lblOneWay.TextColor = Color.FromHex("#212121");
            lblMulticity.TextColor = Color.FromHex("#60000000");
            lblRoundTrip.TextColor = Color.FromHex("#60000000");
            lblOneWay.FontSize = 18;
            lblRoundTrip.FontSize = 16;
            lblMulticity.FontSize = 16;
            // One-way clears the multi-city and round-trip flags and hides the destination list.
            // MultiCities itself is left untouched, so switching back to multi-city shows the
            // earlier entries again.
            ViewModel.TripType = TripType.OneWay;
            ViewModel.MultiCityEnabled = false;
            ViewModel.IsRoundTrip = false;
            ViewModel.AddNewFlightInfo = false;
        }

        /// <summary>
        /// Track user selecting one of the Service trip options.
        /// </summary>
        /// <returns>Sets Service class booleans plus highlights user selection.</returns>
        /// <remarks>also highlights unselected options with gray.</remarks>
        /// <example>Tracks booking class.</example>
        private void RoundTrip_Tapped(object sender, EventArgs args)
        {
            ViewModel.IsRoundTrip = true;
            lblRoundTrip.TextColor = Color.FromHex("#212121");
            lblMulticity.TextColor = Color.FromHex("#60000000");
            lblOneWay.TextColor = Color.FromHex("#60000000");
            lblOneWay.FontSize = 16;
            lblMulticity.FontSize = 16;
            lblRoundTrip.FontSize = 18;
            // Round trip turns off multi-city and the destination list; IsRoundTrip is already set
            // at the top of the handler.
            ViewModel.TripType = TripType.RoundTrip;
            ViewModel.MultiCityEnabled = false;
            ViewModel.AddNewFlightInfo = false;
        }

        /// <summary>
        /// Track user selecting one of the Service trip options.
        /// </summary>
        /// <returns>Sets Service class booleans plus highlights user selection.</returns>
        /// <remarks>also highlights unselected options with gray.</remarks>
        /// <example>Tracks booking class.</example>
        private void Multicity_Tapped(object sender, EventArgs args)
        {
            lblMulticity.TextColor = Color.FromHex("#212121");
            lblRoundTrip.TextColor = Color.FromHex("#60000000");
            lblOneWay.TextColor = Color.FromHex("#60000000");
            lblOneWay.FontSize = 16;
            lblMulticity.FontSize = 18;
            lblRoundTrip.FontSize = 16;
            ViewModel.TripType = TripType.Multicity;
            ViewModel.MultiCityEnabled = true;
            ViewModel.IsRoundTrip = false;

            // The destination list is shown only if destinations already exist. For example, two
            // entries kept from an earlier multi-city choice give true, and none gives false.
            if (ViewModel.MultiCities.Count > 0)
            {
                ViewModel.AddNewFlightInfo = true;
            }
            else
            {
                ViewModel.AddNewFlightInfo = false;
            }
        }
        #endregion
        #region eventHandler
        /// <summary>
        /// Event Handler for Upload File.
        /// </summary>
        /// <param name="sender">Refers to the object that raised the event.</param>
        /// <param name="e">An object that contains state information for the event.</param>
        /// <remarks>
        /// Picking Passport file(PNG, JPG, PDF and JPEG) from devices and converting to Base64.
        /// </remarks>
        /// <example>
        /// ChooseFile_Tapped(SENDER, EVENTARGS)
        /// </example>
        private async void ChooseFile_Tapped(object sender, EventArgs e)
        {
            try
            {
                // The three options are resource strings, and the sheet's answer is matched back
                // against the same strings, ignoring case.
                var FileOptionList = new List<string>
                {
                    Shared.Resources.PDF,
                    Shared.Resources.FromGallery,
                    Shared.Resources.NewImage
                };

                var result = await PageService.GetPageServiceInstance.OnDisplayActionSheet(
                          Shared.Resources.SelectPassportFormat,
                          Shared.Resources.Cancel,
                         null,
                          FileOptionList.ToArray());

                // A null or empty answer shows FileNotSelected. An answer equal to the Cancel text
                // matches none of the three options and ends in the final else branch.
                if (!string.IsNullOrEmpty(result))
                {
                    if (result.Equals(Shared.Resources.PDF, StringComparison.OrdinalIgnoreCase))
                    {
                        // The picker is limited to PDF files and returns null when nothing is
                        // picked, which leads to the NoFileChoosen message.
                        var Result = await FilePicker.PickAsync(new PickOptions
                        {
                            FileTypes = FilePickerFileType.Pdf,
                            PickerTitle = Shared.Resources.ChooseFile
                        });

                        if (Result != null)
                        {
                            // The extension is checked again on the picked path, ignoring case:
                            // "scan.PDF" passes as ".PDF". A path without an extension gives an
                            // empty string and shows FileMustBePDFFormat.
                            var Ext = Path.GetExtension(Result.FullPath);
                            if (Ext != null && Ext.Equals(".pdf", StringComparison.OrdinalIgnoreCase))
                            {
                                // The whole file is read into memory and encoded. Base64 text is
                                // about four thirds of the file size, so a 300 KB PDF becomes
                                // about 400 KB of text.
                                string base64 = Convert.ToBase64String(File.ReadAllBytes(Result.FullPath));
                                if (base64 != null)
                                {
                                    // ChoosenFileName holds the Base64 file content, not a name;
                                    // the label shows the picked file's real name.
                                    ViewModel.ChoosenFileName = base64;
                                    // Only this PDF branch sets FileExtention. The two image
                                    // branches set IsPDF false and leave FileExtention at whatever
                                    // it held before.
                                    ViewModel.FileExtention = PassportExtension.PDF;
                                    ViewModel.IsPDF = true;
                                    _ = lblFileName.Text = Result.FileName;
                                }
                            }
                            else
                            {
                                AppUserFreindlyMessage.StatusNotOkMessage(Shared.Resources.FileMustBePDFFormat);
                            }
                        }
                        else
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Shared.Resources.NoFileChoosen);
                        }
                    }
                    else if (result.Equals(Shared.Resources.FromGallery, StringComparison.OrdinalIgnoreCase))
                    {
                        // The gallery helper returns an object whose image byte array is null when
                        // no image is obtained; that shows the extension message and stops the
                        // handler.
                        var imageData = await new SharedCode().imageUpload();
                        byte[] signByte1 = imageData.image;
                        if (signByte1 == null || signByte1.ToString() == null)
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Shared.Resources.NoFileWithExtentionJPGPNGPDFAndJPEG);
                            return;
                        }
                        var base64 = Convert.ToBase64String(signByte1);
                        if (base64 != null)
                        {
                            // For images the label shows a fixed ImageSelected text instead of a
                            // file name.
                            lblFileName.Text = Shared.Resources.ImageSelected;
                            ViewModel.ChoosenFileName = base64;
                            ViewModel.IsPDF = false;
                        }
                        else
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Shared.Resources.SelectedPassportImageIsNull);
                        }
                    }
                    else if (result.Equals(Shared.Resources.NewImage, StringComparison.OrdinalIgnoreCase))
                    {
                        // The camera path works like the gallery path, but shows
                        // SelectedPassportImageIsNull when no bytes come back.
                        var imageData = await new SharedCode().captureImage();
                        byte[] signByte = imageData.image;
                        if (signByte != null)
                        {
                            var base64 = Convert.ToBase64String(signByte);
                            lblFileName.Text = Shared.Resources.ImageSelected;
                            ViewModel.ChoosenFileName = base64;
                            ViewModel.IsPDF = false;
                        }
                        else
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Shared.Resources.SelectedPassportImageIsNull);
                        }
                    }
                    else
                    {
                        // Reached by any answer that matches none of the three options, including
                        // the Cancel text.
                        AppUserFreindlyMessage.StatusNotOkMessage(Shared.Resources.NoFileWithExtentionJPGPNGPDFAndJPEG);
                    }
                }
                else
                {
                    AppUserFreindlyMessage.StatusNotOkMessage(Shared.Resources.FileNotSelected);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        #endregion
        protected override void Initialize()
        {
            base.Initialize();
        }

        #region MultiCity
        private async void AddAnotherFlightButton_Clicked(object sender, EventArgs e)
        {
            // Returns at once while the page reports busy. Otherwise the view model is marked busy
            // through a disposable Busy scope. That scope closes as soon as the next page has been
            // pushed, not when its callback runs later.
            if (IsBusy)
            {
                return;
            }

            using (new BaseViewModel.Busy(ViewModel))
            {
                // The limit is six destinations. At six, no page opens, CanAddDestination is set
                // false and a toast is shown; the count only grows through the add below.
                if (ViewModel.MultiCities.Count == 6)
                {
                    ViewModel.CanAddDestination = false;
                    Shared.Resources.YouCanNotAddMoreThan6Destinations.ToToast(ToastNotificationType.Success);
                }
                else
                {
                    // The new page gets the current minimum departure date and flight number. Its
                    // callback receives the chosen flight and whether two pages must be popped to
                    // return here; a null flight leaves everything unchanged.
                    var page = new NextRequestAward(async (selectedFlight, hasTwoPage) => {
                        if (selectedFlight != null)
                        {
                            // MultiCities is rebuilt as a new collection holding the same items in
                            // the same order, so after this block the property refers to a new
                            // instance.
                            var b = new ObservableCollection<Destination>();
                            if (ViewModel.MultiCities.Count >= 0)
                            {
                                foreach (var item in ViewModel.MultiCities)
                                {
                                    b.Add(item);
                                }
                                ViewModel.MultiCities = new ObservableCollection<Destination>();

                                foreach (var item in b)
                                {
                                    ViewModel.MultiCities.Add(item);
                                }

                            }

                            // FlightId++ gives the new entry the current counter value and then
                            // advances it: a counter of 3 yields Id 3 and leaves 4. The counter
                            // advances even when the duplicate check below rejects the entry.
                            var newDestination = new Destination()
                            {
                                Id = ViewModel.FlightId++,
                                Departure = $"{selectedFlight.DepartureAirport?.AirportShortName} ({selectedFlight?.DepartureAirport?.AirportCode})",
                                Arrival = $"{selectedFlight.ArrivalAirport?.AirportShortName} ({selectedFlight?.ArrivalAirport?.AirportCode})",
                                DepartureDate = selectedFlight.DepartureDateTime.ToString("ddd, dd MMM yyyy", Shared.Resources.Culture),
                                ArrivalAirport = selectedFlight.ArrivalAirport,
                                DepartureAirport = selectedFlight.DepartureAirport,
                                DepartureDateTime = selectedFlight.DepartureDateTime,
                                FlightNumber = selectedFlight.FlightNumber,
                            };
                            // A duplicate is an entry with the same arrival code, departure code
                            // and formatted departure day; time of day is ignored. On a duplicate
                            // the callback returns here, skipping the view model update, caching
                            // and the page pops below.
                            if (ViewModel.MultiCities.Where(item => item.ArrivalAirport.AirportCode == newDestination.ArrivalAirport.AirportCode &&
                                                                    item.DepartureAirport.AirportCode == newDestination.DepartureAirport.AirportCode &&
                                                                    item.DepartureDate == newDestination.DepartureDate)?.FirstOrDefault() == null)
                            {
                                ViewModel.MultiCities.Add(newDestination);
                            }
                            else
                            {
                                return;
                            }
                            // The newest leg becomes the view model's current departure, arrival
                            // and date before the booking info is cached.
                            ViewModel.DepartureAirport = selectedFlight.DepartureAirport;
                            ViewModel.ArrivalAirport = selectedFlight.ArrivalAirport;
                            ViewModel.DepartureDate = selectedFlight.DepartureDateTime;

                            ViewModel.CacheBasicBookingInfo();
                            if (ViewModel.MultiCities.Count > 0)
                            {
                                ViewModel.AddNewFlightInfo = true;
                                // The list area gets 90 units per destination, so three entries
                                // give a height of 270. MulticityStackMinusTapped subtracts the
                                // same 90 per removed entry.
                                _ = AddFlightStackLayout.HeightRequest = (90 * ViewModel.MultiCities.Count);
                                ViewModel.CanContinue = true;
                                foreach (var des in ViewModel.MultiCities)
                                {
                                    // After an add, every listed destination is marked removable,
                                    // not only the new one.
                                    des.CanRemove = true;
                                }
                            }
                            // The new leg's date becomes the lower bound passed to the next
                            // NextRequestAward page, so later legs cannot be dated before it.
                            ViewModel.MinimumDepartureDate = selectedFlight.DepartureDateTime;
                            await PageService.GetPageServiceInstance.OnPopAsync();
                            // When the flight was chosen across two pages, a second pop returns to
                            // this page.
                            if (hasTwoPage)
                            {
                                await PageService.GetPageServiceInstance.OnPopAsync();
                            }
                        }
                    },
                        ViewModel.MinimumDepartureDate,
                        ViewModel.FlightNumber)
                    { BarBackgroundColor = Color.White };
                    await PageService.GetPageServiceInstance.OnPushAsync(page);
                }

            }
        }
        #endregion
        #region MultiCity
        public void MulticityStackMinusTapped(int count)
        {
            // Mirror of the 90-per-entry height used when adding: a height of 270 with a count of
            // 1 becomes 180. Layout is then forced on the stack and on the page.
            AddFlightStackLayout.HeightRequest -= 90 * count;
            AddFlightStackLayout.ForceLayout();
            ForceLayout();
        }
        #endregion
        #region MultiCity
        private async void EditSelectedFlight(Destination selectedItem)
        {
            if (IsBusy)
            {
                return;
            }
            // The bounds for the edited leg come from its neighbours. The loop walks MultiCities
            // in list order: each entry with a smaller Id overwrites MinimumDate, and the first
            // with a larger Id sets MaximumDate and stops. Example: Ids 0, 1, 2 dated D0, D1, D2;
            // editing Id 1 gives a minimum of D0 and a maximum of D2. With no earlier leg the
            // minimum is now; with no later leg the maximum stays DateTime.MinValue.
            var MinimumDate = DateTime.Now;
            var MaximumDate = DateTime.MinValue;
            int index = 0;
            if (ViewModel.MultiCities.Count >= 1)
            {
                // index becomes 1 whenever the list has at least one entry. The check further down
                // therefore holds only when the list has exactly one destination.
                index++;
                foreach (var item in ViewModel.MultiCities)
                {
                    if (item.Id < selectedItem.Id)
                    {
                        MinimumDate = item.DepartureDateTime;
                        continue;
                    }
                    else if (item.Id > selectedItem.Id)
                    {
                        MaximumDate = item.DepartureDateTime;
                        break;
                    }
                }
            }

            using (new BaseViewModel.Busy(ViewModel))
            {
                // The editor is opened with the computed bounds and the leg's current airport
                // names, date and flight number. Its callback pops the editor first and then
                // updates the matching entry in place.
                var page = new NextRequestAward(async (selectedFlight, hasTwoPage) => {
                    if (selectedFlight != null)
                    {
                        await PageService.GetPageServiceInstance.OnPopAsync();
                        foreach (var item in ViewModel.MultiCities)
                        {
                            if (item.Id == selectedItem.Id)
                            {
                                // Each field is replaced only when the editor returned a value. A
                                // null airport or flight number, or a DateTime.MinValue date,
                                // keeps the old value.
                                if (selectedFlight.ArrivalAirport != null)
                                {
                                    item.ArrivalAirport = selectedFlight.ArrivalAirport;
                                    // Display text is rebuilt in the same "short name (code)" form
                                    // as the add path, so the two paths produce text in the same
                                    // form.
                                    item.Arrival = $"{selectedFlight.ArrivalAirport?.AirportShortName} ({selectedFlight?.ArrivalAirport?.AirportCode})";
                                }
                                if (selectedFlight.DepartureAirport != null)
                                {
                                    item.DepartureAirport = selectedFlight.DepartureAirport;
                                    item.Departure = $"{selectedFlight.DepartureAirport?.AirportShortName} ({selectedFlight?.DepartureAirport?.AirportCode})";
                                }
                                if (selectedFlight.FlightNumber != null)
                                {
                                    item.FlightNumber = selectedFlight.FlightNumber;
                                }
                                if (selectedFlight.DepartureDateTime != DateTime.MinValue)
                                {
                                    // The date text uses the same "ddd, dd MMM yyyy" format and
                                    // resource culture as the add path, which keeps the duplicate
                                    // check comparing like with like.
                                    item.DepartureDate = selectedFlight.DepartureDateTime.ToString("ddd, dd MMM yyyy", Shared.Resources.Culture);
                                    item.DepartureDateTime = selectedFlight.DepartureDateTime;
                                    // Only a lone destination moves the minimum departure date
                                    // used for the next added leg; with two or more, editing
                                    // leaves that bound as it was.
                                    if (ViewModel.MultiCities.Count == index && ViewModel.MultiCities.Count == 1)
                                    {
                                        ViewModel.MinimumDepartureDate = selectedFlight.DepartureDateTime;
                                    }
                                }
                            }
                        }
                    }


                },
                       MinimumDate,
                       MaximumDate,
                       selectedItem.DepartureAirport.AirportName,
                       selectedItem.ArrivalAirport.AirportName,
                       selectedItem.DepartureDateTime,
                       selectedItem.FlightNumber)
                { BarBackgroundColor = Color.White };
                await PageService.GetPageServiceInstance.OnPushAsync(page);
            }
        }
        #endregion
    }
}
