/*
 * Passenger selection page whose view model reports changes through a callback given by the
 * caller.
 */
using System;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    public partial class PassangerSelectionPage : PassangerSelectionPageXaml
    {
        public PassangerSelectionPage(Action<PassangerSelectionViewModel> onPassengersSelectedChanged)
        {
            // The callback is assigned before the XAML is loaded.
            ViewModel.OnPassengersSelectedChanged = onPassengersSelectedChanged;
            InitializeComponent();
        }
    }

    public class PassangerSelectionPageXaml : BaseContentPage<PassangerSelectionViewModel>
    {
    }
}
