/*
 * Find-reservation page whose view model is created here and bound before the XAML loads; the
 * saved language sets the layout direction.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    public partial class FindReservationPage : ContentPage
    {

        FindReservationViewModel viewModel;

        public FindReservationPage()
        {
            BindingContext = viewModel = new FindReservationViewModel();
            InitializeComponent();
			// The layout is right-to-left only when the stored string equals the Arabic enum name;
			// a null Settings.Current gives left-to-right.
			if (Settings.Current?.Language == (Enum.GetName(typeof(Language), Language.Arabic)))
            {
                FlowDirection = FlowDirection.RightToLeft;
            }
            else
            {
                FlowDirection = FlowDirection.LeftToRight;
            }
        }
    }
}
