/*
 * Request and response shapes for retroactive mileage claims. PartnerRetroactiveMileageClaimBOReq
 * carries full flight, ticket and name details. RetroactiveMilageClaimBOReq carries only the
 * ticket number, the names and the FlyerID. The response builds on ValidationErrorBO's error and
 * exception lists and returns its claim records as an array of retro.
 */
using System;
using System.Collections.Generic;

namespace DallaVex.Shared
{
	public class PartnerRetroactiveMileageClaimBOReq
	{
		public string TicketNumber { get; set; }

		public string BookingClass { get; set; }

		public string Destination { get; set; }

		public string CabinClass { get; set; }

		public string Origin { get; set; }

		public string PNR { get; set; }

		public string SeatNo { get; set; }

		public string NameOnTheTicket { get; set; }

		public string AirlineName { get; set; }

		public string SureName { get; set; }

		public string FlightNumber { get; set; }

		public string FlightDate { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string FlyerID { get; set; }
    }
    public class RetroactiveMilageClaimBOReq
    {
        public string TicketNumber { get; set; }

        public string FirstName { get; set; }

        public string MiddleName { get; set; }

        public string LastName { get; set; }

        public string FlyerID { get; set; }
    }
    /// <summary>
    /// Declares its own ProcessStatus and Message, which hide the base members of the same name;
    /// code reading through a ValidationErrorBO reference gets the base values, not these.
    /// </summary>
    public class RetroactiveMileageClaimBOResponse : ValidationErrorBO
	{
            public string ErrorCode { get; set; }
            public string ProcessStatus { get; set; }
            public retro[] Result { get; set; }
            public string Message { get; set; }
    }
    public class ValidationErrorBO
    {
        public List<string> ErrorMessage { get; set; }
        public List<string> ExceptionMessage { get; set; }
        public string ProcessStatus { get; set; }
        public string Message { get; set; }
        public List<string> Errors { get; set; }
        public List<string> Exceptions { get; set; }
        public Exception ex { get; set; }
    }

    /// <summary>
    /// The element type of Result. Its values are kept only in private fields, with the flight date
    /// as a DateTime paired with a bool flag, and miles and points stored as strings.
    /// </summary>
    public class retro
    {

        private string cabin_classField;

        private string companyField;

        private string destinationField;

        private string explanationField;

        private string flight_classField;

        private System.DateTime flight_dateField;

        private bool flight_dateFieldSpecified;

        private string flight_numberField;

        private string flown_classField;

        private string flyer_idField;

        private string milesField;

        private string nameField;

        private string originField;

        private string pnrField;

        private string pointsField;

        private string rc_seqField;

        private string requestChannelField;

        private string surnameField;

        private string ticket_numberField;
    }
}
