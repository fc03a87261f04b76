/*
 * Defines the state gathered during check-in for one booking and the request and response shapes
 * for the check-in call. CheckInInfo, PassengerInformation and DocumentUpdateRequest create their
 * lists and nested objects when constructed, so a new instance can be filled in without null
 * checks. CheckinRequest and most members of CheckInResponse start out null.
 */
using DallaVex.CheckIn;
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.CheckInUpgrade {
    public class CheckInInfo {
        public CheckInInfo() {
            PassengerInfoList = new List<PassengerInfo>();
            PassengerInformationList = new List<PassengerInformation>();
            BoardingPassResponse = new BoardingPassResponse();
            AirExtraIds = new List<string>();
            AncillaryOffers = new List<AncillaryOffer>();
            SelectSeatRequests = new List<SeatSelectSingleRequest>();
        }
        public string PNR { get; set; }

        public bool IsFromMyBoardingPass { get; set; }

        public bool IsPaymentPending { get; set; }

        public List<string> AirExtraIds { get; set; }
        public List<SeatSelectSingleRequest> SelectSeatRequests { get; set; }
        public List<AncillaryOffer> AncillaryOffers { get; set; }
        public List<PassengerInfo> PassengerInfoList { get; set; }
        public List<PassengerInformation> PassengerInformationList { get; set; }
        public BoardingPassResponse BoardingPassResponse { get; set; }
        public Amount Amount { get; set; } = new Amount();


        /// <summary>
        /// A public field rather than a property; like Amount, it is set inline rather than in the
        /// constructor.
        /// </summary>
        public List<HotelandEvisaResponse> hotelAndEvisaRespose = new List<HotelandEvisaResponse>();
    }
    public class PassengerInformation {
        public string PassengerType { get; set; }
        public List<PassengerSegment> passengerSegments { get; set; }
        public Itinerary itinerary { get; set; }        
        public string passengerID { get; set; }
        public List<Eligibility> eligibilities { get; set; }
        public bool IsPassengerCheckedInForAllSegments { get; set; }
        public bool IsPassengerSelectedForCheckin { get; set; }
        public List<LoyaltyAccount> FrequentFlyer { get; set; }
        public DocumentUpdateRequest documentUpdateRQ { get; set; }
        /// <summary>
        /// This instance is separate from the one inside documentUpdateRQ. The constructor creates
        /// both, so writing one does not change the other.
        /// </summary>
        public AdditionalVerificationModel additionalTravelInformationRequest { get; set; }
        public PassengerInformation() {
            passengerSegments = new List<PassengerSegment>();
            itinerary = new Itinerary();
            eligibilities = new List<Eligibility>();
            FrequentFlyer = new List<LoyaltyAccount>();
            documentUpdateRQ = new DocumentUpdateRequest();
            additionalTravelInformationRequest = new AdditionalVerificationModel();
        }
    }
    /// <summary>
    /// Bundles the address, emergency contact, frequent flyer, weight, secure flight, passport and
    /// additional verification sections for one passenger. The constructor creates each section,
    /// but passengerId stays null until it is set.
    /// </summary>
    public class DocumentUpdateRequest {
        public string passengerId { get; set; }
        public DocumentsAddressRQ documentsAddressRequest { get; set; }
        public DocumentsEmergencyContactRQ documentsEmergencyContactRequest { get; set; }
        public DocumentsFrequentFlyerRQ documentsFrequentflyerRequest { get; set; }
        public DocumentsWeightCategoryRQ documentsweightCategoryRequest { get; set; }
        public DocumentsSecureFlightRQ documentsSecureflightRequest { get; set; }
        public PassengerDocumentsDetial documentsPassportRequest { get; set; }        
        public AdditionalVerificationModel additionalTravelInformationRequest { get; set; }
        public DocumentUpdateRequest() {
            additionalTravelInformationRequest = new AdditionalVerificationModel();
            documentsAddressRequest = new DocumentsAddressRQ();
            documentsEmergencyContactRequest = new DocumentsEmergencyContactRQ();
            documentsFrequentflyerRequest = new DocumentsFrequentFlyerRQ();
            documentsweightCategoryRequest = new DocumentsWeightCategoryRQ();
            documentsSecureflightRequest = new DocumentsSecureFlightRQ();
            documentsPassportRequest = new PassengerDocumentsDetial();
        }
    }
    /// <summary>
    /// Has no constructor, so passengerIds and checkInSabreDataRequest are null until the caller
    /// sets them.
    /// </summary>
    public class CheckinRequest {
        public CookieSabreDataRequest checkInSabreDataRequest { get; set; }
        public bool returnSession { get; set; }
        public List<string> passengerIds { get; set; }
        public string outputFormat { get; set; }
        public bool waiveAutoReturnCheckIn { get; set; }
    }

    /// <summary>
    /// Has the same Reservation, BoardingPasses and Results members as BoardingPassResponse. Only
    /// checkInSabreDataRequest is created on construction; the other three read as null until they
    /// are assigned.
    /// </summary>
    public class CheckInResponse : OperationResult {
        public Reservation Reservation { get; set; }
        public List<BoardingPassElement> BoardingPasses { get; set; }
        public List<Result> Results { get; set; }
        public CookieSabreDataRequest checkInSabreDataRequest { get; set; }
        public CheckInResponse() {
            checkInSabreDataRequest = new CookieSabreDataRequest();
        }
    }

}
