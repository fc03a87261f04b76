/*
 * Drives the upsell screen that offers upgrades for the inbound and outbound legs of the selected
 * booking. After UpsellResponse is assigned, PrepareUpsell turns each leg that has a selected
 * basket and a price into a CustomFeaturesList card. Each card carries formatted per-passenger and
 * total prices and a grid row per feature. A card's upgrade command posts that leg's shopping
 * basket hash code with the Sabre cookies and the check-in OAuth token. It then reports the
 * outcome through the Action callback, which the caller must assign. A separate step reads the
 * flight summary from a stack layout, and the skip command pops the page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Fusillade;
using Refit;
using Xamarin.Forms;
using DallaVex.Booking.ViewModels.BookingShared;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public class UpsellInformationViewModel : BaseViewModel
    {
        /// <summary>
        /// Created anew on each upgrade click rather than passed in.
        /// </summary>
        private UpsellService UpsellService;
        private UpsellResponse _upsellResponse;
        private FeaturesList featuresList;
        /// <summary>
        /// Starts collapsed.
        /// </summary>
        private bool isTripSummaryCollapsed = true;
        private FlightInfo flightInfo;
        private ObservableCollection<CustomFeaturesList> customFeaturesList;
        public UpsellResponse UpsellResponse
        {
            set
            {
                _upsellResponse = value;
                SetPropertyChanged();
            }
            get
            {
                return _upsellResponse;
            }
        }
        public FeaturesList FeaturesList
        {
            set
            {
                featuresList = value;
                SetPropertyChanged();
            }
            get
            {
                return featuresList;
            }
        }

        /// <summary>
        /// Receives true only when the upsell post returns an OK status and is marked Successful.
        /// It is invoked without a null check, so it must be set before any upgrade click.
        /// </summary>
        public System.Action<bool> Action { get; set; }

        public FlightInfo FlightInfo
        {
            set
            {
                flightInfo = value;
                SetPropertyChanged();
            }
            get
            {
                return flightInfo;
            }
        }
        public bool IsTripSummaryCollapsed
        {
            set
            {
                isTripSummaryCollapsed = value;
                SetPropertyChanged();
            }
            get
            {
                return isTripSummaryCollapsed;
            }
        }
        public double FlightSummaryStackLayoutHeight { get; set; }
        public bool IsTripSummaryInitialized { get; set; }

        public ObservableCollection<CustomFeaturesList> CustomFeaturesList
        {
            set
            {
                customFeaturesList = value;
                SetPropertyChanged();
            }
            get
            {
                return customFeaturesList;
            }
        }
        public ICommand SkipUpsellCommand { get; set; }

        public UpsellInformationViewModel()
        {
            // Pops the upsell page without posting anything.
            SkipUpsellCommand = new Command(async () => await PageService.GetPageServiceInstance.OnPopAsync());
        }

        /// <summary>
        /// Waits 10 ms, then sets FlightInfo to the summary that
        /// FlightSummeryStackLayoutViewModel.FlightSummery builds from the given layout.
        /// </summary>
        public async Task PrepareFlightSummeryStackViewModel(StackLayout flightSummeryStackLayout)
        {
            await Task.Delay(10);

            FlightInfo = new FlightInfo();

            FlightInfo = FlightSummeryStackLayoutViewModel.FlightSummery(flightSummeryStackLayout);
        }

        public void PrepareUpsell()
        {
            // Each call starts from an empty list, so calling it again rebuilds the cards rather
            // than appending. UpsellResponse must already be set, because its members are read
            // without null checks.
            CustomFeaturesList = new ObservableCollection<CustomFeaturesList>();

            // A zero hash code means no inbound basket was initially selected, so no inbound card
            // is built.
            if (UpsellResponse.initiallySelectedHashCode.inbound != 0)
            {
                FeaturesList inbound = UpsellResponse.upsellFeatures.inbound;
                // Only the first price in the first alternative group is shown.
                if (inbound.ItemPrice.alternatives != null && inbound.ItemPrice.alternatives.Count > 0 && inbound.ItemPrice.alternatives[0].Count > 0 && inbound.ItemPrice.alternatives[0] != null)
                {

                    // Height reserves 60 per feature, so four features give 240. Amount rounds the
                    // unit price up and formats it with invariant thousands separators: 1234.2
                    // becomes "1,235", followed by the currency and the per-passenger text.
                    // TotalPrice multiplies the unit price by adults plus children before rounding
                    // up, so 1234.2 for two adults and one child gives 3702.6 and shows "3,703".
                    var customFeaturesListItem = new CustomFeaturesList()
                    {
                        FeaturesList = inbound,
                        Height = inbound.Features.Count * 60,

                        Amount = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(inbound.ItemPrice.alternatives[0][0].amount)) + " " + inbound.ItemPrice.alternatives[0][0].currency + "/ per " + Resources.Passenger,
                        TotalPrice = Resources.Total + " " + string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(inbound.ItemPrice.alternatives[0][0].amount * (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfAdult + BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfChildren))) + " " + inbound.ItemPrice.alternatives[0][0].currency,
                        UpgradeButtonClickedCommand = new Command<Label>(async (Label tripType) => await UpgradeButtonClicked(tripType)),
                        TripType = Keys.Inbound,

                        FeaturesStackLayout = new StackLayout()
                    };

                    // One grid row per feature string is added to the card's layout before the
                    // card joins the list.
                    foreach (var item in inbound.Features)
                        customFeaturesListItem.FeaturesStackLayout.Children.Add(FeaturesStackLayoutConstruct(item));

                    CustomFeaturesList.Add(customFeaturesListItem);
                }
            }

            // When both legs qualify, the inbound card comes first in the list.
            if (UpsellResponse.initiallySelectedHashCode.outbound != 0)
            {
                FeaturesList outbound = UpsellResponse.upsellFeatures.outbound;
                if (outbound.ItemPrice.alternatives != null && outbound.ItemPrice.alternatives.Count > 0 && outbound.ItemPrice.alternatives[0].Count > 0 && outbound.ItemPrice.alternatives[0] != null)
                {
                    // Built the same way as the inbound card, except TripType is Keys.Outbound and
                    // the per-passenger text uses the Per resource.
                    var customFeaturesListItem = new CustomFeaturesList()
                    {
                        FeaturesList = outbound,
                        Height = outbound.Features.Count * 60,

                        Amount = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(outbound.ItemPrice.alternatives[0][0].amount)) + " " + outbound.ItemPrice.alternatives[0][0].currency + "/ " + Resources.Per + " " + Resources.Passenger,
                        TotalPrice = Resources.Total + " " + string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(outbound.ItemPrice.alternatives[0][0].amount * (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfAdult + BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.NumberOfChildren))) + " " + outbound.ItemPrice.alternatives[0][0].currency,
                        UpgradeButtonClickedCommand = new Command<Label>(async (Label tripType) => await UpgradeButtonClicked(tripType)),
                        TripType = Keys.Outbound,

                        FeaturesStackLayout = new StackLayout()
                    };

                    foreach (var item in outbound.Features)
                        customFeaturesListItem.FeaturesStackLayout.Children.Add(FeaturesStackLayoutConstruct(item));

                    CustomFeaturesList.Add(customFeaturesListItem);
                }
            }
        }

        /// <summary>
        /// Builds one feature row: a grid split 1:9 by star width, with a small green circle icon
        /// in the narrow left column and the feature text in the wide right column.
        /// </summary>
        public Grid FeaturesStackLayoutConstruct(string feature)
        {
            var gridLayout = new Grid()
            {
                Padding = new Thickness(5),
                ColumnDefinitions = new ColumnDefinitionCollection {
                    new ColumnDefinition {Width = new GridLength (1, GridUnitType.Star)},
                    new ColumnDefinition {Width = new GridLength (9, GridUnitType.Star)},
                }
            };


            // The icon font is chosen per platform: iOS uses the family name, other platforms the
            // font file and family in file#family form.
            Label checkForRight = new Label()
            {
                Text = FontAwesome.FACircle,
                Margin = new Thickness(3, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                FontFamily = Device.RuntimePlatform == Device.iOS ? "FontAwesome" : "fontawesomeWebfont.ttf#fontawesomeWebfont",
                FontSize = 12,
                TextColor = Color.FromHex("#2E7D32"),
                VerticalOptions = LayoutOptions.Center,
            };
            gridLayout.Children.Add(checkForRight, 0, 0);

            Label featureLabel = new Label()
            {
                Text = feature,
                TextColor = Color.FromHex("#666666"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            gridLayout.Children.Add(featureLabel, 1, 0);

            return gridLayout;
        }

        /// <summary>
        /// The label's Text decides the leg: exactly Keys.Inbound selects inbound, and any other
        /// text falls back to outbound.
        /// </summary>
        public async Task UpgradeButtonClicked(Label tripType)
        {
            IApiUpsellService apiService = new ApiUpsellService();
            UpsellService = new UpsellService(apiService);

            // The request carries the global Sabre cookies; the selected flight is added below.
            PostUpSellRequest postUpSellRequest = new PostUpSellRequest
            {
                CookieSabreDataRequest = new CookieSabreDataRequest
                {
                    SabreCookies = SabreCookieGlobalVariables.SabreCookies
                },
                removeOptionSelected = false            
                
            };

            if (tripType.Text == Keys.Inbound)
            {
                // Sends the shopping basket hash code from the first inbound upsell item's inbound
                // price as the only selected flight.
                postUpSellRequest.selectFlights = new List<int> { UpsellResponse.upsellItem.items.inbound.FirstOrDefault().itemPrices.inbound.shoppingBasketHashCode };
            }
            else
            {
                postUpSellRequest.selectFlights = new List<int> { UpsellResponse.upsellItem.items.outbound.FirstOrDefault().itemPrices.outbound.shoppingBasketHashCode };
            }

            PostUpSellResponse postUpSellResponse;
            // The HUD stays up only while the update call is awaited.
            using (new HUD())
                postUpSellResponse = await UpsellService.UpdateForUpsellAsync(Priority.UserInitiated, postUpSellRequest, CheckinGlobalVariables.OAuthToken);

            // Success needs a non-null response whose status matches OK, ignoring case; anything
            // else reports false.
            if (postUpSellResponse != null && string.Equals(postUpSellResponse.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
            {
                // Analytics failures are logged and swallowed so they cannot stop the callback
                // below.
                try
                {
                    DependencyService.Get<IAnalytics>().UpSell(new UpGradeClassAnalytics
                    {
                        ClassName = " ",
                        PriceOfClass = " "
                    });
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().Name + "." + GetType().FullName);
                }
                // An OK status still reports false unless the response is marked Successful.
                if (postUpSellResponse.Successful)
                    Action.Invoke(true);
                else
                    Action.Invoke(false);
            }
            else
            {
                Action.Invoke(false);
            }
        }
    }

    //========  CustomFeaturesList
    public class CustomFeaturesList : DallaVex.Shared.BaseViewModel
    {
        /// <summary>
        /// Bindable card for one leg's upsell offer. Only FeaturesStackLayout and
        /// UpgradeButtonClickedCommand raise change notifications, so the other properties must be
        /// set before the card is bound, as PrepareUpsell does in its initializer.
        /// </summary>
        private StackLayout stackLayout;
        private ICommand upgradeButtonClickedCommand;

        /// <summary>
        /// Holds Keys.Inbound or Keys.Outbound, as set by PrepareUpsell.
        /// </summary>
        public string TripType { get; set; }

        public string Amount { get; set; }
        public string TotalPrice { get; set; }

        public int Height { get; set; }



        public FeaturesList FeaturesList { get; set; }

        public StackLayout FeaturesStackLayout
        {
            set
            {
                SetPropertyChanged(ref stackLayout, value);
            }
            get
            {
                return stackLayout;
            }
        }

        public ICommand UpgradeButtonClickedCommand
        {
            set
            {
                SetPropertyChanged(ref upgradeButtonClickedCommand, value);
            }
            get
            {
                return upgradeButtonClickedCommand;
            }
        }



    }

}
