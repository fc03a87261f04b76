/*
 * Shows a popup page bound to its own PassangerSelectionViewModel and gives that view model the
 * caller's callback, which takes the view model as its argument.
 */
using DallaVex.Shared;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using static DallaVex.Shared.BaseViewModel;

namespace DallaVex.Booking
{
	public partial class PopUpPassangerSelection : PopupPage
	{
        PassangerSelectionViewModel ViewModel = new PassangerSelectionViewModel();
		public PopUpPassangerSelection(Action<PassangerSelectionViewModel> onPassengersSelectedChanged)
		{
			InitializeComponent();
            ViewModel.OnPassengersSelectedChanged = onPassengersSelectedChanged;

            BindingContext = ViewModel;
		}
	}
}
