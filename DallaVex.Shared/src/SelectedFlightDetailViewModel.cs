/*
 * Holds display data for one flight segment in a selected-flight list: flight number, route, date
 * as value and as text, times, airports, class, equipment, sector count, layover and stop details,
 * and next-day and collapsed or expanded flags. Every setter goes through the base
 * SetPropertyChanged overload that takes the field by reference, so bindings are notified of each
 * change. No property is derived from another here, so the caller must keep related values
 * consistent.
 */
using System;

namespace DallaVex.Shared
{
	public class SelectedFlightDetailViewModel : BaseViewModel
	{
		public SelectedFlightDetailViewModel() : base()
		{
		}

		private int _serialNumber;
		public int SerialNumber
		{
			get
			{
				return _serialNumber;
			}
			set
			{
				this.SetPropertyChanged(ref _serialNumber, value, "SerialNumber");
			}
		}

		private string _flightNumber;
		public string FlightNumber
		{
			get
			{
				return _flightNumber;
			}
			set
			{
				this.SetPropertyChanged(ref _flightNumber, value, "FlightNumber");
			}
		}

		private string _origin;
		public string Origin
		{
			get
			{
				return _origin;
			}
			set
			{
				this.SetPropertyChanged(ref _origin, value, "Origin");
			}
		}

		private string _destination;
		public string Destination
		{
			get
			{
				return _destination;
			}
			set
			{
				this.SetPropertyChanged(ref _destination, value, "Destination");
			}
		}

		/// <summary>
		/// FlightDate and FlightDateStr are independent; setting the DateTime does not reformat the
		/// string.
		/// </summary>
		private DateTime _flightDate;
		public DateTime FlightDate
		{
			get
			{
				return _flightDate;
			}
			set
			{
				this.SetPropertyChanged(ref _flightDate, value, "FlightDate");
			}
		}

		/// <summary>
		/// Setting this text never changes FlightDate.
		/// </summary>
		private string _flightDateStr;
		public string FlightDateStr
		{
			get
			{
				return _flightDateStr;
			}
			set
			{
				this.SetPropertyChanged(ref _flightDateStr, value, "FlightDateStr");
			}
		}

		private string _departureTime;
		public string DepartureTime
		{
			get
			{
				return _departureTime;
			}
			set
			{
				this.SetPropertyChanged(ref _departureTime, value, "DepartureTime");
			}
		}


		private string _arrivalTime;
		public string ArrivalTime
		{
			get
			{
				return _arrivalTime;
			}
			set
			{
				this.SetPropertyChanged(ref _arrivalTime, value, "ArrivalTime");
			}
		}

		private string _departureAirport;
		public string DepartureAirport
		{
			get
			{
				return _departureAirport;
			}
			set
			{
				this.SetPropertyChanged(ref _departureAirport, value, "DepartureAirport");
			}
		}

		private string _arrivalAirport;
		public string ArrivalAirport
		{
			get
			{
				return _arrivalAirport;
			}
			set
			{
				this.SetPropertyChanged(ref _arrivalAirport, value, "ArrivalAirport");
			}
		}

		private string _class;
		public string Class
		{
			get
			{
				return _class;
			}
			set
			{
				this.SetPropertyChanged(ref _class, value, "Class");
			}
		}

		private string _equipment;
		public string Equipment
		{
			get
			{
				return _equipment;
			}
			set
			{
				this.SetPropertyChanged(ref _equipment, value, "Equipment");
			}
		}

		/// <summary>
		/// Stored only; nothing here checks it against SerialNumber.
		/// </summary>
		private int _numberOfTotalSectors;
		public int NumberOfTotalSectors
		{
			get
			{
				return _numberOfTotalSectors;
			}
			set
			{
				this.SetPropertyChanged(ref _numberOfTotalSectors, value, "NumberOfTotalSectors");
			}
		}

		/// <summary>
		/// IsCollapsed and IsExpanded are separate fields, so both can be true or both false unless
		/// the caller sets them together.
		/// </summary>
		private bool _isCollapsed;
		public bool IsCollapsed
		{
			get
			{
				return _isCollapsed;
			}
			set
			{
				this.SetPropertyChanged(ref _isCollapsed, value, "IsCollapsed");
			}
		}

		/// <summary>
		/// Setting this flag does not clear or set IsCollapsed.
		/// </summary>
		private bool _isExpanded;
		public bool IsExpanded
		{
			get
			{
				return _isExpanded;
			}
			set
			{
				this.SetPropertyChanged(ref _isExpanded, value, "IsExpanded");
			}
		}
		/// <summary>
		/// LayoverDuration and IsLayover are set independently; a duration can exist while
		/// IsLayover is false.
		/// </summary>
		private string _layoverDuration;
		public string LayoverDuration
		{
			get
			{
				return _layoverDuration;
			}
			set
			{
				this.SetPropertyChanged(ref _layoverDuration, value, "LayoverDuration");
			}
		}

		private bool _isLayover;
		public bool IsLayover
		{
			get
			{
				return _isLayover;
			}
			set
			{
				this.SetPropertyChanged(ref _isLayover, value, "IsLayover");
			}
		}

		/// <summary>
		/// StopAirports and Stops are separate strings with no derivation between them.
		/// </summary>
		private string _stopAirports;
		public string StopAirports
		{
			get
			{
				return _stopAirports;
			}
			set
			{
				this.SetPropertyChanged(ref _stopAirports, value, "StopAirports");
			}
		}
		private string stops;
		public string Stops
		{
			get
			{
				return stops;
			}
			set
			{
				this.SetPropertyChanged(ref stops, value, "Stops");
			}
		}

		/// <summary>
		/// Only a flag for the view; arrival and departure times are not compared here.
		/// </summary>
		private bool _isNextDay;
		public bool IsNextDay
		{
			get
			{
				return _isNextDay;
			}
			set
			{
				this.SetPropertyChanged(ref _isNextDay, value, "IsNextDay");
			}
		}
	}
}
