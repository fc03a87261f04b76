/*
 * Shows a list of segment entries and opens a seat map for the one tapped. The constructor hands
 * the list and the seat map response to the view model. On selection, the tapped entry's segment
 * is written onto the response's first segment seat map before `SeatMapPage` is pushed with that
 * response and the entry's own seat map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DallaVex.Shared;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex
{
    public partial class SeatWithoutBookingSegementListPage : SeatWithoutBookingSegementListPageXaml
    {
        public SeatWithoutBookingSegementListPage(List<segementList> segementLists, SeatMapResponse seatMapResponse)
        {
            InitializeComponent();

            ViewModel.SeatMapSegement = segementLists;
            ViewModel.SeatMapResponse = seatMapResponse;
        }

        async void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            try
            {
                // Clearing the selection below raises this event again with no item: nothing to open.
                if (e.SelectedItem == null) return;
                // The `as` cast yields null if the item is not a `segementList`, and the checks
                // below then skip the segment copy.
                ViewModel.ItemSeatMapSegement = ((ListView)sender).SelectedItem as segementList;

                ((ListView)sender).SelectedItem = null;

                if (ViewModel?.ItemSeatMapSegement?.segmentSeatMap?.segment != null)
                {
                    if (ViewModel?.SeatMapResponse?.segmentSeatMaps != null)
                    {
                        if (ViewModel?.SeatMapResponse?.segmentSeatMaps?.Count > 0)
                        {
                            // This overwrites the shared response in place, and only its first
                            // entry.
                            ViewModel.SeatMapResponse.segmentSeatMaps.FirstOrDefault().segment = ViewModel?.ItemSeatMapSegement?.segmentSeatMap?.segment;
                        }
                    }
                }

                // The page is pushed even when the copy above was skipped.
                await PageService.GetPageServiceInstance.OnPushAsync(new SeatMapPage(ViewModel.SeatMapResponse, null, null, null
                     , null, null, false, false, ViewModel.ItemSeatMapSegement?.segmentSeatMap?.seatMap, false, true, false));
            }
            catch (Exception ex)
            {
                // Exceptions in an async void handler would otherwise go unobserved by any caller,
                // so they are logged here.
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
        }
    }
}
