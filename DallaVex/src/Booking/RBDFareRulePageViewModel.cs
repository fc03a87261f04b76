/*
 * Turns the brand comparison entries of one fare brand into name/value rows for display. The
 * command made in the constructor takes the entry list as its parameter and calls
 * PrepareViewModel. That method refills CompareFareList in place and sets IsThereAvailableFareRule
 * from the row count, so bindings can tell whether any rule rows exist.
 */
using DallaVex.Shared;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    /// <summary>
    /// One row of the fare comparison: what is compared (change fee, baggage...) and its value.
    /// </summary>
    public class CompareFare
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// The rules of one fare brand: rows from the brand comparison list (master data), or rows
    /// the page adds from a fare-compare answer.
    /// </summary>
    public class RBDFareRulePageViewModel : BaseViewModel
    {
        private string brandName;
        private bool isThereAvailableFareRule;
        private ObservableCollection<CompareFare> compareFareList;

        public string BrandName
        {
            get { return brandName; }
            set { SetPropertyChanged(ref brandName, value); }
        }

        public bool IsThereAvailableFareRule
        {
            get { return isThereAvailableFareRule; }
            set { SetPropertyChanged(ref isThereAvailableFareRule, value); }
        }

        public ObservableCollection<CompareFare> CompareFareList
        {
            get { return compareFareList; }
            set { SetPropertyChanged(ref compareFareList, value); }
        }

        public ICommand OnPrepareViewModelCommand { get; private set; }

        public RBDFareRulePageViewModel()
        {
            // This is created once here, and PrepareViewModel clears and refills this same
            // instance, so a bound list sees item changes and not a new collection.
            CompareFareList = new ObservableCollection<CompareFare>();
            OnPrepareViewModelCommand = new Command<List<BrandeComapeFare>>((fares) => PrepareViewModel(fares));
        }

        public void PrepareViewModel(List<BrandeComapeFare> brandeComapeFares)
        {
            // The list is cleared before the null check, so passing null leaves it empty. The
            // early return then skips the last line, and IsThereAvailableFareRule keeps its
            // previous value.
            CompareFareList.Clear();
            if (brandeComapeFares == null) return;
            // The brand is taken from the first entry only. An empty list gives null.
            BrandName = brandeComapeFares.FirstOrDefault()?.Brand;
            // Entries without an attribute name add no row of their own, but their flags still
            // count in the checks below.
            foreach (var fare in brandeComapeFares.Where(f => !string.IsNullOrEmpty(f.BrandAttribiute)))
            {
                CompareFareList.Add(new CompareFare { Name = fare.BrandAttribiute, Value = fare.BrandValue });
            }
            // Each flag adds at most one row, however many entries set it. Example: two named
            // entries plus a third unnamed one with IsPriorityCheckeinAllowed true give three
            // rows.
            if (brandeComapeFares.Any(f => f.IsPriorityCheckeinAllowed))
                CompareFareList.Add(new CompareFare { Name = Resources.PriorityCheckin, Value = Resources.PriorityCheckinAllowed });
            if (brandeComapeFares.Any(f => f.IsMileUpgradeAllowed))
                CompareFareList.Add(new CompareFare { Name = Resources.MileUpgrade, Value = Resources.MileUpgradeAllowed });
            IsThereAvailableFareRule = CompareFareList.Count > 0;
        }
    }
}
