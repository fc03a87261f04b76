/*
 * Collects one loyalty program and member number for a passenger and hands them back through a
 * callback. PrepareViewModel fills the program list. When FrequentFlyerProgram already holds the
 * Value of a listed program, it swaps in that entry's label and sets the selection. SubmitCommand
 * validates both required fields, calls OnRewardsNumberSubmitted with this instance and pops the
 * page. The receiver reads PassengerId, SelectedFrequentFlyerProgram, FrequentFlyerProgram and
 * FrequentFlyerNumber from the instance it is given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// Adds a frequent flyer number to one passenger during check-in: the program comes from the
    /// programs list, the number is typed; a valid entry is handed back to the caller and the page
    /// closes.
    /// </summary>
    public class AddRewardsNumberViewModel : BaseViewModel
    {
        readonly IFrequentFlyerProgramService frequentFlyerProgramService;
        string frequentFlyerProgram;
        string frequentFlyerNumber;
        string fullName;

        /// <summary>
        /// Called with this instance only after validation passes and before the page is popped;
        /// when null, a valid submit just closes the page.
        /// </summary>
        public Action<AddRewardsNumberViewModel> OnRewardsNumberSubmitted { get; set; }

        /// <summary>
        /// Never read or checked here; it travels with the instance so the callback can tell which
        /// passenger the number belongs to.
        /// </summary>
        public string PassengerId { get; set; }

        public string FullName
        {
            get => fullName;
            set => SetPropertyChanged(ref fullName, value);
        }

        [Display(Name = nameof(Resources.FrequentFlyer), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.FrequentFlyerProgramIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string FrequentFlyerProgram
        {
            get => frequentFlyerProgram;
            set
            {
                SetPropertyChanged(ref frequentFlyerProgram, value);
                // Validation runs on each set, not only at submit, so the error state follows the
                // value as it changes.
                ValidateProperty(value, nameof(FrequentFlyerProgram));
            }
        }

        [Display(Name = nameof(Resources.FrequentFlyerNumber), ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = nameof(Resources.FrequentFlyerNumberIsRequired), ErrorMessageResourceType = typeof(Resources))]
        public string FrequentFlyerNumber
        {
            get => frequentFlyerNumber;
            set
            {
                SetPropertyChanged(ref frequentFlyerNumber, value);
                ValidateProperty(value, nameof(FrequentFlyerNumber));
            }
        }

        /// <summary>
        /// Set only by PrepareViewModel when the current value matches a listed program; when it
        /// stays null, the receiver has only the FrequentFlyerProgram text to go on.
        /// </summary>
        public FrequentFlyerProgram SelectedFrequentFlyerProgram { get; set; }

        public List<FrequentFlyerProgram> FrequentFlyerProgramList { get; set; }

        public ICommand PrepareViewModelCommand { get; private set; }
        public ICommand SubmitCommand { get; private set; }

        public AddRewardsNumberViewModel()
        {
            frequentFlyerProgramService = new FrequentFlyerProgramService(new ApiFrequentFlyerProgramService(null));
            FrequentFlyerProgramList = new List<FrequentFlyerProgram>();
            // Only clears earlier validation errors; it does not load the program list, which is
            // PrepareViewModel's job.
            PrepareViewModelCommand = new Command(() => Errors.Clear());
            SubmitCommand = new Command(async () => await Submit());
        }

        /// <summary>
        /// Loads the loyalty programs for the picker; the program already on the passenger, if
        /// any, becomes the selection.
        /// </summary>
        public async Task PrepareViewModel()
        {
            try
            {
                var response = await frequentFlyerProgramService.GetFrequentFlyerProgramsAsync(Fusillade.Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                if (response?.lstLoyalityProgram != null)
                {
                    FrequentFlyerProgramList = new List<FrequentFlyerProgram>(response.lstLoyalityProgram);
                    // Compares each program's Value with the current text ignoring case, so a
                    // stored "ab" finds an entry whose Value is "AB".
                    var current = FrequentFlyerProgramList.Find(p => string.Equals(p.Value, FrequentFlyerProgram, StringComparison.OrdinalIgnoreCase));
                    if (current != null)
                    {
                        SelectedFrequentFlyerProgram = current;
                        // The stored value is replaced by the entry's label, so a later call
                        // compares Value against that label.
                        FrequentFlyerProgram = current.Label;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, leaving the list as it was, which is empty on
                // first load.
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }

        async Task Submit()
        {
            // Repeated taps while a submit is in progress return here.
            if (IsBusy) return;
            using (new Busy(this))
            {
                try
                {
                    Validate();
                    if (HasErrors)
                    {
                        // Brings the first failing field into view and stops, so the callback
                        // never receives an invalid entry.
                        ScrollToControlProperty(GetFirstInvalidPropertyName);
                        return;
                    }
                    OnRewardsNumberSubmitted?.Invoke(this);
                    // The page closes only after the callback has run, so the caller's state is
                    // already updated when it shows again.
                    await PageService.GetPageServiceInstance.OnPopAsync();
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName);
                }
            }
        }
    }
}
