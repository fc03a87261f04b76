/*
 * Extends a visa and health check section with an expand flag. Setting the flag through its
 * property raises PropertyChanged so bound views can update.
 */
using System.ComponentModel;

namespace DallaVex
{
    public class TimaticVisaAndHealthCheckView : TimaticVisaAndHealthCheckSection, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts collapsed. Assigning this field directly skips the notification, so go through
        /// the property.
        /// </summary>
        public bool isInformtionExpand = false;
        public bool IsInformtionExpand
        {
            get => isInformtionExpand;
            set
            {
                isInformtionExpand = value;
                SetPropertyChanged(nameof(IsInformtionExpand));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void SetPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
