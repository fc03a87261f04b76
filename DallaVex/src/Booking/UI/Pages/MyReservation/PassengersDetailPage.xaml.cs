/*
 * Shows the passengers of one PNR. The constructor stores the PNR on the view model before calling
 * Initialize, so PreparePaxDetails runs with it set.
 */
using DallaVex.Booking.ViewModels.MyReservation;
using DallaVex.Shared;
using System;

namespace DallaVex.Booking.UI.Pages.MyReservation
{
    /// <summary>
    /// The documents (seat, ticket number) of each passenger of the booking PNR.
    /// </summary>
    public partial class PassengersDetailPage : PassengersDetailPageXaml
    {
        public PassengersDetailPage(string pnr)
        {
            InitializeComponent();
            ViewModel.PNR = pnr;
            Initialize();
        }

        /// <summary>
        /// async void, so a failure in PreparePaxDetails is logged here instead of escaping to the
        /// caller.
        /// </summary>
        protected override async void Initialize()
        {
            try
            {
                await ViewModel.PreparePaxDetails();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
    }

    public class PassengersDetailPageXaml : BaseContentPage<PassengersDetailPageViewModel> { }
}
