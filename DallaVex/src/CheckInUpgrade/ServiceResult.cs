using System;
using System.Threading.Tasks;
using DallaVex.Shared;
using Fusillade;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// A service reply that succeeded: Response holds it.
    /// </summary>
    public class ServiceResult<T>
    {
        public T Response { get; set; }
    }

    public static class CheckInServiceSignIn
    {
        /// <summary>
        /// Looks the booking up by PNR and last name (the check-in lookup that opens the Sabre
        /// conversation). Null when the lookup fails or does not answer OK.
        /// </summary>
        public static async Task<ServiceResult<PNRlookupResponse>> SyabreDataSignIn(this ICheckInService checkInService, string pnr, string lastName)
        {
            var pNRLookupRS = await checkInService.GetCheckInInformationAsync(Priority.UserInitiated, new PNRLookupRQ { pnr = pnr ?? "", lastname = lastName, CheckInType = CheckInType.PNR });
            if (pNRLookupRS?.reservation == null || !string.Equals(pNRLookupRS.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.OK), StringComparison.OrdinalIgnoreCase))
                return null;
            return new ServiceResult<PNRlookupResponse> { Response = pNRLookupRS };
        }
    }
}
