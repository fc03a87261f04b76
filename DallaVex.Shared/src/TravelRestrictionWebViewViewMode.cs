

/*
 * Declares a view model with no members beyond BaseViewModel's.
 */
namespace DallaVex.Shared
{
	public class TravelRestrictionWebViewViewMode : BaseViewModel
	{
		public TravelRestrictionWebViewViewMode() : base()
		{
		}
	}
}
