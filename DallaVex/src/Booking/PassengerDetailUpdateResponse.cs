/*
 * Defines the body for updating passenger details on a booking named by PNR, with the cookie data
 * passed along, and the response that reports whether anything changed. PassengerUpdateRequest
 * groups one passenger's name, personal info, preferences, documents and visa under an index. Text
 * fields carry DataAnnotations limits that take effect only when something runs the
 * DataAnnotations validator. Dates stay plain strings with no checks here.
 */
using System.Collections.Generic;
using DallaVex.Shared;
using Newtonsoft.Json;

namespace DallaVex.Booking
{
	public class PassengerDetailUpdateRequest
	{
		public string PNR { get; set; }
		/// <summary>
		/// The passenger list and contact use the PassengerInitializeSeats and
		/// ContactInitializeSeats types from elsewhere, not the update types below.
		/// </summary>
		public PassengersDetailUpdateRequest PassengersDetail { get; set; }
		public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
	}

	public class PassengersDetailUpdateRequest
	{
		public List<PassengerInitializeSeats> passengers { get; set; }
		public BusinessLoyaltyUpdateRequest businessLoyalty { get; set; }
		public ContactInitializeSeats contact { get; set; }
	}

	public class PassengerUpdateRequest
	{
		public int passengerIndex { get; set; }
		public PassengerDetailsUpdateRequest passengerDetails { get; set; }
		public PassengerInfoUpdateRequest passengerInfo { get; set; }
		public PreferencesUpdateRequest preferences { get; set; }
		public DocumentInfoUpdateRequest documentInfo { get; set; }
		public VisaInfoUpdateRequest visaInfo { get; set; }

		public TravelDocumentUpdateRequest travelDocument { get; set; }
	}

	public class TravelDocumentUpdateRequest
    {
		/// <summary>
		/// Letters, hyphens and whitespace only, 2 to 30 characters: "US" passes, "U1" fails.
		/// StringLength and RegularExpression both pass a null or empty value, so the field stays
		/// optional.
		/// </summary>
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[a-zA-Z\-\s]*$")]
		[System.ComponentModel.DataAnnotations.StringLength(30, MinimumLength = 2)]
		public string issuingCountry { get; set; }
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[a-zA-Z\-\s]*$")]
		[System.ComponentModel.DataAnnotations.StringLength(30, MinimumLength = 2)]
		public string countryOfBirth { get; set; }
		public string issueDate { get; set; }
		/// <summary>
		/// One or more ASCII letters or digits, at most 14: "AB123456" passes, "AB-123" fails on
		/// the hyphen.
		/// </summary>
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[a-zA-Z0-9]+$")]
		[System.ComponentModel.DataAnnotations.StringLength(14, MinimumLength = 0)]
		public string documentNumber { get; set; }
		public string documentType { get; set; }
		/// <summary>
		/// Admits any Unicode letter via \p{L}, plus digits, hyphen, underscore, whitespace and
		/// apostrophe, so "Côte d'Ivoire" passes where the ASCII-only country fields would reject
		/// it.
		/// </summary>
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^^[\p{L}0-9\-_\s']*$")]
		[System.ComponentModel.DataAnnotations.StringLength(30, MinimumLength = 2)]
		public string nationality { get; set; }
		public string expirationDate { get; set; }
		public string dateOfBirth { get; set; }
	}

	public class VisaInfoUpdateRequest
    {
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[a-zA-Z\-\s]*$")]
		[System.ComponentModel.DataAnnotations.StringLength(30, MinimumLength = 2)]
		public string issuingCountry { get; set; }
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[a-zA-Z\-\s]*$")]
		[System.ComponentModel.DataAnnotations.StringLength(30, MinimumLength = 2)]
		public string countryOfBirth { get; set; }
		public string issueDate { get; set; }
		/// <summary>
		/// Allows 15 characters, one more than the document numbers on the travel document and
		/// document info.
		/// </summary>
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[a-zA-Z0-9]+$")]
		[System.ComponentModel.DataAnnotations.StringLength(15, MinimumLength = 0)]
		public string documentNumber { get; set; }
		/// <summary>
		/// Letters, digits, hyphens and spaces, 5 to 60 long: "Paris" passes at exactly 5, "Rome"
		/// fails at 4.
		/// </summary>
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[0-9A-Za-z\-\s]*$")]
		[System.ComponentModel.DataAnnotations.StringLength(60, MinimumLength = 5)]
		public string issuePlace { get; set; }
	}

