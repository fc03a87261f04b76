/*
 * Loads the list of important links for a view, preferring a locally cached list over the network,
 * and opens a chosen link either inside the app or through the device. PrepareImportantLinks fills
 * ImportantLinksList, whose setter raises a change notification so a bound list refreshes. The two
 * commands built in the constructor receive a LinksRes from the view and route it to
 * ListViewItem_Selected or PDFSelected_Clicked. In both load paths, known description keys are
 * swapped for localized text from Resources before the list is published, and every method logs
 * exceptions through Utility.ErrorLog instead of rethrowing.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using DallaVex.Models;
using DallaVex.Shared;
using Fusillade;

namespace DallaVex
{
    public class ImportantLinksViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// Replaced as a whole by PrepareImportantLinks rather than edited in place, so the
        /// setter's notification is what updates the view.
        /// </summary>
        ObservableCollection<LinksRes> importantLinksList;
        public ObservableCollection<LinksRes> ImportantLinksList
        {
            get
            {
                return importantLinksList;
            }
            set
            {
                importantLinksList = value;
                SetPropertyChanged("ImportantLinksList");
            }
        }

        public System.Windows.Input.ICommand OnListViewItemSelectedCommand { get; private set; }

        public System.Windows.Input.ICommand PDFSelectedCommand { get; private set; }

        #endregion
        #region Constructor
        public ImportantLinksViewModel()
        {
            // Item selection awaits navigation inside the command's lambda; the PDF command's
            // handler is synchronous and only hands a URI to the device.
            OnListViewItemSelectedCommand = new Xamarin.Forms.Command<LinksRes>(async (seletedLink) => await ListViewItem_Selected(seletedLink));
            PDFSelectedCommand = new Xamarin.Forms.Command<LinksRes>((seletedLink) => { PDFSelected_Clicked(seletedLink); });
        }
        #endregion
        #region Methods
        public async Task PrepareImportantLinks()
        {
            try
            {
                IContactUsService contactUsApi = new ContactUsService(new ApiContactUsService(Keys.MicroServiceUrl));
                ObservableCollection<LinksRes> links = new ObservableCollection<LinksRes>();
                LinksResponse ImportantLinksResponse = new LinksResponse();
                CacheImportantLiks catchImportantLinks = new CacheImportantLiks();
                // The HUD is disposed when this block exits, including through either early return
                // or an exception caught below.
                using (var dlg = new HUD())
                {
                    // A non-empty cached list wins: it is mapped and published, and the method
                    // returns without checking connectivity or calling the service.
                    var catchedImpontantLink = await catchImportantLinks.GetCatchedImportantLinksAsync();
                    if (catchedImpontantLink != null && catchedImpontantLink?.Count > 0)
                    {

                        foreach (var link in catchedImpontantLink)
                        {
                            // Descriptions equal to one of five keys are swapped for the matching
                            // localized Resources string, e.g. "BaggageAllowance" becomes
                            // Resources.BaggageAllowance, while any other description passes
                            // through unchanged.
                            if (link.Description == "EthiopianHoliday")
                            {
                                link.Description = Resources.EthiopianHoliday;
                            }
                            else if(link.Description == "EthiopianeVisa")
                            {
                                link.Description = Resources.EthiopianeVisa;
                            }
                            else if (link.Description == "BaggageAllowance")
                            {
                                link.Description = Resources.BaggageAllowance;
                            }
                            else if (link.Description == "ExcessbaggageRate")
                            {
                                link.Description = Resources.ExcessbaggageRate;
                            }
                            else if (link.Description == "EthiopianGlobalCallCenter")
                            {
                                link.Description = Resources.EthiopianGlobalCallCenter;
                            }
                           
                            // The cached item is copied into a fresh LinksRes carrying only these
                            // five fields.
                            links.Add(new LinksRes()
                            {
                                Description = link?.Description,
                                URL = link?.URL,
                                HasPdf = link.HasPdf,
                                IsWebView = link.IsWebView,
                                PDFLink = link?.PDFLink
                            });
                        }
                        ImportantLinksList = links;
                        return;
                    }

                    // Network path, taken only when the cache returned null or an empty list.
                    if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                    {
                        ImportantLinksResponse = await contactUsApi.GetImportantLinks(Priority.UserInitiated, "Bearer OAUTH-TOKEN");

                        // StatusAPI must equal the member name text of OperationStatus.StatusOk
                        // for the response to count as successful.
                        if (ImportantLinksResponse?.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.StatusOk))
                        {
                            if (ImportantLinksResponse?.LinksRes.Count > 0)
                            {
                                // Caching runs before the loop below overwrites each Description
                                // with localized text; the cached path above applies the same key
                                // mapping when it reads.
                                await catchImportantLinks.CacheImportantLinksAsync(ImportantLinksResponse.LinksRes);
                                foreach (var link in ImportantLinksResponse?.LinksRes)
                                {
                                    if (link.Description == "EthiopianHoliday")
                                    {
                                        link.Description = Resources.EthiopianHoliday;
                                    }
                                    else if (link.Description == "EthiopianeVisa")
                                    {
                                        link.Description = Resources.EthiopianeVisa;
                                    }
                                    else if (link.Description == "BaggageAllowance")
                                    {
                                        link.Description = Resources.BaggageAllowance;
                                    }
                                    else if (link.Description == "ExcessbaggageRate")
                                    {
                                        link.Description = Resources.ExcessbaggageRate;
                                    }
                                    else if (link.Description == "EthiopianGlobalCallCenter")
                                    {
                                        link.Description = Resources.EthiopianGlobalCallCenter;
                                    }
                                    // Unlike the cached path, the response's own LinksRes objects
                                    // are added, with their Descriptions already replaced.
                                    links.Add(link);
                                }
                                ImportantLinksList = links;
                                return;
                            }
                        }
                        // Reached when the status is not OK or the list is empty; the user sees
                        // the same no-connection message as when offline.
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.ThereIsNoInternetConnectionPleaseConnectAndTryAgain);
                    }
                    else
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(Resources.ThereIsNoInternetConnectionPleaseConnectAndTryAgain);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with this type's full name and not rethrown, so the
                // caller's await completes normally and ImportantLinksList keeps its previous
                // value.
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

        void PDFSelected_Clicked(LinksRes selectedLink)
        {
            try
            {
                // A null item is ignored, and a null or empty PDFLink below also does nothing.
                if (selectedLink == null)
                {
                    return;
                }

                if (!string.IsNullOrEmpty(selectedLink.PDFLink))
                {
                    // Only a string that parses as a relative or absolute URI reaches
                    // Device.OpenUri, which hands it to the platform to open.
                    if (Uri.TryCreate(selectedLink.PDFLink, UriKind.RelativeOrAbsolute, out Uri PDFUri))
                    {
                        Xamarin.Forms.Device.OpenUri(PDFUri ?? new Uri(selectedLink.PDFLink));
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName, selectedLink);
            }
        }

        async Task ListViewItem_Selected(LinksRes link)
        {
            try
            {
                // Links without a URL are ignored on tap; their PDFLink is reached only through
                // PDFSelectedCommand.
                if (!string.IsNullOrEmpty(link.URL))
                {
                    // IsWebView picks between an in-app WebViewerPage, loaded with a GET request
                    // and titled with the link's Description, and the device's external handler
                    // below.
                    if (link.IsWebView)
                    {
                        await PageService.GetPageServiceInstance.OnPushAsync(
                          new WebViewerPage(link.URL, "GET", postData: null,
                          title: link.Description, htmlContent: null,
                          ussdPayOption: null, pushToMyTrip: null));
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(link.URL))
                        {
                            if (Uri.TryCreate(link.URL, UriKind.RelativeOrAbsolute, out Uri PDFUri))
                            {
                                Xamarin.Forms.Device.OpenUri(PDFUri ?? new Uri(link.URL));
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName, link);
            }
        }
        #endregion

    }
}
