/*
 * Names the menu entries. Values are implicit and follow declaration order, so Login is zero and
 * the default, and inserting a member shifts every later value.
 */
namespace DallaVex
{
    public enum MenuItemName
    {
        Login,
        Logout,
        Home,
        BookAFlight,
        FlightStatus,
        FlightSchedule,
        CheckIn,
        MyReservation,
        BoardingPass,
        DigitalCard,
        MilesCalculator,
        Activities,
        Retro,
        RequestAward,
        ClaimTracking,
        MyAccount,
        FAQs,
        About,
        ContactUs,
        MyProfile,
        Info,
        Feedback,
        Settings,
        RateUs,
        eVisa,
        CheapestFares,
        ImportantLinks,
        LiveChat,
        Notifications
    }
}
