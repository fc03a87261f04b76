using System;
using System.CodeDom.Compiler;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking
{
    [XamlFilePath("UI\\Pages\\TermsAndConditions\\SelroRiaTermsAndConditionsPage.xaml")]
    public class SelroRiaTermsAndConditionsPage : SelroRiaTermsAndConditionsPageXaml
    {
        [GeneratedCode("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]private ListView TermsAndConditionsList;


        public SelroRiaTermsAndConditionsPage ()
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

        [GeneratedCode ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0"), System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent ()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof(SelroRiaTermsAndConditionsPage));
            TermsAndConditionsList = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ListView> (this, "TermsAndConditionsList");
        }
    }

    public class SelroRiaTermsAndConditionsPageXaml : BaseContentPage<SelroRiaTermsAndConditionsPageViewModel>
    {
    }
}
