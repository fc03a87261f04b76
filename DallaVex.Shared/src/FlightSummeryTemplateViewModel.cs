
/*
 * Holds one FlightInfo for a flight summary template and notifies bindings whenever it is
 * replaced.
 */
namespace DallaVex.Shared
{
	public class FlightSummeryTemplateViewModel : BaseViewModel
	{
		public FlightSummeryTemplateViewModel() : base()
		{
		}

		private FlightInfo flightInfo;
		public FlightInfo FlightInfo
		{
			get { return flightInfo; }
			set
			{
				flightInfo = value;
				SetPropertyChanged("FlightInfo");
			}
		}
	}
}
