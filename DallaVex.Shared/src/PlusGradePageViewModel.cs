/*
 * Collects a last name and a six-character booking reference, checks them against data-annotation
 * rules, and submits them to the plus-grade service. The submit command first checks connectivity,
 * then validates, then sends a request built from the fields, the platform and settings. It routes
 * on the response: new or modified offers open a web view page, and other outcomes show an error
 * dialog. The HUD object lives for the whole command and is disposed when it finishes.
 */
using Plugin.Connectivity;
using System;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class PlusGradePageViewModel : BaseViewModel
    {
        /// <summary>
        /// Created in the parameterless constructor with a fixed service chain; there is no way to
        /// supply a different one.
        /// </summary>
        private readonly IPlusGradeService getPlusGrade;

        #region Properties

        string lastName;
        [DisplayAttribute(Name = "LastName", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "LastNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(256, MinimumLength = 2, ErrorMessageResourceName = "LastNameCanNotBeTooShort", ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string LastName
        {
            get
            {
                return lastName;
            }
            set
            {
                // Validation runs before the value is stored, and the value is stored whether or
                // not it passes; HasErrors in the submit command is what blocks sending.
                ValidateProperty(value);
                SetPropertyChanged(ref lastName, value);
            }
        }

        string bookingReferenceNo;
        [DisplayAttribute(Name = "BookingReference", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "BookingReferenceIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(6, MinimumLength = 6, ErrorMessageResourceName = "StringLengthMustBe6", ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string BookingReferenceNo
        {
            get
            {
                // Only the getter uppercases, so the stored text keeps the user's casing, while
                // the request, which reads this property, always sends it uppercase; "abcdef" is
                // sent as "ABCDEF".
                return bookingReferenceNo?.ToUpper();
            }
            set
            {
                ValidateProperty(value);
                SetPropertyChanged(ref bookingReferenceNo, value);
            }
        }

        private bool isFromCheckIn;

        /// <summary>
        /// Selects Paths.CIN when true and Paths.ETA when false in the submit request.
        /// </summary>
        public bool IsFromCheckIn
        {
            get { return isFromCheckIn; }
            set { isFromCheckIn = value; SetPropertyChanged(); }
        }


        #endregion

        #region Commands

        public ICommand SubmitPlusGradeButtonCommand { private set; get; }

        #endregion

        #region Constructor 
        public PlusGradePageViewModel()
        {
            getPlusGrade = new PlusGradeService(new APIPlusGradeService(null));
            SubmitPlusGradeButtonCommand = new Command(async () => {
                using (var hud = new HUD())
                {
                    // Offline, only the network message is shown; validation and the request are
                    // skipped.
                    if (CrossConnectivity.Current.IsConnected)
                    {
                        Validate();
                        // A form with validation errors sends no request and shows no dialog from
                        // this command.
                        if (!HasErrors)
                        {
                            // Any platform other than Android is reported as IOS; DeviceId carries
                            // the channel id only when IsNotificationNotEnabled equals 1 and is
                            // otherwise an empty string.
                            PlusGradeResponse plusGradeResponse = await getPlusGrade.GetPlusGrade(Fusillade.Priority.UserInitiated, new PlusGradeRequest() { DeviceType = Device.RuntimePlatform == Device.Android ? DeviceType.ANDROID : DeviceType.IOS, LastName = LastName, Pnr = BookingReferenceNo, Path = IsFromCheckIn ? Paths.CIN : Paths.ETA, DeviceId = Settings.Current.IsNotificationNotEnabled == 1 ? Settings.Current.ChannelId : "" }, "Bearer OAUTH-TOKEN");
                            // StatusAPI is compared with the enum member's name as a string, so
                            // only the exact text "SUCCESS" counts; a null response or any other
                            // status gets the generic error.
                            if (plusGradeResponse != null && plusGradeResponse.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS))
                            {
                                if (plusGradeResponse != null && (plusGradeResponse.responseStatus == PlusGradeResponseStatus.NEW || plusGradeResponse?.responseStatus == PlusGradeResponseStatus.MODIFY))
                                {
                                    // The callback pops the page only when the web view reports
                                    // true; a false result leaves navigation as it is.
                                    var webview = new PlusGradeWebViewPage(async (plusGradesetup) => {
                                        if (plusGradesetup)
                                        {
                                            await PageService.GetPageServiceInstance.OnPopAsync();
                                        }
                                    } ,plusGradeResponse);
                                    webview.BarBackgroundColor = Color.White;
                                     await PageService.GetPageServiceInstance.OnPushAsync(webview);
                                }
                                else if (plusGradeResponse?.responseStatus == PlusGradeResponseStatus.NOT_ELIGIBLE)
                                {
                                    await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Error, Resources.FlightNotEligibleForPlusGrade, Resources.Ok);
                                }
                                else if (plusGradeResponse?.responseStatus == PlusGradeResponseStatus.PNR_NOT_FOUND)
                                {
                                    await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Error, Resources.PlusGradeReservationError, Resources.Ok);
                                }
                                else
                                {
                                    // Any other status, including an unset one, falls back to the
                                    // generic try-again error.
                                    await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Error, Resources.ErrorHasOccuredPleaseTryAgain, Resources.Ok);
                                }
                            }
                            else
                            {
                                await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Error, Resources.ErrorHasOccuredPleaseTryAgain, Resources.Ok);
                            }
                        }
                    }

                    else
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                    }
                }
            } );

        }

        #endregion
    }
}
