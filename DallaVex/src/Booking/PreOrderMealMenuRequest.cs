/*
 * Data shapes for the pre-order meal flow. They cover a menu lookup keyed by PNR, family name and
 * locale, and a save request carrying a list of SaveMealReq entries. The responses build on
 * Shared.OperationResult. MealResponse nests a list of MealRes, each pairing the AvailableMeals on
 * offer with one FlightInformation, alongside the passenger list and any existing pre-orders.
 */
namespace DallaVex.Booking
{ 
    public class PreOrderMealMenuRequest
    {
        public string PNR { get; set; }
        public string FamilyName { get; set; }
        public string Locale { get; set; }
    }

    public class PreOrderRequest : Shared.OperationResult
    {    
        public System.Collections.Generic.List<SaveMealReq> SaveMealReq { get; set; }
        public string PNR { get; set; }
        public string LastName { get; set; }
        public string PaxContactEmail { get; set; }
    }

    public class SaveMealReq
    {
        public string PaxName { get; set; }
        public string MealName { get; set; }
        /// <summary>
        /// Same long type as AvailableMeals.id, so an ID can be copied across without conversion.
        /// </summary>
        public long MealID { get; set; }
        public string Origin { get; set; }
        public string Destination { get; set; }
        public System.DateTime Departure { get; set; }
        public System.DateTime Arrival { get; set; }
        /// <summary>
        /// A string here but an int in FlightInformation.FlightNum, so copying between the two
        /// needs a conversion, and an int cannot keep leading zeros.
        /// </summary>
        public string FlightNumber { get; set; }
        public string SeatNumber { get; set; }
        public string PaxEmail { get; set; }
    }

    public class MealResponse : Shared.OperationResult
    {
        public System.Collections.Generic.List<MealRes> MealsPerSegment { get; set; }

        public System.Collections.Generic.List<PassangerDetail> PaxList { get; set; }

        public bool IsPreOrderExist { get; set; }
        /// <summary>
        /// Uses the same SaveMealReq shape as PreOrderRequest.SaveMealReq, so entries can be moved
        /// between the two lists directly.
        /// </summary>
        public System.Collections.Generic.List<SaveMealReq> PreOrderExist { get; set; }
    }
    public class MealRes:Shared.OperationResult
    {
        public System.Collections.Generic.List<AvailableMeals> availableMeals { get; set; }

        public FlightInformation FlightInfo { get; set; }

    }

    public class FlightInformation
    {
        public string Origin { get; set; }
        public string Destination { get; set; }
        public System.DateTime Departure { get; set; }
        public System.DateTime Arrival { get; set; }
        public int FlightNum { get; set; }
        public string SeatNo { get; set; }
        public string TicketNo { get; set; }
    }
    public class PassangerDetail
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string middleName { get; set; }
        public string ticketNum { get; set; }
        public string seatNumber { get; set; }
        public string email { get; set; }
        public string refId { get; set; }
        public bool DoesPaxEmailExist { get; set; }
    }

    public class AvailableMeals
    {
        public long id { get; set; }
        public string mealName { get; set; }
        public string ingrediants { get; set; }
        public string imagePath { get; set; }
    }

    public class SelectPreOrderMealMTOResponse : Shared.OperationResult
    {
        /// <summary>
        /// Carries per-item results as a list, alongside the OperationResult members this class
        /// inherits.
        /// </summary>
        public System.Collections.Generic.List<Shared.OperationResult> Operationresults { get; set; } 
        public bool DoesPaxEmailExist { get; set; }
    }
}
