/*
 * Shows the privacy policy, either as a modal or as a pushed page, and prepares its view model
 * behind a progress overlay. When the page disappears while the policy is not yet agreed, it
 * raises the privacy policy popup unless another popup is already showing.
 */
using System;
using DallaVex.Shared;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrivacyPolicyPage : PrivacyPolicyPageXaml
    {
        public PrivacyPolicyPage(bool isModal)
        {
            try
            {
                InitializeComponent();
                // Initialize is async void, so the constructor continues at its first await and
                // IsModalPage is set before preparation has finished.
                Initialize();
                ViewModel.IsModalPage = isModal;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        protected override async void Initialize()
        {
            try
            {
                // The progress overlay covers both preparation and base initialization, and is
                // disposed when they complete or throw.
                using (new DallaVex.Shared.HUD())
                {
                    await ViewModel.PrepareViewModel();

                    base.Initialize();

                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
            }
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            if (Settings.Current.IsPrivacyPolicyAgreed == false)
            {
                try
                {
                    // Any open popup, including one pushed here earlier, prevents a second push;
                    // the push itself is not awaited.
                    if (PopupNavigation.Instance.PopupStack?.Count > 0)
                    {
                        return;
                    }
                    PopupNavigation.Instance.PushAsync(new PrivacyPolicyPopupPage(), true);
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                }
            }
        }
    }

    public class PrivacyPolicyPageXaml : BaseContentPage<PrivacyPolicyViewModel>
    {

    }
}
