/*
 * Holds the bindable list of popup models for the preference popup. It starts as an empty
 * collection, and replacing it raises change notification so bound views reload.
 */
using System.Collections.ObjectModel;
using DallaVex.Shared;
namespace DallaVex.Booking
{
    public class PreferencePopUpViewModel : BaseViewModel
    {
        ObservableCollection<PreferencePopUpModel> communicationPreferenceList;
        public ObservableCollection<PreferencePopUpModel> CommunicationPreferenceList
        {
            get { return communicationPreferenceList; }
            set { communicationPreferenceList = value; SetPropertyChanged(nameof(CommunicationPreferenceList)); }
        }
        public PreferencePopUpViewModel()
        {
            CommunicationPreferenceList = new ObservableCollection<PreferencePopUpModel>();
        }
    }
}
