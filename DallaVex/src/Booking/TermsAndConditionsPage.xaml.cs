using System;
using System.CodeDom.Compiler;
using DallaVex.Shared;
using Microsoft.AppCenter.Analytics;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlFilePath("UI\\Pages\\PrivacyPolicy\\TermsAndConditionsPage.xaml")]
    public class TermsAndConditionsPage : TermsAndConditionsXaml
    {
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]private ListView TermsAndConditionsList;


        public TermsAndConditionsPage ()
        {
            InitializeComponent ();
            Initialize ();
        }

        protected override async void Initialize ()
        {
            base.Initialize ();
            using (new HUD ())
            {
                await ViewModel.PrepareViewModel ();
            }
        }

        protected override void OnDisappearing ()
        {
            base.OnDisappearing ();
            if (!Settings.Current.IsPrivacyPolicyAgreed)
            {
                try
                {
                    if (PopupNavigation.Instance.PopupStack?.Count > 0)
                    {
                        return;
                    }
                    PopupNavigation.Instance.PushAsync (new PrivacyPolicyPopupPage (), true);
                }
                catch (Exception exception)
                {
                    Utility.ErrorLog (exception, GetType ().FullName + "." + GetType ().Name);
                }
            }
        }

        [GeneratedCode ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0"), System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent ()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(TermsAndConditionsPage));
            TermsAndConditionsList = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ListView> (this, "TermsAndConditionsList");
        }
    }

    public class TermsAndConditionsXaml : BaseContentPage<TermsAndConditionsViewModel>
    {
    }
}
