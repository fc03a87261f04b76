/*
 * Shows a bank USSD payment step for a booking. It copies the PNR, bank, amount and option into
 * the view model, then uses the USSD code to decide which PIN fields to show. The code is checked
 * for the {M} and {T} placeholders. A placeholder that is found, together with a parsed
 * description, enables its PIN entry, and the label can come from the matching described element.
 * A missing one disables its entry and fills its PIN with "000". Closing asks for confirmation
 * and, on yes, pops to the root page.
 */
using System;
using DallaVex.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Newtonsoft.Json;
using System.Linq;

namespace DallaVex.Shared
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BankUSSDPaymentPage : BankUSSDPaymentPageXaml
    {
        public BankUSSDPaymentPage(BankUSSDPayOption bankPaymenOption)
        {
            InitializeComponent();
            ViewModel.PNR = bankPaymenOption.PNR;
            ViewModel.BankName = bankPaymenOption.BankName;
            ViewModel.ToolBarIcon = "home_selected";
            // Example: Currency "USD" with Amount "120" shows as "USD 120"; with a null or empty
            // currency only "120" is shown.
            if (!string.IsNullOrEmpty(bankPaymenOption.Currency))
            {
                ViewModel.Amount = $"{bankPaymenOption.Currency} {bankPaymenOption.Amount}";
            }
            else
            {
                ViewModel.Amount = bankPaymenOption.Amount;
            }
            ViewModel.BankPaymenOption = bankPaymenOption;
            // PrepareView reads ViewModel.BankPaymenOption, so it must run after that assignment.
            PrepareView();
        }


        private async void CloseButton_Clicked(object sender, EventArgs args)
        {
            bool result = await PageService.GetPageServiceInstance.OnDisplayAlertAsync(DallaVex.Shared.Resources.AreYouSure,
                DallaVex.Shared.Resources.AreYouSureYourBookingProcessIsFinshed,
                DallaVex.Shared.Resources.Yes, DallaVex.Shared.Resources.No);

            if (result)
            {
                await PageService.GetPageServiceInstance.OnPopToRoot();
            }
        }

        private void PrepareView()
        {
            USSD uSSDCodeDescription = null;
            if (ViewModel.BankPaymenOption.USSDCodeDescription != null)
            {
                // The description is JSON and is parsed only when present; when it is null, both
                // PIN fields below take their disabled branch.
                uSSDCodeDescription = JsonConvert.DeserializeObject<USSD>(ViewModel.BankPaymenOption.USSDCodeDescription);
            }
            // Both the {M} placeholder and a parsed description are needed, so a code containing
            // {M} but lacking a description still disables the field.
            if ((ViewModel.BankPaymenOption?.USSDCode != null && ViewModel.BankPaymenOption.USSDCode.Contains("{M}")) && uSSDCodeDescription != null)
            {
                ViewModel.EnableMPIN = true;
                if (uSSDCodeDescription.USSDElement != null && uSSDCodeDescription.USSDElement.Count > 0)
                {
                    // The first element labelled M supplies the caption; a missing or empty one
                    // leaves FirstPinLbl as it was.
                    string label = uSSDCodeDescription.USSDElement.Where(i => i.Label == "M").Select(i => i.Description).FirstOrDefault();
                    if (!string.IsNullOrEmpty(label))
                        ViewModel.FirstPinLbl = label;
                }
            }
            else
            {
                ViewModel.EnableMPIN = false;
                // Even when disabled, the PIN still gets the value "000".
                ViewModel.MPIN = "000";
            }

            // The {T} check runs independently of the {M} result, so either field, both fields or
            // neither can be shown.
            if ((ViewModel.BankPaymenOption?.USSDCode != null && ViewModel.BankPaymenOption.USSDCode.Contains("{T}")) && uSSDCodeDescription != null)
            {
                ViewModel.EnableTPIN = true;
                if (uSSDCodeDescription.USSDElement != null && uSSDCodeDescription.USSDElement.Count > 0)
                {
                    string label = uSSDCodeDescription.USSDElement.Where(i => i.Label == "T").Select(i => i.Description).FirstOrDefault();
                    if (!string.IsNullOrEmpty(label))
                        ViewModel.SecondPinLbl = label;
                }
            }
            else
            {
                ViewModel.EnableTPIN = false;
                ViewModel.TPIN = "000";
            }

        }
    }

    public class BankUSSDPaymentPageXaml : BaseContentPage<BankUSSDPaymentPageViewModel> { }

}
