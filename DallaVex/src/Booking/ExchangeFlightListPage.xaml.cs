/*
 * Lists exchange flights for a PNR and last name. The constructor stores both on the view model,
 * loads the XAML, then starts an async load under a HUD.
 */
using System;
using Xamarin.Forms;
using DallaVex.Shared;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public partial class ExchangeFlightListPage : ExchangeFlightListPageXaml
    {
        public ExchangeFlightListPage(string pnr, string lastName)
        {
            // Set before Initialize so both values are in place when PrepareViewModel runs.
            ViewModel.PNR = pnr;
            ViewModel.LastName = lastName;
            InitializeComponent();
            Initialize();
        }

        /// <summary>
        /// Because this is async void, the constructor does not wait for it, and exceptions from
        /// PrepareViewModel are logged here rather than rethrown.
        /// </summary>
        protected override async void Initialize()
        {
            base.Initialize();
            using (var hud = new HUD())
            {
                try
                {
                    await ViewModel.PrepareViewModel();
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                }
            }
        }
    }

    public class ExchangeFlightListPageXaml : BaseContentPage<ExchangeFlightListPageViewModel>
    {
        public ExchangeFlightListPageXaml()
        {
        }
        
    
    }
}
