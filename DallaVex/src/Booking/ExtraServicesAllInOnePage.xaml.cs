/*
 * Sets up the all-in-one extra services page from an ancillary response and an upsell response.
 * Both are checked for a success status and for content, and two flags are set from them that tell
 * the page which sections have anything to show. Standalone ancillaries are wrapped into one-item
 * groups, the same way the ancillary list page does, and the upsell heading is taken from the
 * inbound or outbound fare features.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using DallaVex.Booking.Models.Ancillary;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExtraServicesAllInOnePage : ContentPage
    {
        ExtraServicesAllInOneViewModel ViewModel;
        public ExtraServicesAllInOnePage(AncillaryListResponseSabre AncillaryResponse, UpsellResponse UpsellResponse)
        {
            BindingContext = ViewModel = new ExtraServicesAllInOneViewModel();
            InitializeComponent();
            if (Settings.Current?.Language == System.Enum.GetName(typeof(Language), Language.ORO))
            {
                FlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                FlowDirection = FlowDirection.LeftToRight;
            }

            if (AncillaryResponse != null)
            {
                // The status is compared with the name of the Success value, ignoring case; any
                // other status, or a null status, hides the ancillary section.
                if (string.Equals(AncillaryResponse?.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase))
                {
                    if ((AncillaryResponse.ancillaries != null && AncillaryResponse.ancillaries.Count > 0) || (AncillaryResponse.ancillaryGroups != null && AncillaryResponse.ancillaryGroups.Count > 0))
                    {
                        // Starts as false and becomes true only when a group from the response has
                        // at least one ancillary. The check runs before the one-item groups are
                        // added below.
                        ViewModel.IsAncillaryAvailable = false;
                        if (AncillaryResponse.ancillaryGroups == null)
                            AncillaryResponse.ancillaryGroups = new System.Collections.Generic.List<AncillaryGroup>();
                        foreach (var group in AncillaryResponse.ancillaryGroups)
                        {
                            if (group.ancillaries != null && group.ancillaries.Count > 0)
                            {
                                ViewModel.IsAncillaryAvailable = true;
                            }
                        }
                        ViewModel.AncillaryGroups = AncillaryResponse?.ancillaryGroups;
                        ViewModel.AncillaryResponse = AncillaryResponse;
                        ViewModel.UpsellResponse = UpsellResponse;
                        // Removes groups added on an earlier pass before adding them again, so the
                        // shared list does not grow each time the page is built from the same
                        // response.
                        ViewModel.AncillaryGroups.RemoveAll(group => group.isAddedFromFrontEnd);
                        if (ViewModel.AncillaryResponse.ancillaries != null && ViewModel.AncillaryResponse.ancillaries.Count() > 0)
                        {
                            foreach (var ancillary in AncillaryResponse.ancillaries)
                            {
                                ViewModel.AncillaryGroups.Add(new AncillaryGroup() { ancillaries = new System.Collections.Generic.List<Models.Ancillary.Ancillary>() { ancillary }, Name = ancillary.Name, Description = ancillary.Description, Logo = ancillary.Logo, code = ancillary.code, isAddedFromFrontEnd = true });
                            }
                        }
                    }
                    else
                    {
                        ViewModel.IsAncillaryAvailable = false;
                    }
                }
                else
                {
                    ViewModel.IsAncillaryAvailable = false;
                }
            }
            else
            {
                ViewModel.IsAncillaryAvailable = false;
            }

            if (UpsellResponse != null)
            {
                // An upsell needs a success status and a non-null initially selected hash code;
                // otherwise the section is hidden.
                if (string.Equals(UpsellResponse?.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.Success), StringComparison.OrdinalIgnoreCase) && UpsellResponse.initiallySelectedHashCode != null)
                {
                    if (UpsellResponse.upsellItem.items.inbound.Count > 0 || UpsellResponse.upsellItem.items.outbound.Count > 0)
                    {

                        // A nonzero inbound hash code takes the inbound heading before the
                        // outbound one. If both are zero, no message is set, but the section is
                        // still shown.
                        if (UpsellResponse.initiallySelectedHashCode.inbound != 0)
                        {
                            ViewModel.UpsellMessage = UpsellResponse.upsellFeatures.inbound.Heading;
                        }
                        else if (UpsellResponse.initiallySelectedHashCode.outbound != 0)
                        {
                            ViewModel.UpsellMessage = UpsellResponse.upsellFeatures.outbound.Heading;
                        }
                        ViewModel.IsUpsellAvailable = true;
                    }
                    else
                    {
                        ViewModel.IsUpsellAvailable = false;
                    }
                }
                else
                {
                    ViewModel.IsUpsellAvailable = false;
                }
            }
            else
            {
                ViewModel.IsUpsellAvailable = false;
            }
        }

        /// <summary>
        /// Adds nothing beyond the base page's appearing behaviour.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }

    }
}
