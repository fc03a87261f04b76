// Stand-in for the airline's services: the loyalty programme (log in, enrol, member profile,
// passwords, consent, activities, cards, retro claims, award requests, miles calculators,
// lounges) and bookings paid with miles (their payment options; the miles taken as the booking is
// ticketed). Members live in Store.Members: one seeded below (ET100000001 / Pass1234); ProfileAPI/Register adds more.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using static Backend.Http;

namespace Backend
{
    public static class LoyaltyArea
    {
        const string LP = "/loyality-profileapi";

        /// <summary>Award requests sent (RequestAward/SendRequest), in order.</summary>
        public static readonly System.Collections.Concurrent.ConcurrentQueue<JToken> AwardRequests = new System.Collections.Concurrent.ConcurrentQueue<JToken>();

        /// <summary>Miles an award fare costs: 25 miles a dollar of the fare, in steps of 500.</summary>
        public static int MilesFor(double fare) => (int)Math.Ceiling(fare * 25 / 500) * 500;

        /// <summary>The member whose miles pay an award booking: its first passenger's frequent flyer number.</summary>
        public static Member Redeemer(Booking s) => Store.Members.TryGetValue(s.Lead?.FrequentFlyer ?? "", out var m) ? m : null;

        /// <summary>The cash methods an award booking's taxes can be paid with (combinableWith of its miles): code, payment type, name.</summary>
        static readonly (string Code, string Type, string Name)[] AwardCash = { ("VI", "CREDIT_CARD", "Visa"), ("CA", "CREDIT_CARD", "Mastercard"), ("PAYPAL", "PAYPAL", "PayPal"), ("UP", "AFOP", "UnionPay"), ("SHEBAPAY", "IATAPAY", "DrareviaPay"), ("TB", "TRAVEL_BANK", "Travel bank") };

        /// <summary>
        /// The payment options of a booking priced in miles (null for one priced in money): the fare
        /// from the member's miles (AWARD), the taxes with the cash methods it combines with; refused
        /// when no member is the first passenger or the member's miles do not cover the fare.
        /// </summary>
        public static Microsoft.AspNetCore.Http.IResult AwardOptions(JToken b)
        {
            var s = Sabre.Session(b);
            if (s == null || s.Miles <= 0) return null;
            var m = Redeemer(s);
            if (m == null) return Op("ERROR", null, "Log in as a DrareviaMile member to pay with miles.");
            if (m.Miles < s.Miles && !s.Ticketed) return Op("ERROR", null, $"Your {m.Miles} miles do not cover the {s.Miles} miles of this fare.");
            var products = new List<object> { new { productType = new[] { "FLIGHT" }, Priorty = 1, paymentInfo = new { paymentType = "AWARD", paymentCode = "AWARD", amount = new { amount = (double)s.Miles, currency = "FFCURRENCY" },
                combinableWith = AwardCash.Select(c => c.Code).ToList(), afopDetails = new object[0] } } };
            products.AddRange(AwardCash.Select((c, i) => (object)new { productType = new[] { "FLIGHT" }, Priorty = i + 2, paymentInfo = new { paymentType = c.Type, paymentCode = c.Code, amount = new { amount = s.Total, currency = s.Currency },
                afopDetails = new[] { new { fopCode = c.Code, fopSubCode = "", PaymentName = c.Name } } } }));
            return Op("OK", new
            {
                result = new { paymentRequired = !s.Ticketed, refund = false, vcrChangeType = "NONE" },
                payment = new { amount = new { alternatives = new[] { new object[] { new { amount = (double)s.Miles, currency = "FFCURRENCY" }, new { amount = s.Total, currency = s.Currency } } } }, paymentProducts = products },
                AwardAFOPDetails = AwardCash.Select(c => new { fopCode = c.Code, fopSubCode = "", PaymentName = c.Name }).ToList(),  // no logo: the app shows its own image
                cookieSabreDataRequest = Sabre.Cookies(s.SessionId ?? s.Pnr, s.Pnr), status = "OK", timeStamp = DateTime.UtcNow,
            });
        }

