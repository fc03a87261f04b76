/*
 * Shows a searchable list picker over the supplied items under the given title and passes the
 * chosen item to the callback. Unlike the airport pages, it runs the load command and refocuses
 * the search bar on every appearance.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DallaVex.Shared.Models;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PopupDataPickerPage : PopupDataPickerPageXaml
    {
        public PopupDataPickerPage(List<PopupDataPickerModel> PopupDataPickerModelList, string pageTitle, System.Action<PopupDataPickerModel> onSelected, bool isFieldOptional = false,bool isLoyalityNumber=false)
        {
            // The items are copied into a new ObservableCollection before the XAML is built.
            ViewModel.AllListOfPopupData = new System.Collections.ObjectModel.ObservableCollection<PopupDataPickerModel>(PopupDataPickerModelList);
            InitializeComponent();
            ViewModel.ISLoyalityNumber = isLoyalityNumber;
            ViewModel.PopupDataChanged = onSelected;
            Title = pageTitle;
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Awaiting the short delay lets OnAppearing return to its caller before the load
            // command runs and the search bar takes focus.
            await Task.Delay(1);
            ViewModel.OnLoadPopupDataListCommand.Execute(null);
            popUpListSearchBar.Focus();
        }
        protected override void OnDisappearing()
        {
            popUpListSearchBar.Unfocus();
        }
    }
    public class PopupDataPickerPageXaml : BaseContentPage<PopupDataPickerViewModel> { }
}
