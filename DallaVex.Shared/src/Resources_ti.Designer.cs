namespace DallaVex.Shared {
    internal partial class Resources_ti {
        
        internal static string Upgrade_to_Business_class {
            get {
                return ResourceManager.GetString("Upgrade to Business class", resourceCulture);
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
        
        internal static string AprET {
            get {
                return ResourceManager.GetString("AprET", resourceCulture);
            }
        }
        
        internal static string AprilET {
            get {
                return ResourceManager.GetString("AprilET", resourceCulture);
            }
        }
        
        internal static string AugestET {
            get {
                return ResourceManager.GetString("AugestET", resourceCulture);
            }
        }
        
        internal static string AugET {
            get {
                return ResourceManager.GetString("AugET", resourceCulture);
            }
        }
        
        internal static string DecemberET {
            get {
                return ResourceManager.GetString("DecemberET", resourceCulture);
            }
        }
        
        internal static string DecET {
            get {
                return ResourceManager.GetString("DecET", resourceCulture);
            }
        }
        
        internal static string FebET {
            get {
                return ResourceManager.GetString("FebET", resourceCulture);
            }
        }
        
        internal static string FebruaryET {
            get {
                return ResourceManager.GetString("FebruaryET", resourceCulture);
            }
        }
        
        internal static string JanET {
            get {
                return ResourceManager.GetString("JanET", resourceCulture);
            }
        }
        
        internal static string JanuaryET {
            get {
                return ResourceManager.GetString("JanuaryET", resourceCulture);
            }
        }
        
        internal static string JulET {
            get {
                return ResourceManager.GetString("JulET", resourceCulture);
            }
        }
        
        internal static string JulyET {
            get {
                return ResourceManager.GetString("JulyET", resourceCulture);
            }
        }
        
        internal static string JuneET {
            get {
                return ResourceManager.GetString("JuneET", resourceCulture);
            }
        }
        
        internal static string JunET {
            get {
                return ResourceManager.GetString("JunET", resourceCulture);
            }
        }
        
        internal static string Lelit {
            get {
                return ResourceManager.GetString("Lelit", resourceCulture);
            }
        }
        
        internal static string MarchET {
            get {
                return ResourceManager.GetString("MarchET", resourceCulture);
            }
        }
        
        internal static string MarET {
            get {
                return ResourceManager.GetString("MarET", resourceCulture);
            }
        }
        
        internal static string Mata {
            get {
                return ResourceManager.GetString("Mata", resourceCulture);
            }
        }
        
        internal static string MayET {
            get {
                return ResourceManager.GetString("MayET", resourceCulture);
            }
        }
        
        internal static string MayET1 {
            get {
                return ResourceManager.GetString("MayET1", resourceCulture);
            }
        }
        
        internal static string NovemberET {
            get {
                return ResourceManager.GetString("NovemberET", resourceCulture);
            }
        }
        
        internal static string NovET {
            get {
                return ResourceManager.GetString("NovET", resourceCulture);
            }
        }
        
        internal static string OctET {
            get {
                return ResourceManager.GetString("OctET", resourceCulture);
            }
        }
        
        internal static string OctoberET {
            get {
                return ResourceManager.GetString("OctoberET", resourceCulture);
            }
        }
        
        internal static string PuaET {
            get {
                return ResourceManager.GetString("PuaET", resourceCulture);
            }
        }
        
        internal static string PuagumeET {
            get {
                return ResourceManager.GetString("PuagumeET", resourceCulture);
            }
        }
        
        internal static string Qen {
            get {
                return ResourceManager.GetString("Qen", resourceCulture);
            }
        }
        
        internal static string SepET {
            get {
                return ResourceManager.GetString("SepET", resourceCulture);
            }
        }
        
        internal static string SeptemberET {
            get {
                return ResourceManager.GetString("SeptemberET", resourceCulture);
            }
        }
        
        internal static string Tewat {
            get {
                return ResourceManager.GetString("Tewat", resourceCulture);
            }
        }
        
        internal static string ExchangeFlightInformation {
            get {
                return ResourceManager.GetString("ExchangeFlightInformation", resourceCulture);
            }
        }
        
        internal static string WouldYouLikeToReceiveMoreInformationAboutSpecialOffersRaldaVel {
            get {
                return ResourceManager.GetString("WouldYouLikeToReceiveMoreInformationAboutSpecialOffersRaldaVel", resourceCulture);
            }
        }
    }
}