        /// <summary>
        /// An award booking's purchase names its cash part's method only by the route (IATAPay) or by
        /// the return addresses it gives (UnionPay): that part is typed as the gateway's, so it is paid
        /// on the gateway's page like the same method without miles.
        /// </summary>
        public static JToken AwardLines(JToken b, Microsoft.AspNetCore.Http.HttpRequest r)
        {
            if (!(Sabre.Session(b) is Booking s) || s.Miles <= 0 || !(b["payment"] is JArray lines)) return b;
            foreach (var line in lines.OfType<JObject>().Where(l => (string)(l["@id"] ?? l["id"]) != "1" && l["received3rdPartyData"]?.HasValues != true))
            {
                if (r.Path.Value.IndexOf("/IATAPay/", StringComparison.OrdinalIgnoreCase) >= 0 && string.IsNullOrEmpty((string)(line["@type"] ?? line["type"]))) line["@type"] = "IATAPAY";
                else if (line["redirectUrlData"]?.HasValues == true) line["@type"] = "AFOP";
            }
            return b;
        }

        /// <summary>Takes an award booking's miles from its member once, as it is ticketed; the reason when it cannot.</summary>
        public static string Redeem(Booking s)
        {
            if (s.Miles <= 0 || s.Ticketed) return null;
            var m = Redeemer(s);
            if (m == null) return "Log in as a DrareviaMile member to pay with miles.";
            lock (m)
            {
                if (m.Miles < s.Miles) return $"Your {m.Miles} miles do not cover the {s.Miles} miles of this fare.";
                m.Miles -= s.Miles;
            }
            return null;
        }

        static Member Check(string id, string password) =>
            id != null && Store.Members.TryGetValue(id.Trim(), out var m) && m.Password == password ? m : null;

        static object LoginRes(Member m) => new
        {
            FlyerID = m.Number, Name = m.FirstName, Surname = m.LastName, Title = m.Title, TitleValue = m.Title, EmailAddress = m.Email, PhoneNumber = m.Phone,
            BirthDate = m.DateOfBirth, CurrentAwardPoints = m.Miles, CurStatusMiles = m.Miles, CurrentTierLevel = m.Tier, CurrentTierLevelCode = m.Tier.Substring(0, 1),
            NextTierLevel = "Silver", NextStatusMiles = Math.Max(0, 25000 - m.Miles), Percentage = (float)Math.Min(1.0, m.Miles / 25000.0), Status = "Active",
            Consent_Email_Marketing = m.Consent, Consent_Newsletter = m.Consent, Consent_SMS = m.Consent, Consent_ETHoliday = m.Consent, Consent_checked = m.Consent,
            EnrollmentDate = DateTime.Today.ToString("yyyy-MM-dd"), MembershipDate = DateTime.Today.ToString("yyyy-MM-dd"), ExpiryDateOnCard = DateTime.Today.AddYears(3).ToString("MM/yy"),
        };

        static object Failed(string message) => new { ErrorCode = "INVALID_CREDENTIALS", Message = message, StatusAPI = "ERROR", MessageAPI = message };

