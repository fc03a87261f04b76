/*
 * Collects a booking reference and last name, checks them with data-annotation attributes, and
 * requests the airport service schedule for that booking. The search command checks connectivity
 * and shows a HUD while it runs. If validation fails, it scrolls to the first invalid field and
 * stops. Only the PNR is sent in the request. An OK status with at least one service stores the
 * response in shared state and pushes the passenger list page, while other outcomes show a
 * message, and exceptions are logged.
 */
using DallaVex.Booking;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Resources = DallaVex.Shared.Resources;

namespace DallaVex
{
	public class AirportServicesViewModel : BaseViewModel
	{
        public string pnr;
        public string lastName;

		private readonly IAirportServices_Service airportServices_Service;

		/// <summary>
		/// The PNR must be exactly 6 characters after trimming and upper-casing; for example, "
		/// abcdef " becomes "ABCDEF" and meets the length rule.
		/// </summary>
		[System.ComponentModel.DataAnnotations.StringLength(6, MinimumLength = 6, ErrorMessageResourceName = "ValidBookingReferenceLengthIsSix", ErrorMessageResourceType = typeof(Resources))]
		[System.ComponentModel.DataAnnotations.Required(ErrorMessageResourceName = "BookingReferenceIsRequired", ErrorMessageResourceType = typeof(Resources))]
		[DallaVex.Shared.LetterOnly]
		[System.ComponentModel.DataAnnotations.Display(Name = "BookingReference", ResourceType = typeof(Resources))]
        public string PNR
        {
            get
            {
                return pnr;
            }
            set
            {
                pnr = value;

                // The value is normalised to trimmed upper case, and validation below receives the
                // normalised value.
                if (pnr != null)
                {
                    pnr = pnr.Trim().ToUpper();
                }

                SetPropertyChanged();
                ValidateProperty(pnr);
            }
        }


		/// <summary>
		/// The attribute allows 1 to 29 characters.
		/// </summary>
		[System.ComponentModel.DataAnnotations.StringLength(29, MinimumLength = 1, ErrorMessageResourceName = "StringLengthMustBeBetween1And30", ErrorMessageResourceType = typeof(Resources))]
		[System.ComponentModel.DataAnnotations.Display(Name = "LastName_Star", ResourceType = typeof(Resources))]
		[System.ComponentModel.DataAnnotations.Required(ErrorMessageResourceName = "LastNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
		[DallaVex.Shared.LetterOnly]
        public string LastName
		{
			get
			{
				return lastName;
			}
			set
			{
				// Unlike PNR, this setter neither trims nor calls ValidateProperty.
				lastName = value;

				SetPropertyChanged();
			}
		}


		public ICommand SearchMealCommand { get; set; }

		public AirportServicesViewModel()
		{
			SearchMealCommand = new Command(async () => await SearchServicesButtonClicked());


			// The service is built once per view model and reused for every search.
			airportServices_Service = new AirportServices_Service(
				new ApiAirportServices_Service(null)
			);
		}


		async System.Threading.Tasks.Task SearchServicesButtonClicked()
		{
			try
			{
				if (!CrossConnectivity.Current.IsConnected)
				{
					AppUserFreindlyMessage.NetworErrorMessage();
					return;
				}

				// The using block disposes the HUD on every exit, including the early return for
				// invalid input and any exception.
				using (HUD huD = new HUD())
				{
					Validate();

					if (HasErrors)
					{
						ScrollToControlProperty(GetFirstInvalidPropertyName);
						return;
					}

					var response = await airportServices_Service.GetServiceScheduleAsync(
												    Priority.UserInitiated,
												   new AirportServicesReq()
												   {
													   PNR = this.PNR,
												   },
												   "Bearer OAUTH-TOKEN"
												);
					  

					if (response != null)
					{
						if (response.StatusAPI != null)
						{
							// The status is compared case-insensitively with the name of
							// OperationStatus.Ok, so "OK" and "ok" both count as success.
							if (response != null && String.Equals(response.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
							{
								 // A successful status with an empty service list still counts as
								 // not qualified.
								 if (response.AllSerivces.Any())
								{
								  // The passenger list page reads the schedule from this shared
								  // slot, so it must be stored before the push.
								  AirportServicesGlobalVariables.GetGlobalVariables.GetAirportServicesScheduleRes = response;
                                  await PageService.GetPageServiceInstance.OnPushAsync(new AirportServicesPaxListPage());
								}
								 else
								{
									AppUserFreindlyMessage.StatusNotOkMessage(Resources.SorryThisBookingIsNotQualifiedForAirportFacilities);
								}
							}
							else
							{
								// The server's own message is preferred, with a generic retry
								// message as the fallback.
								if (response.MessageAPI != null)
								{
									AppUserFreindlyMessage.StatusNotOkMessage(response.MessageAPI);
								}
								else
								{
									AppUserFreindlyMessage.StatusNotOkMessage(DallaVex.Shared.Resources.ErrorHasOccuredPleaseTryAgain);
								}

							}
						}
						else
						{
							AppUserFreindlyMessage.NullValueMessage();
						}
					}
					else
					{
						AppUserFreindlyMessage.NullValueMessage();
					}

				}
			}
			catch (Exception ex)
			{
				Utility.ErrorLog(ex, this.GetType().FullName);
			}
		}
	}
}
