/*
 * Models one payment provider's flow. FlocashPaymentOptionsCountriesRes describes one offered
 * payment option, with a PaymentDetails list of the currency and country pairs attached to it.
 * FloCashPurchaseRequest carries the buyer, amount, booking, corporate and device data for a
 * purchase, and names its option through PaymentID and PaymentCode, the same fields an option
 * response carries. PhoneNumber keeps the country code and the number as separate strings.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.Booking
{
	public class FlocashPaymentOptionsCountriesRes
	{
		public int Id { get; set; }
		public int PaymentID { get; set; }
		public string PaymentCode { get; set; }
		public string PaymentName { get; set; }
		public string LogoURI { get; set; }
		/// <summary>
		/// PaymentDetails has no constructor default, so it stays null unless it is set or present
		/// in the JSON.
		/// </summary>
		public List<PaymentDetail> PaymentDetails { get; set; }
	}

	public class PaymentDetail
	{
		public string CurrencyCode { get; set; }
		public string CurrencyName { get; set; }
		public string CountryShortCode { get; set; }
		public string CountryName { get; set; }
	}

	public class FloCashPurchaseRequest
	{
		/// <summary>
		/// Amount is a double, a binary floating-point value, and Currency names its unit as a free
		/// string with no check here.
		/// </summary>
		public double Amount { get; set; }
		public string Currency { get; set; }
		public string Email { get; set; }
		public string Country { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public PhoneNumber PhoneNumber { get; set; }
		public int PaymentID { get; set; }
		public CookieSabreDataRequest cookieSabreDataRequest { get; set; }
		public string PNR { get; set; }
		public string TinNumber { get; set; }
		public string CompanyName { get; set; }
		public bool IsVoucherRequired { get; set; }
		public bool IsAutomatedCheckInRequired { get; set; }
		public string Remark { get; set; }
		public string Language { get; set; }
		public string PaymentCode { get; set; }
		public string DepartureDate { get; set; }
		public AppPlatform Platform { get; set; }
		public string DeviceId { get; set; }
		public bool IsUrbanAirShip { get; set; }
		public bool IsNotificationOn { get; set; }
		public bool IsConsentOn { get; set; }
	}

	public class PhoneNumber
    {
		public string CountryCode { get; set; }
		public string Number { get; set; }
    }
}