        public static void Map(WebApplication app)
        {
            // One member to start with, so the login can be tried before anyone enrols: ET100000001 / Pass1234.
            Store.Members.TryAdd("ET100000001", new Member { Number = "ET100000001", Password = "Pass1234", Title = "Mr", FirstName = "Abebe", LastName = "Kebede",
                Email = "abebe.kebede@example.com", Phone = "911234567", Country = "ET", City = "Addis Ababa", Gender = "M", DateOfBirth = "1980-01-01", Miles = 12000, Tier = "Blue" });
            // PaymentOptionAWARDResponse: the booking's fare in miles and the taxes in money.
            Post(app, "/flightbooking-bookingapi/V1.0/api/PaymentOption/GetPaymentOptionAWARD", (b, r) =>
            {
                var s = Sabre.Session(b); if (s == null) return BookingArea.NoSession();
                if (s.Miles <= 0) return Op("ERROR", null, "This booking is not priced in miles.");
                var tick = new { moneyAmount = new { amount = s.Total, currency = s.Currency }, awardAmount = new { amount = s.Miles, currency = "FFCURRENCY" } };
                return Op("OK", new { awardTotal = tick.awardAmount, cashTotal = tick.moneyAmount, fareSlider = new { awardMoneyTicks = new[] { tick }, currentPositionIndex = 0, currentTick = tick }, status = "OK", timeStamp = DateTime.UtcNow });
            });
            Post(app, "/api/AuthenticationAPI/LogIn", (b, r) =>
            {
                var m = Check(Str(b, "MemberID"), Str(b, "Password"));
                return m == null ? Json(Failed("Invalid membership number or password.")) : Json(LoginRes(m));
            });
            Post(app, LP + "/V1.0/api/DrareviaMile/Login", (b, r) =>
            {
                var m = Check(Str(b, "userId"), Str(b, "password"));
                if (m == null) return Op("ERROR", new { status = "FAILED", errorCode = "INVALID_CREDENTIALS", message = "Invalid membership number or password." }, "Invalid membership number or password.");
                return Op("SUCCESS", new { status = "SUCCESS", selroRiaDetails = LoginRes(m), CookieSabreDataRequest = new { SabreCookies = new[] { new { Key = "MEMBER", Value = m.Number } } },
                    profile = new { username = m.Number, userID = m.Number, userDetails = new { firstName = m.FirstName, lastName = m.LastName, title = m.Title } } });
            });
            Post(app, "/api/ProfileAPI/Register", (b, r) =>
            {
                var first = Str(b, "selroria_name"); var last = Str(b, "selroria_surname"); var email = Str(b, "email"); var pw = Str(b, "Password");
                if (string.IsNullOrWhiteSpace(first) || string.IsNullOrWhiteSpace(last) || string.IsNullOrWhiteSpace(email) || string.IsNullOrWhiteSpace(pw))
                    return Json(new { ErrorMessage = new[] { "First name, last name, e-mail and password are required." } });
                if (Store.Members.Values.Any(x => string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase)))
                    return Json(new { ErrorMessage = new[] { "A member with this e-mail is already enrolled." } });
                var m = new Member { Number = "ET" + Store.NewCode(9, "0123456789"), Password = pw, FirstName = first, LastName = last, Email = email, Title = Str(b, "title"),
                    Phone = Str(b, "phone_number"), Country = Str(b, "Country"), City = Str(b, "City"), Gender = Str(b, "gender"), DateOfBirth = Str(b, "BirthDate") };
                Store.Members[m.Number] = m;
                // SelroRiaEnrollmentViewModel shows the number and opens the login for a FlyerID; ProcessStatus
                // Failure or NoContents is shown as an error.
                return Json(new { ProcessStatus = "Success", FlyerID = m.Number, Message = "Enrolled" });
            });
            Post(app, "/api/ProfileAPI/MemberFetch", (b, r) =>
            {
                if (!Store.Members.TryGetValue(Str(b, "FlyerID") ?? "", out var m)) return Op("ERROR", null, "Member not found.");
                var c = Store.Countries.FirstOrDefault(x => x.Code == m.Country);
                return Op("SUCCESS", new { flyerId = m.Number, name = m.FirstName, surname = m.LastName, titleName = m.Title, titleValue = m.Title, birthDate = m.DateOfBirth, gender = m.Gender,
                    CityName = m.City, CityValue = m.City, CountryName = c?.Name ?? m.Country, CountryValue = m.Country, PhoneNumber = m.Phone, PhoneIntCode = c?.PhoneCode, EmailAddress = m.Email, Email = m.Email });
            });
            Post(app, "/api/ProfileAPI/ChangePass", (b, r) =>
            {
                var m = Check(Str(b, "FlyerID"), Str(b, "CurrentPassword"));
                // ChangePasswordViewmodel shows its own message when the answer says this.
                if (m == null) return Json(new { ProcessStatus = "Failed", Message = "Please provide your correct old password", ErrorMessage = new[] { "Please provide your correct old password" } });
                if (string.IsNullOrEmpty(Str(b, "NewPassword")) || Str(b, "NewPassword") != Str(b, "ConfirmPassword"))
                    return Json(new { ProcessStatus = "Failed", Message = "The new passwords do not match.", ErrorMessage = new[] { "The new passwords do not match." } });
                m.Password = Str(b, "NewPassword");
                return Json(new { ProcessStatus = "Success", Message = "Password changed." });
            });
            Post(app, "/api/ProfileAPI/ForgetMembership", (b, r) =>
            {
                // The member whose e-mail and surname (SureName) both match; a birth date sent must match too.
                var email = Find(b, "Email", "EmailAddress", "email"); var surname = Find(b, "SureName", "Surname", "LastName");
                var born = Store.ParseDate(Find(b, "Birthdate", "BirthDate"), DateTime.MinValue).Date;
                var m = Store.Members.Values.FirstOrDefault(x => string.Equals(x.Email, email, StringComparison.OrdinalIgnoreCase)
                    && (surname == null || string.Equals(x.LastName, surname, StringComparison.OrdinalIgnoreCase))
                    && (born.Year < 1900 || x.DateOfBirth == null || Store.ParseDate(x.DateOfBirth, DateTime.MinValue).Date == born));
                return m == null ? Json(Failed("No member with this e-mail.")) : Json(new { FlyerID = m.Number, Name = m.FirstName, EmailAddress = m.Email, Status = "Sent" });
            });
            Post(app, "/api/ProfileAPI/ResetPin", (b, r) =>
            {
                var id = Find(b, "FlyerID", "MemberID", "MembershipNumber");
                if (id == null || !Store.Members.TryGetValue(id, out var m)) return Json(new { ProcessStatus = "Failed", Message = "Member not found.", ErrorMessage = new[] { "Member not found." } });
                var email = Find(b, "Email", "EmailAddress");
                if (email != null && !string.Equals(email, m.Email, StringComparison.OrdinalIgnoreCase))
                    return Json(new { ProcessStatus = "Failed", Message = "This e-mail is not the membership's.", ErrorMessage = new[] { "This e-mail is not the membership's." } });
                var np = Find(b, "NewPassword", "Password");
                if (np != null) m.Password = np;
                return Json(new { ProcessStatus = "Success", Message = "A new password has been sent to " + m.Email });
            });
            Post(app, "/api/AuthenticationAPI/UpdateConsent", (b, r) =>
            {
                var id = Find(b, "FlyerID", "MemberID", "flyerId");
                if (id == null || !Store.Members.TryGetValue(id, out var m)) return Op("ERROR", null, "Member not found.");
                bool Flag(string name) => string.Equals(Find(b, name), "true", StringComparison.OrdinalIgnoreCase);
                m.Consent = Flag("Consent_checked");
                // ConsentAcceptanceRes: the choices as now held; the app reads Message "Success".
                return Op("SUCCESS", new { Status = "Updated", Message = "Success", MemberID = m.Number, Consent = m.Consent, Consent_checked = m.Consent, Consent_Email_Marketing = Flag("Consent_Email_Marketing"),
                    Consent_ETHoliday = Flag("Consent_ETHoliday"), Consent_Newsletter = Flag("Consent_Newsletter"), Consent_SMS = Flag("Consent_SMS") });
            });
            Post(app, "/api/ActivitiesAPI/Activities", (b, r) =>
            {
                var id = Find(b, "FlyerID", "MemberID", "flyerId");
                var trips = Store.Bookings.Values.Where(x => x.Ticketed && x.Passengers.Any(p => p.FrequentFlyer == id)).ToList();
                // Only flights flown earn miles.
                var acts = trips.SelectMany(t => t.Segments).Where(s => s.Departure < DateTime.Now).Select((s, i) => new { actSeqField = (i + 1).ToString(), activityDateField = s.Departure, definitionField = $"{s.Airline}{s.FlightNumber} {s.Origin}-{s.Destination}",
                    awardPointsField = (s.Duration * 8).ToString(), flightNumberField = s.FlightNumber, flightSectorsField = s.Origin + "-" + s.Destination, flyerIdField = id, operationTypeField = "ACCRUAL",
                    expireDateField = s.Departure.AddYears(3) }).ToList();
                return Json(new { ProcessStatus = "Success", Activities = acts, TotalAwardPoints = acts.Sum(a => int.Parse(a.awardPointsField)) });
            });
            Post(app, "/api/Status/MyExpiryStatus", (b, r) =>
            {
                Store.Members.TryGetValue(Find(b, "FlyerID", "MemberID", "flyerId") ?? "", out var m);
                if (m == null) return Json(new { ProcessStatus = "Failed", Message = "Member not found.", TierPoint = new object[0] });
                return Json(new { ProcessStatus = "Success", TierPoint = m.Miles > 0 ? new[] { new { expirePointsField = m.Miles.ToString(), expireYearField = DateTime.Today.AddYears(3), expireYearFieldSpecified = true } } : new object[0] });
            });
            Post(app, "/api/Digtal/Card", (b, r) =>
            {
                var id = Find(b, "FlyerID", "MemberID", "flyerId");
                return id != null && Store.Members.ContainsKey(id) ? Op("SUCCESS", new { ImageUrl = $"{r.Scheme}://{r.Host}/images/card-{id}.png", ImageFileLocation = "card-" + id + ".png", iOSWallet = false }) : Op("ERROR", null, "Member not found.");
            });
            Post(app, LP + "/V1.0/api/Membership/Card", (b, r) =>
            {
                // MembershipRequest: the number is the pass's field MemberId { value }; the app reads url once Completed.
                var id = Find(((JContainer)b).Descendants().OfType<JProperty>().FirstOrDefault(p => string.Equals(p.Name, "MemberId", StringComparison.OrdinalIgnoreCase))?.Value, "value");
                return id != null && Store.Members.ContainsKey(id) ? Op("Completed", new { url = $"{r.Scheme}://{r.Host}/images/pass-{id}.png" }) : Op("ERROR", null, "Member not found.");
            });
            Post(app, "/api/RetroactiveMileageClaimAPI/ETRegisterClaim", (b, r) => Json(new[] { Claim(b) }));
            Post(app, "/api/RetroactiveMileageClaimAPI/PartnerRegisterClaim", (b, r) => Json(new[] { Claim(b) }));
            Post(app, LP + "/V1.0/api/RequestAward/SendRequest", (b, r) =>
            {
                // SelroRiaAwardRequest: FFPNumber, FlightDetial[], AirportOfficeName; the request is kept for the office to read.
                var id = Find(b, "FFPNumber", "FlyerID", "MemberID", "MembershipNumber", "flyerId");
                if (string.IsNullOrEmpty(id) || !Store.Members.ContainsKey(id)) return Op("ERROR", null, "Membership number is required.");
                var flights = Get(b, "FlightDetial") as JArray;
                if (flights == null || flights.Count == 0) return Op("ERROR", null, "At least one flight is required.");
                AwardRequests.Enqueue(b);
                var route = string.Join(", ", flights.Select(f => Str(f, "DepartureAirportCode") + "-" + Str(f, "ArrivalAirportCode")));
                return Op("SUCCESS", null, $"Your award request for {route} has been sent to {Str(b, "AirportOfficeName") ?? "the office"}.");
            });
            Post(app, LP + "/api/EarnMiles/EarnMilesCalculator", (b, r) =>
            {
                var o = Str(b, "Origin"); var d = Str(b, "Destination");
                if (Store.Airport(o) == null || Store.Airport(d) == null) return Op("ERROR", new { earnMilesResponse = new object[0] }, "Unknown route.");
                var basic = Store.RouteMinutes(o, d) * 8 * (string.Equals(Str(b, "IsRoundTrip"), "true", StringComparison.OrdinalIgnoreCase) ? 2 : 1);
                // The tier's bonus is on the award miles (Points, as the app shows them); the status miles (Miles) are the route's.
                var bonus = 1 + TierBonus(Str(b, "TierLevel"));
                return Op("SUCCESS", new { earnMilesResponse = new[] { ("Economy", new[] { "Y", "B", "M" }, 1.0), ("Business", new[] { "C", "J" }, 1.5) }
                    .Select(g => new { Group = g.Item1, BookingClass = g.Item2, Miles = (int)(basic * g.Item3), Points = (int)(basic * g.Item3 * bonus), FlightSegment = o + "-" + d, RuleCode = "EARN" }).ToList() });
            });
            Post(app, LP + "/api/SpendMiles/SpendMilesCalculator", (b, r) =>
            {
                var o = Str(b, "Origin"); var d = Str(b, "Destination");
                if (Store.Airport(o) == null || Store.Airport(d) == null) return Op("ERROR", new { spendMilesResponse = new object[0] }, "Unknown route.");
                var basic = (int)Math.Round(Store.RouteMinutes(o, d) * 40 / 1000.0) * 1000 * (string.Equals(Str(b, "IsRoundTrip"), "true", StringComparison.OrdinalIgnoreCase) ? 2 : 1);
                // A tier takes a fifth of its earning bonus off an award, in steps of 500 miles.
                var off = 1 - TierBonus(Str(b, "TierLevel")) / 5;
                int Cost(int cabin) => (int)Math.Round(basic * cabin * off / 500) * 500;
                return Op("SUCCESS", new { spendMilesResponse = new[] { ("Economy", 1), ("Business", 2) }.Select(g => new { ErrorCode = "OK", Group = g.Item1, Miles = Cost(g.Item2), Points = Cost(g.Item2).ToString(), FlightSegment = o + "-" + d, RuleCode = "SPEND" }).ToList() });
            });
            Post(app, LP + "/api/LCREligibility/IsEligible", (b, r) =>
            {
                // Buying is open to every member; gifting and transferring need miles to give (at most what the member holds).
                Store.Members.TryGetValue(Find(b, "FlyerID") ?? "", out var m);
                var site = $"{r.Scheme}://{r.Host}/pages/";
                object Option(string kind, bool eligible, double max) => new { IsEligible = eligible, MaximumAmount = max, URL = site + kind + "-miles?member=" + m?.Number, Name = kind, Description = kind + " miles" };
                return Op("SUCCESS", new { IsEligible = m != null, BuyMile = Option("buy", m != null, 50000), GiftMile = Option("gift", m?.Miles > 0, m?.Miles ?? 0), TransferMile = Option("transfer", m?.Miles > 0, m?.Miles ?? 0) });
            });
            // A country with states (the master data's) answers them, its cities come by state; a country without answers its airports' cities.
            Get(app, "/api/MetaDataAPI/State", r =>
            {
                var states = StartArea.States().Where(x => string.Equals(x.Country, Q(r, "countryCode"), StringComparison.OrdinalIgnoreCase)).Select(x => new { StateCode = x.Code, StateName = x.Name }).ToList();
                return Json(new { ProcessStatus = "Success", stateBO = states, cityBO = states.Count > 0 ? new List<object>() : CityList(Q(r, "countryCode")) });
            });
            Get(app, "/api/MetaDataAPI/City", r => Json(new { ProcessStatus = "Success", cityBO = CityList(Q(r, "countryCode"), Q(r, "stateCode")) }));
            Get(app, "/api/MetaDataAPI/EnrollmentCombos", r => Json(new JObject { ["TitleList"] = new JArray(Store.Titles.Select(t => new JObject { ["ComboId"] = t.Id, ["ComboName"] = t.Name, ["ComboLabel"] = t.Name, ["Combovalue"] = t.Code })) }));
            Get(app, "/otherflight-starapi/V1.0/api/FrequentFlyerprogram/getmemberships", r => Op("SUCCESS", new { starAllianceTierLevels = new[] { new { TierLevel = "Gold" }, new { TierLevel = "Silver" } } }));
            Post(app, "/otherflight-starapi/V1.0/api/LoungeFinder/LoungeSearch", (b, r) => Lounges(name => Find(b, name)));
            Get(app, "/starallianceloungefinderapi-etloungeapi/lounge/Search", r => Lounges(name => Q(r, name)));
        }

