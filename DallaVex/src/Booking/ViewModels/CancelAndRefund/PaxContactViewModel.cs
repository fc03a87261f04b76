/*
 * Backs the passenger contact form of a refund request. PreparePassengerDetail loads titles
 * allowed for adult passengers and country phone codes sorted by name, then prefills the name,
 * title, email and phone from the globally selected flight's first passenger and its contact info.
 * Each property setter sends the new value to the base class's ValidateProperty. The submit
 * command trims the text fields and validates the whole model. If any field is invalid it scrolls
 * to the first one; otherwise it posts a RefundPaxContactRequest and stores the returned message
 * and a logged flag. The close command returns to the root page once the user confirms.
 */
using DallaVex.Booking.Models.CancelAndRefund;
using DallaVex.Booking.Abstractions.CancelAndRefund;
using Plugin.Connectivity;
using DallaVex.Booking.Services.CancelAndRefund;
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Fusillade;


namespace DallaVex.Booking.ViewModels.CancelAndRefund
{
    public class PaxContactViewModel : BaseViewModel
    {
        private ICancelAndRefundService cancelAndRefundService;
        private readonly ICountryPhoneCodeService countryPhoneCodeService;
        private readonly ITitleService titleService;
        private string title;
        private string fullName;
        private string email;
        private string phoneNumber;
        private string countryCode;
        /// <summary>
        /// Public backing fields for Reloc, Authentication and TotalRefund; writing them directly
        /// skips the change notification and validation that the properties perform.
        /// </summary>
        public string _reloc;
        public string _authentication;
        public string _totalRefund;
        public bool isLogged;
        public string message;

