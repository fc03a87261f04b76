namespace DallaVex.Shared
{
    /// <summary>
    /// Binds the calendar page to its view model through the generic base.
    /// </summary>
    public class CalendarPageXaml : BaseContentPage<CalendarViewModel>
    {
    }
}
