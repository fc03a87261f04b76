/*
 * Declares an empty, non-generic page type fixed to BaseContentPage over
 * FlightScheduleDetailViewModel.
 */
namespace DallaVex.FlightStatus
{
    using DallaVex.Shared;

    public class FlightScheduleDetailPageXaml : BaseContentPage<FlightScheduleDetailViewModel>
    {
    }
}
