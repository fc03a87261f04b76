/*
 * Builds a two-column refund breakdown for a cancelled booking. The constructor stores the booking
 * reference, last name and authentication value in the view model, builds the XAML tree and starts
 * Initialize. Initialize asks the view model to initialize the cancellation and, when the returned
 * API status equals the OK enum name, assembles an ordered list of title and detail rows from the
 * view model's amounts. ConstructRefundDetailsGrid then adds a name label and a price label for
 * each visible, non-zero row to RefundDetailsGrid, filling rows downwards. Every failure is logged
 * and swallowed.
 */
using System;
using System.Collections.Generic;
using DallaVex.Booking.Models.CancelAndRefund;
using DallaVex.Booking.ViewModels.CancelAndRefund;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking.UI.Pages.CancelAndRefund
{
    public partial class CancelAndRefundTransactionSummaryPage : CancelFlightTransactionSummaryPageXaml
    {
        public CancelAndRefundTransactionSummaryPage(string PNR, string lastName, string authentication)
        {
            try
            {
                // The PNR argument is stored in the view model's Reloc property.
                ViewModel.Reloc = PNR;
                ViewModel.LastName = lastName;
                ViewModel.Authentication = authentication;
                InitializeComponent();
                // Initialize is async void, so the constructor finishes before the refund amounts
                // are loaded and the grid is filled.
                Initialize();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        protected override async void Initialize()
        {
            try
            {
                // The HUD is created before the first base.Initialize and disposed after the
                // second, so the overlay covers both base calls and the cancellation request.
                using (new HUD())
                {
                    base.Initialize();
                    // The status is compared as a string with the name of OperationStatus.OK; if
                    // the call returns null, the null-conditional gives null, the comparison
                    // fails, and no rows are built.
                    if ((await ViewModel.CancelAndRefundInitialization())?.StatusAPI ==
                        Enum.GetName(typeof(OperationStatus), OperationStatus.OK))
                    {
                        // List order is display order: each title row comes before its detail
                        // rows, which name their title through ParentName. ParentName and Icon are
                        // set on the items, but the grid builder in this class never reads them.
                        var dataTransactionSummary = new RefundDetails()
                        {
                            RefundPaymentDetails = new List<RefundPaymentDetails>()
                            {
                                new RefundPaymentDetails()
                                {
                                    Name = DallaVex.Shared.Resources.OriginalBooking,
                                    Price = ViewModel.OriginalBooking,
                                    Icon = FontAwesome.FAChevronDown,
                                    IsTitle = true,
                                    IsVisible = true
                                },
                                new RefundPaymentDetails()
                                {
                                    Name = DallaVex.Shared.Resources.OriginalFareAmount,
                                    Price = ViewModel.OriginalFareAmount,
                                    ParentName = DallaVex.Shared.Resources.OriginalBooking,
                                    IsVisible = true
                                },
                                new RefundPaymentDetails()
                                {
                                    Name = DallaVex.Shared.Resources.OriginalFareTaxAmount,
                                    Price = ViewModel.OriginalFareTaxAmount,
                                    ParentName = DallaVex.Shared.Resources.OriginalBooking,
                                    IsVisible = true
                                },
                                new RefundPaymentDetails()
                                {
                                    Name = DallaVex.Shared.Resources.FareToBeRefunded,
                                    Price = ViewModel.FareToBeRefunded,
                                    IsTitle = true,
                                    IsVisible = true
                                },
                                new RefundPaymentDetails()
                                {
                                    Name = DallaVex.Shared.Resources.CancellationFee,
                                    Price = ViewModel.CancellationFee,
                                    Icon = FontAwesome.FAChevronDown,
                                    IsTitle = true,
                                    IsVisible = true
                                },
                                new RefundPaymentDetails()
                                {
                                    Name = DallaVex.Shared.Resources.BaseCancellationFee,
                                    Price = ViewModel.BaseCancellationFee,
                                    ParentName = DallaVex.Shared.Resources.CancellationFee,
                                    IsVisible = true
                                },
                                new RefundPaymentDetails()
                                {
                                    Name = DallaVex.Shared.Resources.CancellationFeeTax,
                                    Price = ViewModel.CancellationFeeTax,
                                    ParentName = DallaVex.Shared.Resources.CancellationFee,
                                    IsVisible = true
                                },
                                new RefundPaymentDetails()
                                {
                                    Name = DallaVex.Shared.Resources.RefundSummary,
                                    Price = ViewModel.RefundSummary,
                                    IsTitle = true,
                                    IsVisible = true
                                },
                            },
                        };
                        // Reached only on OK status; otherwise RefundDetailsGrid keeps only what
                        // the XAML declares.
                        ConstructRefundDetailsGrid(dataTransactionSummary);

                    }
                    // base.Initialize runs again here after the grid is filled, whether or not the
                    // status was OK.
                    base.Initialize();
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        /// <summary>
        /// Adds one grid row per entry that is visible and has a non-zero price, putting the name
        /// in column 0 and the formatted price in column 1. Row indices start at zero on each call.
        /// </summary>
        private void ConstructRefundDetailsGrid(RefundDetails refundDetails)
        {
            try
            {
                var rowCounter = 0;
                // A null list is treated as empty, which leaves the grid unchanged.
                var afareReducedDueToChangesList = refundDetails.RefundPaymentDetails ??
                                                   new List<RefundPaymentDetails>();
                foreach (var afareReducedDueToChanges in afareReducedDueToChangesList)
                {
                    // Zero amounts are skipped, titles included, and rowCounter does not advance.
                    // For example, if CancellationFee, BaseCancellationFee and CancellationFeeTax
                    // are all 0, that whole group disappears and no blank rows are left.
                    if (afareReducedDueToChanges.IsVisible && afareReducedDueToChanges.Price != 0)
                    {
                        // Title rows use a medium bold font in the etColor application resource;
                        // detail rows use a small regular black font. If etColor is missing, the
                        // resource indexer throws and the catch below ends the loop, so rows
                        // already added stay in the grid.
                        var nameLabel = new Label
                        {
                            Text = afareReducedDueToChanges.Name,
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            FontSize = afareReducedDueToChanges.IsTitle ? Device.GetNamedSize(NamedSize.Medium, typeof(Label)) : Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                            TextColor = afareReducedDueToChanges.IsTitle ? (Color)Application.Current.Resources["etColor"] : Color.Black,
                            FontFamily = afareReducedDueToChanges.IsTitle ? "RobotoBold" : "RobotoRegular",
                            HorizontalTextAlignment = TextAlignment.Start
                        };
                        // The name goes in column 0 of the current row.
                        RefundDetailsGrid.Children.Add(nameLabel, 0, rowCounter);

                        // The price has two decimals followed by the view model's currency, so
                        // 12.5 with EUR gives "12.50 EUR" (the decimal separator follows the
                        // current culture). Negative amounts are shown in dark red.
                        var priceLabel = new Label
                        {
                            Text = string.Format("{0:0.00} {1}", afareReducedDueToChanges.Price, ViewModel.PriceCurrency),
                            VerticalOptions = LayoutOptions.Center,
                            HorizontalOptions = LayoutOptions.StartAndExpand,
                            FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                            TextColor = afareReducedDueToChanges.Price < 0 ? Color.FromHex("#AC0000") : Color.Black,
                            HorizontalTextAlignment = TextAlignment.End
                        };
                        // The price shares the row index with its name label, in column 1.
                        RefundDetailsGrid.Children.Add(priceLabel, 1, rowCounter);

                        // The counter advances only for rendered rows, so the visible rows stay
                        // contiguous.
                        rowCounter = rowCounter + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }
    }

    /// <summary>
    /// Closes the generic base page over the transaction summary view model, which gives the page
    /// its typed ViewModel.
    /// </summary>
    public class CancelFlightTransactionSummaryPageXaml : BaseContentPage<CancelAndRefundTransactionSummaryViewModel>
    {
    }
}
