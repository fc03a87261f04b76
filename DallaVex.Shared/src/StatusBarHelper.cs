/*
 * Sends translucent-status-bar requests through Xamarin.Forms MessagingCenter from one shared
 * instance.
 */
using Xamarin.Forms;
namespace DallaVex.Shared
{
    public class StatusBarHelper
    {
        public const string TranslucentStatusChangeMessage = "TranslucentStatusChange";

        public static StatusBarHelper Instance
        {
            get
            {
                return _instance;
            }
        }

        protected StatusBarHelper() { }

        private static readonly StatusBarHelper _instance = new StatusBarHelper();

        public void MakeTranslucentStatusBar(bool translucent)
        {
            // Subscribers must listen for sender type StatusBarHelper with a bool argument under
            // this message name.
            MessagingCenter.Send(this, TranslucentStatusChangeMessage, translucent);
        }

    }
}
