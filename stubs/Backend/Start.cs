// Stand-in for the airline's services: what the app asks at start (home page images and cards,
// cheapest fares for the home cards, languages, translations, app version, nearest airport) and
// the master data behind the info and settings pages (contact us, links, privacy policy, terms,
// feedback, travel restrictions, health and visa, countries, titles, nationalities...).
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using static Backend.Http;

namespace Backend
{
    public static class StartArea
    {
        const string MD = "/_masterdatasvc-masterdata/V1.0/api";
        public static readonly string LatestAppVersion = "1.0.0";

        static string Base(HttpRequest r) => $"{r.Scheme}://{r.Host}";

        public static void Map(WebApplication app)
        {
            // A blank 1x1 PNG for every image the seed names.
            var png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/x8AAwMCAO+ip1sAAAAASUVORK5CYII=");
            app.MapGet("/images/{name}", () => Results.Bytes(png, "image/png"));

            Get(app, MD + "/HomePage/GetHomePageImages", r => Op("SUCCESS", new
            {
                HomePageImages = HomeItems(r).Where(i => (string)i["Type"] != "Advisory").ToList(),
            }));
            Get(app, "/_masterdatasvc-masterdata/api/HomePage/GetHomePageList", r => Op("SUCCESS", new
            {
                HomePageList = HomeItems(r),
                TopDestinations = Store.Airports.Select(o => new
                {
                    Origin = o.Code,
                    OriginDestination = Store.Airports.Where(d => d.Code != o.Code).Take(3).Select(d => OD(r, o.Code, d.Code, 2)).ToList(),
                }).ToList(),
            }));

            Post(app, "/lowestfaresearch-lowestfaresearch/V1.0/api/LowestFare/Search", (b, r) => LowestFares(b, r));

            Get(app, MD + "/Languages/List", r => Op("SUCCESS", new
            {
                Languages = Store.Languages.Select((l, i) => new { Id = i + 1, Code = l.Code, Name = l.Name, Active = true, Sequence = i + 1 }).ToList(),
            }));
            Get(app, MD + "/LanguageTranslation/List", r => Op("SUCCESS", new
            {
                LanguageTranslationResponses = Store.Translations.Select(t => new
                {
                    Key = t.Key,
                    KeyLanguageValues = t.Value.Select(v => new { Language = v.Key, Value = v.Value }).ToList(),
                }).ToList(),
            }));
            Get(app, MD + "/ApplicationVersion/ByVersionAndAppPlatform", r =>
            {
                // The latest version is the seed's, or the one asked when that is newer: an up-to-date app is never asked to upgrade.
                var asked = Q(r, "appVersion");
                Version.TryParse(asked, out var a);
                var latest = Version.Parse(LatestAppVersion);
                var newer = a != null && a >= latest ? asked : LatestAppVersion;
                var behind = a != null && a < latest;
                return Op("SUCCESS", new
                {
                    VersionSequence = 1, AppVersion = newer, ForceUpgrade = false, RecommendForUpdate = behind, Status = true,
                    ForceMessage = "", UpgaradeMessage = behind ? "A new version of the app is available." : "", AppPath = Base(r) + "/pages/download",
                    Platform = Int(Q(r, "appPlatform"), 1),
                });
            });
            Get(app, "/v1.0/api/GeoLocation/Search", r => Op("SUCCESS", new { GetNearestAirport = NearestAirport(r) }));
            Get(app, "/V1.0/api/GeoLocation/CountrySearch", r => Json(new { isCountrySupported = true, sessionExpired = false, timeStamp = DateTime.UtcNow, date = DateTime.UtcNow }));

            // Master data
            Get(app, MD + "/Airport/GetAirportList", r => Op("SUCCESS", new
            {
                AirportList = Store.Airports.Select((a, i) => new
                {
                    AirportId = i + 1, AirportName = a.Name, AirportShortName = a.City, AirportCode = a.Code, CountryCode = a.Country,
                    AirportNameEN = a.Name + ", " + a.City, IsDomestic = a.Domestic, IsBirthDateRequired = false, HasTrain = false,
                    TopDestinations = Store.Airports.Where(d => d.Code != a.Code).Take(3).Select(d => d.Code).ToList(),
                    ArrivalAirportDisalowedCodes = new string[0], DepartureAirportDisalowedCodes = new string[0],
                }).ToList(),
            }));
            Get(app, MD + "/Country/list", r => Op("SUCCESS", new JObject { ["lstCountriesDetail"] = new JArray(Store.Countries.Select((c, i) => new JObject
            {
                ["CountryId"] = i + 1, ["CountryName"] = c.Name, ["CountryShortCode"] = c.Code, ["enCountryName"] = c.Name, ["telveRiaCode"] = c.Code,
                ["enCountryCode"] = c.Code, ["installmentAvailable"] = "false", ["threeDigitCountryCode"] = c.Code3,
            })) }));
            Get(app, MD + "/Nationality/GetNationality", r => Op("SUCCESS", new JObject { ["lstNationality"] = new JArray(Store.Countries.Select((c, i) => new JObject
            {
                ["CountryId"] = i + 1, ["Nationality"] = c.Nationality, ["threeDigitCountryCode"] = c.Code3, ["CountryShortCode"] = c.Code, ["NationalityEN"] = c.Nationality,
            })) }));
            Get(app, MD + "/CountriesPhoneCode/GetCountriesPhoneCode", r => Op("SUCCESS", new JObject { ["lstCountriesPhoneCode"] = new JArray(Store.Countries.Select((c, i) => new JObject
            {
                ["CountryId"] = i + 1, ["CountryName"] = c.Name, ["CountryPhoneCode"] = c.PhoneCode, ["CountryNameEN"] = c.Name, ["telveRiaCode"] = c.Code,
            })) }));
            Get(app, "/_masterdatasvc-masterdata/V2.0/api/Title/GetTitle", r => Op("SUCCESS", new JObject { ["lstTitleDetail"] = new JArray(Store.Titles.Select(t => new JObject
            {
                ["TitleId"] = t.Id, ["TitleName"] = t.Name, ["TitleCode"] = t.Code, ["AllowedPassangerTypes"] = t.PaxTypes, ["FavorableToDisplay"] = true,
            })) }));
            Get(app, MD + "/StateProvince/list", r => Op("SUCCESS", new
            {
                lstStateProvinceDetail = States().Select((s, i) => new { StateProvinceId = i + 1, StateProvinceCode = s.Code, StateProvinceName = s.Name, CountryCode = s.Country, ENStateProvinceName = s.Name }).ToList(),
            }));
            Get(app, MD + "/ServiceRequest/List", r => Op("SUCCESS", new
            {
                ServiceRequestList = new[]
                {
                    new { Code = "WCHR", Name = "Wheelchair to the aircraft", AllowedPassangerTypes = "ADT,CHD", RequestType = 1, ENServiceName = "Wheelchair to the aircraft" },
                    new { Code = "VGML", Name = "Vegetarian meal", AllowedPassangerTypes = "ADT,CHD", RequestType = 2, ENServiceName = "Vegetarian meal" },
                    new { Code = "CHML", Name = "Child meal", AllowedPassangerTypes = "CHD", RequestType = 2, ENServiceName = "Child meal" },
                },
            }));
            Get(app, MD + "/LoyalityProgram/GetLoyalityPrograms", r => Op("SUCCESS", new JObject { ["lstLoyalityProgram"] = new JArray(
                new JObject { ["LoyalityProgramId"] = 1, ["LoyalityProgramName"] = "DrareviaMile", ["LoyalityProgramCode"] = "ET", ["ENLoyalityProgramName"] = "DrareviaMile", ["MemberAirlines"] = "ET" },
                new JObject { ["LoyalityProgramId"] = 2, ["LoyalityProgramName"] = "Miles & More", ["LoyalityProgramCode"] = "LH", ["ENLoyalityProgramName"] = "Miles & More", ["MemberAirlines"] = "LH" }) }));
            Get(app, MD + "/LoyalityProgram/StarAllianceTierLevels", r => Op("SUCCESS", new { starAllianceTierLevels = new[] { ("ET", "Gold", "Gold"), ("ET", "Silver", "Silver"), ("LH", "Gold", "Senator"), ("LH", "Silver", "Frequent Traveller") }.Select(t => new { AirlineCode = t.Item1, StarAllianceLevel = t.Item2, FFPTierName = t.Item3, EnFFPTierName = t.Item3 }) }));
            Get(app, MD + "/Airlines/Partners", r => Op("SUCCESS", new
            {
                AirlinesResponses = new[]
                {
                    new { AirlineName = "Lufthansa", AirlineCode = "LH", CountryCode = "DE", CountryName = "Germany", IsPartnerAirline = true, ENAirlineName = "Lufthansa" },
                    new { AirlineName = "United", AirlineCode = "UA", CountryCode = "US", CountryName = "United States", IsPartnerAirline = true, ENAirlineName = "United" },
                },
            }));
            Get(app, MD + "/AirportOfficeEmails/GetOfficeEmails", r => Op("SUCCESS", new JObject { ["OfficeList"] = new JArray(Store.Airports.Take(4).Select((a, i) => new JObject
            {
                ["Id"] = i + 1, ["AirportOffice_Name"] = a.City + " office", ["Email"] = a.Code.ToLowerInvariant() + "office@minelor.example",
            })) }));
            Get(app, MD + "/PaymentScheme/List", r => Op("SUCCESS", new { schemeList = new[] { new { scheme = "minelorpay", BrowserEnabled = false }, new { scheme = "https", BrowserEnabled = true } } }));
            // The voice search's settings (VoiceRecognition keeps them in secure storage): the speech and text-analytics stand-ins answer on this machine.
            Get(app, MD + "/Mobile/GetConfigs", r => Json(new { statusAPI = "SUCCESS", configs = new[] { new { id = 1, keys = "VoiceSearchEnabled", value = "false" },
                new { id = 2, keys = "CognitiveServicesApiKey", value = "local" }, new { id = 3, keys = "CognitiveServicesRegion", value = "local" },
                new { id = 4, keys = "AzureKeyCredential", value = "local" }, new { id = 5, keys = "AzureBaseUrl", value = $"{r.Scheme}://{r.Host}/" } } }));
            Get(app, MD + "/FareCompare/List", r => Op("SUCCESS", new
            {
                FareCompares = new[] { ("Economy Saver", "ES", "Checked bags", "1 x 23kg"), ("Economy Flex", "EF", "Checked bags", "2 x 23kg"), ("Business", "BF", "Checked bags", "2 x 32kg") }
                    .Select(f => new { Brand = f.Item1, BrandID = f.Item2, BrandAttribiute = f.Item3, BrandValue = f.Item4, IsDomestic = false, IsMileUpgradeAllowed = f.Item2 != "ES", IsPriorityCheckeinAllowed = f.Item2 == "BF" }).ToList(),
            }));
            Get(app, MD + "/Card/Prohibited", r => Op("SUCCESS", new { ProhibitedCards = new[] { new { ProhibitedOrigin = "BJR", ProhibitedPaymentOption = "AMEX", Country = "ET" } } }));
            Get(app, MD + "/InformativeMessage/List", r => Op("SUCCESS", new { informativeMessageList = Informative(null) }));
            Post(app, MD + "/InformativeMessage/ByCountryCode", (b, r) => Op("SUCCESS", new { informativeMessageList = Informative(b is JArray a ? a.Select(x => x.ToString()).ToList() : null) }));

            // Info pages
            Get(app, MD + "/ContactUs/List", r => Op("SUCCESS", new
            {
                ContactUsList = Store.Countries.Select(c => new
                {
                    CountryCode = c.Code, PhoneNumber = "+" + c.PhoneCode + " 11 000 0000", Email = "contact." + c.Code.ToLowerInvariant() + "@minelor.example",
                    City = Store.Airports.FirstOrDefault(a => a.Country == c.Code)?.City, Address = "Airport road", WorkingHours = "08:00-18:00", MailingAddress = "P.O. Box 1", Title = c.Name,
                }).ToList(),
            }));
            Get(app, MD + "/Links/GetLinks", r => Op("StatusOk", new
            {
                LinksRes = new[] { ("Baggage policy", "baggage"), ("Conditions of carriage", "carriage"), ("Travel insurance", "insurance"), ("Ethiopian Global CallCenter", "GCC") }
                    .Select((l, i) => new { Id = (long)(i + 1), URL = Base(r) + "/pages/" + l.Item2, PDFLink = "", Description = l.Item1, IsWebView = true, HasPdf = false, LinkId = l.Item2 }).ToList(),
            }));
            app.MapGet("/pages/{name}", (string name) => Results.Content($"<html><body><h1>{System.Net.WebUtility.HtmlEncode(name)}</h1></body></html>", "text/html"));
            Get(app, MD + "/PrivacyPolicy/List", r => Op("OK", new
            {
                privacyPolicyList = new[] { new { Id = 1, Title = "Privacy policy", Discription = "We keep your personal data only to serve your booking.", IsHtmlContent = false, IsDeviceiOS = false } },
            }));
            Get(app, MD + "/TermsAndCondition/List", r => Op("SUCCESS", new
            {
                TermsAndConditionList = new[] { new { Title = "Terms and conditions", Discription = "Tickets are subject to the fare rules of the fare bought.", IsHtmlContent = false, IsDeviceiOS = false } },
            }));
            Get(app, MD + "/DrareviaMileTermsAndCondition/List", r => Op("OK", new
            {
                DrareviaMileTermsAndConditionList = new[] { new { Title = "DrareviaMile terms", Discription = "Miles are credited on flown segments and expire after 36 months.", IsHtmlContent = false, IsDeviceiOS = false } },
            }));
            Post(app, MD + "/FeedBack/add", (b, r) =>
            {
                if (string.IsNullOrWhiteSpace(Str(b, "Description"))) return Op("ERROR", new { FeedbackRequests = new object[0] }, "Description is required.");
                Store.Feedback.Enqueue(b);
                // FeedbackViewModel shows FAILED, UNKNOWN or ERROR as an error and thanks the user for any other status.
                return Op("SUCCESS", new { FeedbackRequests = new[] { b } }, "Feedback received.");
            });
            Get(app, "/_masterdatasvc-masterdata/v1.0/api/Country/TravelRestrictions", r => Op("SUCCESS", new
            {
                Id = "1",
                TravelRestrictionList = new[] { new { IsURIExist = false, Origin = "ADD", Destination = "LHR", IsAirportCode = true, Flow = "Booking", Applicabilty = "Origin", RestrictionNote = "A visa is required for Ethiopian nationals.", RestrictionName = "Visa", URI = "", UriText = "", IsRestrictionNoteNull = false } },
                RestrictedCountriesList = new[] { new { country_en = "United Kingdom", Country = "United Kingdom", country_code_en = "GB", CountryCode = "GB", LinkURI = "", IsCountry = true } },
            }));
            Post(app, "/otherflight-timaticapi/V1.0/api/HealthandVisa/Details", (b, r) => Timatic(b));
            Post(app, "/_masterdatasvc-masterdata/v1.0/api/Subscription/Add", (b, r) =>
            {
                var req = new { TITLE = Q(r, "TITLE"), FIRST_NAME = Q(r, "FIRST_NAME"), LAST_NAME = Q(r, "LAST_NAME"), EMAIL_ADDRESS_ = Q(r, "EMAIL_ADDRESS_"), PREFERED_AIRPORT = Q(r, "PREFERED_AIRPORT") };
                if (string.IsNullOrWhiteSpace(req.EMAIL_ADDRESS_) || !req.EMAIL_ADDRESS_.Contains("@")) return Op("ERROR", new { SubscriptionOfferRequest = req }, "A valid e-mail address is required.");
                // Kept, one subscription an e-mail address: an address already subscribed stays as it was.
                if (Store.Subscriptions.Any(x => string.Equals((string)x["EMAIL_ADDRESS_"], req.EMAIL_ADDRESS_, StringComparison.OrdinalIgnoreCase)))
                    return Op("SUCCESS", new { SubscriptionOfferRequest = req }, "Already subscribed.");
                Store.Subscriptions.Enqueue(JObject.FromObject(req));
                return Op("SUCCESS", new { SubscriptionOfferRequest = req });
            });
        }

