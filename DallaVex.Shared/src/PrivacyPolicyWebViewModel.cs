/*
 * Backs a privacy policy web view. It starts busy, with IsBusy true and IsNotBusy false, and its
 * close command returns navigation to the root page.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Shared;

public class PrivacyPolicyWebViewModel : BaseViewModel
{
	bool isBusy;
	bool isNotBusy;
	public ICommand OnCloseButtonClicked { get; private set; }

	public bool IsBusy
	{
		get { return isBusy; }
		set
		{
			isBusy = value;
			SetPropertyChanged(nameof(IsBusy));
		}
	}
	public bool IsNotBusy
	{
		get { return isNotBusy; }
		set
		{
			isNotBusy = value;
			SetPropertyChanged(nameof(IsNotBusy));
		}
	}
	public PrivacyPolicyWebViewModel()
	{
		IsBusy = true;
		IsNotBusy = false;
		OnCloseButtonClicked = new Command(async () => await OnCloseButton_Clicked());
	}

	async Task OnCloseButton_Clicked()
	{
		try
		{
			await PageService.GetPageServiceInstance.OnPopToRoot();
		}
		catch (Exception ex)
		{
			// A failed pop is logged and swallowed, so the page stays open and the command raises
			// no error.
			Utility.ErrorLog(ex, GetType().FullName);
		}
	}
}
