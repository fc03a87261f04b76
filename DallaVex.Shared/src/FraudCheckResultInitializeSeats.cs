/*
 * Carries a fraud check result: a status and whether to present a card.
 */
namespace DallaVex.Shared
{
	public class FraudCheckResultInitializeSeats
	{
		public FraudCheckStatus fraudCheckStatus { get; set; }
		public bool shouldPresentCard { get; set; }
	}

	public enum FraudCheckStatus
	{
		/// <summary>
		/// Numbering starts at 1, so an unset status defaults to 0, which matches no named value.
		/// </summary>
		OK = 1,
		REVIEW = 2,
		ACCEPT = 3,
		REJECT = 4

	}
}
