/*
 * Loads the country list and fills ContactList with the contact entries for the country held in
 * CountryCodeObj, reading first from a local cache and otherwise from the contact service.
 * GetContactList clears the list and IsSelectedCountryFound, then looks in the cache for an entry
 * whose CountryCode equals the selected country's Value. It goes to the network only when no
 * cached entry matches and the device is online; a successful response is cached whole and then
 * filtered. AddContactDetailToList does the filtering and mapping into ContactUs items, and then
 * either sets IsSelectedCountryFound or shows a warning toast. CountryCodeObj must be set before
 * GetContactList runs, because every match is made against its Value.
 */
using DallaVex.Booking;
using DallaVex.CheckInUpgrade;
using DallaVex.FlightStatus;
using DallaVex.Shared;
using Fusillade;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace DallaVex
{
    public class ContactUsViewModel : BaseViewModel
    {
        /// <summary>
        /// Reset to false at the start of each GetContactList call; set to true only by
        /// AddContactDetailToList once at least one entry for the selected country is in
        /// ContactList.
        /// </summary>
        bool isSelectedCountryFound;
        string countryCode;
        string countryName;
        public List<Country> CountryCodeList { get; set; }
        CountryService countryCodeService;
        /// <summary>
        /// The selected country; its Value is the key compared with each
        /// ContactUsDetail.CountryCode.
        /// </summary>
        public Country CountryCodeObj { get; set; }
        ObservableCollection<ContactUs> _contactList;
        string toolbarItemText;

        public string ToolbarItemText
        {
            get { return toolbarItemText; }
            set
            {
                toolbarItemText = value;
                SetPropertyChanged(nameof(ToolbarItemText));
            }
        }


        public ObservableCollection<ContactUs> ContactList
        {
            get { return _contactList; }
            set
            {
                _contactList = value;
                SetPropertyChanged(nameof(ContactList));
            }
        }

        [Display(Name = "Country", ResourceType = typeof(Resources))]
        public string CountryCode { get { return countryCode; } set { SetPropertyChanged(ref countryCode, value); ValidateProperty(value); } }
        public string CountryName { get { return countryName; } set { SetPropertyChanged(ref countryName, value); ValidateProperty(value); } }
        public bool IsSelectedCountryFound { get { return isSelectedCountryFound; } set { SetPropertyChanged(ref isSelectedCountryFound, value); ValidateProperty(value); } }
        public ICommand PhoneCallCommand { get; private set; }
        public ICommand OnCallCommand { get; private set; }
        public ICommand OnEmailCommand { get; private set; }
        /// <summary>
        /// The country service wraps an ApiCountryService built with a null argument. ContactList
        /// starts as an empty collection, so AddContactDetailToList can add to it straight away.
        /// </summary>
        public ContactUsViewModel()
        {
            IApiCountryService countryService = new ApiCountryService(null);
            countryCodeService = new CountryService(countryService);

            OnCallCommand = new Command(() => PhoneCallButton_Clicked());
            OnEmailCommand = new Command(() => EmailButton_Clicked());
            ContactList = new ObservableCollection<ContactUs>();
            ToolbarItemText = Resources.CallUs;
        }
        void PhoneCallButton_Clicked()
        {

        }
        void EmailButton_Clicked()
        {

        }
        /// <summary>
        /// Because this is async void, callers cannot await it, and CountryCodeList may still be
        /// unset when they continue. If the response or its country list is null, CountryCodeList
        /// keeps its previous value; otherwise it gets a fresh copy of the returned countries.
        /// </summary>
        public async void PrepareViewModelData()
        {
            CountriesResponse countries = await countryCodeService.GetCountriesAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
            if (countries?.lstCountriesDetail != null)
            {
                CountryCodeList = new List<Country>(countries.lstCountriesDetail);
            }
        }

        /// <summary>
        /// Async void, so completion is not observable by the caller. Each call replaces
        /// ContactList with a new collection, which drops earlier entries and raises a change
        /// notification for bindings.
        /// </summary>
        public async void GetContactList()
        {

            ContactList = new ObservableCollection<ContactUs>();
            var contactBO = new ContactUsBO();
            IsSelectedCountryFound = false;
            var catchedContactUsList = await contactBO.GetCatchedContactUsAsync();

            if (catchedContactUsList != null && catchedContactUsList.Count >= 0)
            {
                // This cache lookup uses ==, which is case-sensitive, while AddContactDetailToList
                // ignores case. For example, a cached "ae" with a selected Value of "AE" finds
                // nothing here, so the code falls through to the network fetch.
                var contactUsDetail = catchedContactUsList.Where(c => c.CountryCode == CountryCodeObj?.Value)?.FirstOrDefault();

                if (contactUsDetail != null)
                {

                    // The whole cached list is passed on and is filtered again by country inside
                    // AddContactDetailToList.
                    AddContactDetailToList(catchedContactUsList);
                    return;
                }
            }

            // The connectivity check is reached only on a cache miss, so cached contacts still
            // show while offline.
            if (!Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
            {
                AppUserFreindlyMessage.NetworErrorMessage();
                return;
            }

            IContactUsService contactUsService = new ContactUsService(new ApiContactUsService(null));

            // The HUD is disposed at the end of the using block, so the indicator covers both the
            // request and the handling of its result.
            using (new HUD())
            {
                ContactUsResponse contactUsResponse = await contactUsService.GetContactUsList(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                // Success requires the exact, case-sensitive string "SUCCESS". The full list is
                // cached before filtering, so a later call for a different country can be answered
                // from the cache.
                if (contactUsResponse?.StatusAPI == "SUCCESS")
                {
                    await contactBO.CacheContactUsAsync(contactUsResponse.ContactUsList);
                    AddContactDetailToList(contactUsResponse.ContactUsList);
                }
                else if (contactUsResponse?.ContactUsList?.Count == 0)
                    Resources.ContactNumberNotFoundForTheSelectedCountry.ToToast(ToastNotificationType.Warning);
                else if (contactUsResponse?.ErrorList?.Count > 0)
                {
                    // Only the first entry in ErrorList is shown to the user.
                    var message = contactUsResponse.ErrorList[0];
                    if (message != null)
                        message.ToString().ToToast(ToastNotificationType.Warning);
                }
                else if (contactUsResponse?.MessageAPI != null)
                    AppUserFreindlyMessage.StatusNotOkMessage($"{contactUsResponse?.MessageAPI} {(contactUsResponse.ErrorList?.Count > 0 ? string.Join(",", contactUsResponse.ErrorList) : "")}");
                else
                    Resources.ErrorHasOccuredPleaseTryAgain.ToToast(ToastNotificationType.Warning);
            }
        }

        /// <summary>
        /// Appends to the current ContactList without clearing it; GetContactList is what provides
        /// the fresh empty collection first.
        /// </summary>
        public void AddContactDetailToList(List<ContactUsDetail> contactUsList)
        {
            if (contactUsList != null)
            {
                foreach (var c in contactUsList)
                {
                    // Comparison ignores case. When CountryCodeObj is null, Equals gets null and
                    // returns false, so no entry is added.
                    if (c.CountryCode.Equals(CountryCodeObj?.Value, System.StringComparison.OrdinalIgnoreCase))
                    {
                        ContactList.Add(new ContactUs()
                        {
                            MailingAddress=c.MailingAddress,
                            HeaderTitle = c?.Title,
                            PhoneNumber = c.PhoneNumber,
                            Email = c.Email,
                            City = c.City,
                            Address = c.Address,
                            WorkingHours = c.WorkingHours
                        });
                    }
                }
            }
            // An empty list after filtering means the selected country has no contact entry, so a
            // warning toast is shown. Otherwise IsSelectedCountryFound becomes true.
            if (ContactList != null && ContactList.Count == 0)
            {
                Resources.ContactNumberNotFoundForTheSelectedCountry.ToToast(ToastNotificationType.Warning);
            }
            else
            {
                IsSelectedCountryFound = true;
            }
        }

    }
    /// <summary>
    /// Display item built from a ContactUsDetail, with HeaderTitle taken from the detail's Title.
    /// </summary>
    public class ContactUs
    {

        public string HeaderTitle { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public string City { get; set; }
        public string Address { get; set; }
        public string WorkingHours { get; set; }
        public string MailingAddress { get; set; }
    }


}
