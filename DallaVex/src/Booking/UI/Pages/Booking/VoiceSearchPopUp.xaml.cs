/*
 * Shows a voice search popup that starts recording each time it appears and closes itself after 13
 * seconds unless its timer is cancelled. A background tap, or the page disappearing, cancels the
 * token shared with the timer continuation. On disappearing, the page stops recording only if it
 * was not closed by a background tap, and then it disposes the view model.
 */
using DallaVex.Shared;
using DallaVex.Booking.ViewModels.Booking;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking.UI.Pages.Booking
{
	public partial class VoiceSearchPopUpPage : PopupPage
	{
		VoiceSearchPopUpViewModel ViewModel;
		CancellationTokenSource VoiceSearchCancellationTokenSource;
		bool IsBackgroundClicked = false;
		public VoiceSearchPopUpPage()
		{
			try
			{
				InitializeComponent();
				BindingContext = ViewModel = new VoiceSearchPopUpViewModel();

				BackgroundClicked += VoiceSearchPopUpPage_BackgroundClicked;

				VoiceSearchCancellationTokenSource = new CancellationTokenSource();
				var cancellationToken = VoiceSearchCancellationTokenSource.Token;

				// Task.Delay ignores the token. The token instead keeps the continuation from
				// running, and the check inside covers a cancel that arrives after the
				// continuation was scheduled.
				Task.Run(async () => await Task.Delay(13000).ContinueWith(async res => {
					if (!cancellationToken.IsCancellationRequested)
					{
						try
						{
							await PopupNavigation.Instance.PopAsync();
						}
						catch(ObjectDisposedException)
						{

						}
                        catch (TaskCanceledException)
                        {

                        }
						catch (Exception exception)
						{
							Utility.ErrorLog(exception, GetType().FullName + " Error while PopAsync()");
						}
						// Clearing the source makes the later Cancel calls in the background and
						// disappearing handlers do nothing once the timer has closed the popup.
						VoiceSearchCancellationTokenSource = null;
					}
				}, cancellationToken));
			}
			catch (Exception exception)
			{
				Utility.ErrorLog(exception,GetType().FullName);
			}
		}

		void VoiceSearchPopUpPage_BackgroundClicked(object sender, EventArgs e)
		{
			VoiceSearchCancellationTokenSource?.Cancel();
			IsBackgroundClicked = true;
		}

		protected async override void OnAppearing()
		{
			base.OnAppearing();
			await ViewModel.StartRecordingAsync();
        }

        protected override async void OnDisappearing()
        {
			VoiceSearchCancellationTokenSource?.Cancel();

			if(!IsBackgroundClicked)
			{
				await ViewModel.StopRecordingAsync();
			}

			ViewModel?.Dispose();

        }
	}
}