	public class DocumentInfoUpdateRequest
    {
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[a-zA-Z\-\s]*$")]
		[System.ComponentModel.DataAnnotations.StringLength(30, MinimumLength = 2)]
		public string issuingCountry { get; set; }
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[a-zA-Z\-\s]*$")]
		[System.ComponentModel.DataAnnotations.StringLength(30, MinimumLength = 2)]
		public string countryOfBirth { get; set; }
		public string issueDate { get; set; }
		public string dateOfBirth { get; set; }
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[a-zA-Z0-9]+$")]
		[System.ComponentModel.DataAnnotations.StringLength(14, MinimumLength = 0)]
		public string documentNumber { get; set; }
		public string documentType { get; set; }
		/// <summary>
		/// Same Unicode letter rule as TravelDocumentUpdateRequest.nationality.
		/// </summary>
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[\p{L}0-9\-_\s']*$")]
		[System.ComponentModel.DataAnnotations.StringLength(30, MinimumLength = 2)]
		public string nationality { get; set; }
		public string expirationDate { get; set; }

    }

	public class PreferencesUpdateRequest
	{
		public SpecialPreferencesUpdateRequest specialPreferences { get; set; }
		/// <summary>
		/// A passenger may hold several frequent flyer entries, each with its own airline, carrier,
		/// number and tier.
		/// </summary>
		public List<FrequentFlyerUpdateRequest> frequentFlyer { get; set; }
	}

	public class SpecialPreferencesUpdateRequest
	{
		public string mealPreference { get; set; }
		public string seatPreference { get; set; }
		public string[] specialRequests { get; set; }
	}

	public class FrequentFlyerUpdateRequest
    {
		public string airline { get; set; }
		public string marketingCarrier { get; set; }
		public string number { get; set; }
		public string tierLevel { get; set; }
		public string tierNumber { get; set; }
	}

	public class PassengerInfoUpdateRequest
	{
		public string dateOfBirth { get; set; }
		public string gender { get; set; }
		/// <summary>
		/// Digits only, 8 to 13 of them: "1234567" fails on length, "12345678A" fails on the
		/// letter.
		/// </summary>
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[0-9]*$")]
		[System.ComponentModel.DataAnnotations.StringLength(13, MinimumLength = 8)]
		public string redressNumber { get; set; }

		/// <summary>
		/// "KT12345" passes; "KT-12" fails on both the hyphen and the 5-character minimum.
		/// </summary>
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[a-zA-Z0-9]*$")]
		[System.ComponentModel.DataAnnotations.StringLength(25, MinimumLength = 5)]
		public string knownTravelerNumber { get; set; }

		public string type { get; set; }
		public string[] emails { get; set; }
		public List<Phone> phones { get; set; }
		public Address address { get; set; }
	}
    
    public class PassengerDetailsUpdateRequest
	{
		/// <summary>
		/// Required rejects null, empty and whitespace-only text. The pattern needs an ASCII letter
		/// first, then letters, hyphens, whitespace or apostrophes: "O'Neil" passes, "'Neil" and
		/// "José" fail.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(30, MinimumLength=2)]
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[A-Za-z][A-Za-z\-\s']*$")]
		public string firstName { get; set; }
		[System.ComponentModel.DataAnnotations.Required]
		[System.ComponentModel.DataAnnotations.StringLength(30, MinimumLength = 2)]
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[A-Za-z][A-Za-z\-\s']*$")]
		public string lastName { get; set; }
		public string prefix { get; set; }
		/// <summary>
		/// Not required, so it may be left null, but a value that is given must meet the same
		/// length and pattern as the first name.
		/// </summary>
		[System.ComponentModel.DataAnnotations.StringLength(30, MinimumLength = 2)]
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[A-Za-z][A-Za-z\-\s']*$")]
		public string middleName { get; set; }
		[System.ComponentModel.DataAnnotations.StringLength(30, MinimumLength = 2)]
		[System.ComponentModel.DataAnnotations.RegularExpression(@"^[A-Za-z][A-Za-z\-\s']*$")]
		public string maidenName { get; set; }
		public string suffix { get; set; }
	}

	public class BusinessLoyaltyUpdateRequest
    {
		public string memberId { get; set; }
		public string programId { get; set; }
		public string airline { get; set; }
	}

	public class ContactUpdateRequest
    {
		public string[] emails { get; set; }
		public List<Phone> phones { get; set; }
		public List<Address> addresses { get; set; }
	}

	public class PassengerDetailUpdateResponse : OperationResult
	{
		public bool anyUserChange { get; set; }
		/// <summary>
		/// Cookie data comes back with the response, as in MyTripsWebProfileResponse.
		/// </summary>
		public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
	}
}
