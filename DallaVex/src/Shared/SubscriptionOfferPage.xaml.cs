/*
 * Code-behind for a subscription offer form whose view model type comes from
 * SubscriptionOfferPageXaml. The constructor builds the UI, starts loading titles and wires the
 * title and preferred-airport entries. Each entry drops focus at once, so it acts as a button that
 * opens a modal chooser. The chosen value is then written back into the view model. Exceptions in
 * the constructor and the handlers are logged with Utility.ErrorLog and not rethrown.
 */
using DallaVex.Shared.UI.Templates;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    public partial class SubscriptionOfferPage : SubscriptionOfferPageXaml
    {
        public SubscriptionOfferPage()
        {
            try
            {
                InitializeComponent();

                // Starts the title load without awaiting it, so construction goes on while the
                // titles are fetched.
                ViewModel.GetSubscriptionTitle_Clicked();

                entTitle.Focused += async (sender, e) =>
                {
                    // Dropping focus at once stops text editing and keeps the keyboard away; the
                    // picker replaces typing.
                    entTitle.Unfocus();
                    var PopupDataPickerModelList = new System.Collections.Generic.List<PopupDataPickerModel>();
                    // The condition is true when ViewModel or TitleList is null or the list is
                    // empty.
                    if (!(ViewModel?.TitleList?.Count > 0))
                    {
                        // When no titles are loaded yet they are fetched here and then added to
                        // the list the picker opens with.
                        await ViewModel.GetSubscriptionTitle_Clicked();
                    }
                    if (ViewModel?.TitleList?.Count > 0)
                    {
                        // Copies Id, Name and Value of each title into picker models.
                        PopupDataPickerModelList.AddRange(ViewModel.TitleList.Select(item => new PopupDataPickerModel() { Id = item.Id, Name = item.Name, Value = item.Value }));
                    }

                    var popupDataPickerPage = new PopupDataPickerPage(PopupDataPickerModelList, DallaVex.Shared.Resources.Title_Star, (SelectedItem) =>
                    {
                        // A null selection leaves every title field unchanged. Otherwise the value
                        // is stored both as text and as a new Title object.
                        if (SelectedItem != null)
                        {
                            ViewModel.SubscriptionOfferTitle = SelectedItem.Value;
                            ViewModel.TitleObj = new Booking.Title { Id = SelectedItem.Id, Name = SelectedItem.Name, Value = SelectedItem.Value };
                            ViewModel.Title = SelectedItem.Value;
                        }
                    });

                    popupDataPickerPage.BarBackgroundColor = Color.White;
                    // The picker opens even when no titles could be loaded, in which case it shows
                    // an empty list.
                    await PageService.GetPageServiceInstance.OnPushModalAsync(popupDataPickerPage);
                };
                etyPreferdAirport.Focused += EtyPreferdAirport_Focused;
            }
            catch (Exception ex)
            {
                // A failure here is only logged, so any handler not yet attached stays unattached.
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        async void EtyPreferdAirport_Focused(object sender, FocusEventArgs e)
        {
            try
            {
                etyPreferdAirport.Unfocus();
                // The airport page opens only when airports are already loaded; otherwise the tap
                // just removes focus.
                if (ViewModel.AirportList != null && ViewModel.AirportList.Count > 0)
                {
                    var AZAirportObj = new Shared.Interfaces.AZAirport();
                    // The current departure airport is passed as the previous choice.
                    AZAirportObj.PrevDepartureAirport = ViewModel.DepartureAirport;
                    var AZAirportPageConst = new AZAirportPage((Shared.Interfaces.IAZDepartureAirport)AZAirportObj, async (Airport selectedAirport) =>
                    {
                        // Saves the chosen airport and its short name, then closes the modal
                        // airport page.
                        ViewModel.DepartureAirport = selectedAirport;
                        ViewModel.PreferdAirport = selectedAirport.AirportShortName;
                        await PageService.GetPageServiceInstance.OnPopModalAsync();
                    },
                    "Departure" == "Arrival" ? ViewModel.DepartureAirport?.AirportCode : "", "Departure" == "Arrival" ? ViewModel.DepartureAirport?.AirportName : "");

                    await PageService.GetPageServiceInstance.OnPushModalAsync(AZAirportPageConst);
                }

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        async void PrivacyPolicyTapped(object sender, EventArgs e)
        {
            try
            {
                // Opens the privacy policy in a web view page; a failure is only logged.
                await PageService.GetPageServiceInstance.OnPushAsync(new SubscriptionToOffersWebViewPage("https://www.carrier-site.example/aa/privacy-policy"));
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }
    }
}
