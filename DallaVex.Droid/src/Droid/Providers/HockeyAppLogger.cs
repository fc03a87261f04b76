/*
 * Implements ILogger with methods that only check an enable flag and then return, without passing
 * anything to an external tracking service.
 */
using DallaVex.Shared;
using DallaVex.Shared.Interfaces;

namespace DallaVex.Droid.Providers
{
    public class HockeyAppLogger: ILogger
    {
        /// <summary>
        /// Set to true and not changed anywhere in this class, so the early returns below are not
        /// taken.
        /// </summary>
        bool enableHockeyApp = true;

        public HockeyAppLogger()
        {
        }

        /// <summary>
        /// Virtual, so a subclass can override each tracking method.
        /// </summary>
        public virtual void TrackPage(string page, string id = null)
        {
            if (!this.enableHockeyApp)
            {
                return;
            }
        }

        public virtual void Track(string trackIdentifier)
        {
            if (!this.enableHockeyApp)
            {
                return;
            }
        }

        public virtual void Track(string trackIdentifier, string key, string value)
        {
            if (!this.enableHockeyApp)
            {
                return;
            }

            // Joins the three values with dashes into the local parameter only; "Tap", "Button",
            // "Ok" gives "Tap-Button-Ok".
            trackIdentifier = trackIdentifier + "-" + key + "-" + value;
        }
    }
}
