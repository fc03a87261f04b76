/*
 * Opens the recent-profiles page for one passenger type, gives the view model a selection
 * callback, and then runs its prepare command through Initialize.
 */
using System;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public partial class RecentProfilePage : RecentProfileXmal
    {
        public RecentProfilePage(string passengerType, Action<RecentProfile> onRecentProfileSelected)
        {
            ViewModel.OnRecentProfileSelected = onRecentProfileSelected;
            ViewModel.PassengerType = passengerType;
            InitializeComponent();
            // Same order as the recent-flights page: view model fields first, then the XAML, then
            // Initialize.
            Initialize();
        }

        protected override void Initialize()
        {
            base.Initialize();
            ViewModel.PrepareRecentProfileCommand.Execute(null);
        }
    }

    public class RecentProfileXmal : BaseContentPage<RecentProfileViewModel>{}
}
