/*
 * Shows a contact page whose view model supplies country codes and contact data. The constructor
 * makes the country-code entry open a picker popup built from the view model's country list; a
 * pick stores the country on the view model and reloads contacts. The call-center button handler
 * needs a connection, looks up the call-center link in the cached links or else fetches and caches
 * them from the service, then opens the link or reports an error.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared;
using DallaVex.UI.Page;
using DallaVex.Models;
using Fusillade;
using Plugin.Connectivity;

namespace DallaVex
{
    public partial class ContactUsPage : ContactUsPageXaml
    {
        public ContactUsPage()
        {
            try
            {
                InitializeComponent();
                // Loads the view model data once at construction, so the country list is usually
                // ready before the entry is first focused.
                ViewModel.PrepareViewModelData();

                using (new HUD())
                {
                    // The entry acts as a button: focusing it opens the picker instead of
                    // accepting typed text.
                    etyCountryCode.Focused += async (sender, e) =>
                    {
                        try
                        {
                            var countryList = new List<PopupDataPickerModel>();
                            // Dropping focus right away lets a later tap raise Focused again and
                            // reopen the picker.
                            etyCountryCode.Unfocus();

                            // Retries loading when the list is missing or empty; if it is still
                            // empty afterwards, no popup opens.
                            if (ViewModel?.CountryCodeList == null || ViewModel?.CountryCodeList?.Count == 0)
                            {
                                ViewModel.PrepareViewModelData();
                            }

                            if (ViewModel?.CountryCodeList?.Count > 0)
                            {
                                foreach (var data in ViewModel.CountryCodeList)
                                {
                                    // Copies each country into the picker's own model type; the
                                    // popup returns that type, which is mapped back to a Country
                                    // on selection.
                                    countryList.Add(new PopupDataPickerModel
                                    {
                                        Id = data.Id,
                                        Name = data.Name,
                                        Value = data.Value,
                                        NameEN = data.NameEN
                                    });

                                }
                                var popup = new PopupDataPickerPage(countryList, Shared.Resources.CountryCode, (PopupDataPickerModel popupDataPicker) =>
                                {

                                    // The selection callback sets both the full country object and
                                    // its display name, then reloads contacts for that country.
                                    ViewModel.CountryCodeObj = new Country() { Id = popupDataPicker.Id, Name = popupDataPicker.Name, Value = popupDataPicker.Value, NameEN = popupDataPicker.NameEN };
                                    ViewModel.CountryCode = popupDataPicker.Name;
                                    ViewModel.GetContactList();

                                }, false, false)
                                {
                                    BarBackgroundColor = Color.White,
                                };

                                await PageService.GetPageServiceInstance.OnPushModalAsync(popup);

                            }
                        }
                        catch (Exception ex)
                        {
                            Utility.ErrorLog(ex);

                        }
                    };
                }
            }
            catch (Exception ex)
            {
                // Any failure while wiring the page is only logged, so the page still opens.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        async void GlobalCallCenter_Cliked(object sender, System.EventArgs e)
        {
            // Stops early when offline, showing the network message before any cache or service
            // call.
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }

            try
            {
                var GlobalCallCenterLink = string.Empty;
                IContactUsService contactUsService = new ContactUsService(new ApiContactUsService(Keys.MicroServiceUrl));
                CacheImportantLiks catchImportantLink = new CacheImportantLiks();
                using (new HUD())
                {
                    // Cached links win over the service: when the cache holds any links, the
                    // service is not called, even if the cache has no call-center entry.
                    var catchedImportantLinksList = await catchImportantLink.GetCatchedImportantLinksAsync();
                    if (catchedImportantLinksList != null && catchedImportantLinksList?.Count > 0)
                    {
                        foreach (LinksRes link in catchedImportantLinksList)
                        {
                            // A link counts as the call center if either description spelling
                            // matches or its LinkId is "GCC"; the first match is used.
                            if (link.Description == "EthiopianGlobalCallCenter" || link.Description == "Ethiopian Global CallCenter" || link.LinkId == "GCC")
                            {
                                GlobalCallCenterLink = link.URL;
                                break;
                            }
                        }
                    }
                    else
                    {
                        LinksResponse importantLinksResponse = await contactUsService.GetImportantLinks(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                        // The service reports status as a string, so it is compared with the name
                        // of OperationStatus.OK.
                        if (importantLinksResponse?.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.OK))
                        {
                            if (importantLinksResponse?.LinksRes.Count > 0)
                            {
                                //Catch data for offline use
                                await catchImportantLink.CacheImportantLinksAsync(importantLinksResponse.LinksRes);
                                foreach (LinksRes link in importantLinksResponse?.LinksRes)
                                {
                                    if (link.Description == "EthiopianGlobalCallCenter" || link.Description == "Ethiopian Global CallCenter" || link.LinkId == "GCC")
                                    {
                                        GlobalCallCenterLink = link.URL;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                }

                // An empty link, whether from no match, a failed request or an empty list, leads
                // to the error dialog.
                if (!string.IsNullOrEmpty(GlobalCallCenterLink))
                {
                    // On Android the link opens in an in-app page; on other platforms it goes to
                    // the system URI handler.
                    if (Device.RuntimePlatform == "Android")
                    {
                        await PageService.GetPageServiceInstance.OnPushAsync(new GlobalCallCenterPage(GlobalCallCenterLink));
                    }
                    else
                    {
                        // A link that cannot be parsed as a URI is silently ignored.
                        if (Uri.TryCreate(GlobalCallCenterLink, UriKind.RelativeOrAbsolute, out Uri link))
                        {
                            Device.OpenUri(link);
                        }
                    }
                }
                else
                {
                    await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Shared.Resources.Error, Shared.Resources.ErrorHasOccuredPleaseTryAgain, Shared.Resources.Ok.ToUpper());
                }

            }
            catch (Exception ex)
            {
                // Errors are logged with the page type's full name and no message is shown to the
                // user.
                Utility.ErrorLog(ex, this.GetType().FullName);

            }
        }
    }

    /// <summary>
    /// Non-generic subclass that fixes the view model type of the generic base page.
    /// </summary>
    public class ContactUsPageXaml : BaseContentPage<ContactUsViewModel>
    {
    }
}
