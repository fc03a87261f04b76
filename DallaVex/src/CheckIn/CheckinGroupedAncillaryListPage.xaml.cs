using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Xaml;
using DallaVex.Shared;

namespace DallaVex.CheckIn
{
    public partial class CheckinGroupedAncillaryListPage : CheckinGroupedAncillaryListPageXaml
    {
        /// <summary>
        /// The response passed in is changed in place: its own group list is edited, so any other
        /// page holding it sees the same groups.
        /// </summary>
        public CheckinGroupedAncillaryListPage(AncillaryOfferResponse ancillaryOfferResponse)
        {
            ViewModel.AncillaryResponse = ancillaryOfferResponse;
            ViewModel.AncillaryGroups = ancillaryOfferResponse?.ancillaryGroups ?? new List<AncillaryGroup>();
            // Drops any "Others" group built by an earlier visit, so opening the page again does
            // not add a second one. If the response or its group list is null, an empty list is used.
            ViewModel.AncillaryGroups.RemoveAll(group => group.isAddedFromFrontEnd);

            // this "if" part is added to add "others" group with remaining services which are not in any groups from BL
            if (ViewModel.AncillaryResponse?.ancillaries != null && ViewModel.AncillaryResponse.ancillaries.Count() > 0)
            {
                List<string> others = new List<string>();
                foreach(var ancillary in ancillaryOfferResponse.ancillaries)
                {
                    // A service whose SubCode is in no group's value list goes to "Others"; if two
                    // services share a SubCode, it is listed twice.
                    if (!ViewModel.AncillaryGroups.Any(it => it.value.Contains(ancillary.SubCode)))
                    {
                        others.Add(ancillary.SubCode);
                    }
                }

                // With every service already grouped, no empty "Others" group is shown.
                if(others.Count > 0)
                {
                    ViewModel.AncillaryGroups.Add(new AncillaryGroup()
                    {
                        value = others,
                        Name = "Others",
                        Description = "Description",
                        Logo = "covid_service.png",
                        isAddedFromFrontEnd = true
                    });
                }
            }

            // Runs after the groups are final so the XAML bindings see the full list on first
            // load.
            InitializeComponent();
        }
    }

    /// <summary>
    /// Non-generic base so the XAML page can derive from a closed BaseContentPage with this view
    /// model.
    /// </summary>
    public class CheckinGroupedAncillaryListPageXaml : BaseContentPage<CheckinGroupedAncillaryListViewModel>
    {
        public CheckinGroupedAncillaryListPageXaml()
        {
        }
    }
}
