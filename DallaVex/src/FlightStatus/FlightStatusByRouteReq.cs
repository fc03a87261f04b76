/*
 * Request body posted to the by-route status endpoint. Each Required attribute carries a short
 * error code as its message, and the nullable fields are optional filters.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DallaVex.FlightStatus
{
    public class FlightStatusByRouteReq
    {
        [Required(ErrorMessage = "ORG_CODE")]
        public string OrigCode { get; set; }
        [Required(ErrorMessage = "DEST_CODE")]
        public string DestCode { get; set; }
        [Required(ErrorMessage = "TRAVEL_DATE")]
        public DateTime TravelDate { get; set; }
        /// <summary>
        /// Required never rejects a non-nullable int, so zero stops always passes validation.
        /// </summary>
        [Required(ErrorMessage = "MIDDLE_STOPS")]
        public int MiddleStops { get; set; }
        [Required(ErrorMessage = "APP_PLATFORM")]
        public AppPlatform AppPlatform { get; set; }
        public DateTime? DepartureDate { get; set; }
        public string FlightNo { get; set; }
        public int? DepartureHour { get; set; }
    }
}
