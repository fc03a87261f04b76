/*
 * Tracks whether the user has confirmed travel restrictions and reports it to the owner. A command
 * parameter of "Active" sets IsTravelRestriction to true, and any other value sets it to false.
 * The confirm command shows a reminder toast when the flag is unset, then invokes
 * OnTravelRestrictionSelected with the flag either way. The label command pushes a web view page
 * for a non-null parameter. The rotation and card height properties only hold values for binding.
 */
using Fusillade;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex.Shared
{
	public class TravelRestrictionViewModel : BaseViewModel
	{
		public TravelRestrictionViewModel() : base()
		{
			TravelSegmentInfo = new ObservableCollection<TravelRestriction>();
			IsTravelRestriction = false;
			OnTravelRestrictionCommand = new Xamarin.Forms.Command<string>((string travelrestriction) => OnTravelRestriction_Clicked(travelrestriction));
			TravelRestrictionCommand = new Xamarin.Forms.Command(() => TravelRestrictionButton_Clicked());
			OnClickableLabel = new Xamarin.Forms.Command<string>((string SelectedTravelRestriction) => TravelRestrictionLabelClicked(SelectedTravelRestriction));
		}

		private double travelRestrictionActiveRotation;

		public double TravelRestrictionActiveRotation
		{
			get { return travelRestrictionActiveRotation; }
			set
			{
				travelRestrictionActiveRotation = value;
				SetPropertyChanged("TravelRestrictionActiveRotation");
			}
		}

		private ObservableCollection<TravelRestriction> travelSegmentInfo;

		public ObservableCollection<TravelRestriction> TravelSegmentInfo
		{
			get { return travelSegmentInfo; }
			set
			{
				travelSegmentInfo = value;
				SetPropertyChanged("TravelSegmentInfo");
			}
		}

		public Action<bool> OnTravelRestrictionSelected { get; set; }
		public ICommand OnClickableLabel { get; private set; }
		public ICommand TravelRestrictionCommand { get; private set; }
		public ICommand OnTravelRestrictionCommand { get; private set; }

		/// <summary>
		/// This is async void, so the await cannot be observed by callers; failures are caught and
		/// logged here.
		/// </summary>
		private async void TravelRestrictionLabelClicked(string travelRestriction)
		{
			try
			{
				if (travelRestriction != null)
				{
					await PageService.GetPageServiceInstance.OnPushAsync(new TravelRestrictionWebViewPage(travelRestriction));
				}
			}
			catch (Exception ex)
			{
				Utility.ErrorLog(ex, GetType().FullName);
			}
		}
		private void TravelRestrictionButton_Clicked()
		{

			// While busy the click is ignored and the owner is not notified.
			if (IsBusy)
			{
				return;
			}
			try {
            if (!IsTravelRestriction)
            {
                Resources.PleaseConfirmTravelRestriction.ToToast(ToastNotificationType.Info);
            }
            // Invoked even when false, so the owner receives an unconfirmed state too.
            OnTravelRestrictionSelected?.Invoke(IsTravelRestriction);
            }catch(Exception ex)
            {
				Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
			}
		}

		private bool isTravelRestriction;

		public bool IsTravelRestriction
		{
			get { return isTravelRestriction; }
			set { isTravelRestriction = value;
				SetPropertyChanged("IsTravelRestriction");
			}
		}

		private void OnTravelRestriction_Clicked(string travelrestriction)
		{
			// Ordinal, case-sensitive match: "active" in lower case sets the flag to false.
			if (travelrestriction == "Active")
			{
				IsTravelRestriction = true;
			}
			else
			{
				IsTravelRestriction = false;
			}
		}

		private double travelRestrictionCardHeightRequest;

		public double TravelRestrictionCardHeightRequest
		{
			get { return travelRestrictionCardHeightRequest; }
			set { travelRestrictionCardHeightRequest = value;
				SetPropertyChanged("TravelRestrictionCardHeightRequest");
			}
		}

	}
}
