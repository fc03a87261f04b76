/*
 * Collects a ticket number, validates it, and submits a retroactive mileage claim for the
 * signed-in flyer, whose names and FlyerID are read from Settings.Current at submit time. The
 * submit command runs SubmitClaimButtonClicked, which stops on validation errors or when offline,
 * and otherwise sends the request through the SelroRia service. Any text the response carries is
 * merged into UserFriendlyMessage, and ResponseHasMessage is set so the view can show it inline.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace DallaVex.Booking
{
	public class RetroClaimOnEthiopianFlightViewModel : DallaVex.Shared.BaseViewModel
    {
		string _ticketno;
		bool _responseHasMessage;
		ISelroRiaService _iSelroRiaService;
		string _userFriendlyMessage;

        ///<summary>
        /// Gets or sets the TicketNo
        ///</summary> 
        [Required(ErrorMessageResourceType = typeof(DallaVex.Shared.Resources), ErrorMessageResourceName = nameof(DallaVex.Shared.Resources.TicketNumberIsRequired))]
        [Display(ResourceType = typeof(DallaVex.Shared.Resources), Name = nameof(DallaVex.Shared.Resources.TicketNumber))]
        [StringLength(13, MinimumLength = 13, ErrorMessageResourceType = typeof(DallaVex.Shared.Resources), ErrorMessageResourceName = nameof(DallaVex.Shared.Resources.StringLengthMustBe13))]
        public string TicketNo
        {
            get { return _ticketno; }
            set 
            { 
                _ticketno = value; 
                SetPropertyChanged(nameof(TicketNo));
                // Validation runs on every assignment, right after the change call, so errors
                // update as the user types. StringLength with both limits at 13 accepts exactly 13
                // characters, so a 12- or 14-character value sets an error.
                ValidateProperty(value, nameof(TicketNo));
            }
        }
        public bool ResponseHasMessage
        {
            get { return _responseHasMessage; }
            set
            {
                _responseHasMessage = value;
                SetPropertyChanged(nameof(ResponseHasMessage));
                ValidateProperty(value, nameof(ResponseHasMessage));
            }
        }

        public string UserFriendlyMessage
        {
            get { return _userFriendlyMessage; }
            set
            {
                _userFriendlyMessage = value;
                SetPropertyChanged(nameof(UserFriendlyMessage));
                ValidateProperty(value, nameof(UserFriendlyMessage));
            }
        }

        public ICommand SubmitClaimButtonClickedCommand { get; private set; }

        //Constructor
        public RetroClaimOnEthiopianFlightViewModel()
		{
            // The command starts SubmitClaimButtonClicked and returns at once; the method is async
            // void, so nothing awaits it.
            SubmitClaimButtonClickedCommand = new Command(() => SubmitClaimButtonClicked());
			// The service is built once per view model and reused on every submit.
			_iSelroRiaService = new SelroRiaService(new ApiSelroRiaService(null));
		}

		async void SubmitClaimButtonClicked()
		{
            // Validate checks every annotated property; if any fails, the view scrolls to the
            // first invalid one and no request is sent.
            Validate();
            if (HasErrors)
            {
                ScrollToControlProperty(GetFirstInvalidPropertyName);
                return;
            }

			// The HUD is disposed when the using block ends, which covers every return path,
			// including the offline and error branches.
			using (new HUD())
			{
				if (!CrossConnectivity.Current.IsConnected)
				{
					AppUserFreindlyMessage.NetworErrorMessage();
					return;
				}

				var request = new RetroactiveMilageClaimBOReq()
				{
					TicketNumber = TicketNo,
                    FirstName = Settings.Current.FirstName,
                    MiddleName = Settings.Current.MiddleName,
                    LastName = Settings.Current.LastName,
                    FlyerID = Settings.Current.FlyerID
				};
                // Cleared before the call so a message from an earlier submit is hidden while the
                // new request runs.
                ResponseHasMessage = false;

                var response = await _iSelroRiaService.RetroClaimOnEtFlight(Priority.UserInitiated, request, "Bearer OAUTH-TOKEN");
                string errors = string.Empty;
                // A null or empty result list shows the null-value message instead of any inline
                // text.
                if (response != null && response.Count > 0)
				{
					// Each result contributes from only its first populated source, in this order:
					// ErrorCode, ProcessStatus, Message, then the ErrorMessage, ExceptionMessage,
					// Exceptions and Errors lists. Example: a result with ErrorCode "E1" and
					// Message "M" adds only "E1\n".
					foreach (var res in response)
					{
						if (!string.IsNullOrEmpty(res.ErrorCode))
						{
							errors +=  string.Format("{0}\n", res.ErrorCode);
							continue;
						}else if(!string.IsNullOrEmpty(res.ProcessStatus)){
							errors +=  string.Format("{0}\n", res.ProcessStatus);
							continue;
						}else if(!string.IsNullOrEmpty(res.Message)){
							errors +=  string.Format("{0}\n", res.Message);
                            continue;

						}
						// A non-null list takes precedence even if every entry is empty, so that
						// result adds nothing and its later lists are skipped.
						if (res.ErrorMessage != null)
						{
							foreach (var er in res.ErrorMessage)
							{
								if (string.IsNullOrEmpty(er)) continue;
								errors += string.Format("{0}\n", er);
							}
							continue;
						}
						if (res.ExceptionMessage != null)
						{
							foreach (var ex in res.ExceptionMessage)
							{
								if (string.IsNullOrEmpty(ex)) continue;
								errors += string.Format("{0}\n", ex);
							}
							continue;
						}
						if (res.Exceptions != null)
						{
							foreach (var exx in res.Exceptions)
							{
								if (string.IsNullOrEmpty(exx)) continue;
								errors += string.Format("{0}\n", exx);
							}
							continue;
						}
						if (res.Errors != null)
						{
							foreach (var exx in res.Errors)
							{
								if (string.IsNullOrEmpty(exx)) continue;
								errors += string.Format("{0}\n", exx);
							}
							continue;
						}
					}

					// Whatever text was gathered, whichever field it came from, is shown inline; a
					// non-empty response that yields no text ends in a generic error toast.
					if (!string.IsNullOrEmpty(errors))
					{
                        ResponseHasMessage = true;
                        this.UserFriendlyMessage = errors;
						return;
					}
                    else
                    {
                        Extensions.ToToast(Resources.ErrorHasOccuredPleaseTryAgain, ToastNotificationType.Error, null);
                        return;
                    }
				}
				else {
					AppUserFreindlyMessage.NullValueMessage();
				}
				return;
			}
		}
	}
}
