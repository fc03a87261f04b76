/*
 * Backs a web view screen with two busy flags and a close command. The constructor starts it busy,
 * and the close command pops the navigation stack back to the root page, logging any failure
 * instead of throwing.
 */
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
	public class DrareviaDutyFreeWebViewViewModel : BaseViewModel
	{
		public ICommand OnCloseButtonClicked { get; private set; }
		public DrareviaDutyFreeWebViewViewModel() : base()
		{
			// IsBusy and IsNotBusy are separate fields, so setting one never updates the other.
			IsBusy = true;
			IsNotBusy = false;
			OnCloseButtonClicked = new Xamarin.Forms.Command(async () => await OnCloseButton_Clicked());
		}

		bool isBusy;

		public bool IsBusy
		{
			get { return isBusy; }
			set
			{
				isBusy = value;
				SetPropertyChanged("IsBusy");
			}
		}

		bool isNotBusy;

		public bool IsNotBusy
		{
			get { return isNotBusy; }
			set { isNotBusy = value;
				SetPropertyChanged("IsNotBusy");
			}
		}

		private async Task OnCloseButton_Clicked()
		{
			try
			{
				await PageService.GetPageServiceInstance.OnPopToRoot();
			}
			catch (Exception ex)
			{
				Utility.ErrorLog(ex, GetType().FullName);
			}
		}
	}
}
