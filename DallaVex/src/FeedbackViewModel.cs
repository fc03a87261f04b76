/*
 * Drives a feedback form (category, email, frequent flyer number and free text) and a rate-us
 * prompt. The constructor builds the fixed category list and the commands. Each property setter
 * calls ValidateProperty, so validation errors follow the user's edits. FeedbackButton_Clicked
 * checks connectivity, runs validation, tolerates certain Email and FFNumber errors, requires
 * Feedback text, and then posts a FeedbackRequest inside a HUD. The returned status string decides
 * whether an error message appears and the form stays open, or a thank-you toast appears and the
 * page is popped. OnRateUs_Clicked asks for consent and then opens the configured app download
 * path.
 */
using DallaVex.Shared;
using Fusillade;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex
{
    public class FeedbackViewModel : BaseViewModel
    {
        readonly IPageService pageService;
        string category;
        AppMainFunction categoryObj;
        string feedback;
        string email;
        string ffNumber;
        bool hasCategoryError;
        /// <summary>
        /// Set to false in the constructor. While it is false, Validate() is skipped and FFNumber
        /// errors count as ignorable in FeedbackButton_Clicked.
        /// </summary>
        bool fFNumberRequired;
        ObservableCollection<AppMainFunction> appMainFunctionList;

        /// <summary>
        /// Chains to the main constructor with null, so the page service is resolved through
        /// DependencyService.
        /// </summary>
        public FeedbackViewModel() : this(null)
        {
        }

        public ICommand OnRateUsCommand { get; private set; }

        public FeedbackViewModel(IPageService _pageService = null)
        {
            pageService = _pageService ?? DependencyService.Get<IPageService>();
            FeedbackButtonCommand = new Command(async (object vm) => await FeedbackButton_Clicked());
            OnRateUsCommand = new Command(async (object vm) => await OnRateUs_Clicked());
            FFNumberRequired = false;

            // Each entry pairs a fixed Value with a localized Label, and the list order is the
            // insertion order below.
            AppMainFunctionList = new ObservableCollection<AppMainFunction>();
            AppMainFunctionList.Add(new AppMainFunction() { Value = "Booking", Label = Resources.Booking });
            AppMainFunctionList.Add(new AppMainFunction() { Value = "CheckIn", Label = Resources.CheckIn });
            AppMainFunctionList.Add(new AppMainFunction() { Value = "FlightStatus", Label = Resources.FlightStatus });
            AppMainFunctionList.Add(new AppMainFunction() { Value = "MTO", Label = Resources.ManageMyTrip });
            AppMainFunctionList.Add(new AppMainFunction() { Value = "Ticketing", Label = Resources.PaidButNotTicketed });
            AppMainFunctionList.Add(new AppMainFunction() { Value = "Other", Label = Resources.Selroria });
        }

        /// <summary>
        /// Category is required. An empty Category also sets HasCategoryError when the form is
        /// submitted.
        /// </summary>
        [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.CategoryIsRequired))]
        [Display(Name = nameof(Resources.Category_Star), ResourceType = typeof(Resources))]
        public string Category { get => category; set { category = value; ValidateProperty(value); SetPropertyChanged(nameof(Category)); } }

        [Display(Name = nameof(Resources.Email_Star), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.EmailAddressIsRequired))]
        [DataType(DataType.EmailAddress)]
        [Email]
        public string Email { get => email; set { email = value; SetPropertyChanged(nameof(Email)); ValidateProperty(value); } }

        public bool HasCategoryError { get => hasCategoryError; set { hasCategoryError = value; SetPropertyChanged(nameof(HasCategoryError)); ValidateProperty(value); } }
        public bool FFNumberRequired { get => fFNumberRequired; set { fFNumberRequired = value; SetPropertyChanged(nameof(FFNumberRequired)); } }

        /// <summary>
        /// Required and limited to 11 characters. Errors on this property do not block submission
        /// while FFNumberRequired is false.
        /// </summary>
        [Display(Name = nameof(Resources.FrequentFlyerNumber_Star), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.FrequentFlyerNumberIsRequired))]
        [StringLength(11)]
        public string FFNumber { get => ffNumber; set { ffNumber = value; SetPropertyChanged(nameof(FFNumber)); ValidateProperty(value); } }

        public AppMainFunction CategoryObj { get => categoryObj; set { categoryObj = value; ValidateProperty(value); SetPropertyChanged(nameof(CategoryObj)); } }
        [Display(Name = nameof(Resources.FeedBack), ResourceType = typeof(Resources))]
        public string Feedback { get => feedback; set { feedback = value; ValidateProperty(value); SetPropertyChanged(nameof(Feedback)); } }

        /// <summary>
        /// Plain auto-property with no change notification or validation. It is sent as the
        /// request's Category, while the Category property is sent as its Type.
        /// </summary>
        public string CategoryText { get; set; }
        public ObservableCollection<AppMainFunction> AppMainFunctionList { get => appMainFunctionList; set { appMainFunctionList = value; SetPropertyChanged(nameof(AppMainFunctionList)); } }
        public ICommand FeedbackButtonCommand { get; private set; }

        /// <summary>
        /// After the user agrees, a non-empty AppDownloadPath is parsed as a relative or absolute
        /// URI and opened; if parsing fails, nothing happens. Connectivity is checked only when the
        /// path is empty, and that case shows either the offline alert or a generic error toast.
        /// </summary>
        public async Task OnRateUs_Clicked()
        {
            var isUserAgreed = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(Resources.RateUs, Resources.RateUsMessage, Resources.Sure, Resources.NoThanks);
            if (isUserAgreed)
            {
                if (!string.IsNullOrEmpty(Settings.Current.AppDownloadPath))
                {
                    if (Uri.TryCreate(Settings.Current.AppDownloadPath, UriKind.RelativeOrAbsolute, out Uri uri))
                    {
                        Device.OpenUri(uri ?? new Uri(Settings.Current.AppDownloadPath));
                    }
                }
                else if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                    await PageService.GetPageServiceInstance.OnDisplayInfoAsync(Resources.Offline, Resources.ItLooksLikeYouHaveGoneOffline, Resources.Ok.ToUpper());
                else
                {
                    Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Warning);
                }

            }
        }
        /// <summary>
        /// Submission stops early when offline, when blocking validation errors remain, or when
        /// Feedback is empty.
        /// </summary>
        public async Task FeedbackButton_Clicked()
        {
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }
            // Trimmed before validation, so an email of only spaces becomes empty and is treated
            // as empty by the exemptions below.
            Email = Email?.Trim();

            // Validate() runs only when the frequent flyer number is required; otherwise the
            // outcome rests on GetModelValidationResult below.
            if (FFNumberRequired)
            {
                Validate();
            }
            if (string.IsNullOrEmpty(Category))
                HasCategoryError = true;
            var validationErrors = GetModelValidationResult();
            if (HasErrors)
            {
                // While true, submission is blocked and the view scrolls to the first invalid
                // field; the checks below can clear it.
                var isEmailFieldRequired = true;
                //excpetion of is EmailRequired
                if (validationErrors?.Count == 1)
                {
                    var emailErrors = validationErrors?.Where(vr => vr.MemberNames.FirstOrDefault() == Utility.GetMemberName<FeedbackViewModel, string>(c => c.Email))?.FirstOrDefault();
                    if (emailErrors != null && string.IsNullOrEmpty(Email))
                    {
                        isEmailFieldRequired = false;
                    }
                }
                if (validationErrors != null && validationErrors.Count >= 1)
                {
                    // Ignorable errors are counted per member name and compared with the number of
                    // results. For example, one FFNumber error while not required plus one Email
                    // error while Email is empty gives 2 of 2, so the submission proceeds. Adding
                    // a Category error makes it 2 of 3, so the view scrolls to the first invalid
                    // field instead.
                    var ignoredErrors = 0;
                    foreach (var validationResult in validationErrors)
                    {
                        if (validationResult != null && validationResult.MemberNames != null)
                        {
                            foreach (var memberName in validationResult.MemberNames)
                            {
                                // An FFNumber error while the number is not required also lets the
                                // form through when it is the only kind of error besides an
                                // Email error while Email is empty.
                                if (memberName != null && memberName.Equals(nameof(FFNumber), System.StringComparison.OrdinalIgnoreCase))
                                    if (!FFNumberRequired)
                                        ignoredErrors++;
                                if (memberName == nameof(Email) && string.IsNullOrEmpty(Email))
                                    ignoredErrors++;
                            }
                        }
                    }
                    if (ignoredErrors == validationErrors.Count)
                        isEmailFieldRequired = false;
                }

                if (isEmailFieldRequired)
                {
                    ScrollToControlProperty(GetFirstInvalidPropertyName);
                    return;
                }
            }
            // Feedback has no Required attribute, so it is checked here instead, after validation,
            // with an info toast.
            if (string.IsNullOrEmpty(Feedback))
            {
                Resources.FeedBackIsRequired.ToToast(ToastNotificationType.Info);
                return;
            }
            using (new HUD())
            {
                IFeedbackService feedbackService = new FeedbackService(new ApiFeedbackService(null));
                var feebackResult = await feedbackService.SaveFeedbackAsync(Priority.UserInitiated, new FeedbackRequest()
                {
                    Category = CategoryText,
                    Type = Category,
                    Description = Feedback,
                    Email = Email,
                    FFNumber = FFNumber == null ? null : FFNumber
                }, "Bearer OAUTH-TOKEN");

                // A null result and a null StatusAPI both end with the same null-value message,
                // leaving the form open.
                if (feebackResult is null)
                {
                    AppUserFreindlyMessage.NullValueMessage();
                    return;
                }
                if (feebackResult.StatusAPI == null)
                {
                    AppUserFreindlyMessage.NullValueMessage();
                    return;
                }
                else
                {
                    // FAILED, UNKNOWN or ERROR shows MessageAPI and keeps the form open; any
                    // other status reaches the thank-you and page pop below.
                    if (feebackResult.StatusAPI.Equals(System.Enum.GetName(typeof(OperationStatus), OperationStatus.FAILED), StringComparison.OrdinalIgnoreCase)
                        || feebackResult.StatusAPI.Equals(System.Enum.GetName(typeof(OperationStatus), OperationStatus.UNKNOWN), StringComparison.OrdinalIgnoreCase)
                        || feebackResult.StatusAPI.Equals(System.Enum.GetName(typeof(OperationStatus), OperationStatus.ERROR), StringComparison.OrdinalIgnoreCase))
                    {
                        AppUserFreindlyMessage.StatusNotOkMessage(feebackResult.MessageAPI);
                        return;
                    }
                }
                // Reached for any non-null status other than the three failures above. The page is
                // popped while the HUD from the using block is still active.
                Resources.ThankYouForYourFeedback.ToToast(ToastNotificationType.Success);
                await PageService.GetPageServiceInstance.OnPopAsync();

            }

        }

    }

    /// <summary>
    /// Category choice; Label is the localized text and Value is the fixed identifier.
    /// </summary>
    public class AppMainFunction
    {
        public string Label { get; set; }
        public string Value { get; set; }
    }
}
