/*
 * Page that lists travel restrictions. The constructor removes duplicates and nulls from the given
 * collection, then hands that collection and the selection callback to the view model. It flags
 * each entry for whether it has a link and a note, and it sizes the card from the entry count. Row
 * selection is cleared as soon as it happens.
 */
namespace DallaVex.Shared
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class TravelRestrictionPage : TravelRestrictionXaml
    {
        #region Constructor

        public TravelRestrictionPage(Action<bool> travelRestriction, ObservableCollection<TravelRestriction> travelRestrictions)
        {
            InitializeComponent();
            try
            {
                // Distinct plus dropping nulls builds a new collection; the caller's collection is
                // not changed.
                if (travelRestrictions != null && travelRestrictions?.Count() > 0)
                {
                    var items = travelRestrictions.Distinct().ToList();
                    if (items != null && items?.Count() > 0)
                    {
                        travelRestrictions = new ObservableCollection<TravelRestriction>();
                        foreach (var item in items)
                        {
                            if (item != null)
                            {
                                travelRestrictions.Add(item);
                            }
                        }
                    }
                }

                this.ViewModel.OnTravelRestrictionSelected = travelRestriction;

                // A null or empty input still yields an empty collection, so bindings never see
                // null.
                this.ViewModel.TravelSegmentInfo = travelRestrictions != null && travelRestrictions?.Count() > 0 ? travelRestrictions : new ObservableCollection<TravelRestriction>();

                int additionalHeight = 0;

                if (this.ViewModel.TravelSegmentInfo != null)
                {
                    if (this.ViewModel.TravelSegmentInfo?.Count() > 0)
                    {
                        this.ViewModel.TravelSegmentInfo?.ForEach(segment =>
                        {
                            // An entry counts as having a link only when both URI and UriText are
                            // set. If any entry has a link, 70 is added to the height once, not
                            // once per entry.
                            if (segment != null && segment?.URI != null && segment?.UriText != null)
                            {
                                segment.IsURIExist = true;
                                additionalHeight = 70;
                            }
                            else
                            {
                                segment.IsURIExist = false;
                            }

                            if (segment != null && segment?.RestrictionNote != null)
                            {
                                segment.IsRestrictionNoteNull = false;
                            }
                            else if (segment != null)
                            {
                                segment.IsRestrictionNoteNull = true;
                            }
                        });

                        // A single entry gets 200 plus the link allowance; more entries get 75
                        // each plus 210 plus the allowance. For example, three entries with one
                        // link give 3*75 + 70 + 210 = 505.
                        if (this.ViewModel.TravelSegmentInfo?.Count() == 1)
                        {
                            this.ViewModel.TravelRestrictionCardHeightRequest = additionalHeight + 200;
                        }
                        else
                        {
                            this.ViewModel.TravelRestrictionCardHeightRequest = (this.ViewModel.TravelSegmentInfo.Count() * 75) + additionalHeight + 210;
                        }
                    }
                }

                // Arabic lays the footer out right-to-left.
                if (Settings.Current.Language == Enum.GetName(typeof(Language), Language.Arabic))
                {
                    listViewFooterStack.FlowDirection = FlowDirection.RightToLeft;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// Clears the selection so no row stays highlighted. The null assignment raises this
        /// handler again, which simply clears it again.
        /// </summary>
        private void TravelRestrictionListViewSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                this.travelRestrictionListView.SelectedItem = null;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }

        #endregion
    }
}
