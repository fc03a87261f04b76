/*
 * Backs a lounge search form. It loads partner airlines, frequent flyer programmes and tier
 * levels, lets the user pick cabin class, tier and paid membership card from action sheets, and
 * sends the chosen values to the lounge finder service. InitializViewModel is the only method that
 * fills PartnerAirlinesList, FrequentFlyerProgramList and starAllianceTierLevels, so it has to run
 * before the tier sheet is opened. The pickers and the *Obj properties hold shared state that
 * SearchStarAllianceLoungeClicked reads to build its request. A successful search pushes a results
 * page, other outcomes show a message, and every command handler logs and swallows its own
 * exceptions.
 */
using DallaVex.Models.Lounge_Finder;
using DallaVex.Services.LoyalityProgram;
using DallaVex.Services.Lounge_Finder;
using DallaVex.Shared;
using DallaVex.UI.Page;
using Fusillade;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.ViewModels
{
    /// <summary>
    /// Relies on BaseViewModel for SetPropertyChanged, ValidateProperty, Validate, HasErrors and
    /// ScrollToControlProperty, which the properties and the search use.
    /// </summary>
    public class StarAllianceLoungeViewModel : BaseViewModel
    {

        #region -- Private fields, Public Properties and Constructor --
        /// <summary>
        /// These three flags are flipped together by FilterTapped. They start as false, true and
        /// false, so IsFilterVisible and IsFilterNotVisible always hold opposite values and
        /// FilterOptionVisible always equals IsFilterVisible.
        /// </summary>
        bool filterOptionVisible;
        bool _isFilterNotVisible;
        bool _isFilterVisible;
        string _departureAirport;
        Airport _arrivalAirportObj;
        Airport _departureAirportObj;
        string _airlineName;
        /// <summary>
        /// The cabin class is kept twice. The label is the localized text shown to the user, and
        /// the value is the fixed word sent in the search request.
        /// </summary>
        string _cabinClassValue;
        string _cabinClassLabel;
        string _arrivalAirport;
        string _frequantFlyerProgram;
        string _FFPStatusLabel;
        string _FFPStatusValue;
        string _paidMembershipCard;
        string _filterOptional;
        AirlinesRes _airlineNameObj;
        /// <summary>
        /// Only this text property carries a Required rule. ArrivalAirport has just a Display name,
        /// so it can stay empty and still pass validation.
        /// </summary>
        [Display(Name = "DepartureAirport", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "DepartureAirportIsRequired", ErrorMessageResourceType = typeof(Resources))]
        public string DepartureAirport { get => _departureAirport; set { SetPropertyChanged(ref _departureAirport, value, nameof(DepartureAirport)); ValidateProperty(value, nameof(DepartureAirport)); } }
        /// <summary>
		///  Arrival Airport
		/// </summary>		
		[Display(Name = "ArrivalAirport", ResourceType = typeof(Resources))]
        public string ArrivalAirport { get => _arrivalAirport; set { SetPropertyChanged(ref _arrivalAirport, value, nameof(ArrivalAirport)); ValidateProperty(value, nameof(ArrivalAirport)); } }

        /// <summary>
        /// Get or Set CabinClass
        /// </summary>
        public string CabinClassValue
        {
            get => _cabinClassValue;
            set
            {
                // An empty string here means that no cabin class was chosen, and the search
                // request then turns it into null.
                _cabinClassValue = value;
                SetPropertyChanged("CabinClassValue");

            }
        }

        /// <summary>
        /// Get or Set CabinClass
        /// </summary>
        public string CabinClassLabel
        {
            get => _cabinClassLabel;
            set
            {
                // Starts as the localized Select text and afterwards takes whichever option the
                // user picks from the cabin class sheet.
                _cabinClassLabel = value;
                SetPropertyChanged("CabinClassLabel");

            }
        }
        /// <summary>
        /// Get or Set Airline Name
        /// </summary>
        [Display(Name = "Airline", ResourceType = typeof(Resources))]
        public string AirlineName
        {
            get => _airlineName;
            set
            {
                _airlineName = value;
                SetPropertyChanged("AirlineName");
            }
        }
        /// <summary>
        /// Get or Set FrequantFlyerProgram
        /// </summary>
        [Display(Name = "FrequentFlyerProgram", ResourceType = typeof(Resources))]
        public string FrequentFlyerProgram
        {
            get => _frequantFlyerProgram;
            set
            {
                _frequantFlyerProgram = value;
                SetPropertyChanged("FrequentFlyerProgram");
            }
        }
        /// <summary>
        ///  FFP Status
        /// </summary>
        [Display(Name = "TierStatus", ResourceType = typeof(Resources))]
        public string FFPStatusLabel
        {
            get => _FFPStatusLabel;
            set
            {
                // Shows either the localized Select text or the chosen tier name. While a
                // programme is selected, the search refuses to run if this is null or still
                // Select.
                _FFPStatusLabel = value;
                SetPropertyChanged("FFPStatusLabel");
            }
        }
        /// <summary>
        /// Get Set PaidMembershipCard
        /// </summary>
        [Display(Name = "PaidMembershipCard", ResourceType = typeof(Resources))]
        public string PaidMembershipCard
        {
            get => _paidMembershipCard;
            set
            {
                // Holds either the localized Select text or a chosen card name, and the search
                // sends null while it still equals Select.
                _paidMembershipCard = value;
                SetPropertyChanged("PaidMembershipCard");
            }
        }


        /// <summary>
        /// get or Set Filter Optional
        /// </summary>
        public string FilterOptional
        {
            get { return _filterOptional; }
            set
            {
                // Set once in the constructor from two localized resource strings, giving text
                // such as "Filters(Optional)".
                _filterOptional = value;
                SetPropertyChanged("FilterOptional");

            }
        }
        /// <summary>
        /// Gets or sets the value of FilterOptionVisible 
        /// </summary> 
        public bool FilterOptionVisible
        {
            get { return filterOptionVisible; }
            set
            {
                filterOptionVisible = value;
                SetPropertyChanged("FilterOptionVisible");


            }
        }

        /// <summary>
        /// Gets or sets the value of IsFilterVisible   
        /// </summary>
        public bool IsFilterVisible
        {
            get => _isFilterVisible;
            set
            {
                _isFilterVisible = value;
                SetPropertyChanged("IsFilterVisible");
            }
        }
        /// <summary>
        /// Gets or sets the value of IsFilterNotVisible   
        /// </summary>
        public bool IsFilterNotVisible
        {
            get => _isFilterNotVisible;
            set
            {
                _isFilterNotVisible = value;
                SetPropertyChanged("IsFilterNotVisible");
            }
        }

        /// <summary>
        /// Built and sorted by name in InitializViewModel. A programme with several member airlines
        /// appears once for each member.
        /// </summary>
        public List<FrequentFlyerProgram> FrequentFlyerProgramList { get; set; }
        /// <summary>
        /// The search reads the departure code from this object and not from the DepartureAirport
        /// string.
        /// </summary>
        public Airport DepartureAirportObj
        {
            get => _departureAirportObj;
            set
            {
                SetPropertyChanged(ref _departureAirportObj, value, nameof(DepartureAirportObj));
            }
        }
        /// <summary>
        /// Optional. While it is null, the request's arrival airport code is null.
        /// </summary>
        public Airport ArrivalAirportObj
        {
            get => _arrivalAirportObj;
            set
            {
                SetPropertyChanged(ref _arrivalAirportObj, value, nameof(ArrivalAirportObj));
            }
        }
        /// <summary>
        /// Its AirlineCode becomes the operating airline code in the search request.
        /// </summary>
        public AirlinesRes AirlineNameObj
        {
            get => _airlineNameObj;
            set
            {
                SetPropertyChanged(ref _airlineNameObj, value, nameof(AirlineNameObj));
            }
        }

        /// <summary>
        /// A plain auto-property that raises no change notification. Once it is set, the search
        /// requires a tier, and the tier sheet only lists levels that TierMatchesProgram accepts
        /// for it.
        /// </summary>
        public FrequentFlyerProgram FrequentFlyerProgramObj { get; set; }
        public List<AirlinesRes> PartnerAirlinesList { get; set; }
        /// <summary>
        /// Null until InitializViewModel assigns it. Afterwards it is always a list, which may be
        /// empty.
        /// </summary>
        public List<StarAllianceTierLevels> starAllianceTierLevels { get; set; }
        /// <summary>
        /// The search takes two values from this one level: the English tier name and the first
        /// character of the alliance level.
        /// </summary>
        public StarAllianceTierLevels SelectedTierLevel { get; set; }
        #endregion

        #region -- Private Intializer --
        /// <summary>
        /// Replaced with a new instance on each search.
        /// </summary>
        StarAlianceLoungeFinderService starAlianceLoungeFinderService;
        StarAllianceLoyalityProgramsService starAllianceLoyalityPrograms;
        #endregion

        #region -- Commands --
        public ICommand FilterCommand { get; private set; }
        public ICommand AirLinesNameCommand { get; private set; }
        public ICommand AirportCommand { get; }
        public ICommand DepartureAirportCommand { get; }
        public ICommand ArrivalAirportCommand { get; private set; }
        public ICommand CabinClassCommand { get; private set; }
        public ICommand FrequantFlayerProgramCommand { get; private set; }
        public ICommand FFPStatusCommand { get; private set; }
        public ICommand PaidMembershipCardCommand { get; private set; }
        public ICommand StarAllianceLoungeButtonCommand { get; private set; }
        public ICommand OnDepartureAirportPickerButtonClickedCommand { get; private set; }
        public ICommand LoungeAccessPolicyCommand { get; private set; }

        #endregion

        #region -- Constructor --
        public StarAllianceLoungeViewModel()
        {
            // Each of the six commands assigned here wraps a private handler. The async handlers
            // are awaited inside the lambda so that their exceptions reach the handler's own
            // catch.
            FilterCommand = new Command(() => FilterTapped());
            CabinClassCommand = new Command(async () => await CabinClassTapped());
            FFPStatusCommand = new Command(async () => await FFPStatusTapped());
            StarAllianceLoungeButtonCommand = new Command(async () => await SearchStarAllianceLoungeClicked());
            PaidMembershipCardCommand = new Command(async () => await PaidMembershipCardTapped());
            LoungeAccessPolicyCommand = new Command(() => StarAllianceLoungePolicyClicked());
            // The initial values set here are the same sentinel values that the search later maps
            // to null, namely the Select text and an empty cabin value.
            FilterOptionVisible = false;
            IsFilterNotVisible = true;
            IsFilterVisible = false;
            FilterOptional = Resources.Filters + "(" + Resources.Optional + ")";
            CabinClassLabel = Resources.Select;
            CabinClassValue = "";
            FFPStatusLabel = Resources.Select;
            PaidMembershipCard = Resources.Select;

        }

        /// <summary>
        /// Initializes for starting the function at once on load
        /// </summary>
        public async Task InitializViewModel()
        {
            try
            {
                // Held for the whole load and disposed when the try block exits, whether it exits
                // normally or through an exception.
                using var hud = new HUD();

                PartnerAirlinesService partnerAirlineService = new PartnerAirlinesService(new ApiPartnerAirlinesService());
                PartnerAirlinesList = new List<AirlinesRes>();
                PartnerAirlinesResponse partnersAirline = await partnerAirlineService.GetPartnerAirlinesAsync();
                // Falls back to an empty list when the response is null, has no list or has no
                // entries.
                if (partnersAirline != null && partnersAirline?.AirlinesResponses != null && partnersAirline?.AirlinesResponses?.Count > 0)
                {
                    PartnerAirlinesList = new List<AirlinesRes>(partnersAirline.AirlinesResponses);
                }
                else
                {
                    PartnerAirlinesList = new List<AirlinesRes>();
                }

                FrequentFlyerProgramService frequentFlyerProgramService = new FrequentFlyerProgramService(new ApiFrequentFlyerProgramService());
                // The request is queued at Fusillade's UserInitiated priority.
                FrequentFlyerProgramsResponse loyalityProgram = await frequentFlyerProgramService.GetFrequentFlyerProgramsAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                FrequentFlyerProgramList = new List<FrequentFlyerProgram>();
                // Programme names are rewritten using partner airline names, so programmes are
                // only processed when partner airlines were returned.
                if (partnersAirline != null && partnersAirline.AirlinesResponses.Count > 0)
                {
                    // Final Logic for replace airline code with airline name and split the kinds and show separately
                    if (loyalityProgram != null && loyalityProgram?.lstLoyalityProgram != null && loyalityProgram?.lstLoyalityProgram.Count > 0)
                    {

                        // Items Remove with/from the condition
                        loyalityProgram?.lstLoyalityProgram.Remove(loyalityProgram?.lstLoyalityProgram.Where(x => x.MemberAirlines == " " || x.MemberAirlines == null).FirstOrDefault());

                        foreach (FrequentFlyerProgram item in loyalityProgram?.lstLoyalityProgram)
                        {

                            if (item != null && (item.MemberAirlines != " " && item.MemberAirlines != null))
                            {

                                // Cuts out the first bracketed part of the name. For example,
                                // "Miles (Gold)" has '(' at 6 and ')' at 11, so Remove(6, 6)
                                // leaves "Miles " with its trailing space.
                                if (item.Name.Contains('(') && item.Name.Contains(')'))
                                {
                                    item.Name = item.Name.Remove(item.Name.IndexOf('('), item.Name.IndexOf(')') - item.Name.IndexOf('(') + 1);
                                }
                                // The member airline codes are separated by ';'. A programme with
                                // a single code gets that airline's name as a prefix.
                                string[] members = item.MemberAirlines?.Split(';');
                                if (members.Length == 1)
                                {
                                    // The lookup skips airlines whose English name contains
                                    // "CARGO". If no airline matches, the null name concatenates
                                    // as an empty string, which gives " - Name".
                                    item.Name = (partnersAirline.AirlinesResponses.Where(airline => airline.AirlineCode == members[0] &&
                                                                !airline.ENAirlineName.Contains("CARGO")).FirstOrDefault())?.AirlineName + " - " + item?.Name;

                                }
                                else
                                {
                                    // With members "AA;BB;CC" and Value "BB", the item itself is
                                    // renamed with BB's airline, while AA and CC each get a new
                                    // entry with the same Id whose Value and MemberAirlines are
                                    // that single code. Three entries result.
                                    foreach (string member in members)
                                    {
                                        // To update the exsisting one
                                        if (item.Value == member)
                                        {
                                            item.Name = (partnersAirline.AirlinesResponses.Where(airline => airline.AirlineCode == member
                                                            && !airline.ENAirlineName.Contains("CARGO")).FirstOrDefault())?.AirlineName + " - " + item?.Name;
                                        }
                                        else
                                        {
                                            FrequentFlyerProgramList.Add(new FrequentFlyerProgram()
                                            {
                                                Id = item.Id,
                                                Value = member,
                                                Name = (partnersAirline.AirlinesResponses.Where(airline => airline.AirlineCode == member && !airline.ENAirlineName.Contains("CARGO")).FirstOrDefault())?.AirlineName + " - " + item?.Name,
                                                NameEN = item?.NameEN,
                                                MemberAirlines = member
                                            });
                                        }
                                    }
                                }
                                // The original item is added after its expanded copies. Its
                                // MemberAirlines still holds the full ';' list, which
                                // TierMatchesProgram relies on.
                                FrequentFlyerProgramList.Add(item);
                            }
                        }
                        if (FrequentFlyerProgramList != null && FrequentFlyerProgramList.Count > 0)
                        {
                            // string.CompareTo uses a culture-sensitive comparison, so the list
                            // order follows the current culture.
                            FrequentFlyerProgramList.Sort((x, y) => x.Name.CompareTo(y.Name));
                        }

                    }
                    else
                    {
                        FrequentFlyerProgramList = new List<FrequentFlyerProgram>();
                    }
                }

                StarAllianceLoyalityProgramsService starAllianceLoyalityProgramsServices = new StarAllianceLoyalityProgramsService(new ApiStarAllianceLoyalityProgramsService());
                StarAllianceProgramRS starAllianceLoyalityPorgramsResult = await starAllianceLoyalityProgramsServices.StarAllianceLoyalityProgramsAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                // The tier levels are loaded independently of the two lists above, and an empty
                // list is used when nothing comes back.
                if (starAllianceLoyalityPorgramsResult != null && starAllianceLoyalityPorgramsResult?.starAllianceTierLevels != null && starAllianceLoyalityPorgramsResult?.starAllianceTierLevels?.Count > 0)
                {
                    starAllianceTierLevels = new List<StarAllianceTierLevels>(starAllianceLoyalityPorgramsResult.starAllianceTierLevels);
                }
                else
                {
                    starAllianceTierLevels = new List<StarAllianceTierLevels>();
                }
            }
            catch (Exception ex)
            {
                // If any call throws, the lists that were not yet assigned keep their previous
                // values, and the page sees no error.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }

        /// <summary>
        /// Opens the lounge access policy page through the platform's URI handler.
        /// </summary>
        private void StarAllianceLoungePolicyClicked()
        {
            string loungeAccessPolicyLink = "https://www.staralliance.com/en/lounge-access-policy";
            try
            {
                // The Uri is only opened when TryCreate accepts the fixed string.
                if (Uri.TryCreate(loungeAccessPolicyLink, UriKind.RelativeOrAbsolute, out Uri url))
                {
                    Device.OpenUri(url ?? new Uri(loungeAccessPolicyLink));
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog<string>(GetType().FullName + "." + GetType().Name, loungeAccessPolicyLink);
            }
        }

        /// <summary>
        /// Cabin Class Tapped event
        /// </summary>
        async Task CabinClassTapped()
        {
            try
            {

                // The localized Select entry is offered as an option so that the user can clear an
                // earlier choice.
                List<string> destinations = new List<string> { Resources.Select, Resources.FirstClass, Resources.Business, Resources.Economy };
                string result = await PageService.GetPageServiceInstance.OnDisplayActionSheet(Resources.CabinClass, Resources.Cancel, null, destinations.ToArray());
                // The result is null when the sheet is dismissed without a choice. Cancelling and
                // dismissing both leave the current label and value unchanged.
                if (result != null && !result.Equals(Resources.Cancel))
                {

                    CabinClassLabel = result;
                    // Maps the localized option back to a fixed request word. For example, picking
                    // the FirstClass text sets the value to "First", and picking Select sets it to
                    // "".
                    if (result.Equals(Resources.Select))
                        CabinClassValue = "";
                    else if (result.Equals(Resources.FirstClass))
                        CabinClassValue = "First";
                    else if (result.Equals(Resources.Economy))
                        CabinClassValue = "Economy";
                    else if (result.Equals(Resources.Business))
                        CabinClassValue = "Business";
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog(GetType().FullName);
            }
        }

        void FilterTapped()
        {
            try
            {
                // Flips all three flags at once, which preserves their pairing, so a second tap
                // returns to the starting state.
                FilterOptionVisible = !FilterOptionVisible;
                IsFilterNotVisible = !IsFilterNotVisible;
                IsFilterVisible = !IsFilterVisible;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        /// <summary>
        /// Paid Membership Tapped  
        /// </summary>
        async Task PaidMembershipCardTapped()
        {
            try
            {
                // Offers a fixed set of two card names after Select, and the chosen text is sent
                // in the request exactly as shown.
                List<string> destinations = new List<string> { Resources.Select, "AC Maple Leaf Club - Worldwide", "United Club" };

                string result = await PageService.GetPageServiceInstance.OnDisplayActionSheet(Resources.MinelorAirlines, Resources.Cancel, null, destinations.ToArray());
                if (result != null && !result.Equals(Resources.Cancel))
                {
                    PaidMembershipCard = result;
                }

            }
            catch (Exception ex)
            {
                ex.ErrorLog(GetType().FullName);
            }
        }

        async Task FFPStatusTapped()
        {
            try
            {
                // The option list is rebuilt on every tap from the current programme and the
                // loaded levels.
                List<string> destinations = new List<string> { };
                // Only tiers whose AirlineCode matches the selected programme's airline are
                // offered. If no tier matches, the sheet has no options. Without a selected
                // programme, the only choice is Select.
                if (starAllianceTierLevels.Count() > 0 && FrequentFlyerProgramObj != null)
                {
                    foreach (var level in starAllianceTierLevels)
                    {
                        if (TierMatchesProgram(level))
                            destinations.Add(level.FFPTierName);
                    }

                }
                else
                {
                    destinations = new List<string> { Resources.Select };
                }

                string result = await PageService.GetPageServiceInstance.OnDisplayActionSheet(Resources.MinelorAirlines, Resources.Cancel, null, destinations.ToArray());
                if (result != null && !result.Equals(Resources.Cancel))
                {
                    // Choosing Select clears the stored level, so the request sends null for both
                    // tier fields.
                    if (result.Equals(Resources.Select))
                    {
                        SelectedTierLevel = null;
                        FFPStatusLabel = Resources.Select;
                    }
                    else
                    {
                        // The tier is found by name among the levels of the selected programme's
                        // airline, and the first match wins.
                        SelectedTierLevel = starAllianceTierLevels.Where(level => level.FFPTierName == result && TierMatchesProgram(level)).FirstOrDefault();
                        FFPStatusLabel = SelectedTierLevel.FFPTierName;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ErrorLog(GetType().FullName);
            }
        }

        /// <summary>
        /// Accepts a level when its AirlineCode equals the programme's MemberAirlines. Failing
        /// that, it accepts a multi-member programme when the level's code equals the programme's
        /// Value. For example, MemberAirlines "AA;BB" with Value "BB" accepts a level coded "BB"
        /// but not one coded "AA".
        /// </summary>
        private bool TierMatchesProgram(StarAllianceTierLevels level)
        {
            if (level == null || FrequentFlyerProgramObj == null)
                return false;
            if (level.AirlineCode == FrequentFlyerProgramObj.MemberAirlines)
                return true;
            return FrequentFlyerProgramObj.MemberAirlines?.Contains(';') == true && level.AirlineCode == FrequentFlyerProgramObj.Value;
        }

        async Task SearchStarAllianceLoungeClicked()
        {
            try
            {
                // Checks connectivity through the Connectivity plugin before any validation or
                // network call, and only shows a message when offline.
                if (!CrossConnectivity.Current.IsConnected)
                {
                    AppUserFreindlyMessage.NetworErrorMessage();
                }
                else
                {
                    // A tier is only required once a programme has been chosen, and this check
                    // returns before validation runs.
                    if (FrequentFlyerProgramObj != null)
                    {
                        if (FFPStatusLabel == null || FFPStatusLabel == Resources.Select)
                        {
                            AppUserFreindlyMessage.StatusNotOkMessage(Resources.TierLevelIsRequired);
                            return;
                        }
                    }
                    // When validation finds errors, the view scrolls to the first invalid property
                    // and no request is sent.
                    Validate();
                    if (HasErrors)
                    {
                        // Smoothly scroll and focus on error control
                        ScrollToControlProperty(GetFirstInvalidPropertyName);

                    }
                    else
                    {
                        ApiStarAlianceLoungeFinderService apiLoungeService = new ApiStarAlianceLoungeFinderService();
                        starAlianceLoungeFinderService = new StarAlianceLoungeFinderService(apiLoungeService);
                        // Each optional field is sent as null while it is unset, that is, when the
                        // object is null, the cabin value is "" or the card still equals Select.
                        // The alliance tier is cut to its first character, so a level string "Xyz"
                        // would send "X".
                        LoungeSearchReqModel searchParameters = new LoungeSearchReqModel()
                        {
                            CALLINGAIRLINE = "ET",
                            DEPARTUREAIRPORTCODE = DepartureAirportObj.AirportCode,
                            ARRIVALAIRPORTCODE = ArrivalAirportObj != null ? ArrivalAirportObj.AirportCode : null,
                            CLASSOFSERVICE = CabinClassValue != "" ? CabinClassValue : null,
                            PAIDMEMBERSHIPCARD = PaidMembershipCard != Resources.Select ? PaidMembershipCard : null,
                            OPERATINGAIRLINECODE = AirlineNameObj != null ? AirlineNameObj.AirlineCode : null,
                            FFPAIRLINECODE = FrequentFlyerProgramObj != null ? FrequentFlyerProgramObj.Value : null,
                            FFPTIERLEVEL = SelectedTierLevel != null ? SelectedTierLevel.EnFFPTierName : null,
                            STARTIERLEVEL = SelectedTierLevel != null ? SelectedTierLevel.StarAllianceLevel.Substring(0, 1) : null,
                            FILTERCONTRACTLOUNGES = null,
                            FILTEROWNLOUNGES = null,


                        };
                        LoungeSearchResModel result = new LoungeSearchResModel();
                        // The HUD covers only the service call and is disposed before any
                        // navigation or message.
                        using (new HUD())
                        {
                            result = await starAlianceLoungeFinderService.StarAlianceLoungeFinderAsync(Priority.UserInitiated, searchParameters, "Bearer OAUTH-TOKEN");
                        }

                        if (result != null)
                        {
                            if (result?.StatusAPI != null && result != null && result.LoungeDetails?.Count > 0)
                            {
                                // StatusAPI is compared without regard to case against the name of
                                // OperationStatus.Ok, so "ok" and "OK" both count as success.
                                if (string.Equals(result?.StatusAPI, Enum.GetName(typeof(OperationStatus), OperationStatus.Ok), StringComparison.OrdinalIgnoreCase))
                                {
                                    if (result.LoungeDetails.Count > 0 || result.AirportCode != null)
                                    {
                                        // The whole response is handed to the results page.
                                        await Xamarin.Forms.Application.Current.MainPage.Navigation.PushAsync(new StarAlianceLoungeViewPage(result));
                                    }
                                    else if (result?.Message == "Invalid request.")
                                    {
                                        AppUserFreindlyMessage.StatusNotOkMessage("No lounges found");
                                    }
                                    else
                                    {
                                        AppUserFreindlyMessage.StatusNotOkMessage(result?.Message);
                                    }
                                }
                            }
                            else
                            {
                                // Reached when the response has no lounge details or no status.
                                // The server text "Invalid request." is replaced with "No lounges
                                // found", and any other server message is shown as is.
                                if (result?.Message == "Invalid request.")
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage("No lounges found");
                                }
                                else
                                {
                                    AppUserFreindlyMessage.StatusNotOkMessage(result?.Message);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure anywhere in the search, including the request build, is logged and no
                // message is shown to the user.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        #endregion
    }
}
