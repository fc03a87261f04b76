/*
 * Shows fare rules in one of two ways. Given brand comparison fares, the first constructor titles
 * the page from the first brand and lets the view model's prepare command build the content. Given
 * a fare compare response, the second constructor builds the rows itself: from the first passenger
 * fare rule it adds change and refund fee rows to CompareFareList, then optional cabin baggage,
 * priority check-in and mile upgrade rows. Errors inside each try block are logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using System.Linq;

namespace DallaVex.Booking
{
    public partial class RBDFareRulePage : RBDFareRulePageXaml
    {
        public bool IsViewModelInitialized { get; set; }

        public RBDFareRulePage(List<BrandeComapeFare> brandeComapeFares)
        {
            try
            {
                InitializeComponent();

                if (brandeComapeFares != null && brandeComapeFares?.Count > 0 && brandeComapeFares[0].Brand != null)
                {
                    // Capitalises only the first letter of the brand: "ECONOMY FLEX" becomes
                    // "Economy flex". An empty Brand makes First() throw, which the catch below
                    // logs, and the prepare command is then skipped.
                    var title = brandeComapeFares[0].Brand.ToLower();
                    this.Title = title.First().ToString().ToUpper() + title.Substring(1);
                }
                // Runs even when the list is null or empty; only the title depends on the check
                // above.
                ViewModel.OnPrepareViewModelCommand.Execute(brandeComapeFares);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, brandeComapeFares);
            }
        }

        public RBDFareRulePage(GetFareCompareResponse fareCompareResponse)
        {
            // This call sits outside the try, so a failure while loading the XAML reaches the
            // caller instead of being logged.
            InitializeComponent();
            try
            {
                // A null response or null rules adds no rows and leaves IsThereAvailableFareRule
                // unchanged.
                if (fareCompareResponse?.rules?.passengerFareRule.Count > 0)
                {
                    ViewModel.BrandName = Shared.Resources.ChangeFeeAndRefundFeeDoesNotApplyForInfant;
                    ViewModel.IsThereAvailableFareRule = true;

                    foreach (var rule in fareCompareResponse.rules.passengerFareRule)
                    {
                        // Only allowed == true counts; a false or null value gives the NotAllowed
                        // row. When allowed, a positive penalty amount is shown with its currency,
                        // and a zero or missing amount is shown as Free.
                        if (rule.changesFees.beforeFee.allowed == true)
                        {
                            if (rule.changesFees.beforeFee?.penalty?.amount > 0)
                            {
                                // Currency and amount are joined with a space: currency USD and
                                // amount 50 give "USD 50".
                                ViewModel.CompareFareList.Add(new CompareFare() { Name = Shared.Resources.ChangeFeeBeforeFlight, Value = rule.changesFees.beforeFee?.penalty?.currency + " " + rule.changesFees.beforeFee?.penalty?.amount });
                            }
                            else
                            {
                                ViewModel.CompareFareList.Add(new CompareFare() { Name = Shared.Resources.ChangeFeeBeforeFlight, Value = Shared.Resources.Free });
                            }
                        }
                        else
                        {
                            ViewModel.CompareFareList.Add(new CompareFare() { Name = Shared.Resources.ChangeFeeBeforeFlight, Value = Shared.Resources.NotAllowed });
                        }
                        // The after-flight change row is always added with fixed text, whatever
                        // the rule contains.
                        ViewModel.CompareFareList.Add(new CompareFare() { Name = Shared.Resources.ChangeFeeAfterFlight, Value = Shared.Resources.StartingFromChangeFeeBeforeFlight });
                        // The refund rows follow the same pattern as the change fee: NotAllowed,
                        // Free, or currency plus amount.
                        if (rule.refundFees.beforeFee.allowed == true)
                        {
                            if (rule.refundFees.beforeFee?.penalty?.amount > 0)
                            {
                                ViewModel.CompareFareList.Add(new CompareFare() { Name = Shared.Resources.RefundFeeBeforeFlight, Value = rule.refundFees.beforeFee?.penalty?.currency + " " + rule.refundFees.beforeFee?.penalty?.amount });
                            }
                            else
                            {
                                ViewModel.CompareFareList.Add(new CompareFare() { Name = Shared.Resources.RefundFeeBeforeFlight, Value = Shared.Resources.Free });
                            }
                        }
                        else
                        {
                            ViewModel.CompareFareList.Add(new CompareFare() { Name = Shared.Resources.RefundFeeBeforeFlight, Value = Shared.Resources.NotAllowed });
                        }
                        if (rule.refundFees.afterFee.allowed == true)
                        {
                            if (rule.refundFees.afterFee?.penalty?.amount > 0)
                            {
                                ViewModel.CompareFareList.Add(new CompareFare() { Name = Shared.Resources.RefundFeeAfterFlight, Value = rule.refundFees.afterFee?.penalty?.currency + " " + rule.refundFees.afterFee?.penalty?.amount });
                            }
                            else
                            {
                                ViewModel.CompareFareList.Add(new CompareFare() { Name = Shared.Resources.RefundFeeAfterFlight, Value = Shared.Resources.Free });
                            }
                        }
                        else
                        {
                            ViewModel.CompareFareList.Add(new CompareFare() { Name = Shared.Resources.RefundFeeAfterFlight, Value = Shared.Resources.NotAllowed });
                        }
                        // The last three rows are optional, so one rule yields four to seven rows,
                        // always in this order.
                        if (rule.CabinBaggage != null)
                        {
                            ViewModel.CompareFareList.Add(new CompareFare() { Name = Shared.Resources.CabbinBaggage, Value = rule.CabinBaggage });
                        }
                        if (rule.IsPriorityCheckeinAllowed == true)
                        {
                            ViewModel.CompareFareList.Add(new CompareFare() { Name = Shared.Resources.PriorityCheckin, Value = Shared.Resources.PriorityCheckinAllowed});
                        }
                        if (rule.IsMileUpgradeAllowed == true)
                        {
                            ViewModel.CompareFareList.Add(new CompareFare() { Name = Shared.Resources.MileUpgrade, Value = Shared.Resources.MileUpgradeAllowed });
                        }
                        // Returns after the first rule, so any later passenger fare rules add no
                        // rows.
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged with no extra context, unlike the other constructor.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }

        }
    }


    public class RBDFareRulePageXaml : BaseContentPage<RBDFareRulePageViewModel>
    {
    }
}
