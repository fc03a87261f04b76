/*
 * Tracking calls for page views with an optional id, plain events, and events with one key-value
 * pair.
 */
namespace DallaVex.Shared
{
    public interface ILogger
    {
        void TrackPage(string page, string id = null);
        void Track(string trackIdentifier);
        void Track(string trackIdentifier, string key, string value);
    }
}
