/*
 * Enrollment result: OperationResultStatus's members plus a FlyerID string.
 */
namespace DallaVex.Shared
{
	public class SelroriaEnrollmentResponse : OperationResultStatus
	{
		public string FlyerID { get; set; }
	}
}
