namespace DallaVex.Shared {
    internal partial class Resources_zh {
        
        internal static string UpdateBundle {
            get {
                return ResourceManager.GetString("UpdateBundle", resourceCulture);
            }
        }
        
        internal static string YouCanNavigateThroughTheDishes {
            get {
                return ResourceManager.GetString("YouCanNavigateThroughTheDishes", resourceCulture);
            }
        }
        
        internal static string YourFlightIsDomesticNotEligibleForHotelandEvisa {
            get {
                return ResourceManager.GetString("YourFlightIsDomesticNotEligibleForHotelandEvisa", resourceCulture);
            }
        }
        
        internal static string YourMealSelectionIsConfirmed {
            get {
                return ResourceManager.GetString("YourMealSelectionIsConfirmed", resourceCulture);
            }
        }
        
        internal static string YouCannotRemoveTheBundle {
            get {
                return ResourceManager.GetString("YouCannotRemoveTheBundle", resourceCulture);
            }
        }
        
        internal static string ExchangeFlightInformation {
            get {
                return ResourceManager.GetString("ExchangeFlightInformation", resourceCulture);
            }
        }
        
        internal static string WouldYouLikeToReceiveMoreInformationAboutSpecialOffersEthiopianAirlines {
            get {
                return ResourceManager.GetString("WouldYouLikeToReceiveMoreInformationAboutSpecialOffersEthiopianAirlines", resourceCulture);
            }
        }
    }
}
