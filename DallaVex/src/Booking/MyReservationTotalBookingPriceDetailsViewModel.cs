/*
 * Builds the price breakdown for one of the user's reservations, split into adult, child and
 * infant sections for a Xamarin.Forms page to bind to. PreparePriceDetails first loads all
 * reservations and picks the one whose booking ID matches BookingId. It then sorts that booking's
 * taxes into three per-passenger-type lists. Last, it finds the price record whose PNR matches the
 * reservation and copies its fares, totals, currencies, counts and presence flags into bindable
 * properties. BookingId must be set before PreparePriceDetailsCommand runs, since it is the only
 * key the lookup uses.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// Each public property raises change notification through SetPropertyChanged, so the page
    /// refreshes as PreparePriceDetails fills the values in one by one. All money values are held
    /// as already-formatted strings rather than numbers.
    /// </summary>
    public class MyReservationTotalBookingPriceDetailsViewModel : Shared.BaseViewModel
    {
        /// <summary>
        /// Data sources for reservations, taxes and booking prices. The constructor fills each one,
        /// using a built-in implementation when it is passed null.
        /// </summary>
        private readonly IMyReservation myReservation;
        private readonly ITax tax;
        private readonly Shared.IBookingPrice bookingPrice;
        private readonly Shared.IAirportService _iAirportService;
        /// <summary>
        /// Key that links this view model to one reservation. A later step matches that reservation
        /// to its price record by PNR, not by this ID.
        /// </summary>
        private long _bookingId;
        private string _adultBaseFare;
        private string _adultBaseFareCurrency;
        private string _adultTotalBookingPrice;
        private string _adultTotalBookingPriceCurrency;
        private string _adultNumberOfPassenger;
        private bool _isThereAdult;
        /// <summary>
        /// Each tax list is replaced with a fresh collection only when the booking has at least one
        /// tax. Otherwise it keeps its earlier value, which is null if prices were never prepared.
        /// </summary>
        private ObservableCollection<Taxes> _adultTaxesList;

        private string _childBaseFare;
        private string _childBaseFareCurrency;
        private string _childTotalBookingPrice;
        private string _childTotalBookingPriceCurrency;
        private string _childNumberOfPassenger;
        private bool _isThereChild;
        private ObservableCollection<Taxes> _childTaxesList;

        private string _infantBaseFare;
        private string _infantBaseFareCurrency;
        private string _infantTotalBookingPrice;
        private string _infantTotalBookingPriceCurrency;
        private string _infantNumberOfPassenger;
        private bool _isThereInfant;
        private ObservableCollection<Taxes> _infantTaxesList;

        /// <summary>
        /// Backing field for SelectedTax. SelectedTaxes resets it to null.
        /// </summary>
        private Taxes _tax; 
        public string AdultBaseFare
        {
            get
            {
                return _adultBaseFare;
            }

            set
            {
                SetPropertyChanged(ref _adultBaseFare, value);
            }
        }

        public string AdultBaseFareCurrency
        {
            get
            {
                return _adultBaseFareCurrency;
            }

            set
            {
                SetPropertyChanged(ref _adultBaseFareCurrency, value);
            }
        }

        public string AdultTotalBookingPrice
        {
            get
            {
                return _adultTotalBookingPrice;
            }

            set
            {
                SetPropertyChanged(ref _adultTotalBookingPrice, value);
            }
        }

        public string AdultTotalBookingPriceCurrency
        {
            get
            {
                return _adultTotalBookingPriceCurrency;
            }

            set
            {
                SetPropertyChanged(ref _adultTotalBookingPriceCurrency, value);
            }
        }

        public string AdultNumberOfPassenger
        {
            get
            {
                return _adultNumberOfPassenger;
            }

            set
            {
                SetPropertyChanged(ref _adultNumberOfPassenger, value);
            }
        }

        /// <summary>
        /// Copied straight from the matched price record, so the page can hide sections for
        /// passenger types the booking lacks.
        /// </summary>
        public bool IsThereAdult
        {
            get
            {
                return _isThereAdult;
            }

            set
            {
                SetPropertyChanged(ref _isThereAdult, value);
            }
        }

        /// <summary>
        /// Set this before running PreparePriceDetails. A value that matches no reservation leaves
        /// every property unchanged.
        /// </summary>
        public long BookingId
        {
            get
            {
                return _bookingId;
            }

            set
            {
                SetPropertyChanged(ref _bookingId, value);
            }
        }

        public ObservableCollection<Taxes> AdultTaxesList
        {
            get
            {
                return _adultTaxesList;
            }

            set
            {
                SetPropertyChanged(ref _adultTaxesList, value);
            }
        }

        public string ChildBaseFare
        {
            get
            {
                return _childBaseFare;
            }

            set
            {
                SetPropertyChanged(ref _childBaseFare, value);
            }
        }

        public string ChildBaseFareCurrency
        {
            get
            {
                return _childBaseFareCurrency;
            }

            set
            {
                SetPropertyChanged(ref _childBaseFareCurrency, value);
            }
        }

        public string ChildTotalBookingPrice
        {
            get
            {
                return _childTotalBookingPrice;
            }

            set
            {
                SetPropertyChanged(ref _childTotalBookingPrice, value);
            }
        }

        public string ChildTotalBookingPriceCurrency
        {
            get
            {
                return _childTotalBookingPriceCurrency;
            }

            set
            {
                SetPropertyChanged(ref _childTotalBookingPriceCurrency, value);
            }
        }

        public string ChildNumberOfPassenger
        {
            get
            {
                return _childNumberOfPassenger;
            }

            set
            {
                SetPropertyChanged(ref _childNumberOfPassenger, value);
            }
        }

        public bool IsThereChild
        {
            get
            {
                return _isThereChild;
            }

            set
            {
                SetPropertyChanged(ref _isThereChild, value);
            }
        }

        public ObservableCollection<Taxes> ChildTaxesList
        {
            get
            {
                return _childTaxesList;
            }

            set
            {
                SetPropertyChanged(ref _childTaxesList, value);
            }
        }

        public string InfantBaseFare
        {
            get
            {
                return _infantBaseFare;
            }

            set
            {
                SetPropertyChanged(ref _infantBaseFare, value);
            }
        }

        public string InfantBaseFareCurrency
        {
            get
            {
                return _infantBaseFareCurrency;
            }

            set
            {
                SetPropertyChanged(ref _infantBaseFareCurrency, value);
            }
        }

        public string InfantTotalBookingPrice
        {
            get
            {
                return _infantTotalBookingPrice;
            }

            set
            {
                SetPropertyChanged(ref _infantTotalBookingPrice, value);
            }
        }

        public string InfantTotalBookingPriceCurrency
        {
            get
            {
                return _infantTotalBookingPriceCurrency;
            }

            set
            {
                SetPropertyChanged(ref _infantTotalBookingPriceCurrency, value);
            }
        }

        public string InfantNumberOfPassenger
        {
            get
            {
                return _infantNumberOfPassenger;
            }

            set
            {
                SetPropertyChanged(ref _infantNumberOfPassenger, value);
            }
        }

        public bool IsThereInfant
        {
            get
            {
                return _isThereInfant;
            }

            set
            {
                SetPropertyChanged(ref _isThereInfant, value);
            }
        }

        public ObservableCollection<Taxes> InfantTaxesList
        {
            get
            {
                return _infantTaxesList;
            }

            set
            {
                SetPropertyChanged(ref _infantTaxesList, value);
            }
        }
        /// <summary>
        /// Bound to the tax list's selected item. SelectedTaxesCommand resets it to null.
        /// </summary>
        public Taxes SelectedTax
        {
            get
            {
                return _tax;
            }
            set
            {
                SetPropertyChanged(ref _tax, value);
            }
        }

        /// <summary>
        /// Called with the tapped Taxes item, which SelectedTaxes ignores.
        /// </summary>
        public ICommand SelectedTaxesCommand { get; private set; }
        public ICommand PreparePriceDetailsCommand { get; set; }
        /// <summary>
        /// Parameterless form for XAML or default creation. Passing four nulls makes the main
        /// constructor build its default services.
        /// </summary>
        public MyReservationTotalBookingPriceDetailsViewModel() : this(null, null, null,null) { }

        public MyReservationTotalBookingPriceDetailsViewModel(IMyReservation _myReservation, ITax _tax, Shared.IBookingPrice _bookingPrice, Shared.IAirportService iAirportService)
        {
            // Each `??` means a test can inject a fake while normal use gets the default
            // implementation.
            myReservation = _myReservation ?? new MyReservation();
            tax = _tax ?? new MyReservationTax();
            bookingPrice = _bookingPrice ?? new Shared.MyReservationTotalBookingPrice();

            // The default airport service gets an ApiService built from the shared microservice
            // URL key.
            _iAirportService = iAirportService ?? new Shared.AirportService(new Shared.ApiService(Shared.Keys.MicroServiceUrl));

            SelectedTaxesCommand = new Command<Taxes>((vm) => SelectedTaxes(vm));            
            // The async lambda is awaited inside the command. The command's Execute returns before
            // loading finishes, so properties fill in asynchronously.
            PreparePriceDetailsCommand = new Command(async () => await PreparePriceDetails());
        }

        /// <summary>
        /// Makes three awaited calls in sequence: reservations, then taxes, then booking prices. It
        /// returns silently at any stage that finds nothing, leaving whatever values were set
        /// before that point.
        /// </summary>
        public async Task PreparePriceDetails()
        {
            // Loads every reservation and filters on the client, because the interface offers no
            // by-ID lookup.
            var reservations = await myReservation.GetMyReservationsAsync();
            if (reservations != null && reservations.Count > 0)
            {
                // FirstOrDefault keeps the first reservation when several share the same
                // BookingId.
                var reservation = reservations.Where(b => b.BookingId == BookingId).FirstOrDefault();
                if (reservation != null)
                {
                    // get taxes
                    List<MyReservationTax> taxList = await tax.GetTaxesAsync();
                    // A null or empty tax list skips only the tax section. Booking prices below
                    // are still loaded.
                    if (taxList != null && taxList.Count > 0)
                    {
                        // ToList means the later Count() and foreach work on one materialized list
                        // instead of re-running the filter.
                        IEnumerable<MyReservationTax> filteredTaxes = taxList.Where(t => t.BookingId == reservation.BookingId).ToList();
                        if (filteredTaxes != null && filteredTaxes.Count() > 0)
                        {
                            // The three lists are replaced together, so stale taxes from an
                            // earlier booking never mix with the new ones.
                            AdultTaxesList = new ObservableCollection<Taxes>() { };
                            ChildTaxesList = new ObservableCollection<Taxes>() { };
                            InfantTaxesList = new ObservableCollection<Taxes>() { };
                            foreach (var tax in filteredTaxes)
                            {
                                // PassengerType is stored as a string, so it is compared with the
                                // enum member's name (for example "Adult"). Any value that is
                                // neither the Adult nor the Child name falls into the infant list,
                                // including unexpected or null types. Each price is rounded up to
                                // a whole unit and formatted with invariant group separators and
                                // no decimals, e.g. 1234.2 becomes 1235 and then "1,235".
                                if (tax.PassengerType == Enum.GetName(typeof(PassengerType), PassengerType.Adult))
                                    AdultTaxesList.Add(new Taxes { Name = tax.Name, Price = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(tax.Price)), Currency=tax.Currency });
                                else if (tax.PassengerType == Enum.GetName(typeof(PassengerType), PassengerType.Child))
                                    ChildTaxesList.Add(new Taxes { Name = tax.Name, Price = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(tax.Price)), Currency = tax.Currency });
                                else
                                    InfantTaxesList.Add(new Taxes { Name = tax.Name, Price = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(tax.Price)), Currency = tax.Currency });
                            }
                        }
                    }

                    // get booking prices
                    List<Shared.MyReservationTotalBookingPrice> bookingPrices = await bookingPrice.GetBookingPriceAsync();
                    // Prices are keyed by PNR, not BookingId, so the reservation found above
                    // supplies the link.
                    if (bookingPrices != null && bookingPrices.Count > 0)
                    {
                        // FirstOrDefault keeps the first price record if the PNR appears more than
                        // once.
                        var flightPrice = bookingPrices.Where(p => p.PNR == reservation.PNR).ToList().FirstOrDefault();
                        // With no matching price record, the fare properties keep their earlier
                        // values. Tax lists already set above stay in place.
                        if (flightPrice == null)
                            return;

                        // Same rounding as the taxes: Math.Ceiling rounds up before the int cast,
                        // e.g. 99.01 becomes "100". Values beyond int range do not fit this cast.
                        AdultTotalBookingPrice = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(flightPrice.AdultTotalBookingPrice));
                        AdultTotalBookingPriceCurrency = flightPrice.AdultTotalBookingPriceCurrency;
                        ChildTotalBookingPrice = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(flightPrice.ChildTotalBookingPrice));
                        ChildTotalBookingPriceCurrency = flightPrice.ChildTotalBookingPriceCurrency;
                        InfantTotalBookingPrice = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(flightPrice.InfantTotalBookingPrice));
                        InfantTotalBookingPriceCurrency = flightPrice.InfantTotalBookingPriceCurrency;

                        AdultBaseFare = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(flightPrice.AdultBaseFare));
                        AdultBaseFareCurrency = flightPrice.AdultBaseFareCurrency;
                        ChildBaseFare = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(flightPrice.ChildBaseFare));
                        ChildBaseFareCurrency = flightPrice.ChildBaseFareCurrency;
                        InfantBaseFare = string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(flightPrice.InfantBaseFare));
                        InfantBaseFareCurrency = flightPrice.InfantBaseFareCurrency;

                        // Presence flags are taken as given and are not derived from the passenger
                        // counts or the prices.
                        IsThereInfant = flightPrice.IsThereInfant;
                        IsThereChild = flightPrice.IsThereChild;
                        IsThereAdult = flightPrice.IsThereAdult;

                        // Passenger counts are copied as strings with no formatting or check.
                        InfantNumberOfPassenger = flightPrice.InfantNumberOfPassenger;
                        ChildNumberOfPassenger = flightPrice.ChildNumberOfPassenger;
                        AdultNumberOfPassenger = flightPrice.AdultNumberOfPassenger;
                    }
                }
            }
        }
        
        /// <summary>
        /// Clears the selection on every call, whatever was tapped, so the same tax row can be
        /// tapped again and still register as a change.
        /// </summary>
        public void SelectedTaxes(Taxes tax)
        {
            SelectedTax = null;
        }
    }
}
