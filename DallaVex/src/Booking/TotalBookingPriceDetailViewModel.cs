/*
 * Builds the per-passenger-type price summary of the booking from the shared flight details.
 * PreparePriceDetails flattens every product breakdown into one list of elements. It then fills
 * the adult, child and infant properties from that list, and it runs once the page fires
 * PreparePriceDetailsCommand. Every amount is rounded up to a whole number and turned into display
 * text. One currency, taken from the first priced element, labels all three passenger types.
 */
using DallaVex.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// The price of the booking being made, per passenger type: fare, taxes and total, read from
    /// the latest price breakdown kept in the booking's global details.
    /// </summary>
    public class TotalBookingPriceDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// All prices and counts are kept as display-ready strings; PreparePriceDetails writes them
        /// and nothing parses them back.
        /// </summary>
        private string adultNumberOfPassenger, adultBaseFare, adultBaseFareCurrency, adultTotalBookingPrice, adultTotalBookingPriceCurrency;
        private string childNumberOfPassenger, childTotalBookingPrice, childTotalBookingPriceCurrency;
        private string infantNumberOfPassenger, infantTotalBookingPrice, infantTotalBookingPriceCurrency;
        /// <summary>
        /// Set from the passenger counts in PreparePriceDetails. The price strings of a type are
        /// still computed when its flag is false.
        /// </summary>
        private bool isThereAdult, isThereChild, isThereInfant;
        private ObservableCollection<Taxes> adultTaxesList;

        public string AdultNumberOfPassenger { get { return adultNumberOfPassenger; } set { SetPropertyChanged(ref adultNumberOfPassenger, value); } }
        public string AdultBaseFare { get { return adultBaseFare; } set { SetPropertyChanged(ref adultBaseFare, value); } }
        public string AdultBaseFareCurrency { get { return adultBaseFareCurrency; } set { SetPropertyChanged(ref adultBaseFareCurrency, value); } }
        public string AdultTotalBookingPrice { get { return adultTotalBookingPrice; } set { SetPropertyChanged(ref adultTotalBookingPrice, value); } }
        public string AdultTotalBookingPriceCurrency { get { return adultTotalBookingPriceCurrency; } set { SetPropertyChanged(ref adultTotalBookingPriceCurrency, value); } }
        public ObservableCollection<Taxes> AdultTaxesList { get { return adultTaxesList; } set { SetPropertyChanged(ref adultTaxesList, value); } }
        public bool IsThereAdult { get { return isThereAdult; } set { SetPropertyChanged(ref isThereAdult, value); } }
        public string ChildNumberOfPassenger { get { return childNumberOfPassenger; } set { SetPropertyChanged(ref childNumberOfPassenger, value); } }
        public string ChildTotalBookingPrice { get { return childTotalBookingPrice; } set { SetPropertyChanged(ref childTotalBookingPrice, value); } }
        public string ChildTotalBookingPriceCurrency { get { return childTotalBookingPriceCurrency; } set { SetPropertyChanged(ref childTotalBookingPriceCurrency, value); } }
        public bool IsThereChild { get { return isThereChild; } set { SetPropertyChanged(ref isThereChild, value); } }
        public string InfantNumberOfPassenger { get { return infantNumberOfPassenger; } set { SetPropertyChanged(ref infantNumberOfPassenger, value); } }
        public string InfantTotalBookingPrice { get { return infantTotalBookingPrice; } set { SetPropertyChanged(ref infantTotalBookingPrice, value); } }
        public string InfantTotalBookingPriceCurrency { get { return infantTotalBookingPriceCurrency; } set { SetPropertyChanged(ref infantTotalBookingPriceCurrency, value); } }
        public bool IsThereInfant { get { return isThereInfant; } set { SetPropertyChanged(ref isThereInfant, value); } }

        public ICommand PreparePriceDetailsCommand { get; private set; }
        public ICommand SelectedTaxesCommand { get; private set; }

        public TotalBookingPriceDetailViewModel()
        {
            // Starts with an empty list, so a binding has a collection before PreparePriceDetails
            // replaces it.
            AdultTaxesList = new ObservableCollection<Taxes>();
            PreparePriceDetailsCommand = new Command(() => PreparePriceDetails());
            // Tax rows are read-only; picking one does nothing.
            SelectedTaxesCommand = new Command<Taxes>((tax) => { });
        }

        /// <summary>
        /// Takes the first entry of the first inner list. It returns null when the outer list or
        /// the first inner list is null or empty, and callers then count the amount as 0.
        /// </summary>
        static BasePrice FirstAmount(List<List<Alternative>> alternatives) => alternatives?.FirstOrDefault()?.FirstOrDefault();

        /// <summary>
        /// Rounds up before formatting with invariant group separators: 1234.2 gives "1,235", and
        /// -2.5 gives "-2".
        /// </summary>
        static string Format(double amount) => string.Format(CultureInfo.InvariantCulture, "{0:n0}", (int)Math.Ceiling(amount));

        public void PreparePriceDetails()
        {
            try
            {
                // With no details selected the method returns and leaves every property as it was.
                var details = BookingGlobalVariables.GetGlobalVariablesInstance.SelectedFullFlightDetails;
                if (details == null) return;
                // A null breakdown list or a null element list adds nothing, so sums come out as 0
                // and not as an exception.
                var elements = details.ProductBreakdowns?.SelectMany(p => p.breakdownElements ?? new List<BreakdownElement>()).ToList() ?? new List<BreakdownElement>();

                // An element without a passenger type belongs to the adults, who always travel.
                double Sum(string paxType, Func<BreakdownElement, bool> which) => elements.Where(e => which(e)
                    && string.Equals(e.breakdownElementAssignment?.passengerType ?? "ADT", paxType, StringComparison.OrdinalIgnoreCase)).Sum(e => FirstAmount(e.price?.alternatives)?.amount ?? 0);
                // A case-insensitive substring test, so any label containing "fare" counts as
                // fare. A null label counts as a tax.
                bool IsFare(BreakdownElement e) => e.label != null && e.label.IndexOf("FARE", StringComparison.OrdinalIgnoreCase) >= 0;
                // The first element that has a currency sets the currency of every passenger type.
                // It stays null when no element has one.
                var currency = elements.Select(e => FirstAmount(e.price?.alternatives)?.currency).FirstOrDefault(c => c != null);

                IsThereAdult = details.NumberOfAdult > 0;
                AdultNumberOfPassenger = $"{Resources.Adult} (x{details.NumberOfAdult})";
                AdultBaseFare = Format(Sum("ADT", IsFare));
                AdultBaseFareCurrency = currency;
                // A new collection replaces the old one, so the setter raises a change. Each adult
                // non-fare element becomes its own row.
                AdultTaxesList = new ObservableCollection<Taxes>(elements.Where(e => !IsFare(e) && string.Equals(e.breakdownElementAssignment?.passengerType ?? "ADT", "ADT", StringComparison.OrdinalIgnoreCase))
                    .Select(e => new Taxes { Name = e.label, Price = Format(FirstAmount(e.price?.alternatives)?.amount ?? 0), Currency = FirstAmount(e.price?.alternatives)?.currency }));
                // Fare and taxes together. Each tax row is rounded up on its own, so 500 + 10.2 +
                // 10.2 shows rows "11" and "11" but a total of "521".
                AdultTotalBookingPrice = Format(Sum("ADT", e => true));
                AdultTotalBookingPriceCurrency = currency;

                IsThereChild = details.NumberOfChildren > 0;
                ChildNumberOfPassenger = $"{Resources.Child} (x{details.NumberOfChildren})";
                // Only elements marked CHD (case-insensitive) count. Untyped elements were already
                // given to the adults.
                ChildTotalBookingPrice = Format(Sum("CHD", e => true));
                ChildTotalBookingPriceCurrency = currency;

                IsThereInfant = details.NumberOfInfant > 0;
                InfantNumberOfPassenger = $"{Resources.Infant} (x{details.NumberOfInfant})";
                InfantTotalBookingPrice = Format(Sum("INF", e => true));
                InfantTotalBookingPriceCurrency = currency;
            }
            catch (Exception ex)
            {
                // Properties set before the failure keep their new values.
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }
    }
}
