/*
 * Collects passenger contact details for a refund. The constructor stores the booking reference,
 * authentication value and total refund in the view model, builds the XAML tree, starts loading
 * passenger data, and attaches Focused handlers to the title and phone country code entries.
 * Focusing either entry opens a modal picker instead of editing text. A picker selection is
 * written back to the view model as display text plus a matching object. The private mcm and mco
 * methods contain the same picker logic for these two entries.
 */
using System;
using System.Linq;
using DallaVex.Booking.ViewModels.CancelAndRefund;
using DallaVex.Shared;
using DallaVex.Shared.UI.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex.Booking.UI.Pages.CancelAndRefund
{
    public partial class PaxContact : PaxContactPageXaml
    {
        public PaxContact(string PNR, string authentication, string totalRefund)
        {
            try
            {
                ViewModel.Reloc = PNR;
                ViewModel.Authentication = authentication;
                ViewModel.TotalRefund = totalRefund;
                InitializeComponent();
                Initialize();

                // Handlers are attached after InitializeComponent because entTitle and
                // etyCountryCode exist only once the XAML tree is built.
                this.entTitle.Focused += async (sender, e) =>
                {
                    // Focus is dropped at once, so a later tap raises Focused again and reopens
                    // the picker.
                    this.entTitle.Unfocus();
                    // If TitleList is null, the picker receives null rather than an empty list.
                    var popupPage = new PopupDataPickerPage(ViewModel.TitleList?.ToList(), DallaVex.Shared.Resources.Title, (s) =>
                    {
                        // A null selection or a value equal to DEFAULT in any letter case clears
                        // both the title text and the title object.
                        if (s == null || s.Value?.ToUpper() == "DEFAULT")
                        {
                            ViewModel.Title = null;
                            ViewModel.TitleObj = null;
                            return;
                        }
                        ViewModel.Title = s.Label;
                        ViewModel.TitleObj = new Title { Id = s.Id, Value = s.Value, Name = s.Name };
                    }, true);
                    popupPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushModalAsync(popupPage);
                };

                // The country code entry follows the same pattern, but maps each country item into
                // a picker model first.
                this.etyCountryCode.Focused += async (sender, e) =>
                {
                    this.etyCountryCode.Unfocus();
                    // CountryCodeList is dereferenced directly, unlike TitleList, so it must be
                    // populated before this entry gains focus.
                    var popupPage = new PopupDataPickerPage(ViewModel.CountryCodeList.Select(item => new PopupDataPickerModel
                    {
                        Id = item.Id,
                        Name = item.Name,
                        Value = item.Value,
                        NameEN = item.NameEN,
                    }).ToList(), DallaVex.Shared.Resources.PhoneCountryCode, (s) =>
                    {
                        // The code is stored with a leading plus sign, so a selection whose Value
                        // is 49 gives "+49".
                        ViewModel.CountryCode = $"+{s.Value}";
                        ViewModel.CountryCodeObj = new CountryPhoneCode { Id = s.Id, Value = s.Value, Name = s.Name, NameEN = s.NameEN };
                    });
                    popupPage.BarBackgroundColor = Color.White;
                    await PageService.GetPageServiceInstance.OnPushModalAsync(popupPage);
                };
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        protected override async void Initialize()
        {
            try
            {
                // Passenger data is loaded before base.Initialize runs, which is the reverse of
                // the order used by the payment page.
                await ViewModel.PreparePassengerDetail();
                base.Initialize();
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{GetType().FullName}.{GetType().Name}");
            }
        }

        /// <summary>
        /// Repeats the title picker flow of the inline entTitle handler, including clearing on a
        /// null or DEFAULT selection.
        /// </summary>
        private async void mcm(object sender, FocusEventArgs e)
        {
            this.entTitle.Unfocus();
            var popupPage = new PopupDataPickerPage(ViewModel.TitleList?.ToList(), DallaVex.Shared.Resources.Title, (s) =>
            {
                if (s == null || s.Value?.ToUpper() == "DEFAULT")
                {
                    ViewModel.Title = null;
                    ViewModel.TitleObj = null;
                    return;
                }
                ViewModel.Title = s.Label;
                ViewModel.TitleObj = new Title { Id = s.Id, Value = s.Value, Name = s.Name };
            }, true);
            popupPage.BarBackgroundColor = Color.White;
            await PageService.GetPageServiceInstance.OnPushModalAsync(popupPage);
        }

        /// <summary>
        /// Repeats the country code picker flow of the inline etyCountryCode handler, storing the
        /// code with a leading plus.
        /// </summary>
        private async void mco(object sender, FocusEventArgs e)
        {
            this.etyCountryCode.Unfocus();
            var popupPage = new PopupDataPickerPage(ViewModel.CountryCodeList.Select(item => new PopupDataPickerModel
            {
                Id = item.Id,
                Name = item.Name,
                Value = item.Value,
                NameEN = item.NameEN,
            }).ToList(), DallaVex.Shared.Resources.PhoneCountryCode, (s) =>
            {
                ViewModel.CountryCode = $"+{s.Value}";
                ViewModel.CountryCodeObj = new CountryPhoneCode { Id = s.Id, Value = s.Value, Name = s.Name, NameEN = s.NameEN };
            });
            popupPage.BarBackgroundColor = Color.White;
            await PageService.GetPageServiceInstance.OnPushModalAsync(popupPage);
        }
    }


    /// <summary>
    /// Closes the generic base page over PaxContactViewModel, which gives the page its typed
    /// ViewModel.
    /// </summary>
    public class PaxContactPageXaml : BaseContentPage<PaxContactViewModel>
    {

    }
}
