/*
 * Checks BaseViewModel's validation and busy scope, and AuthenticatedHttpClientHandler, against
 * small local types. ContactForm has one property per attribute under test. Validate checks every
 * property and records errors by property name, while ValidateProperty checks a given value for
 * one property. Capture is the inner handler; it records the Authorization header that the token
 * handler passed on and answers OK without any network.
 */
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using DallaVex.Shared;
using Xunit;

namespace DallaVex.Tests
{
    /// <summary>
    /// The rules the shared base rests on: the validation attributes as BaseViewModel runs them
    /// and the token handler.
    /// </summary>
    public class SharedBaseTests
    {
        /// <summary>
        /// IsRoundTrip has no attribute; it only decides whether RequiredIf on ReturnSector
        /// applies.
        /// </summary>
        class ContactForm : BaseViewModel
        {
            public bool IsRoundTrip { get; set; }

            [Required(ErrorMessage = "required")]
            [Email]
            public string Email { get; set; }

            [PNREmptyOrSixDigitOnly]
            public string Pnr { get; set; }

            [LetterOnly]
            public string LastName { get; set; }

            /// <summary>
            /// Requires ReturnSector only while IsRoundTrip equals true; the last argument names
            /// the resource holding the message.
            /// </summary>
            [RequiredIf("IsRoundTrip", Operator.EqualTo, true, "ReturnFlightSectorIsRequired")]
            public string ReturnSector { get; set; }
        }

        [Fact]
        public void Validate_reports_the_first_invalid_property_and_clears_when_mended()
        {
            // All three values fail: the email has no @, the PNR has five characters and the last
            // name contains an apostrophe.
            var form = new ContactForm { Email = "not-an-address", Pnr = "ABC12", LastName = "O'Neil" };

            Assert.False(form.Validate());
            Assert.True(form.HasErrors);
            // Email must be reported first even though three properties fail.
            Assert.Equal(nameof(ContactForm.Email), form.GetFirstInvalidPropertyName);
            Assert.Contains(nameof(ContactForm.Pnr), form.Errors.Keys);
            Assert.Contains(nameof(ContactForm.LastName), form.Errors.Keys);

            form.Email = "pax@example.com";
            form.Pnr = "ABC123";
            form.LastName = "Smith";
            Assert.True(form.Validate());
            Assert.False(form.HasErrors);
            Assert.Null(form.GetFirstInvalidPropertyName);
        }

        [Fact]
        public void Pnr_may_be_empty_but_otherwise_must_be_six_letters_or_digits()
        {
            var form = new ContactForm();
            // Empty passes, "Q1W2E34" fails on its seven characters and "Q1-2E3" fails on the
            // hyphen.
            Assert.True(form.ValidateProperty("", nameof(ContactForm.Pnr)));
            Assert.True(form.ValidateProperty("Q1W2E3", nameof(ContactForm.Pnr)));
            Assert.False(form.ValidateProperty("Q1W2E34", nameof(ContactForm.Pnr)));
            Assert.False(form.ValidateProperty("Q1-2E3", nameof(ContactForm.Pnr)));
        }

        [Fact]
        public void RequiredIf_applies_only_while_the_dependent_property_matches()
        {
            var form = new ContactForm { IsRoundTrip = false };
            // null passes while IsRoundTrip is false.
            Assert.True(form.ValidateProperty(null, nameof(ContactForm.ReturnSector)));

            form.IsRoundTrip = true;
            // A single space counts as missing once IsRoundTrip is true.
            Assert.False(form.ValidateProperty(" ", nameof(ContactForm.ReturnSector)));
            Assert.Equal(Resources.ReturnFlightSectorIsRequired, form.Errors[nameof(ContactForm.ReturnSector)][0]);
            Assert.True(form.ValidateProperty("ADD-NBO", nameof(ContactForm.ReturnSector)));
        }

        [Fact]
        public void Busy_sets_IsBusy_for_its_scope()
        {
            var form = new ContactForm();
            // Busy sets IsBusy when created and clears it on Dispose, so the using block marks the
            // scope.
            using (new BaseViewModel.Busy(form))
            {
                Assert.True(form.IsBusy);
                Assert.False(form.IsNotBusy);
            }
            Assert.False(form.IsBusy);
        }

        class Capture : HttpMessageHandler
        {
            /// <summary>
            /// Holds the header from the last request, or null when it carried none.
            /// </summary>
            public AuthenticationHeaderValue Authorization;

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Authorization = request.Headers.Authorization;
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK));
            }
        }

        [Fact]
        public async Task Token_handler_puts_the_token_into_an_Authorization_header_and_leaves_others_alone()
        {
            var capture = new Capture();
            // The token function always returns "tok-1", and capture sits inside the handler, so
            // it sees what the handler sends on.
            var client = new HttpClient(new AuthenticatedHttpClientHandler(() => Task.FromResult("tok-1"), capture));

            var withHeader = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/x");
            // The Bearer header already set on this request should come out with the token from
            // the function in place of its own.
            withHeader.Headers.Authorization = new AuthenticationHeaderValue("Bearer", "OAUTH-TOKEN");
            await client.SendAsync(withHeader);
            Assert.Equal("Bearer", capture.Authorization.Scheme);
            Assert.Equal("tok-1", capture.Authorization.Parameter);

            await client.SendAsync(new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/y"));
            // A request without a header must reach the inner handler with none.
            Assert.Null(capture.Authorization);
        }
    }
}
