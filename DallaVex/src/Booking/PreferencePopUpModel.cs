/*
 * Holds a popup's title and its body lines, and raises a property-change notification through the
 * base class each time either value is assigned.
 */
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class PreferencePopUpModel : Shared.BaseViewModel
    {

        private string popupTitle;
        private List<string> popupBody;
        public string PopupTitle
        {
            get => popupTitle;
            set
            {
                popupTitle = value;
                SetPropertyChanged(nameof(PopupTitle));
            }
        }
        public List<string> PopupBody
        {
            get => popupBody;
            set
            {
                // Only assigning a new list notifies; adding to or removing from the current list
                // in place does not.
                popupBody = value;
                SetPropertyChanged(nameof(PopupBody));
            }
        }



    }
}
