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
        Seat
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

    }

    public enum PNRStatus
    {
        Others,
        ReadyToPayment,
        ReadyToCheckIn
    }

    public enum TripType
    {
        OneWay,
        RoundTrip,
        MultiCities
    }

    /// <summary>
    /// Starts at 1, so the default zero is not a valid request type.
    /// </summary>
    public enum SeatMapRequestType
    {
        Booking = 1,
        CheckIn,
        MyTrip,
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
        Ancillary
    }

    public enum Paths
    {
        MTO,
        CHECKIN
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
        Both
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
        RightToLeft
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
        PNR_NOT_FOUND
    }

    /// <summary>
    /// Ok is 1 and SUCCESS is 2, so the two are different values.
    /// </summary>
    public enum OperationStatus
    {
        Ok =1,
        SUCCESS,
        ERROR,
        GROUP_CHECK_IN
    }
    public enum MileCalcTYpe
    {
        EarnMiles,
        SpendMiles
    }

    public enum ResetType
    {
        WithPassword,
        WithMembership
    }

    public enum LoginType
    {
        Others,
        AwardBooking,
        WebProfile,
        SelroRia
    }

    public enum PurchaseType
    {
        BNPL,
        Ancillaries,
        Seats
    }

}
