/*
 * Drives a searchable modal picker. A caller fills AllListOfPopupData and sets PopupDataChanged,
 * and the view binds to PopupDataPickerModelList. Choosing an item hands it to the callback and
 * then pops the modal. Each SearchText assignment re-runs the filter, which rebuilds the shown
 * list from the full one by case-insensitive substring match on Name or NameEN. Loading and
 * refreshing copy the full list back. NoPopupDataFound is set true whenever the shown list is
 * rebuilt from source data, and false otherwise.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace DallaVex.Shared;

public class PopupDataPickerViewModel : BaseViewModel
{
	ObservableCollection<PopupDataPickerModel> popupDataPickerModelList;
	bool _noPopupDataFound;
	string noPupupDataMessage;
	public string _searchText;
	private bool _isRefreshing;
	/// <summary>
	/// When this is null, selecting an item does nothing, not even closing the modal.
	/// </summary>
	public Action<PopupDataPickerModel> PopupDataChanged { get; set; }
	public ObservableCollection<PopupDataPickerModel> AllListOfPopupData { get; set; }
	public ObservableCollection<PopupDataPickerModel> PopupDataPickerModelList { get => popupDataPickerModelList; set { popupDataPickerModelList = value; SetPropertyChanged("PopupDataPickerModelList"); } }
	public bool NoPopupDataFound { get => _noPopupDataFound; set { _noPopupDataFound = value; SetPropertyChanged("NoPopupDataFound"); } }
	public string NoPupupDataMessage { get { return Resources.NoDataFound; } }
	/// <summary>
	/// The setter runs the filter synchronously on every assignment, including the empty string
	/// that OnRefreshing writes.
	/// </summary>
	public string SearchText { get { return _searchText; } set { this._searchText = value; SetPropertyChanged("SearchText"); OnSearchTextChangedCommand.Execute(null); } }
	private bool isloyalityNumber;
	public bool ISLoyalityNumber
	{
		get { return isloyalityNumber; }
		set
		{
			isloyalityNumber = value;
			SetPropertyChanged("ISLoyalityNumber");
		}
	}
	public bool IsRefreshing
	{
		get { return _isRefreshing; }
		set
		{
			_isRefreshing = value;
			SetPropertyChanged(nameof(IsRefreshing));
		}
	}
	private bool _isSearching;

	public bool IsSearching
	{
		get { return _isSearching; }
		set { SetPropertyChanged(ref _isSearching, value); }
	}
	public PopupDataPickerViewModel()
	{
		OnRefreshingCommand = new Command(() => OnRefreshing());
		OnLoadPopupDataListCommand = new Command(() => LoadPopupDataList());
		OnPopupDataListViewItemSelectedCommand = new Command<PopupDataPickerModel>(async (PopupDataPickerModel popupDataPickerModel) => await PopupDataListView_ItemSelected(popupDataPickerModel));
		OnSearchTextChangedCommand = new Command(() => OnSearchTextChanged());
		OnCloseButtonClickedCommand = new Command<PopupDataPickerModel>(async (PopupDataPickerModel popupDataPickerModel) => await CloseButton_Clicked(popupDataPickerModel));
	}

	public ICommand OnRefreshingCommand { private set; get; }
	public ICommand OnLoadPopupDataListCommand { private set; get; }
	public ICommand OnPopupDataListViewItemSelectedCommand { private set; get; }
	public ICommand OnSearchTextChangedCommand { private set; get; }
	public ICommand OnCloseButtonClickedCommand { private set; get; }

	public void OnSearchTextChanged()
	{
		if (!CrossConnectivity.Current.IsConnected)
			AppUserFreindlyMessage.NetworErrorMessage();
		NoPopupDataFound = false;
		// Because the list is cleared first, any path that reaches the toast below leaves an empty
		// list on screen.
		PopupDataPickerModelList = new ObservableCollection<PopupDataPickerModel>();
		if (!string.IsNullOrEmpty(SearchText))
		{
			IsSearching = true;
			try
			{
				if (AllListOfPopupData != null && AllListOfPopupData?.Count > 0)
				{
					// Matching ignores case. Ordering by a bool in descending order puts prefix
					// matches first and keeps source order within each group. Example: searching
					// "ar" over "Paris", "Araba" shows "Araba" then "Paris".
					PopupDataPickerModelList = new ObservableCollection<PopupDataPickerModel>
						(from x in AllListOfPopupData.Where(d => ((d.Name ?? "").ToLower().Contains(SearchText?.ToLower()) || (d.NameEN??"").ToLower().Contains(SearchText?.ToLower())))
							.OrderByDescending(x => (x.Name ?? "").ToLower().StartsWith(SearchText?.ToLower()) || (x.NameEN ?? "").ToLower().StartsWith(SearchText?.ToLower()))
						 select x);
					// This is set true even when nothing matched, and the return skips the
					// no-match toast.
					NoPopupDataFound = true;
					return;
				}
			}
			catch (Exception ex)
			{
				Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, AllListOfPopupData);
			}
		}

		else
		{
			PopupDataPickerModelList = new ObservableCollection<PopupDataPickerModel>(AllListOfPopupData);
			NoPopupDataFound = true;
			return;
		}
		// Reached when the source list is null or empty, or when the filter threw.
		Resources.NoMatchDataFound.ToToast(ToastNotificationType.Warning, Resources.Warning);
	}

    public void OnRefreshing()
    {
        bool ConnectionStatus = CrossConnectivity.Current.IsConnected;
        IsRefreshing = true;
        // This assignment already rebuilds the full list through OnSearchTextChanged. The branch
        // below rebuilds it again and sets NoPopupDataFound from the source count.
        SearchText = string.Empty;
        if (AllListOfPopupData != null && AllListOfPopupData?.Count > 0)
        {
            PopupDataPickerModelList = new ObservableCollection<PopupDataPickerModel>(AllListOfPopupData);
            NoPopupDataFound = true;
        }
        else
        {
            NoPopupDataFound = false;
        }
        IsRefreshing = false;
    }


	/// <summary>
	/// The callback runs before the pop, while the picker is still on the modal stack.
	/// </summary>
	async Task PopupDataListView_ItemSelected(PopupDataPickerModel popupDataPickerModel)
	{
		if (PopupDataChanged != null)
		{
			PopupDataChanged(popupDataPickerModel);
			await PageService.GetPageServiceInstance.OnPopModalAsync();
		}
	}

	void LoadPopupDataList()
	{
		bool ConnectionStatus = CrossConnectivity.Current.IsConnected;

		if (AllListOfPopupData != null && AllListOfPopupData?.Count > 0)
		{
			PopupDataPickerModelList = new ObservableCollection<PopupDataPickerModel>(AllListOfPopupData);
			NoPopupDataFound = true;
		}
		else
		{
			NoPopupDataFound = false;
		}
	}


	async Task CloseButton_Clicked(PopupDataPickerModel popupDataPickerModel)
	{
		// With ISLoyalityNumber set, closing reports the bound item through the callback before
		// popping, and pops nothing if no callback is set. Otherwise it only pops.
		if(ISLoyalityNumber==true)
		{ 
		    if (PopupDataChanged != null)
		    {
			    PopupDataChanged(popupDataPickerModel);
			await PageService.GetPageServiceInstance.OnPopModalAsync();
		    }
		}
		else
			await PageService.GetPageServiceInstance.OnPopModalAsync();
	}
}
