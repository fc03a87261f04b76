/*
 * Refit POST to the upgrade eligibility route, returning SeatBlocksResponse; the request has no
 * Body attribute, and Authorization is forwarded.
 */
using System.Threading.Tasks;
using Refit;

namespace DallaVex.Shared
{
	[Headers("Accept: application/json")]
	public interface ISeatBlockApi
	{
		[Post("/flightplusgrade-plusgradeapi/V1.0/api/PlusGrade/CheckEligibility")]
		Task<SeatBlocksResponse> GetSeatBlock(SeatBlockRequest seatBlockRequest, [Header("Authorization")] string authorization);
	}
}
