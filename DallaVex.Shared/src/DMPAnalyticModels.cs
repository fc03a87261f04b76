/*
 * Small parts that the analytics payloads hold in lists: search legs, passengers, payment methods
 * and order lines. SelectedFlightDetailDMPModel holds SearchFromDMP and SearchToDMP lists,
 * PassengerDetailDMPModel holds PassengerDMP, and PaymentMethodSelectedDMPModel and
 * EcommercePurchaseAnalticsModel hold PaymentDetailDMP.
 */
namespace DallaVex.Shared
{
    /// <summary>
    /// The outbound leg part; only this side carries TripType, while SearchToDMP has the other
    /// fields without it.
    /// </summary>
    public class SearchFromDMP
    {
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string TripType { get; set; }
        public string ETClass { get; set; }
        public string Sku { get; set; }
    }

    public class SearchToDMP
    {
        public string Origin { get; set; }
        public string Destination { get; set; }
        public string ETClass { get; set; }
        public string Sku { get; set; }
    }

    public class PassengerDMP
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
    }

    public class PaymentDetailDMP
    {
        public string PaymentMethodCode { get; set; }
        public string PaymentMethodDescription { get; set; }
        public string PaymentMethodType { get; set; }
    }

    /// <summary>
    /// Quantity is an int and TotalAmount a decimal, but UnitPrice is a string, so the caller
    /// formats the price before setting it.
    /// </summary>
    public class OrderLineDMP
    {
        public string Sku { get; set; }
        public int Quantity { get; set; }
        public decimal TotalAmount { get; set; }
        public string Title { get; set; }
        public string UnitPrice { get; set; }
        public string ProductImage { get; set; }
    }

    public class ItemDMP
    {
        public string Quantity { get; set; }
        public string UnitPrice { get; set; }
        public string Product_URL { get; set; }
        public string Sku { get; set; }
    }
}