        /// <summary>The states of the countries that have them, each with the city of its airport.</summary>
        public static List<(string Code, string Name, string Country, string City)> States() => new List<(string, string, string, string)>
        {
            ("AA", "Addis Ababa", "ET", "Addis Ababa"), ("AM", "Amhara", "ET", "Bahir Dar"), ("NB", "Nairobi", "KE", "Nairobi"), ("GT", "Gauteng", "ZA", "Johannesburg"), ("VA", "Virginia", "US", "Washington"), ("HE", "Hesse", "DE", "Frankfurt"), ("ENG", "England", "GB", "London"),
        };

        static object NearestAirport(HttpRequest r)
        {
            // No position is sent: the caller is on this machine, so the nearest airport is the hub.
            var a = Store.Airports[0];
            return new { AirportShortName = a.City, AirportCode = a.Code, AirportName = a.Name, CountryCode = a.Country };
        }

        static List<JObject> HomeItems(HttpRequest r)
        {
            var img = Base(r) + "/images/";
            var items = new List<JObject>
            {
                new JObject { ["Name"] = "book", ["Type"] = "Dynamic", ["Sequence"] = 1, ["Image"] = img + "book.png", ["Heading"] = "Fly to Nairobi", ["Description"] = "Daily flights from Addis Ababa", ["IsActive"] = true, ["Origin"] = "ADD", ["Destination"] = "NBO", ["IsRoundTrip"] = true, ["DepartureDate"] = DateTime.Today.AddDays(14).ToString("yyyy-MM-dd"), ["ArrivalDate"] = DateTime.Today.AddDays(21).ToString("yyyy-MM-dd"), ["CountryCode"] = "ET", ["BookingClass"] = "Economy" },
                new JObject { ["Name"] = "checkin", ["Type"] = "Checkin", ["Sequence"] = 2, ["Image"] = img + "checkin.png", ["Heading"] = "Check in online", ["Description"] = "From 24 hours before departure", ["IsActive"] = true },
                new JObject { ["Name"] = "loyalty", ["Type"] = "Selroria", ["Sequence"] = 3, ["Image"] = img + "loyalty.png", ["Heading"] = "Join DrareviaMile", ["Description"] = "Earn miles on every flight", ["IsActive"] = true },
                new JObject { ["Name"] = "static", ["Type"] = "Static", ["Sequence"] = 4, ["Image"] = img + "static.png", ["Heading"] = "Welcome", ["Description"] = "Welcome aboard", ["IsActive"] = true },
                new JObject { ["Name"] = "advisory", ["Type"] = "Advisory", ["Sequence"] = 5, ["Image"] = img + "advisory.png", ["Heading"] = "Travel advisory", ["Description"] = "Arrive at the airport three hours before international flights.", ["IsActive"] = true, ["Link"] = Base(r) + "/pages/advisory" },
            };
            return items;
        }

