/*
 * Holds one airport as a bindable view model, with optional train-station data, arrival and
 * departure rules, top destinations and display colors. Name, short name, code, country code and
 * the two colors keep backing fields and pass their own name to SetPropertyChanged on every set.
 * All other properties are plain auto-properties that raise no notification. The parameterless
 * constructor builds an AirportService over an ApiService aimed at Keys.MicroServiceUrl. The
 * copying constructor clones another Airport and applies new colors.
 */
using System;
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class Airport : BaseViewModel
    {
        /// <summary>
        /// Set only by the parameterless constructor. The copying constructor does not chain to it,
        /// so copies leave this null.
        /// </summary>
        private IAirportService airportService;

        public Airport()
        {
            IApiService apiService = new ApiService(Keys.MicroServiceUrl);
            airportService = new AirportService(apiService);
        }

        private string airportName;
        private string airportShortName;
        private string airportCode;
        private string countryCode;
        private string textColor;
        private string favoriteColor;
        public int AirportId { get; set; }
        /// <summary>
        /// The setter has no equality check, so every assignment raises a notification, even when
        /// the value is unchanged.
        /// </summary>
        public string AirportName
        {
            get { return airportName; }
            set
            {
                airportName = value;
                SetPropertyChanged(nameof(AirportName));
            }
        }
        /// <summary>
        /// The city the airport serves.
        /// </summary>
        public string AirportCity { get; set; }
        public string AirportShortName
        {
            get { return airportShortName; }
            set
            {
                airportShortName = value;
                SetPropertyChanged(nameof(AirportShortName));
            }
        }
        public string AirportCode
        {
            get { return airportCode; }
            set
            {
                airportCode = value;
                SetPropertyChanged(nameof(AirportCode));
            }
        }
        public string CountryCode
        {
            get { return countryCode; }
            set
            {
                countryCode = value;
                SetPropertyChanged(nameof(CountryCode));
            }
        }
        public bool HasInformative { get; set; }
        public bool IsDomestic { get; set; }
        public bool IsBirthDateRequired { get; set; }
        public bool IsFavorite { get; set; }
        public bool IsRecent { get; set; }
        public DateTime RecentSelectedTime { get; set; }
        public string DisplayMessage { get; set; }
        public string AirportNameEN { get; set; }

        public bool HasTrain { get; set; }
        public string TrainStationsCode { get; set; }
        public string TrainStationsNameEN { get; set; }
        public string TrainStationsName { get; set; }
        public string TrainStationsShortName { get; set; }
        public string TrainStationsCountryCode { get; set; }
        
        public bool IsArrivalAirportOnly { get; set; }
        public bool IsDepartureAirportOnly { get; set; }
        public List<string> ArrivalAirportDisalowedCodes { get; set; }
        public List<string> DepartureAirportDisalowedCodes { get; set; }
        public bool HasArrivalCombinablityRule { get; set; }
        public bool HasDepartureCombinablityRule { get; set; }
        public List<string> TopDestinations { get; set; }

        public string FavoriteColor
        {
            get { return favoriteColor; }
            set
            {
                favoriteColor = value;
                SetPropertyChanged(nameof(FavoriteColor));
            }
        }
        public string TextColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
                SetPropertyChanged(nameof(TextColor));
            }
        }
        public string Label { get; set; }
        /// <summary>
        /// Copies the source field by field, then applies the given colors. With a null source
        /// nothing is set, not even the colors. AirportCity, DisplayMessage and Label are never
        /// copied and stay null.
        /// </summary>
        public Airport(Airport airportParam, string textColor, string favoriteColor)
        {
            if (airportParam != null)
            {
                TextColor = textColor;
                FavoriteColor = favoriteColor;
                AirportId = airportParam.AirportId;
                AirportName = airportParam.AirportName;
                AirportCode = airportParam.AirportCode;
                IsFavorite = airportParam.IsFavorite;
                IsDomestic = airportParam.IsDomestic;
                CountryCode = airportParam.CountryCode;
                HasInformative = airportParam.HasInformative;
                IsBirthDateRequired = airportParam.IsBirthDateRequired;
                HasTrain = airportParam.HasTrain;
                TrainStationsCode = airportParam.TrainStationsCode;
                TrainStationsName = airportParam.TrainStationsName;
                TrainStationsNameEN = airportParam.TrainStationsNameEN;
                TrainStationsShortName = airportParam.TrainStationsShortName;
                TrainStationsCountryCode = airportParam.TrainStationsCountryCode;
                AirportShortName = airportParam.AirportShortName;
                AirportNameEN = airportParam.AirportNameEN;
                // TopDestinations and both disallowed-code lists are assigned by reference, so a
                // change to one list shows in the source and in the copy.
                TopDestinations = airportParam.TopDestinations;
                IsArrivalAirportOnly = airportParam.IsArrivalAirportOnly;
                IsDepartureAirportOnly = airportParam.IsDepartureAirportOnly;
                ArrivalAirportDisalowedCodes = airportParam.ArrivalAirportDisalowedCodes;
                DepartureAirportDisalowedCodes = airportParam.DepartureAirportDisalowedCodes;
                HasArrivalCombinablityRule = airportParam.HasArrivalCombinablityRule;
                HasDepartureCombinablityRule = airportParam.HasDepartureCombinablityRule;
                IsRecent = airportParam.IsRecent;
                RecentSelectedTime = airportParam.RecentSelectedTime;
                // Overrides the HasInformative value copied above, so a copy always has it false,
                // whatever the source held.
                HasInformative = false;
            }
        }
    }
}
