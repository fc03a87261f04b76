/*
 * Shapes the JSON body of a passenger request for Newtonsoft.Json. A PassengerRequest holds a list
 * of Passenger entries plus loyalty, contact and cookie data, and each Passenger nests details,
 * info, preferences, document and visa sections. Constructors create the lists up front so callers
 * can Add to them without null checks. Nested single objects such as passengerDetails, address or
 * specialPreferences start null and must be assigned. The lowercase property names become the JSON
 * keys as they stand, so renaming one changes the payload.
 */
using System.Collections.Generic;
using DallaVex.Shared;
using Newtonsoft.Json;

namespace DallaVex.Booking {
    public class PassengerRequest {
        public PassengerRequest() {
            passengers = new List<Passenger> ();
        }

        public List<Passenger> passengers { get; set; }
        public BusinessLoyalty businessLoyalty { get; set; }
        public Contact contact { get; set; }
        public CookieSabreDataRequest CookieSabreDataRequest { get; set; }
    }

    public class Passenger {

        [JsonProperty ("@id")]
        public string id { get; set; }

        [JsonProperty ("@ref")]
        public string @ref { get; set; }

        /// <summary>
        /// A plain int, so an entry whose index is never set carries 0.
        /// </summary>
        public int passengerIndex { get; set; }

        public PassengerDetails passengerDetails { get; set; }

        public PassengerInfoRequest passengerInfo { get; set; }

        public Preferences preferences { get; set; }

        public DocumentInfo documentInfo { get; set; }

        public VisaInfo visaInfo { get; set; }

    }
    public class PassengerInfoRequest {
        /// <summary>
        /// Dates are plain strings here. No format is checked or converted in this code.
        /// </summary>
        public string dateOfBirth { get; set; }

        public string gender { get; set; }

        public string redressNumber { get; set; }

        public string knownTravelerNumber { get; set; }

        public string type { get; set; }

        public List<string> emails { get; set; }
        public List<Phone> phones { get; set; }
        public Address address { get; set; }

        public PassengerInfoRequest() {
            emails = new List<string> ();
            phones = new List<Phone> ();
        }
    }

    public class SpecialPreferences {
        /// <summary>
        /// Possible Values: REGUKSML (Standard Meal), KFML (Kids Meal), VGML (Vegan Meal), MOML (Muslim Meal), BBML (Baby Food Meal), DBML (Diabetic Meal), GFML (Gluten-Free Meal), AVML (Western Vegetarian Meal), BLML (Asian Vegetarian Meal), NLML (No Lactose Meal), RELML / ALML (Allergy Meal)
        /// </summary>
        public string mealPreference { get; set; }

        /// <summary>
        /// Possible Values: Aisle, Window, Pref for Clear Bulkhead, Pref for Bulkhead, Pref for Front of Aircraft, Pref for Exit Row, Pref for Extra Space
        /// </summary>
        public string seatPreference { get; set; }

        /// <summary>
        /// Created empty by the constructor, unlike mealPreference and seatPreference, which stay
        /// null until set.
        /// </summary>
        public List<string> specialRequests { get; set; }

        public SpecialPreferences() {
            specialRequests = new List<string> ();
        }
    }

    public class FrequentFlyer {
        public string airline { get; set; }
        /// <summary>
        /// Typed as object, so whatever value is assigned is written according to its runtime type.
        /// The same holds for tierLevel, tierNumber and the BusinessLoyalty fields.
        /// </summary>
        public object marketingCarrier { get; set; }
        public string number { get; set; }
        public object tierLevel { get; set; }
        public object tierNumber { get; set; }
    }

    public class Preferences {
        public SpecialPreferences specialPreferences { get; set; }
        public List<FrequentFlyer> frequentFlyer { get; set; }

        /// <summary>
        /// Only the frequent-flyer list is created. specialPreferences stays null until a caller
        /// assigns one.
        /// </summary>
        public Preferences() {
            frequentFlyer = new List<FrequentFlyer> ();
        }

    }

    /// <summary>
    /// Each field, including every date, is a free-form string. It passes through exactly as
    /// assigned.
    /// </summary>
    public class DocumentInfo {
        public string issuingCountry { get; set; }
        public string countryOfBirth { get; set; }
        public string issueDate { get; set; }
        public string documentNumber { get; set; }
        public string documentType { get; set; }
        public string nationality { get; set; }
        public string expirationDate { get; set; }
        public string dateOfBirth { get; set; }
    }

    public class VisaInfo {
        public string issuingCountry { get; set; }
        public string countryOfBirth { get; set; }
        public string issueDate { get; set; }
        public string documentNumber { get; set; }
        public string issuePlace { get; set; }

    }

    public class BusinessLoyalty {
        public object memberId { get; set; }
        public object programId { get; set; }
        public object airline { get; set; }

    }

    public class Contact {
        public List<string> emails { get; set; }
        public List<Phone> phones { get; set; }
        public List<Address> addresses { get; set; }

        /// <summary>
        /// All three lists start empty, so an untouched Contact still holds three empty lists
        /// rather than nulls.
        /// </summary>
        public Contact() {
            emails = new List<string> ();
            phones = new List<Phone> ();
            addresses = new List<Address> ();
        }
    }
}