        /// <summary>
        /// Holds the selected title's Value, while the request sends TitleObj.Value instead, so
        /// PreparePassengerDetail sets both from the same matched entry.
        /// </summary>
        [Display(Name = "Title_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "TitleIsRequired",
            ErrorMessageResourceType = typeof(Resources))]
        public string Title
        {
            get => title;
            set
            {
                title = value;
                ValidateProperty(value);
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Must be present, 2 to 30 characters long and pass the LetterOnly rule: "A" fails the
        /// minimum length, and a 31-character name fails the maximum.
        /// </summary>
        [Display(Name = "FullName_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "FullNameIsRequired",
            ErrorMessageResourceType = typeof(Resources))]
        [StringLength(30, MinimumLength = 2,
            ErrorMessageResourceName = "FullNameShouldHaveMin2Max30",
            ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string FullName
        {
            get => fullName;
            set
            {
                fullName = value;
                ValidateProperty(value);
                SetPropertyChanged();
            }
        }

        [Email]
        [Display(Name = "Email_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "EmailAddressIsRequired",
            ErrorMessageResourceType = typeof(Resources))]
        public string Email
        {
            get => email;
            set
            {
                email = value;
                ValidateProperty(value);
                SetPropertyChanged();
            }
        }
        [Display(Name = "PhoneNumber_Star", ResourceType = typeof(Resources))]
        [DataType(DataType.PhoneNumber)]
        [PhoneNumber]
        [Required(ErrorMessageResourceName = "PhoneNumberIsRequired",
            ErrorMessageResourceType = typeof(Resources))]
        public string PhoneNumber
        {
            get => phoneNumber;
            set
            {
                phoneNumber = value;
                ValidateProperty(value);
                SetPropertyChanged();
            }
        }

        /// <summary>
        /// Holds the display form with a leading plus, such as "+44"; the request instead takes the
        /// bare code from CountryCodeObj.Value.
        /// </summary>
        [Display(Name = "CountryCode_Star", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "CountryCodeIsRequired",
            ErrorMessageResourceType = typeof(Resources))]
        public string CountryCode
        {
            get => countryCode;
            set
            {
                SetPropertyChanged(ref countryCode, value);
                ValidateProperty(value);
            }
        }
        public string Reloc
        {
            get => _reloc;
            set
            {
                _reloc = value;
                SetPropertyChanged();
                ValidateProperty(value);
            }
        }
        public string Authentication
        {
            get => _authentication;
            set
            {
                _authentication = value;
                SetPropertyChanged();
                ValidateProperty(value);
            }
        }
        public string TotalRefund
        {
            get => _totalRefund;
            set
            {
                _totalRefund = value;
                SetPropertyChanged();
                ValidateProperty(value);
            }
        }
        /// <summary>
        /// CountryCodeObj is a copy of the CountryCodeList entry whose Value equals the contact
        /// phone's country code.
        /// </summary>
        public List<CountryPhoneCode> CountryCodeList { get; set; }
        public CountryPhoneCode CountryCodeObj { get; set; }

        private ObservableCollection<PopupDataPickerModel> titleList;
        public ObservableCollection<PopupDataPickerModel> TitleList
        {
            get => titleList;
            set
            {
                titleList = value;
                SetPropertyChanged(nameof(titleList));
            }
        }
        /// <summary>
        /// A copy of the TitleList entry whose Value equals the passenger's prefix; its Value
        /// becomes the request's Title.
        /// </summary>
        public Title TitleObj { get; set; }

        /// <summary>
        /// Set to true after each submit whose API call returns without throwing, even when the
        /// response is null.
        /// </summary>
        public bool IsLogged
        {
            get => isLogged;
            set
            {
                isLogged = value;
                SetPropertyChanged();
                ValidateProperty(value);
            }
        }
        public string Message
        {
            get => message;
            set
            {
                message = value;
                SetPropertyChanged();
                ValidateProperty(value);
            }
        }
        public ICommand SubmitPassangerInfoCommand { get; set; }
        public ICommand OnCloseButtonClickedCommand { get; private set; }
        /// <summary>
        /// Builds each service directly over its API implementation and starts with empty lists, so
        /// the pickers stay empty until PreparePassengerDetail runs.
        /// </summary>
        public PaxContactViewModel()
        {
            cancelAndRefundService = new CancelAndRefundService(new ApiCancelAndRefundService());

            countryPhoneCodeService = new CountryPhoneCodeService(new ApiCountryPhoneCodeService());
            titleService = new TitleService(new ApiTitleService());


            CountryCodeList = new List<CountryPhoneCode>();
            TitleList = new ObservableCollection<PopupDataPickerModel>();

            // Submit is awaited inside the command; close goes through the async void
            // CloseButton_Clicked, which the command does not await.
            SubmitPassangerInfoCommand = new Xamarin.Forms.Command(async () => await SubmitPassangerInfo_Clicked());
            OnCloseButtonClickedCommand = new Xamarin.Forms.Command(() => CloseButton_Clicked());

        }
        public async Task PreparePassengerDetail()
        {
            try
            {
                using (new HUD())
                {
                    // A title is kept only when AllowedPassangerTypes contains "ADT", ignoring
                    // case, so "adt,chd" qualifies and a null value is skipped. All with a
                    // constant true result is used here as a loop that visits every entry.
                    var titleResponse = await titleService.GetTitlesAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                    if (titleResponse != null && titleResponse != null && titleResponse.lstTitleDetail?.Count > 0)
                    {
                        titleResponse.lstTitleDetail.All(title =>
                        {
                            if (title.AllowedPassangerTypes != null && title.AllowedPassangerTypes.ToUpper().Contains("ADT"))
                                TitleList.Add(new PopupDataPickerModel()
                                {
                                    Id = title.Id,
                                    Name = title.Name,
                                    Value = title.Value
                                });
                            return true;
                        });
                    }
                    else
                    {
                        // With no titles returned, the collection is replaced by an empty one;
                        // otherwise matching titles are appended to the existing collection.
                        TitleList = new ObservableCollection<PopupDataPickerModel>();
                    }


                    var countryCodeResponse = await countryPhoneCodeService.GetCountryPhoneCodeAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                    if (countryCodeResponse != null && countryCodeResponse != null && countryCodeResponse.lstCountriesPhoneCode?.Count > 0)
                    {
                        // Country codes are stored sorted by Name.
                        CountryCodeList = new List<CountryPhoneCode>(countryCodeResponse.lstCountriesPhoneCode?.OrderBy(p => p.Name));
                    }
                    else
                    {
                        CountryCodeList = new List<CountryPhoneCode>();
                    }

                    // Prefilling reads global booking state; without selected flight details, only
                    // the pickers are filled.
                    if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails != null)
                    {
                        var passenger = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PassengerDetails?.FirstOrDefault();
                        if (passenger?.passengerDetails != null)
                        {
                            // The middle name carries its own trailing space, so a missing one
                            // leaves a single gap: Ann, Marie, Lee gives "Ann Marie Lee", and Ann,
                            // empty, Lee gives "Ann Lee".
                            var middleName = string.IsNullOrEmpty(passenger.passengerDetails.middleName) ? string.Empty : $"{passenger.passengerDetails.middleName} ";
                            FullName = $"{passenger.passengerDetails.firstName} {middleName}{passenger.passengerDetails.lastName}";
                            // The title is matched by exact Value against the passenger prefix.
                            // With no match, neither TitleObj nor Title is set, and the Required
                            // rule on Title flags it on submit unless the user picks one.
                            var titlechecking = TitleList.Where(item => item.Value == passenger.passengerDetails.prefix).FirstOrDefault();
                            if (titlechecking != null)
                            {
                                TitleObj = new Title
                                {
                                    Id = titlechecking.Id,
                                    Value = titlechecking.Value,
                                    Name = titlechecking.Name,
                                };
                                Title = titlechecking.Value;
                            }
                        }

                        if (BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo != null)
                        {
                            // Only the first email and the first phone are used, and each
                            // assignment goes through a validating setter.
                            Email = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo.emails?.FirstOrDefault();
                            var phoneNumber = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails.PaxContactInfo.phones?.FirstOrDefault();
                            if (phoneNumber != null)
                            {
                                PhoneNumber = phoneNumber.number;
                                var countryCodeChecking = CountryCodeList.Where(item => item.Value == phoneNumber.countryCode).FirstOrDefault();

                                if (countryCodeChecking != null)
                                {
                                    CountryCodeObj = new CountryPhoneCode()
                                    {
                                        Id = countryCodeChecking.Id,
                                        Value = countryCodeChecking.Value,
                                        Name = countryCodeChecking.Name,
                                        NameEN = countryCodeChecking.NameEN,
                                    };
                                }
                                // CountryCode is set even when no list entry matched: code 44
                                // yields "+44" while CountryCodeObj stays unset.
                                CountryCode = $"+{phoneNumber.countryCode}";
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading or prefilling is logged and swallowed, and whatever
                // was filled before it stays in place.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }
        /// <summary>
        /// Sends the contact details only when not busy, online and valid. The API reply sets
        /// Message and IsLogged, while failures go only to the error log.
        /// </summary>
        private async Task SubmitPassangerInfo_Clicked()
        {
            if (IsBusy)
            {
                return;
            }
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            try
            {
                using (new HUD())
                {
                    // Trimming goes through the setters, so each field is revalidated and updated
                    // with the trimmed text before the full validation below.
                    Email = Email?.Trim();
                    FullName = FullName?.Trim();
                    this.PhoneNumber = PhoneNumber?.Trim();

                    Validate();
                    GetModelValidationResult();

                    // On errors the view scrolls to the first invalid property and nothing is
                    // sent.
                    if (HasErrors)
                    {
                        ScrollToControlProperty(GetFirstInvalidPropertyName);

                        return;
                    }

                    // Title and country code come from the picker objects' Values rather than from
                    // the Title and CountryCode strings; Authentication is not part of the
                    // request.
                    RefundPaxContactRequest refundPaxContactRequest = new RefundPaxContactRequest
                    {
                        Title = TitleObj?.Value?.Trim(),
                        CountryCode = CountryCodeObj?.Value?.Trim(),
                        Email = Email,
                        FullName = FullName,
                       
                        PhoneNumber = PhoneNumber,
                        PNR = Reloc,
                        totalRefund = TotalRefund
                    };

                    var refundPaxContactResponse = await cancelAndRefundService.RefundPaxContactAsync(Priority.UserInitiated, refundPaxContactRequest, "Bearer OAUTH-TOKEN");
                    // Message becomes MessageAPI, or null when the response is null.
                    Message = refundPaxContactResponse?.MessageAPI;
                    IsLogged = true;
                    return;
                }

            }
            catch (Exception ex)
            {
                // Exceptions, including those from the API call, are logged and swallowed, so
                // IsLogged and Message keep their earlier values on failure.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");

            }
        }
        /// <summary>
        /// Declining the confirmation alert leaves the page in place; confirming pops the
        /// navigation stack back to its root.
        /// </summary>
        private async void CloseButton_Clicked()
        {
            if (!await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.AreYouSure, Resources.YouWillBeRedirectedToHomePage, Resources.Yes, Resources.No))
                return;

            await PageService.GetPageServiceInstance.OnPopToRoot();
        }


    }



}
