/*
 * Holds the bindable state of one policy section. Every setter goes through the inherited
 * SetPropertyChanged, so a view bound to any of these values is told when it is assigned.
 */
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// One privacy policy section as the accordion list shows it; IsInformtionExpand opens and
    /// closes its text.
    /// </summary>
    public class PrivacyPolicyView : BaseNotify
    {
        string title;
        public string Title
        {
            get => title;
            set => SetPropertyChanged(ref title, value);
        }

        string discription;
        public string Discription
        {
            get => discription;
            set => SetPropertyChanged(ref discription, value);
        }

        bool isHtmlContent;
        public bool IsHtmlContent
        {
            get => isHtmlContent;
            set => SetPropertyChanged(ref isHtmlContent, value);
        }

        bool isInformtionExpand;
        public bool IsInformtionExpand
        {
            get => isInformtionExpand;
            set => SetPropertyChanged(ref isInformtionExpand, value);
        }

        /// <summary>
        /// This is set by whoever creates the section, not detected here, so a binding sees false
        /// until it is assigned.
        /// </summary>
        bool isDeviceiOS;
        public bool IsDeviceiOS
        {
            get => isDeviceiOS;
            set => SetPropertyChanged(ref isDeviceiOS, value);
        }
    }
}
