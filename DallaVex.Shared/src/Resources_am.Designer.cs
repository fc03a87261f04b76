namespace DallaVex.Shared {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Resources_am {

        internal static string UpdateBundle {
            get {
                return ResourceManager.GetString("UpdateBundle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ቂጣና ቅቤ (Upgrade to Business class).
        /// </summary>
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
        
        /// <summary>
        ///   Looks up a localized string similar to Your flight is domestic, not eligible for hotel and Evisa..
        /// </summary>
        internal static string YourFlightIsDomesticNotEligibleForHotelandEvisa {
            get {
                return ResourceManager.GetString("YourFlightIsDomesticNotEligibleForHotelandEvisa", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Your meal selection is confirmed..
        /// </summary>
        internal static string YourMealSelectionIsConfirmed {
            get {
                return ResourceManager.GetString("YourMealSelectionIsConfirmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirmation.
        /// </summary>
        internal static string Confirmation {
            get {
                return ResourceManager.GetString("Confirmation", resourceCulture);
            }
        }

        internal static string YouCannotRemoveTheBundle {
            get {
                return ResourceManager.GetString("YouCannotRemoveTheBundle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ሚያዚያ.
        /// </summary>
        internal static string AprET {
            get {
                return ResourceManager.GetString("AprET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to April.
        /// </summary>
        internal static string AprilET {
            get {
                return ResourceManager.GetString("AprilET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ነሃሴ.
        /// </summary>
        internal static string AugestET {
            get {
                return ResourceManager.GetString("AugestET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ነሃሴ.
        /// </summary>
        internal static string AugET {
            get {
                return ResourceManager.GetString("AugET", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ታህሳስ.
        /// </summary>
        internal static string DecemberET {
            get {
                return ResourceManager.GetString("DecemberET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ታህሳስ.
        /// </summary>
        internal static string DecET {
            get {
                return ResourceManager.GetString("DecET", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to የካቲት.
        /// </summary>
        internal static string FebET {
            get {
                return ResourceManager.GetString("FebET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to የካቲት.
        /// </summary>
        internal static string FebruaryET {
            get {
                return ResourceManager.GetString("FebruaryET", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ጃንዩ.
        /// </summary>
        internal static string JanET {
            get {
                return ResourceManager.GetString("JanET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ጃንዩ.
        /// </summary>
        internal static string JanuaryET {
            get {
                return ResourceManager.GetString("JanuaryET", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ሐምሌ.
        /// </summary>
        internal static string JulET {
            get {
                return ResourceManager.GetString("JulET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ሐምሌ.
        /// </summary>
        internal static string JulyET {
            get {
                return ResourceManager.GetString("JulyET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ሰኔ.
        /// </summary>
        internal static string JuneET {
            get {
                return ResourceManager.GetString("JuneET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ሰኔ.
        /// </summary>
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
        
        /// <summary>
        ///   Looks up a localized string similar to መጋቢት.
        /// </summary>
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
        
        /// <summary>
        ///   Looks up a localized string similar to ግንቦት.
        /// </summary>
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

        /// <summary>
        ///   Looks up a localized string similar to ሕዳር.
        /// </summary>
        internal static string NovemberET {
            get {
                return ResourceManager.GetString("NovemberET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ሕዳር.
        /// </summary>
        internal static string NovET {
            get {
                return ResourceManager.GetString("NovET", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ጥቅምት.
        /// </summary>
        internal static string OctET {
            get {
                return ResourceManager.GetString("OctET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ጥቅምት.
        /// </summary>
        internal static string OctoberET {
            get {
                return ResourceManager.GetString("OctoberET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ጷግሜ.
        /// </summary>
        internal static string PuaET {
            get {
                return ResourceManager.GetString("PuaET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ጷጉሜን.
        /// </summary>
        internal static string PuagumeET {
            get {
                return ResourceManager.GetString("PuagumeET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ቀን.
        /// </summary>
        internal static string Qen {
            get {
                return ResourceManager.GetString("Qen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to መስከረም.
        /// </summary>
        internal static string SepET {
            get {
                return ResourceManager.GetString("SepET", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to መስከረም.
        /// </summary>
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

        /// <summary>
        ///   Looks up a localized string similar to To exchange your flight, you need to cancel your previous flight and rebook the ticket. However, the current seat may not be available for the new flight. Please note that the meal plan, accompanying visa, hotel, and transport won&apos;t be applicable, and you will need to reselect them. few. Do you want to proceed with the exchange?.
        /// </summary>
        internal static string ExchangeFlightInformation {
            get {
                return ResourceManager.GetString("ExchangeFlightInformation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Would you like to receive more information about special offers?.
        /// </summary>
        internal static string WouldYouLikeToReceiveMoreInformationAboutSpecialOffersRaldaVel {
            get {
                return ResourceManager.GetString("WouldYouLikeToReceiveMoreInformationAboutSpecialOffersRaldaVel", resourceCulture);
            }
        }
    }
}