        static JObject OD(HttpRequest r, string origin, string destination, int tripType) => new JObject
        {
            ["TripType"] = tripType, ["DepartureAirport"] = origin, ["DepartureAirportName"] = Store.AirportName(origin),
            ["ArrivalAirport"] = destination, ["ArrivalAirportName"] = Store.AirportName(destination),
            ["DestinationImage"] = Base(r) + "/images/" + destination + ".png", ["DestinationImage_Mini"] = Base(r) + "/images/" + destination + "_mini.png",
        };

        /// <summary>Cheapest fares from the airport asked to every other airport, by month and day, for the next three months.</summary>
        static IResult LowestFares(JToken b, HttpRequest r)
        {
            var origin = Str(b, "Airport");
            if (Store.Airport(origin) == null) return Op("ERROR", new { Origin = origin, lowestFareSearches = new object[0] }, "Unknown airport " + origin);
            var tripType = Int(Str(b, "TripType"));                   // TripType: 0 one way, 1 round trip
            var range = Math.Max(0, Int(Str(b, "ReturnDateRange"), 7));
            var cabin = Int(Str(b, "cabinClass")) == 2 ? "Business" : "Economy";       // cabinClass: 1 economy, 2 business (CabinClassResponse)
            var searches = new JArray();
            foreach (var dest in Store.Airports.Where(a => a.Code != origin.ToUpperInvariant()))
            {
                var months = new JArray();
                var first = DateTime.Today.AddDays(1);
                for (int m = 0; m < 3; m++)
                {
                    var month = new DateTime(first.Year, first.Month, 1).AddMonths(m);
                    var days = new JArray();
                    for (var d = month; d.Month == month.Month; d = d.AddDays(1))
                    {
                        if (d < first) continue;
                        var (f, t) = DayFare(origin, dest.Code, cabin, d, tripType == 1, range);
                        days.Add(new JObject
                        {
                            ["Range"] = range, ["SeatRemaining"] = 9 - d.Day % 9, ["SoldOut"] = false, ["Day"] = d.Day,
                            ["DepartureDate"] = d.ToString("yyyy-MM-dd"), ["ArrivalDate"] = tripType == 1 ? d.AddDays(range).ToString("yyyy-MM-dd") : d.ToString("yyyy-MM-dd"),
                            ["Fare"] = f, ["Tax"] = t, ["Total"] = f + t, ["Currency"] = "USD",
                        });
                    }
                    var min = days.OrderBy(x => (double)x["Total"]).First();
                    months.Add(new JObject { ["Month"] = month.Month.ToString(), ["Year"] = month.Year.ToString(), ["DateRangeLowestfares"] = days, ["Fare"] = min["Fare"], ["Tax"] = min["Tax"], ["Total"] = min["Total"], ["Currency"] = "USD" });
                }
                var best = months.OrderBy(x => (double)x["Total"]).First();
                searches.Add(new JObject
                {
                    ["OriginDestination"] = OD(r, origin.ToUpperInvariant(), dest.Code, tripType == 1 ? 2 : 1),
                    ["MonthLowestfares"] = months, ["Fare"] = best["Fare"], ["Tax"] = best["Tax"], ["Total"] = best["Total"], ["Currency"] = "USD",
                });
            }
            return Op("SUCCESS", new JObject { ["Origin"] = origin.ToUpperInvariant(), ["lowestFareSearches"] = searches });
        }

