/*
 * Holds readonly display strings for pages, each a title-case phrase. Every reader shares the same
 * text, so changing one value changes it for all of them.
 */
namespace DallaVex.Shared
{
    /// <summary>
    /// Display names for pages, kept as literal strings. Some, such as SelroRia Login Page,
    /// differ in spelling from their field names.
    /// </summary>
    public static class ScreenNames
    {
        public static readonly string BookFlightPage = "Book a Flight Page";
        public static readonly string HomePage = "Home Page";
        public static readonly string SelectInboundFlightPage = "Select Inbound Flight Page";
        public static readonly string SelectOutboundFlightPage = "Select Outbound Flight Page";
        public static readonly string RecentSearchesPage = "Recent Searches Page";
        public static readonly string CheapestFarePage = "Cheapest Fare Page";
        public static readonly string CheapestFareFilterPage = "Cheapest Fare Filter Page";
        public static readonly string EnterPromoCodePage = "Enter Promo Code Page";
        public static readonly string SelectedFlightDetailPage = "Selected Flight Detail Page";
        public static readonly string SebaMilesLoginPage = "SelroRia Login Page";
        public static readonly string PaymentMethodSelectionPage = "Payment Method Selection Page";
        public static readonly string AddRewardNumberPage = "Add Reward Number Page";
        /// <summary>
        /// Unlike the others, this value ends in lower-case page, so an exact comparison against
        /// Check-In Any Flight Page will not match.
        /// </summary>
        public static readonly string CheckInAnyFlightPage = "Check-In Any Flight page";
        /// <summary>
        /// This value lacks the trailing word Page that the field name and most other values carry.
        /// </summary>
        public static readonly string CheckInFlightByFrequentFlyerNumberPage = "Check-In Flight By Frequent Flyer Number";
    }
}
