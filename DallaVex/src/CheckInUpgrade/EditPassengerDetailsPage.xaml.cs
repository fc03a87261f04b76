/*
 * Edits one passenger's travel document during check-in and can fill the form from a passport
 * scan. The view model's finished passenger is re-sent under this page's own type, and that is the
 * message the passenger list listens for. A scan result is copied field by field into the view
 * model. The view model is prepared only the first time the page appears.
 */
using System;
using System.Globalization;
using System.Linq;
using DallaVex.Shared;
using Microblink.Forms.Core.Messages;
using Microblink.Forms.Core.Recognizers;
using Xamarin.Forms;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// The document form of one passenger at check-in. The view model announces the completed
    /// passenger; the page hands it on under its own name, which is what the passenger list
    /// listens for.
    /// </summary>
    public partial class EditPassengerDetailsPage : EditPassengerDetailsPageXaml
    {
        readonly PassengerDetailsModel passengerDetails;
        bool prepared;

        public EditPassengerDetailsPage(PassengerDetailsModel passengerDetails)
        {
            this.passengerDetails = passengerDetails;
            InitializeComponent();
            // The relay acts only when the sender is this page's own view model. Edit pages still
            // alive for other passengers hear the same message and ignore it, so no passenger is
            // re-sent twice.
            MessagingCenter.Subscribe<EditPassengerDetailsViewModel, PassengerDetailsModel>(this, "PassengerDetails", (sender, model) =>
            {
                if (sender == ViewModel)
                {
                    MessagingCenter.Send(this, "PassengerDetails", model);
                }
            });
            // The scanner reports the end of a passport scan (as the card pages' scans do); a valid
            // result of this page's MRTD recognizer fills the document fields.
            MessagingCenter.Subscribe<ScanningDoneMessage>(this, ScanningDoneMessage.ScanningDoneMessageId, (sender) =>
            {
                try
                {
                    // The result is null unless the recognizer reports a valid result, so a
                    // cancelled or failed scan leaves the form untouched.
                    var mrz = ViewModel.mrtdRecognizer?.Result?.ResultState == RecognizerResultState.Valid ? ViewModel.mrtdRecognizer.Result.MrzResult : null;
                    if (sender.ScanningCancelled || mrz == null)
                        return;
                    ViewModel.FirstName = mrz.SecondaryId;
                    ViewModel.LastName = mrz.PrimaryId;
                    // Only "F" and "M" are translated. Any other value, such as "X", passes
                    // through unchanged.
                    ViewModel.ReassignGender(mrz.Gender == "F" ? "FEMALE" : mrz.Gender == "M" ? "MALE" : mrz.Gender);
                    // The DateTime constructor throws on an impossible date such as day 0. The
                    // catch below logs that error, and the fields already assigned above keep
                    // their scanned values.
                    ViewModel.BirthDate = new DateTime(mrz.DateOfBirth.Year, mrz.DateOfBirth.Month, mrz.DateOfBirth.Day).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    // The scan fixes no document type, so the first entry in the list is taken.
                    ViewModel.DocumentTypeObj = ViewModel.DocumentTypeList?.FirstOrDefault();
                    ViewModel.DocumentType = ViewModel.DocumentTypeObj?.Name;
                    ViewModel.DocumentNumber = mrz.DocumentNumber;
                    // The nationality is matched by its three-letter code, ignoring case. When
                    // nothing matches, the raw code from the scan is shown as the name.
                    ViewModel.NationalityObj = ViewModel.NationalityList?.FirstOrDefault(c => string.Equals(c.ThreeDigitCountryCode, mrz.Nationality, StringComparison.OrdinalIgnoreCase));
                    ViewModel.Nationality = ViewModel.NationalityObj?.Name ?? mrz.Nationality;
                    ViewModel.IssuingCountryObj = ViewModel.CountryList?.FirstOrDefault(c => string.Equals(c.ThreeDigitCountryCode, mrz.Issuer, StringComparison.OrdinalIgnoreCase));
                    ViewModel.IssuingCountry = ViewModel.IssuingCountryObj?.Name ?? mrz.Issuer;
                    ViewModel.ExpiryDate = new DateTime(mrz.DateOfExpiry.Year, mrz.DateOfExpiry.Month, mrz.DateOfExpiry.Day).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name);
                }
            });
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // OnAppearing runs on every return to the page, for example after the scanner closes.
            // The flag is set before the await, so PrepareViewModel runs once and does not reload
            // passengerDetails over the user's edits.
            if (prepared)
                return;
            prepared = true;
            try
            {
                await ViewModel.PrepareViewModel(passengerDetails);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }
        }
    }

    public partial class EditPassengerDetailsPageXaml : BaseContentPage<EditPassengerDetailsViewModel> { }
}