        /// <summary>Fare on a day: the route fare, cheaper mid-week; a round trip is its two legs priced as the search prices each, the return stay days later.</summary>
        public static (double Fare, double Tax) DayFare(string origin, string destination, string cabin, DateTime day, bool roundTrip, int stay = 7)
        {
            if (roundTrip) { var (f, t) = DayFare(origin, destination, cabin, day, false); var (rf, rt) = DayFare(destination, origin, cabin, day.AddDays(stay), false); return (f + rf, t + rt); }
            var fare = Store.FareFor(origin, destination, cabin) * (day.DayOfWeek == DayOfWeek.Tuesday || day.DayOfWeek == DayOfWeek.Wednesday ? 0.85 : 1.0);
            fare = Math.Round(fare, 0);
            return (fare, Store.TaxFor(fare));
        }

        static List<object> Informative(List<string> countries)
        {
            var list = new List<object>();
            foreach (var c in Store.Countries.Where(c => countries == null || countries.Contains(c.Code, StringComparer.OrdinalIgnoreCase)).Take(countries == null ? 1 : 10))
                list.Add(new { title = "Entry requirements for " + c.Name, isTitleHtml = false, subTitle = "Check passport validity before travel.", isSubTitleHtml = false, imageURI = "", docURI = "",
                    originDestinationPairs = Store.Airports.Where(a => a.Country == c.Code).Select(a => new { Origin = "ADD", Destination = a.Code }).ToList() });
            return list;
        }

