using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using DallaVex.Booking;
using DallaVex.Shared;
using Fusillade;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// Info pages: contact us through the app's ContactUsViewModel and health and visa (Timatic)
    /// through the app's service, against the backend stand-in in-process.
    /// </summary>
    public class InfoTests
    {
        // The view models show HUDs and toasts through DependencyService, as on the phone.
        static InfoTests() => Xamarin.Forms.Forms.Init(null, null);

        static string FreeUrl()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return $"http://127.0.0.1:{port}/";
        }

        static async Task Until(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
                await Task.Delay(100);
        }

        [Fact]
        public async Task Contact_us_shows_the_office_of_the_country_chosen()
        {
            var url = FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                // The view model builds its clients on Keys.MicroServiceUrl, as the app does.
                Keys.MicroServiceUrl = url;
                var vm = new ContactUsViewModel();
                vm.PrepareViewModelData();
                await Until(() => vm.CountryCodeList != null);
                vm.CountryCodeObj = vm.CountryCodeList.Single(c => c.Value == "KE");
                vm.GetContactList();
                await Until(() => vm.ContactList.Count > 0);

                var office = Assert.Single(vm.ContactList);
                Assert.Equal("Kenya", office.HeaderTitle);
                Assert.Equal("Nairobi", office.City);
                Assert.StartsWith("+254", office.PhoneNumber);
                Assert.True(vm.IsSelectedCountryFound);
            }
        }

        [Fact]
        public async Task Health_and_visa_rules_depend_on_nationality_and_destination()
        {
            var url = FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                ITimaticInformationService timatic = new TimaticInformationService(new TimaticInformationApiService(url));
                var foreigner = await timatic.GetTimaticInformationAsync(Priority.UserInitiated,
                    new TimaticVisaAndHealthRequest { DepartureAirport = "ADD", ArrivalAirport = "LHR", Nationality = "ET" }, "Bearer OAUTH-TOKEN");
                var national = await timatic.GetTimaticInformationAsync(Priority.UserInitiated,
                    new TimaticVisaAndHealthRequest { DepartureAirport = "ADD", ArrivalAirport = "LHR", Nationality = "GB" }, "Bearer OAUTH-TOKEN");

                // TimaticInformationViewModel opens the details page for status Success or Warning.
                Assert.Equal("success", foreigner.StatusAPI.ToLowerInvariant());
                var info = Assert.Single(foreigner.DocumentCountryInfos);
                Assert.Equal("GB", info.CountryCode);
                Assert.Equal("Conditional", info.SufficientDocumentation);
                var visa = info.SectionInformations.Single(s => s.SectionName == "VISA");
                Assert.Contains("Visa required", visa.DocumentParagraph.ParagraphText[0].Text);
                Assert.Contains("No visa required", national.DocumentCountryInfos[0].SectionInformations.Single(s => s.SectionName == "VISA").DocumentParagraph.ParagraphText[0].Text);
                Assert.NotEmpty(info.SectionInformations.Single(s => s.SectionName == "HEALTH").SubsectionInformations[0].DocumentParagraphs);
            }
        }

        [Fact]
        public async Task Health_and_visa_for_an_unknown_airport_gives_the_services_message()
        {
            var url = FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                ITimaticInformationService timatic = new TimaticInformationService(new TimaticInformationApiService(url));
                var answer = await timatic.GetTimaticInformationAsync(Priority.UserInitiated,
                    new TimaticVisaAndHealthRequest { DepartureAirport = "ADD", ArrivalAirport = "XXX", Nationality = "ET" }, "Bearer OAUTH-TOKEN");
                // The view model shows MessageAPI for an empty list (NullValueMessage) or a status other than Success/Warning.
                Assert.Empty(answer.DocumentCountryInfos);
                Assert.False(string.IsNullOrEmpty(answer.MessageAPI));
            }
        }
    }
}
