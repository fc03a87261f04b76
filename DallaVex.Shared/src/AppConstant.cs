namespace DallaVex.Shared
{
    /// <summary>
    /// Outcome of a login; every value except OK describes why the account cannot proceed.
    /// </summary>
    public enum LogInAndLogoutEventType
    {
        AccountRestriction,
        MemberAccountIsInActive,
        MemberAccountIsBlocked,
        MemberAccountIsInvalid,
        MemberAccountIsNew,
        MemberAccountIsExpired,
        OK
    }

    public enum MTOType
    {
        MTO,
        Ancillary,
        Seat,
        WebProfileMyTrip,
        // Further values the ticket confirmation names.
        ADD, SeatMap, AddBag,
        // Further values the trip summary names.
        PreTravel, REEMP
    }

    /// <summary>
    /// Payment method codes; Unknoun is the default zero value for an unset code.
    /// </summary>
    public enum PaymentCodes
    {
        Unknoun,
        VI,
        AX,
        DC,
        TP,
        CA,
        BPC,
        BR,
        BA_REMOTE,
        IATAPAY,
        AFOP,
        PP,
        TELVERIA,
        JB,
        AWARD,
        REMOTE,
        WECHAT,
        ALIPAY,
        CELLULANT,
        BT,
        FLYGATE,
        // Further codes the payment pages compare with (each its own value, so Enum.GetName gives it back).
        AF, AMEX, AUB, AWASH, AutomatedVoice, Award, AwardPayment, BB, BNK, BNPL, BOA, BP, BPCVAS, CASH, CBK, CC, CCA, CCAMEX, CCDINER, CCDISCOVER, CCMASTER, CCVISA, CELLULANTAFOP, CIB, DN, EB, EP, EarlyPayPp, FLEGO, FP, HND, HOLDRESERVATION, HP, HPP, IK, JC, JCB, LP, MC, ML, MPESA, MilesPayment, NE, PA, PAR, PAYAGENT, PAYPAL, PT, PYFG, Redemption, SBK, SEIF, SHEBAPAY, SV, T35, TABALIEXCASH, TAL, TB, TBK, TELVERIAAFOP, TOKEN, TeleBirr, UP, UPY, VCD, VISA_MASTER, VS, WA, WSN, WX, flowcash
    }

    public enum PNRStatus
    {
        Others,
        ReadyToPayment,
        ReadyToCheckIn,
        // Further values the ticket confirmation names.
        OnCheckInScreen, TicketConfirm,
        // Further values the trip summary names.
        StartCheckIn, StartBuyingProcess
    }

    public enum TripType
    {
        // Each kind is followed by the other spellings the code uses for it (same value). Declared in
        // value order, so ToString and Enum.GetName give the first name: OneWay, RoundTrip, MultiCities.
        OneWay,
        Oneway = OneWay, OnWay = OneWay, ONEWAY = OneWay, SingleTrip = OneWay,
        RoundTrip,
        Roundtrip = RoundTrip, Round = RoundTrip, Return = RoundTrip, ReturnTrip = RoundTrip, ROUNDTRIP = RoundTrip, ROUND_TRIP = RoundTrip, BI_DIRECTIONAL = RoundTrip,
        MultiCities,
        MultiCity = MultiCities, Multicity = MultiCities, Multi = MultiCities, MULTI_CITY = MultiCities, MultiStop = MultiCities, MultiCitySegment = MultiCities
    }

    /// <summary>
    /// Starts at 1, so the default zero is not a valid request type.
    /// </summary>
    public enum SeatMapRequestType
    {
        Booking = 1,
        CheckIn,
        MyTrip,
        // One segment of a booking (manage-trip seat change).
        SingleSegment,
    };

    /// <summary>
    /// Two trip type enums exist; keep each one matched to the models that use it.
    /// </summary>
    public enum JourneyType
    {
        OneWay,
        RoundTrip,
        Multicity
    }

    /// <summary>
    /// Unknown takes the zero value, so the other members here are one higher than in TripType.
    /// </summary>
    public enum TripTypeExch
    {
        Unknown,
        OneWay ,
        RoundTrip,
        MultiCities
    }

    public enum PaymentType
    {
        MTO,
        Seat,
        Ancillary,
        // Further values the payment options request names.
        SeatMap, Ancilarry, BookFlight
    }

    public enum Paths
    {
        MTO,
        CHECKIN,
        CIN,
        ETA,
        RetrieveReservation
    }

    /// <summary>
    /// Starts at 1, and the order fixes each numeric id; append new languages at the end.
    /// </summary>
    public enum Language
    {
        Amharic = 1,
        English,
        Chinese,
        French,
        Spanish,
        Portuguese,
        Italiano,
        Tigrigna,
        AfanOromo,
        Arabic,
        Japanese,
        Somaligna,
        Thailand,
        Korea,
        Russian,
        // Further names the code compares Settings.Current.Language with (each its own value, so Enum.GetName gives it back).
        ENGLISH, AMHARIC, CHINESE, FRENCH, ITALY, PORTUGUESE, SPANISH, TIGRIGNA, OROMIFA, ARABIC, JAPANESE, SOMALIGNA, THAILAND, KOREA, RUSSIAN,
        AM, AR, ET, ZH, RU, ORO, OR_ET, ETIOPIA, AmharicAm, AmharicLTR, AmharicLocale, ArabicSaudiArabia, Hebrew, am, ar, ara, bn, dv, en_US,
    }

    public enum Operator
    {
        EqualTo,
        NotEqualTo,
        isNotEmptyOrNull,
    }

    public enum StoreFront
    {
        ETDC,
        ETDA,
        ETDX
    }

    /// <summary>
    /// Starts at 1; Both means the restriction applies to both booking and check-in.
    /// </summary>
    public enum TravelRestrictionFlow
    {
        //'Booking','Checkin','Both'
        Booking = 1,
        Checkin,
        Both,
        // The names the booking search's restriction check uses: booking (pickup) and airport
        // check-in (same values).
        Pickup = Booking,
        AirportCheckin = Checkin,
        // The names online check-in's restriction check uses (same value).
        CheckinExistingBookingSegment = Checkin,
        ChooseCheckinBookingSegment = Checkin
    }

    public enum PickerType
    {
        Month,
        Year,
    }

    /// <summary>
    /// January is 0, so add 1 for a calendar month number.
    /// </summary>
    public enum Months
    {
        January,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
    }


    public enum PassengerType
    {
        Adult,
        Child,
        Infant
    }

    public enum NotificationType
    {
        Other,
        PaymentInstruction,
        PaymentReminder,
        Ticketing,
        Checkin,
        Boarding,
        Mile,
        Flight
    }

    /// <summary>
    /// Starts at 1, so the default zero is not a valid direction.
    /// </summary>
    public enum LanguageFlowDirction
    {
        LeftToRight = 1,
        RightToLeft,
        // Short names also stored in Settings.Current.LanguageFlowDirection.
        RTL, LTR
    }

    public enum PassportExtension
    {
        JPEG,
        JPG,
        PNG,
        PDF
        }
    /// <summary>
    /// Member names match the status text, which suits name-based parsing.
    /// </summary>
    public enum PlusGradeResponseStatus
    {
        ELIGIBLE,
        NOT_ELIGIBLE,
        MODIFY,
        PNR_NOT_FOUND,
        OK,
        NEW,
        Eligible
    }

    /// <summary>
    /// Ok is 1 and SUCCESS is 2, so the two are different values.
    /// </summary>
    public enum OperationStatus
    {
        Ok =1,
        SUCCESS,
        ERROR,
        GROUP_CHECK_IN,
        // Further status names the code compares StatusAPI with (each its own value, so Enum.GetName gives it back).
        OK, Success, Error, ServiceSuccessfull, StatusOk, Completed, CompletedWithSuccess, MtoCompleted, CONFIRMED, ClientDownload,
        FAILED, Failure, NoContents, PartialRefresh, UNKNOWN, VALID, Warning
    }
    public enum MileCalcTYpe
    {
        EarnMiles,
        SpendMiles
    }

    public enum ResetType
    {
        WithPassword,
        WithMembership,
        Password,
        MembershipID
    }

    public enum LoginType
    {
        Others,
        AwardBooking,
        WebProfile,
        SelroRia,
        // Further login kinds the code names (stored by name in Settings.Current.LoginType).
        SelroRiaLogin, Password, Microsoft, withOutLogin, NoLogin, LoggedMember, AwardMiles, TravellerLogin, CyvoLor, Email, AldeeraAccount, FFP, FlyerID, GUEST, IdPass, Skip, Website
    }

    public enum PurchaseType
    {
        BNPL,
        Ancillaries,
        Seats,
        // Further codes the payment pages compare with (each its own value, so Enum.GetName gives it back).
        ANCILLARY, Ancillary, BOOKING, BookingPayment, FLIGHT, Other, SEAT, SEATMAP, SeatAssignment, SeatMap, UnknownAssignment, ancillaryAssignment
    }

}
