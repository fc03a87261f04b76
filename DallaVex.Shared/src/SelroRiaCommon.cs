/*
 * Builds a risk-profile request from the member values held in Settings.Current. GetMemberDetail
 * creates a new object on each call, so the result reflects the settings at that moment.
 */
namespace DallaVex.Shared
{
	public class RiskifiedMemberProfileDetailRequest
	{
		public string MemberId { get; set; }
		public bool IsEmailVerified { get; set; }
		public string CreatedAt { get; set; }
		public string Email { get; set; }
		public string FirstName { get; set; }
		public string LasstName { get; set; }
		public string City { get; set; }
		public string Phone { get; set; }
		public string Country { get; set; }
		public string CountryCode { get; set; }
		public string Province { get; set; }
		public string Address1 { get; set; }
		public string Zip { get; set; }
		public string CurrentTierLevel { get; set; }

	}

	public static class RiskifiedMemberProfileDetail
	{
		/// <summary>
		/// The mapping does not follow names one to one: MemberId takes FlyerID, CreatedAt takes
		/// EnrollmentDate and LasstName takes LastName. IsEmailVerified is always false rather than
		/// read from settings.
		/// </summary>
		public static RiskifiedMemberProfileDetailRequest GetMemberDetail()
		{
			return new RiskifiedMemberProfileDetailRequest()
			{
				FirstName = Settings.Current.FirstName,
				LasstName = Settings.Current.LastName,
				Address1 = Settings.Current.MemberAddressLine1,
				City = Settings.Current.MemberCity,
				Country = Settings.Current.MemberCountry,
				CountryCode = Settings.Current.MemberCountryCode,
				CreatedAt = Settings.Current.EnrollmentDate,
				Email = Settings.Current.EmailAddress,
				IsEmailVerified = false,
				MemberId = Settings.Current.FlyerID,
				Phone = Settings.Current.MemberPhoneNumber,
				Province = Settings.Current.MemberProvince,
				Zip = Settings.Current.MemberZip,
				CurrentTierLevel = Settings.Current.CurrentTierLevel
			};
		}
	}
}
