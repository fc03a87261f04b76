/*
 * Holds two colour strings for binding, with change notification on their properties. The message
 * page copies WarningTextColor into TextColor on failure, so bound text changes colour. Writing
 * the public fields directly skips the notification.
 */
using DallaVex.Shared;

namespace DallaVex.Droid.ViewModel
{
    public class mPointMessageDisplayViewModel : BaseViewModel
    {
        public string textColor= "#2E7D32";
        public string warningTextColor= "#D8664D";


        public string TextColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
                SetPropertyChanged(nameof(TextColor));
            }
        }

        public string WarningTextColor
        {
            get { return warningTextColor; }
            set
            {
                warningTextColor = value;
                SetPropertyChanged(nameof(WarningTextColor));
            }
        }

    }
}
