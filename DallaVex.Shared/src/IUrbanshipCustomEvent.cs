/*
 * Platform hook to record a named custom event, set identifiers from the same CustomEventRequest
 * type, and register a tracked screen.
 */
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public interface IUrbanshipCustomEvent
    {
        void RecordingCustomEvents(string eventName, CustomEventRequest customEventProperty);

        void CustomIdentifiers(CustomEventRequest customEventProperty);

        void Track_Register(string trackingScreen);
    }
}
