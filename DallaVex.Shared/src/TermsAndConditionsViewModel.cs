/*
 * Loads terms and conditions from an ITermAndConditionServices and turns them into
 * TermsAndConditionView items with trimmed titles and descriptions. On platforms other than iOS,
 * one item at a time can be expanded. The parameterless constructor uses a default
 * TermAndConditionService, and PrepareViewModel must be awaited to fill TermsAndConditions. A
 * non-success status pops the page when the message is "Session Expired" and otherwise shows the
 * error text. The close command pops the modal page.
 */
using Fusillade;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using System.Linq;
using System.Collections.ObjectModel;

namespace DallaVex.Shared
{
  public  class TermsAndConditionsViewModel:BaseViewModel
  {
		bool isTermAndConditionFound;
		ITermAndConditionServices termAndConditionService;

		public ICommand OnTermAndConditionsSelectedCommand { get; private set; }
		public ICommand OnCloseButtonClicked { get; private set; }

		public TermsAndConditionsViewModel() : this(null)
        {
            
        }
        public TermsAndConditionsViewModel(ITermAndConditionServices _termAndConditionService) : base()
		{
			// Starts true, and nothing here sets it to false.
			IsTermAndConditionFound = true;
			termAndConditionService = _termAndConditionService ?? new TermAndConditionService(new ApiTermAndConditionService());
			OnTermAndConditionsSelectedCommand = new Xamarin.Forms.Command<TermsAndConditionView>((TermsAndCondition) => OnTermAndConditionsSelected(TermsAndCondition));
			OnCloseButtonClicked = new Xamarin.Forms.Command(async () => await this.CloseButtonClicked());
		}

		public bool IsTermAndConditionFound
		{
			get { return isTermAndConditionFound; }
			set
			{
				isTermAndConditionFound = value;
				SetPropertyChanged("IsTermAndConditionFound");
			}
		}

		ObservableCollection<TermsAndConditionView> termsAndConditions;

		public ObservableCollection<TermsAndConditionView> TermsAndConditions
		{
			get { return termsAndConditions; }
			set
			{
				termsAndConditions = value;
				SetPropertyChanged("TermsAndConditions");
			}
		}

		public async Task PrepareViewModel()
		{
			// Requests the terms at Fusillade's UserInitiated priority.
			var response = await termAndConditionService.GetTermsAndConditionAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
			if (response?.StatusAPI != null)
			{
				// Success means the status equals the SUCCESS enum name, compared
				// case-insensitively, so "success" also passes.
				if (!String.Equals(response.StatusAPI, System.Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS), StringComparison.OrdinalIgnoreCase))
				{
					if (response.MessageAPI != null && response.MessageAPI.Equals("Session Expired",StringComparison.OrdinalIgnoreCase))
					{
                    await PageService.GetPageServiceInstance.OnPopAsync();
				}
					else
					{
						// Example: message "Bad request" with errors E1 and E2 shows "Bad request
						// E1,E2"; with no errors the text ends in a space.
						AppUserFreindlyMessage.StatusNotOkMessage($"{response?.MessageAPI} {(response.ErrorList?.Count > 0 ? string.Join(",", response.ErrorList) : "")}");
                    }

					return;
				}
				if (response.TermsAndConditionList?.Count > 0)
				{
					// A new collection is made only when the list has entries; an empty list
					// leaves any previous collection in place.
					TermsAndConditions = new ObservableCollection<TermsAndConditionView>();
					foreach (var termsAndCondition in response.TermsAndConditionList)
					{
						if (termsAndCondition != null)
						{
							TermsAndConditions.Add(new TermsAndConditionView
							{
								Title = termsAndCondition.Title?.Trim(),
								Discription = termsAndCondition.Discription?.Trim(),
								IsHtmlContent = termsAndCondition.IsHtmlContent,
								IsInformtionExpand = Device.RuntimePlatform == "iOS" ? true : false,
								IsDeviceiOS = Device.RuntimePlatform == "iOS" ? true : false
							});
						}
					}
					if (TermsAndConditions?.Count > 0)
					{
						IsTermAndConditionFound = true;
					}
				}
			}
			else
			{
				// A null response or a null status shows only a generic message.
				AppUserFreindlyMessage.NullValueMessage();
			}

		}

		void OnTermAndConditionsSelected(TermsAndConditionView selectedTermsAndCondition)
		{
			bool selectedItem = false;
			bool previouslySelectedItem = false;

			//No accordion in iOS.
			if (Device.RuntimePlatform == "iOS")
			{
				return;
            }
			//check if view model busy
			if (IsBusy) { return; }

			using (var busy = new Busy(this))
			{
				if (selectedTermsAndCondition == null || !(TermsAndConditions?.Count > 0))
				{
					return;
				}
				// Toggles the tapped item, matched by title ignoring case, and collapses one other
				// open item. Example: B is open and A is tapped, so A opens, B closes and the loop
				// breaks.
				foreach (var terms in TermsAndConditions)
				{
					if (String.Equals(selectedTermsAndCondition.Title, terms.Title, StringComparison.OrdinalIgnoreCase))
					{
						terms.IsInformtionExpand = !terms.IsInformtionExpand;
						selectedItem = true;
					}
					else if (terms.IsInformtionExpand == true)
					{
						terms.IsInformtionExpand = !terms.IsInformtionExpand;
						previouslySelectedItem = true;
					}
					if (selectedItem && previouslySelectedItem)
					{
						break;
					}
				}
			}
		}
		private async Task CloseButtonClicked()
		{
			await PageService.GetPageServiceInstance.OnPopModalAsync();
		}
	}
}
