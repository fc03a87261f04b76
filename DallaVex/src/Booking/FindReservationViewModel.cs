using System;
using System.Windows.Input;
using Xamarin.Forms;
using DallaVex.Shared;
using System.ComponentModel.DataAnnotations;
using Plugin.Connectivity;

namespace DallaVex.Booking
{
    /// <summary>
    /// Find reservation page view model.
    /// </summary>
    public class FindReservationViewModel : BaseViewModel
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="FindReservationViewModel"/> class.
        /// </summary>
        public FindReservationViewModel()
        {
            FindReservationCommandClicked = new Command(() => { FindReservationButtonClicked(); });

            this.AddToMyTrip = false;
        }
        #endregion

        #region Fields
        string pnr;
        string lastName;
        bool addToMyTrip;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>The last name.</value>
        [Display(Name = "LastName", ResourceType = typeof(Resources))]
        public string LastName
        {
            get { return lastName; }
            set
            {
                SetPropertyChanged(ref lastName, value);
                // LastName carries no validation attributes here, so this call only reports what
                // the base class and Display metadata contribute.
                ValidateProperty(value, nameof(LastName));
            }
        }

        /// <summary>
        /// Gets or sets the booking refererence.
        /// </summary>
        /// <value>The booking refererence.</value>
        [LetterOnly]
        [Display(Name = "BookingReference", ResourceType = typeof(Resources))]
        [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.BookingReferenceIsRequired))]
        [StringLength(6, MinimumLength = 6, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.ValidBookingReferenceLengthIsSix))]
        public string PNR
        {
            get { return pnr; }
            set
            {
                pnr = value;
                // Null is kept as null so the Required attribute reports it; only non-null input
                // is trimmed and upper-cased.
                if (pnr != null)
                    pnr = pnr.Trim().ToUpper();
                // The field is assigned directly rather than through the ref overload, because the
                // stored value differs from the incoming one after normalising.
                SetPropertyChanged(nameof(PNR));
                // Validation runs on the trimmed and upper-cased value stored above, so surrounding
                // spaces do not make a six-letter reference fail the length check.
                ValidateProperty(pnr, nameof(PNR));
            }
        }

        public bool AddToMyTrip
        {
            get { return addToMyTrip; }
            set { SetPropertyChanged(ref addToMyTrip, value); }
        }

        /// <summary>
        /// Gets the find reservation button clicked.
        /// </summary>
        /// <value>The find reservation button clicked.</value>
        public ICommand FindReservationCommandClicked { get; private set; }
        #endregion

        #region Helpers

        /// <summary>
        /// Handles the find reservation button click.
        /// </summary>
        void FindReservationButtonClicked()
        {
            // First check connectivity
            if (!CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }

            // Connectivity is checked before validation, so when offline the network message is
            // shown and field errors are not reported.
            Validate();
            if (HasErrors)
            {
                // Only the first invalid property is scrolled into view, even when several fields
                // fail.
                ScrollToControlProperty(this.GetFirstInvalidPropertyName);
                return;
            }
        }
        #endregion
    }
}