        /// <summary>A claim registers a ticket of the store's bookings that the member flew (its flights departed, the passenger the member by number or last name).</summary>
        static object Claim(JToken b)
        {
            var id = Find(b, "FlyerID", "MemberID", "flyerId", "MembershipNumber");
            if (id == null || !Store.Members.TryGetValue(id, out var m)) return new { Status = "Rejected", Message = "Member not found." };
            var ticket = Find(b, "TicketNumber")?.Trim();
            var flown = Store.Bookings.Values.Any(x => x.Ticketed && !x.Cancelled && x.Segments.Count > 0 && x.Flown
                && x.Passengers.Any(p => p.TicketNumber == ticket && (string.Equals(p.FrequentFlyer, m.Number, StringComparison.OrdinalIgnoreCase) || string.Equals(p.LastName, m.LastName, StringComparison.OrdinalIgnoreCase))));
            return flown ? new { Status = "Registered", Message = "Your claim has been registered.", ClaimNumber = Store.NewCode(8, "0123456789") }
                : (object)new { Status = "Rejected", Message = $"No flown ticket {ticket} found for {m.FirstName} {m.LastName}." };
        }

        static List<object> CityList(string country, string state = null) => new List<object>(Store.Airports.Where(a => string.Equals(a.Country, country, StringComparison.OrdinalIgnoreCase)
            && (string.IsNullOrEmpty(state) || StartArea.States().Any(x => x.Code == state && x.Country == a.Country && x.City == a.City))).Select(a => new { CityCode = a.City, CityName = a.City }).Distinct());