        static IResult Timatic(JToken b)
        {
            var dep = Str(b, "DepartureAirport"); var arr = Str(b, "ArrivalAirport"); var nat = Str(b, "Nationality");
            var arrival = Store.Airport(arr);
            // The departure airport is optional (the app sends none until one is picked).
            if (arrival == null || (!string.IsNullOrEmpty(dep) && Store.Airport(dep) == null)) return Op("ERROR", new { DocumentCountryInfos = new object[0] }, "Unknown airport.");
            var country = Store.Countries.FirstOrDefault(c => c.Code == arrival.Country);
            var home = string.Equals(nat, arrival.Country, StringComparison.OrdinalIgnoreCase) || string.Equals(nat, country?.Code3, StringComparison.OrdinalIgnoreCase);
            return Op("SUCCESS", new JObject
            {
                ["DocumentCountryInfos"] = new JArray(new JObject
                {
                    ["CountryCode"] = arrival.Country, ["CountryName"] = country?.Name, ["AirportCode"] = dep, ["DestinationCode"] = arr,
                    ["SufficientDocumentation"] = home ? "Yes" : "Conditional",
                    ["SectionInformation"] = new JArray(
                        new JObject { ["SectionName"] = "PASSPORT", ["DocumentParagraph"] = Paragraph(home ? "A national passport or identity card is accepted." : "Passport valid six months beyond arrival required.") },
                        new JObject { ["SectionName"] = "VISA", ["DocumentParagraph"] = Paragraph(home ? "No visa required." : "Visa required, obtainable on arrival for a fee.") },
                        new JObject { ["SectionName"] = "HEALTH", ["SubsectionInformation"] = new JArray(new JObject { ["SubsectionName"] = "Vaccination", ["DocumentParagraph"] = new JArray(Paragraph("Yellow fever vaccination certificate required when arriving from an endemic country.")) }) }),
                }),
            });
        }

        /// <summary>A Timatic DocumentParagraph: ParagraphType and ParagraphText[{"#text"}].</summary>
        static JObject Paragraph(string text) => new JObject { ["ParagraphType"] = "Information", ["ParagraphText"] = new JArray(new JObject { ["#text"] = text }), ["DocumentChildParagraph"] = new JArray() };
    }
}
