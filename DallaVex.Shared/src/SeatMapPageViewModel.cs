/*
 * Drives a seat map page. It fills route, flight and passenger text, builds star-sized
 * Xamarin.Forms grids from NumberOfRows and NumberOfColumns with a label strip of seat-column
 * letters, and turns the chosen seat into a SeatOperation and a SeatRes handed to
 * SeatSelectedAction. The caller must set currentSeatMapInformation, CurrentPassenger, SeatMap and
 * the two counts before the methods that read them run. On other airlines' flights the booking
 * reference (PNR) must pass its data annotation checks before a seat is confirmed. Closing asks
 * for confirmation first.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Newtonsoft.Json.Linq;

namespace DallaVex.Shared
{
	public class SeatMapPageViewModel : BaseViewModel
	{
		public SeatMapPageViewModel() : base()
		{

			PrepareSeatInformationCommand = new Xamarin.Forms.Command(PrepareSeatInformation);
			CloseButtonCommand = new Xamarin.Forms.Command(async () => await this.CloseButton_Clicked());
			SelectSeatCommand = new Xamarin.Forms.Command(async () => await this.SelectSeat_Clicked());
			// Only shows an info toast; no state changes.
			BookingReferenceInfoCommand = new Xamarin.Forms.Command(()=> Resources.YouCanFindOtherAirlineBookingReferencesOnYourReservationEmailSent.ToToast(ToastNotificationType.Info));
		}

		public ICommand PrepareSeatInformationCommand { get; private set; }
		public ICommand CloseButtonCommand { get; private set; }
		public ICommand SelectSeatCommand { get; set; }

		public ICommand BookingReferenceInfoCommand { get; set; }

		public PassengerInfo CurrentPassenger { get; set; }

		/// <summary>
		/// SelectSeat_Clicked invokes this without a null check. If it is unset, the exception is
		/// caught and logged there and no seat is passed on.
		/// </summary>
		public Action<SeatOperation, SeatRes, string> SeatSelectedAction { get; set; }

		string loadingMessage;
		public string LoadingMessage
		{
			get { return loadingMessage; }
			set
			{
				loadingMessage = value;
				SetPropertyChanged("LoadingMessage");
			}
		}

		string origin;
		public string Origin
		{
			get { return origin; }
			set
			{
				origin = value;
				SetPropertyChanged("Origin");
			}
		}

		private string operationMessage;

		public string OperationMessage
		{
			get { return operationMessage; }
			set
			{
				operationMessage = value;
				SetPropertyChanged("OperationMessage");
			}
		}


		string destination;
		public string Destination
		{
			get { return destination; }
			set
			{
				destination = value;
				SetPropertyChanged("Destination");
			}
		}

		string flightNumber;
		public string FlightNumber
		{
			get { return flightNumber; }
			set
			{
				flightNumber = value;
				SetPropertyChanged("FlightNumber");
			}
		}

		string fullName;
		public string FullName
		{
			get { return fullName; }
			set
			{
				fullName = value;
				SetPropertyChanged("FullName");
			}
		}

		private bool isSeatConfirmationBoxVisible;

		public bool IsSeatConfirmationBoxVisible
		{
			get { return isSeatConfirmationBoxVisible; }
			set
			{
				isSeatConfirmationBoxVisible = value;
				SetPropertyChanged("IsSeatConfirmationBoxVisible");
			}
		}

		private string selectedSeatCode;

		public string SelectedSeatCode
		{
			get { return selectedSeatCode; }
			set
			{
				selectedSeatCode = value;
				SetPropertyChanged("SelectedSeatCode");
			}
		}

		/// <summary>
		/// Used only to size the grids; zero or a negative count adds no definitions.
		/// </summary>
		public int NumberOfRows { get; set; }
		public int NumberOfColumns { get; set; }

		/// <summary>
		/// Segment being shown. PrepareSeatInformation dereferences it directly, so it must be
		/// non-null there; SelectSeat_Clicked tolerates null.
		/// </summary>
		public SegmentSeatMap currentSeatMapInformation { get; set; }

		private SeatMapResponse seatMapInformationList;

		public SeatMapResponse SeatMapInformationList
		{
			get { return seatMapInformationList; }
			set { this.SetPropertyChanged(ref seatMapInformationList, value, "SeatMapInformationList"); }
		}


		/// <summary>
		/// PNR is required and must be 5 to 6 characters. Both checks report the
		/// BookingReferenceIsRequired resource; for example "ABCD" fails the length check.
		/// </summary>
		[Required(ErrorMessageResourceName = nameof(Resources.BookingReferenceIsRequired),ErrorMessageResourceType = typeof(Resources))]
		[Display(Name = nameof(Resources.BookingReference), ResourceType = typeof(Resources))]
		[StringLength(6,ErrorMessageResourceName =nameof(Resources.BookingReferenceIsRequired),ErrorMessageResourceType =typeof(Resources),MinimumLength =5) ]
		public string PNR
		{
			get { return pnr; }
			set
			{
				// The stored value is trimmed and upper-cased, and ValidateProperty below is given
				// the stored value, so surrounding spaces do not count against the length limit.
				pnr = value;
				if (pnr != null)
				{
					pnr = pnr.Trim().ToUpper();
				}
				// Each edit clears the error flag; only SelectSeat_Clicked sets it back to true.
				PnrHasError = false;
				SetPropertyChanged("PNR");
				ValidateProperty(pnr);
			}
		}

		private string pnr;

		private bool pnrHasError;

		public bool PnrHasError
        {
			get { return pnrHasError; }
			set { pnrHasError = value;
				SetPropertyChanged("PnrHasError");
			}
		}

		public List<string> OtherPassengerSeatNumbers { get; set; }

		/// <summary>
		/// Seat picked on the map; SelectSeat_Clicked shows a toast and stops while this is null.
		/// </summary>
		public SeatMapButton LastSelectedSeatButton { get; set; }

		public List<SeatMapButton> SeatMapCustomButtonList { get; set; } = new List<SeatMapButton>();

		public SeatMap SeatMap { get; set; }

		private bool isOtherAirlinesFlight;

		public bool IsOtherAirlinesFlight
		{
			get { return isOtherAirlinesFlight; }
			set { isOtherAirlinesFlight = value;
				SetPropertyChanged("IsOtherAirlinesFlight");
			}
		}

		private string operatingAirlineName;

		public string OperatingAirlineName
		{
			get { return operatingAirlineName; }
			set { operatingAirlineName = value;
				SetPropertyChanged("OperatingAirlineName");
			}
		}

		private string pnrErrorMessage;

		public string PnrErrorMessage
		{
			get { return pnrErrorMessage; }
			set { pnrErrorMessage = value;
				SetPropertyChanged("PnrErrorMessage");
			}
		}


		async Task CloseButton_Clicked()
		{
			// Wording follows the request type: Booking gives BookFlight, any other type gives
			// SeatChange. Answering No keeps the page open.
			bool response =await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.CancelSeat, $"{Resources.AreYouSureYouWantToCancelThis} {(SeatMapGlobalVariables.GetGlobalVariablesInstance.SeatMapRequestType == SeatMapRequestType.Booking ? Resources.BookFlight : Resources.SeatChange)}", Resources.Yes,Resources.No);
			if (!response)
			{
				return;
			}
			await PageService.GetPageServiceInstance.OnPopToRoot();
		}

		public void PrepareSeatInformation()
		{
			if (currentSeatMapInformation.segment != null)
			{
				Origin = currentSeatMapInformation.segment.origin;
				Destination = currentSeatMapInformation.segment.destination;
				// With operatingAirlineCode "XY", flightNumber 123 and equipment "320" this gives
				// "XY123 - 320"; a null flight gives " - 320".
				FlightNumber =$"{currentSeatMapInformation.segment.flight?.operatingAirlineCode}{currentSeatMapInformation.segment.flight?.flightNumber} - {currentSeatMapInformation.segment.equipment}";
			}

			if (CurrentPassenger != null)
			{
				// Gives "LAST/FIRST MIDDLE"; with no middle name the text ends in a trailing
				// space.
				FullName = $"{CurrentPassenger.LastName}/{CurrentPassenger.FirstName} {CurrentPassenger.MiddleName}";
			}
		}

		public Grid CreateSeatMapGrid()
		{
			Grid seatMapGrid = new Grid();
			RowDefinitionCollection rowDefs = new RowDefinitionCollection();
			ColumnDefinitionCollection colDefs = new ColumnDefinitionCollection();
			// One equal star row per row and one star column per column, so every cell gets the
			// same share of the grid.
			for (int i = 1; i <= NumberOfRows; i++)
			{
				rowDefs.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
			}
			for (int i = 1; i <= NumberOfColumns; i++)
			{
				colDefs.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			}
			seatMapGrid.ColumnDefinitions = colDefs;
			seatMapGrid.RowDefinitions = rowDefs;
			seatMapGrid.VerticalOptions = LayoutOptions.FillAndExpand;
			seatMapGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
			seatMapGrid.Padding = new Thickness(5, 5, 5, 10); //left, top, right, bottom
			seatMapGrid.HeightRequest = 400;
			// Makes the grid headless under Xamarin.Forms layout compression, so it gets no native
			// renderer; no background or other visual property is set on it.
			CompressedLayout.SetIsHeadless(seatMapGrid, true);
			return seatMapGrid;
		}

		public Grid CreateCabinClassGrid()
		{
			Grid cabinclassLabelGrid = new Grid();
			RowDefinitionCollection rowDefs = new RowDefinitionCollection();
			ColumnDefinitionCollection colDefs = new ColumnDefinitionCollection();
			for (int i = 1; i <= NumberOfRows; i++)
			{
				rowDefs.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
			}
			// A single column. InitializeCabinClassGrid puts one seat-column label per row, so
			// NumberOfRows should match the number of seatColumns entries.
			colDefs.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

			cabinclassLabelGrid.ColumnDefinitions = colDefs;
			cabinclassLabelGrid.RowDefinitions = rowDefs;
			// The "etColor" application resource must exist and hold a Color, or the lookup or
			// cast throws.
			cabinclassLabelGrid.BackgroundColor =(Color) Xamarin.Forms.Application.Current.Resources["etColor"];
			cabinclassLabelGrid.VerticalOptions = LayoutOptions.FillAndExpand;
			cabinclassLabelGrid.HorizontalOptions = LayoutOptions.FillAndExpand;
			cabinclassLabelGrid.Padding = new Thickness(5, 5, 5, 5); //left, top, right, bottom

			return cabinclassLabelGrid;
		}

		public Grid InitializeCabinClassGrid(Grid cabinClassGrid)
		{
			int cabinIndex = 0;
			// cabins[0] is read before the Count check, so cabins must hold at least one entry.
			// Example: if cabin 0 spans rows 1 to 1 and a second cabin exists, cabinIndex becomes
			// 1.
			if (SeatMap.cabins[0].firstRow == SeatMap.cabins[0].lastRow && SeatMap.cabins.Count > 1)
			{
				// The first cabin has a single row, so take the details from the second cabin.
				cabinIndex = 1;
			}
			int rowIndex = 0;
			if (SeatMap.cabins[cabinIndex].seatColumns != null)
			{
				string column = string.Empty;
				// Walks the columns from last to first, so the last one lands in row 0. For
				// example, [A, AISLE, C] puts C in row 0, leaves row 1 blank and puts A in row 2.
				for (int columnIndex = SeatMap.cabins[cabinIndex].seatColumns.Count-1; columnIndex >= 0; columnIndex--)
				{
					column = SeatMap.cabins[cabinIndex].seatColumns[columnIndex];
					if (!column.Equals("LEFT_SIDE", StringComparison.OrdinalIgnoreCase) &&
						!column.Equals("RIGHT_SIDE", StringComparison.OrdinalIgnoreCase) &&
						!column.Equals("AISLE", StringComparison.OrdinalIgnoreCase))
					{
						cabinClassGrid.Children.Add(GetCabinLabel(column), 0, rowIndex);
					}
					// Advances for side and aisle markers too, so those rows stay empty and the
					// letters stay aligned with the seat grid rows.
					rowIndex++;

				}
			}
			return cabinClassGrid;
		}

		public Label GetCabinLabel(string column)
		{
			Label cabinLabel = new Label
			{

				FontSize = 16,
				FontFamily = "RobotoBold",
				TextColor = Color.White,
				Text = column
			};
			cabinLabel.VerticalOptions = LayoutOptions.Center;
			cabinLabel.HorizontalOptions = LayoutOptions.Center;
			cabinLabel.IsEnabled = false;
			return cabinLabel;
		}

		/// <summary>
		/// Returns an Image, not a Button. The seat code is carried only in AutomationId, and the
		/// image is disabled unless isEnabled is passed.
		/// </summary>
		public Image GetSeatButton(string seatCode, string imageSource, bool isEnabled = false)
		{
			return new Image
			{
				Source = imageSource,
				WidthRequest = 50,
				HeightRequest = 50,
				AutomationId = seatCode,
				IsEnabled = isEnabled,
				BackgroundColor = Color.Transparent,
				VerticalOptions = LayoutOptions.Fill,
				HorizontalOptions = LayoutOptions.Fill
			};
		}

		public async Task SelectSeat_Clicked()
		{
			try
			{
				// Only other-airline flights need a booking reference; otherwise PNR is passed on
				// as it is, possibly null.
				if (IsOtherAirlinesFlight)
				{
					Validate();
					if (HasErrors)
					{
						// Chooses the message: an empty or null PNR gets the required message, and
						// a value such as "ABC" gets the invalid message.
						if (string.IsNullOrEmpty(PNR))
						{
							PnrErrorMessage = Resources.BookingReferenceIsRequired;
						}
						else
						{
							PnrErrorMessage = Resources.InvalidBookingReference;
						}
						PnrHasError = true;
						// Asks the view to scroll to the first property that failed validation,
						// then stops before any seat is sent.
						ScrollToControlProperty(GetFirstInvalidPropertyName);
						return;
                    }
					PnrHasError = false;
                }
				if (LastSelectedSeatButton == null)
				{
					Resources.PleaseSelectASeatFirst.ToToast(ToastNotificationType.Info);
					return;
				}
				if (currentSeatMapInformation?.segment == null)
				{
					Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Info);
					return;
				}

				// CurrentPassenger is read without a null check, so it must be set before
				// confirming.
				SeatOperation seatOperation = new SeatOperation
				{
					seatCode = LastSelectedSeatButton.SeatNumber,
					passengerIndex = CurrentPassenger.PassengerIndex,
					selectedSegment = new SelectedSegment
					{
						departure = currentSeatMapInformation.segment.departure,
						origin = currentSeatMapInformation.segment.origin,
						destination = currentSeatMapInformation.segment.destination
					}
				};

				SeatSelectedAction(seatOperation, new SeatRes
				{
					SeatNumber = LastSelectedSeatButton.SeatNumber,
					BoardingPass = false,
					ChangeOfGauge = false,
					SegmentId = currentSeatMapInformation.segment.id,
					Origin = currentSeatMapInformation.segment.origin,
					Destination = currentSeatMapInformation.segment.destination,
					FlightNumber = currentSeatMapInformation.segment.flight?.flightNumber != null ? currentSeatMapInformation.segment.flight.flightNumber.ToString() : "-",
					DepartureDateTime = currentSeatMapInformation.segment.departure,
					PassengerIndex = CurrentPassenger.PassengerIndex,
					SeatHasPrice = !string.IsNullOrEmpty(LastSelectedSeatButton.Price),
					amount = LastSelectedSeatButton.amount,
					currency = LastSelectedSeatButton?.currency
				}, PNR);
			}
			catch (Exception ex)
			{
				// Any failure is only logged; the user sees no message.
				Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}");
			}
		}
	}

}
