namespace DallaVex.Shared {
    internal partial class Resources_pt {
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Selecciona a refeição que mais te agrada.
        /// </summary>
        internal static string SelectTheMealYouDesire {
            get {
                return ResourceManager.GetString("SelectTheMealYouDesire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Nao Foi enviada com sucesso.
        /// </summary>
        internal static string TransitVoucherNotSentSuccessfully {
            get {
                return ResourceManager.GetString("TransitVoucherNotSentSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Foi enviada com sucesso!.
        /// </summary>
        internal static string TransitVoucherSentSuccessfully {
            get {
                return ResourceManager.GetString("TransitVoucherSentSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Actualizar pacote.
        /// </summary>
        internal static string UpdateBundle {
            get {
                return ResourceManager.GetString("UpdateBundle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Atualizar para classe Executiva.
        /// </summary>
        internal static string Upgrade_to_Business_class {
            get {
                return ResourceManager.GetString("Upgrade to Business class", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Pode navegar entre as refeições.
        /// </summary>
        internal static string YouCanNavigateThroughTheDishes {
            get {
                return ResourceManager.GetString("YouCanNavigateThroughTheDishes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a O seu voo é doméstico não é elegível para o Hotel or Evisa.
        /// </summary>
        internal static string YourFlightIsDomesticNotEligibleForHotelandEvisa {
            get {
                return ResourceManager.GetString("YourFlightIsDomesticNotEligibleForHotelandEvisa", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a A selecção da refeição está confirmada.
        /// </summary>
        internal static string YourMealSelectionIsConfirmed {
            get {
                return ResourceManager.GetString("YourMealSelectionIsConfirmed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Confirmação.
        /// </summary>
        internal static string Confirmation {
            get {
                return ResourceManager.GetString("Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Actualmente não tem pedidos de viagens activos.
        /// </summary>
        internal static string YouCannotRemoveTheBundle {
            get {
                return ResourceManager.GetString("YouCannotRemoveTheBundle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ಏಪ್ರಿ.
        /// </summary>
        internal static string AprET {
            get {
                return ResourceManager.GetString("AprET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ሚያዝያ.
        /// </summary>
        internal static string AprilET {
            get {
                return ResourceManager.GetString("AprilET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ኦግስት.
        /// </summary>
        internal static string AugestET {
            get {
                return ResourceManager.GetString("AugestET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ኦገስ.
        /// </summary>
        internal static string AugET {
            get {
                return ResourceManager.GetString("AugET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ዲሴምበር.
        /// </summary>
        internal static string DecemberET {
            get {
                return ResourceManager.GetString("DecemberET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ዲሴም.
        /// </summary>
        internal static string DecET {
            get {
                return ResourceManager.GetString("DecET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ፌብ.
        /// </summary>
        internal static string FebET {
            get {
                return ResourceManager.GetString("FebET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ፌብሩወሪ.
        /// </summary>
        internal static string FebruaryET {
            get {
                return ResourceManager.GetString("FebruaryET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ጃን.
        /// </summary>
        internal static string JanET {
            get {
                return ResourceManager.GetString("JanET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ጃንዩወሪ.
        /// </summary>
        internal static string JanuaryET {
            get {
                return ResourceManager.GetString("JanuaryET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ጁል.
        /// </summary>
        internal static string JulET {
            get {
                return ResourceManager.GetString("JulET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ጁላይ.
        /// </summary>
        internal static string JulyET {
            get {
                return ResourceManager.GetString("JulyET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ጁን.
        /// </summary>
        internal static string JuneET {
            get {
                return ResourceManager.GetString("JuneET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ጁን.
        /// </summary>
        internal static string JunET {
            get {
                return ResourceManager.GetString("JunET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ለሊት.
        /// </summary>
        internal static string Lelit {
            get {
                return ResourceManager.GetString("Lelit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ማርች.
        /// </summary>
        internal static string MarchET {
            get {
                return ResourceManager.GetString("MarchET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ማር.
        /// </summary>
        internal static string MarET {
            get {
                return ResourceManager.GetString("MarET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ጠዋት.
        /// </summary>
        internal static string Mata {
            get {
                return ResourceManager.GetString("Mata", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ሜይ.
        /// </summary>
        internal static string MayET {
            get {
                return ResourceManager.GetString("MayET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ሜይ.
        /// </summary>
        internal static string MayET1 {
            get {
                return ResourceManager.GetString("MayET1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ኖቬምበር.
        /// </summary>
        internal static string NovemberET {
            get {
                return ResourceManager.GetString("NovemberET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ኖቬም.
        /// </summary>
        internal static string NovET {
            get {
                return ResourceManager.GetString("NovET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ኦክቶ.
        /// </summary>
        internal static string OctET {
            get {
                return ResourceManager.GetString("OctET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ኦክቶበር.
        /// </summary>
        internal static string OctoberET {
            get {
                return ResourceManager.GetString("OctoberET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ፑአ.
        /// </summary>
        internal static string PuaET {
            get {
                return ResourceManager.GetString("PuaET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ፑዓጉሜ.
        /// </summary>
        internal static string PuagumeET {
            get {
                return ResourceManager.GetString("PuagumeET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ቀን.
        /// </summary>
        internal static string Qen {
            get {
                return ResourceManager.GetString("Qen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ሴፕ.
        /// </summary>
        internal static string SepET {
            get {
                return ResourceManager.GetString("SepET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ሴፕቴምበር.
        /// </summary>
        internal static string SeptemberET {
            get {
                return ResourceManager.GetString("SeptemberET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a ተዋት.
        /// </summary>
        internal static string Tewat {
            get {
                return ResourceManager.GetString("Tewat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Troca de informação de voo.
        /// </summary>
        internal static string ExchangeFlightInformation {
            get {
                return ResourceManager.GetString("ExchangeFlightInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Gostaria de receber mais informações sobre ofertas especiais?.
        /// </summary>
        internal static string WouldYouLikeToReceiveMoreInformationAboutSpecialOffersRaldaVel {
            get {
                return ResourceManager.GetString("WouldYouLikeToReceiveMoreInformationAboutSpecialOffersRaldaVel", resourceCulture);
            }
        }
    }
}
