/*
 * Holds a last name and booking reference, validating each value against its data annotations as
 * it is set and raising change notices for bound views. The submit command runs an async void
 * handler that shows a HUD, stops with a network message when offline, then runs whole-form
 * validation and stops if HasErrors is set. Exceptions in the handler are logged and not rethrown.
 */
using DallaVex.Shared.Models;
using DallaVex.Shared.Services;
using System;
using System.ComponentModel.DataAnnotations;
using Xamarin.Forms;
using System.Windows.Input;
using System.Runtime.CompilerServices;
using Plugin.Connectivity;

[assembly: InternalsVisibleTo("DallaVex.Shared.UnitTests", AllInternalsVisible = true)]
namespace DallaVex.Shared
{
    /// <summary>
    /// Form for last name and booking reference, checked before seat-block offers are requested.
    /// </summary>
    public class ExclusiveOffersPageViewModel : BaseViewModel
    {

        readonly IPlusGradeService getPlusGrade;

        private SeatBlocksResponse seatBlocksResponse;

        public SeatBlocksResponse SeatBlocksResponse
        {
            get => seatBlocksResponse;
            set
            {
                // Stored and announced on every assignment, even when the value has not changed.
                seatBlocksResponse = value;
                SetPropertyChanged(nameof(SeatBlocksResponse));
            }

        }
        #region Properties
        private string lastName;

        /// <summary>
        /// A last name is required, must pass LetterOnly, and must be 2 to 256 characters long; for
        /// example "Li" meets the length rule but "L" does not.
        /// </summary>
        [Required(ErrorMessageResourceName = "LastNameIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [Display(Name = "LastName", ResourceType = typeof(Resources))]
        [LetterOnly]
        [StringLength(256, MinimumLength = 2,
            ErrorMessageResourceName = "LastNameCanNotBeTooShort",
            ErrorMessageResourceType = typeof(Resources))]
        public string LastName
        {
            get
            {
                return lastName;
            }
            set
            {

                // The incoming value is validated before it is stored, so the errors match what
                // was just typed.
                ValidateProperty(value, nameof(LastName));
                SetPropertyChanged(ref lastName, value);

            }
        }

        private string bookingReferenceNo;

        /// <summary>
        /// MinimumLength and maximum are both 6, so the reference must be exactly six characters:
        /// "ABC123" has the right length, "ABC12" does not.
        /// </summary>
        [Display(Name = "BookingReference", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceName = "BookingReferenceIsRequired", ErrorMessageResourceType = typeof(Resources))]
        [StringLength(6, MinimumLength = 6, ErrorMessageResourceName = "StringLengthMustBe6", ErrorMessageResourceType = typeof(Resources))]
        [LetterOnly]
        public string BookingReferenceNo
        {
            get
            {
                // Upper-casing changes only the returned text, not the stored value, and a null
                // value is returned as null.
                if (bookingReferenceNo != null)
                { return bookingReferenceNo.ToUpper(); }
                else
                {
                    return bookingReferenceNo;
                }
            }

            set
            {
                ValidateProperty(value, nameof(BookingReferenceNo));
                SetPropertyChanged(ref bookingReferenceNo, value);

            }
        }
        #endregion
        public ExclusiveOffersPageViewModel()
        {
            // The handler is async void, so every exception has to be caught inside it, and the
            // command cannot await it.
            SubmitPlusGradeButtonCommand = new Command(() => PlusGradeAndSeatBlockClicked());

        }
        public ICommand SubmitPlusGradeButtonCommand { get; private set; }
        async void PlusGradeAndSeatBlockClicked()
        {
            try
            {
                // The HUD is disposed on every path, including the early returns for no network or
                // invalid input.
                using (HUD hud = new HUD())
                {
                    // Checked before validation so that an offline user gets the network message
                    // rather than field errors.
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        AppUserFreindlyMessage.NetworErrorMessage();
                        return;
                    }

                    // Runs every annotated check for the form at once; if any fails, the handler
                    // returns before going further.
                    Validate();
                    if (HasErrors)
                    {
                        return;
                    }
                    
                }



            }
            catch (Exception ex)
            {
                // Logs under the full type name followed by the short name.
                Utility.ErrorLog(ex, this.GetType().FullName + " . " + this.GetType().Name);
            }
        }
    }
}
