/*
 * Enrollment form data for a new member: name parts, contact details, address, birth date and
 * password.
 */
using System;

namespace DallaVex.Shared
{
	public class SelroriaEnrollmentRequest
	{
		public string AdressType { get; set; }
		public DateTime BirthDate { get; set; }
		public string City { get; set; }
		public string Country { get; set; }
		public string PO_Box { get; set; }
		public string Password { get; set; }
		/// <summary>
		/// State is typed object, unlike the string address fields, so any value assigned to it is
		/// passed along in whatever shape it has.
		/// </summary>
		public object State { get; set; }
		public string Street_1 { get; set; }
		public string Zip_code { get; set; }
		public string country_code { get; set; }
		public string email { get; set; }
		public string gender { get; set; }
		public string nationality { get; set; }
		public string phone_number { get; set; }
		public string phone_type { get; set; }
		public string selroria_mname { get; set; }
		public string selroria_name { get; set; }
		public string selroria_surname { get; set; }
		public string title { get; set; }
	}
}
