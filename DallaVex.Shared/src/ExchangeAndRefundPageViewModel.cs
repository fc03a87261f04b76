/*
 * Backs a page offering exchange and refund requests. Two commands push a fresh exchange or refund
 * request page through the shared page service, and two toggle commands open or close a
 * collapsible section for each request type. The sections are exclusive: toggling one forces the
 * other's flag false and its arrow down. Arrows are FontAwesome glyph strings, and each state
 * change goes through a notifying property so bound views update.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Shared;

public class ExchangeAndRefundPageViewModel : BaseViewModel
{
	/// <summary>
	/// Writing this field directly raises no change notification. The refund toggle updates it
	/// through ShowHideFlightAdvisoryIcon, which serves as the refund section's arrow.
	/// </summary>
	public string showHideFlightAdvisoryIcon { get; set; }

	public string ShowHideFlightAdvisoryIcon
	{
		get { return showHideFlightAdvisoryIcon; }
		set
		{
			showHideFlightAdvisoryIcon = value;
			SetPropertyChanged("ShowHideFlightAdvisoryIcon");
		}
	}

	public string showHideExchangeIcon { get; set; }

	public string ShowHideExchangeIcon
	{
		get { return showHideExchangeIcon; }
		set
		{
			showHideExchangeIcon = value;
			SetPropertyChanged("ShowHideExchangeIcon");
		}
	}

	/// <summary>
	/// Both toggle handlers flip this flag, so it changes on every click, whichever section is
	/// clicked.
	/// </summary>
	public bool showFlightAdvisorys { get; set; }

	public bool ShowFlightAdvisorys
	{
		get { return showFlightAdvisorys; }
		set
		{
			showFlightAdvisorys = value;
			SetPropertyChanged(nameof(ShowFlightAdvisorys));
		}
	}

	private bool showFlightAdvisorysForExchange;

	public bool ShowFlightAdvisorysForExchange
	{
		get { return showFlightAdvisorysForExchange; }
		set
		{
			showFlightAdvisorysForExchange = value;
			SetPropertyChanged(nameof(ShowFlightAdvisorysForExchange));
		}
	}
	private bool showFlightAdvisorysForRefund;

	public bool ShowFlightAdvisorysForRefund
	{
		get { return showFlightAdvisorysForRefund; }
		set
		{
			showFlightAdvisorysForRefund = value;
			SetPropertyChanged(nameof(ShowFlightAdvisorysForRefund));
		}
	}

	public ICommand RequestExchangeCommand { get; private set; }
	public ICommand RequestRefundCommand { get; private set; }
	public ICommand OnExchangeShowHideCommand { get; private set; }
	public ICommand OnRefundShowHideCommand { get; private set; }

	public ExchangeAndRefundPageViewModel()
	{
		RequestExchangeCommand = new Command(async () => await ExchangeAndRefundpage());
		RequestRefundCommand = new Command(async () => await ExchangeAndRefundpages());
		OnExchangeShowHideCommand = new Command<bool>((bool isShow) => ShowHideExchangeCommand_Clicked(isShow));
		OnRefundShowHideCommand=new Command<bool>((bool isShow) => ShowHideRefundCommand_Clicked(isShow));
        
        // Both arrows start pointing down to match both section flags, which default to false.
        ShowHideFlightAdvisoryIcon = FontAwesome.FAAngleDown;
        ShowHideExchangeIcon = FontAwesome.FAAngleDown;
        ShowFlightAdvisorys = false;
    }

	async Task ExchangeAndRefundpage()
	{
		await PageService.GetPageServiceInstance.OnPushAsync(new ExchangeRequestPage());
	}

	async Task ExchangeAndRefundpages()
	{
		await PageService.GetPageServiceInstance.OnPushAsync(new RefundRequestPage());
	}
	/// <summary>
	/// Example: with both sections closed, a click sets the exchange flag true, the refund flag
	/// false, the exchange arrow up and the refund arrow down. A second click sets the exchange
	/// flag back to false and its arrow down.
	/// </summary>
	async void ShowHideExchangeCommand_Clicked(bool isShow)
	{
		ShowFlightAdvisorys = !ShowFlightAdvisorys;
		ShowFlightAdvisorysForExchange = !ShowFlightAdvisorysForExchange;
        ShowFlightAdvisorysForRefund = false;
        ShowHideFlightAdvisoryIcon = FontAwesome.FAAngleDown;
        // The arrow follows the exchange flag, so it points up only while the exchange section
        // is open.
        if (ShowFlightAdvisorysForExchange)
			ShowHideExchangeIcon = FontAwesome.FAAngleUp;
		else
			ShowHideExchangeIcon = FontAwesome.FAAngleDown;
	}
	async void ShowHideRefundCommand_Clicked(bool isShow)
	{
		ShowFlightAdvisorys = !ShowFlightAdvisorys;
		ShowFlightAdvisorysForRefund = !ShowFlightAdvisorysForRefund;
		// Closes the exchange advisories and resets their arrow, then updates the refund
		// arrow from the refund flag.
		ShowFlightAdvisorysForExchange = false;
		ShowHideExchangeIcon = FontAwesome.FAAngleDown;
		if (ShowFlightAdvisorysForRefund)
			ShowHideFlightAdvisoryIcon = FontAwesome.FAAngleUp;
		else
			ShowHideFlightAdvisoryIcon = FontAwesome.FAAngleDown;
	}
}
