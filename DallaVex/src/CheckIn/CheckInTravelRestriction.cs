/*
 * Matches the travel restrictions configured for check-in of an existing booking against every
 * flight in a looked-up reservation and collects those that apply. GetCheckinRestrictionCheck
 * fetches the restriction groups, then walks itinerary parts, segments and flight details, testing
 * each restriction by airport first and by country second. Matches go into TravelSegmentInfo,
 * which the method both fills and returns. Exceptions are logged, not thrown.
 */
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

namespace DallaVex.CheckIn
{
    /// <summary>
    /// Class to get Travel restriction for checked in passenger
    /// </summary> 
    public class CheckInTravelRestriction : DallaVex.Shared.BaseViewModel
    {
        private ObservableCollection<DallaVex.Shared.TravelRestriction> travelSegmentInfo;
        /// <summary>
        /// Assigning a new collection raises a change notification for TravelSegmentInfo; later Add
        /// calls rely on the ObservableCollection's own notifications.
        /// </summary>
        public ObservableCollection<DallaVex.Shared.TravelRestriction> TravelSegmentInfo
        {
            get { return travelSegmentInfo; }
            set { travelSegmentInfo = value; SetPropertyChanged("TravelSegmentInfo"); }
        }
        public async Task<ObservableCollection<DallaVex.Shared.TravelRestriction>> GetCheckinRestrictionCheck(DallaVex.CheckInUpgrade.PNRlookupResponse pNRLookupRS)
        {
            try
            {
                // A fresh collection on each call keeps results from an earlier lookup from
                // carrying over.
                TravelSegmentInfo = new ObservableCollection<DallaVex.Shared.TravelRestriction>();
                var restrictionDetails = await new Shared.GetTravelRestrictions().GetTravelRestriction(Shared.TravelRestrictionFlow.CheckinExistingBookingSegment);

                // With no restriction groups every loop is skipped and an empty collection is
                // returned.
                if (restrictionDetails != null && restrictionDetails?.Count > 0)
                {
                    if (pNRLookupRS?.reservation?.Itinerary?.ItineraryPart != null && pNRLookupRS?.reservation?.Itinerary?.ItineraryPart?.Count > 0)
                    {
                        foreach (var reservationitenrary in pNRLookupRS?.reservation?.Itinerary?.ItineraryPart)
                        {
                            if (reservationitenrary?.Segment != null && reservationitenrary?.Segment?.Count > 0)
                            {
                                foreach (var segment in reservationitenrary?.Segment)
                                {
                                    if (segment?.FlightDetail != null && segment?.FlightDetail?.Count > 0)
                                    {
                                        foreach (var flightdetail in segment?.FlightDetail)
                                        {
                                            // Every flight detail is tested against every
                                            // restriction with no de-duplication, so a restriction
                                            // that fits two flights is added twice.
                                            foreach (var item in restrictionDetails)
                                            {
                                                if (item?.TravelRestrictionList?.Count > 0)
                                                {
                                                    foreach (DallaVex.Shared.TravelRestriction restruction in item.TravelRestrictionList)
                                                    {
                                                        if (restruction != null)
                                                        {
                                                            // A restriction is tested only if its own Flow is
                                                            // the existing-booking or choose-booking check-in
                                                            // flow.
                                                            if ((restruction?.Flow == DallaVex.Shared.TravelRestrictionFlow.CheckinExistingBookingSegment || restruction?.Flow == DallaVex.Shared.TravelRestrictionFlow.ChooseCheckinBookingSegment) && flightdetail != null)
                                                            {

                                                                // Airport match, compared upper-cased so case does
                                                                // not matter. Example: departure "jfk", Origin
                                                                // "JFK", IsAirportCode true and Applicabilty Origin
                                                                // adds the restriction. The destination half does
                                                                // not test IsAirportCode, so an arrival airport
                                                                // equal to Destination matches with Applicabilty
                                                                // Destination or Both.
                                                                if ((restruction.IsAirportCode && flightdetail?.DepartureAirport?.ToUpper() == restruction?.Origin?.ToUpper() && (restruction?.Applicabilty == DallaVex.Shared.Applicabilty.Origin || restruction?.Applicabilty == DallaVex.Shared.Applicabilty.Both)) || (flightdetail.ArrivalAirport?.ToUpper() == restruction?.Destination?.ToUpper() && (restruction?.Applicabilty == DallaVex.Shared.Applicabilty.Destination || restruction?.Applicabilty == DallaVex.Shared.Applicabilty.Both)))
                                                                {
                                                                    TravelSegmentInfo.Add(restruction);

                                                                }
                                                                else if ((flightdetail?.DepartureCountry?.ToUpper() == restruction?.Origin?.ToUpper() && (restruction?.Applicabilty == DallaVex.Shared.Applicabilty.Origin || restruction?.Applicabilty == DallaVex.Shared.Applicabilty.Both)) || (flightdetail?.ArrivalCountry?.ToUpper() == restruction?.Destination?.ToUpper() && (restruction?.Applicabilty == DallaVex.Shared.Applicabilty.Destination || restruction?.Applicabilty == DallaVex.Shared.Applicabilty.Both)))
                                                                {
                                                                    // Reached only when the airport test failed, so each
                                                                    // restriction is added at most once per flight
                                                                    // detail; countries are compared under the same
                                                                    // Applicabilty rules.
                                                                    TravelSegmentInfo.Add(restruction);  //Country Match
                                                                }




                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return TravelSegmentInfo;
            }
            catch (Exception ex)
            {
                // The logged name is the type's full name followed by its short name, with no
                // method name.
                DallaVex.Shared.Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
            // After a caught exception the collection is returned as filled so far, not null.
            return TravelSegmentInfo;
        }
    }
}
