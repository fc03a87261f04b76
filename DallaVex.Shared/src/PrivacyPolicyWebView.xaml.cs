/*
 * Shows a web page inside a page whose layout direction follows the saved language setting:
 * right-to-left only for Arabic. The back button steps back through the web view's history and
 * pops the page only when there is no history left. A busy flag on the view model is raised in the
 * constructor and on the first navigation, and cleared after each completed navigation.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace DallaVex.Shared
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PrivacyPolicyWebView : PrivacyPolicyWebViewXaml
	{
		/// <summary>
		/// Only ever goes from 0 to 1, so only the first Navigating event raises the busy flag.
		/// </summary>
		int count = 0;
		public PrivacyPolicyWebView()
		{
			try
			{
				InitializeComponent();
				if (Settings.Current?.Language == Enum.GetName(typeof(Language), Language.Arabic))
                {
					FlowDirection = FlowDirection.RightToLeft;
				}
                else
                {
					FlowDirection = FlowDirection.LeftToRight;
				}
				
				// Black at alpha 0.4 gives a translucent dark backdrop.
				this.BackgroundColor = new Color(0, 0, 0, 0.4);
				Shell.SetBackButtonBehavior(this, new BackButtonBehavior()
				{
					IconOverride = ImageSource.FromFile("back.png"),
					Command = new Command(() =>
						 {
                         if (WebViewId.CanGoBack)
                         {
                             WebViewId.GoBack();
                         }
                         else
                         {
                             Shell.Current.Navigation.PopAsync();
                         }
                     })
				});
				// Busy is raised before the source is set, so the indicator shows until
				// webview_Navigated clears it.
				ViewModel.IsBusy = true;
				ViewModel.IsNotBusy = false;
				WebViewId.Source = "https://www.carrier.example/aa/privacy-policy";
			}
			catch (Exception ex)
			{
				// Errors are logged with the page's type name and not rethrown, so construction
				// still completes.
				Utility.ErrorLog(ex, GetType().FullName);
			}
		}

		void webview_Navigated(System.Object sender, Xamarin.Forms.WebNavigatedEventArgs e)
		{
			try
			{
				// Runs after every finished navigation, so each load ends the busy state.
				ViewModel.IsBusy = false;
				ViewModel.IsNotBusy = true;
			}
			catch (Exception ex)
			{
				Utility.ErrorLog(ex, GetType().FullName);
			}
		}

		void webview_Navigating(System.Object sender, Xamarin.Forms.WebNavigatingEventArgs e)
		{
			try
			{
				if (count == 0)
				{
					count++;
					ViewModel.IsBusy = true;
					ViewModel.IsNotBusy = false;
				}
			}
			catch (Exception ex)
			{
				Utility.ErrorLog(ex, GetType().FullName);
			}
		}
	}
}
