using System;
using DallaVex.CheckInUpgrade;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public partial class MyReservationTripSummaryViewModel : BaseViewModel
    {
        /// <summary>
        /// The check-in lookup waiting behind the travel restriction notice.
        /// </summary>
        PNRlookupResponse checkInReservationInfo;

        /// <summary>
        /// Called by the travel restriction notice: accepting it opens the passenger list of the
        /// lookup that raised it; declining stays on the trip summary.
        /// </summary>
        async void CheckInRestrictionDelegate(bool accepted)
        {
            try
            {
                if (accepted && checkInReservationInfo != null)
                    await CheckInPassengerListPage(checkInReservationInfo);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
