/*
 * Builds the terms and conditions page and loads its view model data while a HUD overlay is shown.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TermsAndConditionsPage : TermsAndConditionsXaml
    {
        public TermsAndConditionsPage()
        {
            InitializeComponent();
            Initialize();
        }
        /// <summary>
        /// The constructor cannot await this async void call, so it returns before PrepareViewModel
        /// finishes. The using block disposes the HUD once the await completes or throws.
        /// </summary>
        protected override async void Initialize()
        {
            base.Initialize();
            using (new HUD())
            {
                await ViewModel.PrepareViewModel();
            }
        }
    }

    public class TermsAndConditionsXaml : BaseContentPage<TermsAndConditionsViewModel>
    {
    }
}
