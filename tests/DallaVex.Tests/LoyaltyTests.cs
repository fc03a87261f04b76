using System;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using DallaVex.Shared;
using DallaVex.Shared.Abstractions.SelroRia;
using DallaVex.Shared.Services.SelroRia;
using Fusillade;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// Loyalty: enrol then log in through the app's SelroRia services against the backend
    /// stand-in in-process; the wrong-password answer; the enrolment password rule.
    /// </summary>
    public class LoyaltyTests
    {
        static string FreeUrl()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return $"http://127.0.0.1:{port}/";
        }

        [Fact]
        public async Task Enrolled_member_logs_in_with_the_password_chosen_at_enrolment()
        {
            var url = FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                ISelroRiaService selroRiaService = new SelroRiaService(new ApiSelroRiaLoginService(url));
                var enrolled = await selroRiaService.EnrollmentAsync(Priority.UserInitiated, new SelroriaEnrollmentRequest
                {
                    title = "Ms", selroria_name = "Sara", selroria_surname = "Tesfaye", gender = "F", BirthDate = new DateTime(1990, 5, 1),
                    email = "sara.tesfaye@example.com", phone_number = "911000000", Country = "ET", City = "Addis Ababa", Password = "Secret123"
                }, "Bearer OAUTH-TOKEN");
                Assert.False(string.IsNullOrEmpty(enrolled.FlyerID));

                ISelroRiaLoginService loginService = new SelroRiaLoginService(new ApiSelroRiaLoginService(url));
                var login = await loginService.LoginIfNotYetAsync(new UserLogInBOReq { MemberID = enrolled.FlyerID, Password = "Secret123" }, Priority.UserInitiated);
                Assert.Equal(enrolled.FlyerID, login.FlyerID);
                Assert.Equal("Sara", login.Name);

                var profile = await selroRiaService.MemberFetchAsync(new MemberFetchRequest { FlyerID = enrolled.FlyerID }, Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                Assert.Equal("Tesfaye", profile.surname);
            }
        }

        [Fact]
        public async Task Wrong_password_gives_no_member_and_the_message_the_login_page_shows()
        {
            var url = FreeUrl();
            using (Backend.BackendHost.Start(url.TrimEnd('/')))
            {
                ISelroRiaLoginService loginService = new SelroRiaLoginService(new ApiSelroRiaLoginService(url));
                var login = await loginService.LoginIfNotYetAsync(new UserLogInBOReq { MemberID = "ET100000001", Password = "wrong-one" }, Priority.UserInitiated);
                // LoginViewModel treats an empty FlyerID/Name as failure and toasts Message.
                Assert.True(string.IsNullOrEmpty(login.FlyerID));
                Assert.False(string.IsNullOrEmpty(login.Message));
            }
        }

        class EnrolmentPassword : BaseViewModel
        {
            // The rules SelroRiaEnrollmentViewModel puts on EnrollmentPassword.
            [Required(ErrorMessage = "required")]
            [StringLength(30)]
            [SelroRiaEnrollPassword]
            public string EnrollmentPassword { get; set; }
        }

        [Fact]
        public void Enrolment_password_needs_eight_characters_with_letters_and_digits()
        {
            var form = new EnrolmentPassword();
            Assert.False(form.ValidateProperty("abcdefgh", nameof(EnrolmentPassword.EnrollmentPassword)));
            Assert.False(form.ValidateProperty("abc123", nameof(EnrolmentPassword.EnrollmentPassword)));
            Assert.True(form.ValidateProperty("abcd1234", nameof(EnrolmentPassword.EnrollmentPassword)));
        }
    }
}
