/*
 * Loads the traveller profiles saved on the device and keeps those matching PassengerType, newest
 * SavedDate first. The profile the user selects is handed to a callback the opener set. The list
 * stays empty until PrepareRecentProfileCommand runs, and selection is reported from the
 * SelectedRecentProfile setter.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The traveller profiles kept on the device for one passenger type, newest first; the one
    /// picked goes back to the passenger form through OnRecentProfileSelected.
    /// </summary>
    public class RecentProfileViewModel : BaseViewModel
    {
        readonly IRecentProfile recentProfileStore = new RecentProfile();

        public Action<RecentProfile> OnRecentProfileSelected { get; set; }

        public string PassengerType { get; set; }

        public ObservableCollection<RecentProfile> RecentProfileList { get; } = new ObservableCollection<RecentProfile>();

        RecentProfile selectedRecentProfile;
        public RecentProfile SelectedRecentProfile
        {
            get => selectedRecentProfile;
            set
            {
                // The value is stored and announced before the callback runs. Setting null updates
                // the binding without calling back.
                SetPropertyChanged(ref selectedRecentProfile, value, nameof(SelectedRecentProfile));
                if (value != null)
                    OnRecentProfileSelected?.Invoke(value);
            }
        }

        public ICommand PrepareRecentProfileCommand { get; }

        public RecentProfileViewModel()
        {
            PrepareRecentProfileCommand = new Command(async () => await PrepareRecentProfile());
        }

        async Task PrepareRecentProfile()
        {
            try
            {
                var profiles = await recentProfileStore.GetRecentProfileAsync();
                // The list is cleared only after the await, so old rows stay until the new data
                // arrives. A null result leaves the list empty.
                RecentProfileList.Clear();
                if (profiles == null)
                    return;
                // An empty PassengerType keeps every profile. Otherwise types match ignoring case,
                // so "ADT" and "adt" both pass. Null entries are dropped before SavedDate is read
                // for the newest-first sort.
                foreach (var profile in profiles.Where(p => p != null && (string.IsNullOrEmpty(PassengerType) || string.Equals(p.PassengerType, PassengerType, StringComparison.OrdinalIgnoreCase)))
                                                .OrderByDescending(p => p.SavedDate))
                    RecentProfileList.Add(profile);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }
}