        /// <summary>The lounges at each airport: airport, airline, name, type, and whether it is a lounge the airline contracts (open to its own passengers only).</summary>
        static readonly (string Airport, string Airline, string Name, string Type, bool Contract)[] LoungeList =
        {
            ("ADD", "ET", "Cloud Nine Lounge", "Business", false), ("ADD", "ET", "Addis Gold Lounge", "Gold", false), ("BJR", "ET", "Bahir Dar Lounge", "Business", false),
            ("NBO", "ET", "Nairobi Contract Lounge", "Business", true), ("JNB", "ET", "Johannesburg Contract Lounge", "Business", true), ("DXB", "ET", "Dubai Contract Lounge", "Business", true),
            ("LHR", "ET", "London Contract Lounge", "Business", true), ("FRA", "LH", "Frankfurt Business Lounge", "Business", false), ("FRA", "LH", "Frankfurt Senator Lounge", "Gold", false),
            ("IAD", "UA", "Dulles Business Lounge", "Business", false),
        };

        /// <summary>
        /// The lounges at the departure airport (LoungeSearchReqModel's fields by name) that admit the
        /// traveller: a business lounge business and first class and Star Gold members, a gold
        /// lounge first class and Star Gold members; a contract lounge only its airline's flights.
        /// With neither cabin nor tier every lounge there is listed.
        /// </summary>
        static Microsoft.AspNetCore.Http.IResult Lounges(Func<string, string> field)
        {
            var airport = field("DEPARTUREAIRPORTCODE");
            var a = Store.Airport(airport);
            // The shape of the app's LoungeSearchResModel; the app reads status "Ok".
            if (a == null) return Op("ERROR", new { AirportCode = airport, LoungeDetails = new object[0] }, "No lounges found.");
            var cabin = field("CLASSOFSERVICE"); var gold = string.Equals(field("STARTIERLEVEL"), "G", StringComparison.OrdinalIgnoreCase); var airline = field("OPERATINGAIRLINECODE");
            bool Admits(string type) => cabin == null && field("STARTIERLEVEL") == null || gold || cabin == "First" || cabin == "Business" && type == "Business";
            var found = LoungeList.Where(l => l.Airport == a.Code && Admits(l.Type) && (!l.Contract || airline == null || airline == l.Airline)).Select((l, i) => new { MemberAirlineCode = l.Airline, LoungeName = l.Name,
                LoungeType = l.Type, Terminal = (i + 1).ToString(), Floor = "2", Gate = "A" + (i + 1), OpeningTimes = "24 hours", WalkingDirection = "After security, level 2", Destination = "All", ContractFlag = l.Contract ? "Y" : "N", LoungeFacilities = new object[0] }).ToList();
            if (found.Count == 0) return Op("ERROR", new { AirportCode = a.Code, LoungeDetails = found }, "No lounge at " + a.Name + " admits this class and tier.");
            return Op("Ok", new { AirportCode = a.Code, LoungeDetails = found });
        }

        /// <summary>The earning bonus of a tier (the calculators' TierLevel): Silver a quarter, Gold a half, Platinum three quarters.</summary>
        static double TierBonus(string tier) => tier?.ToUpperInvariant() switch { "SLVR" => 0.25, "GOLD" => 0.5, "PL" => 0.75, _ => 0 };
    }
}
