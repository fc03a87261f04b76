using System.Collections.Generic;

namespace DallaVex
{
    /// <summary>
    /// One language the server lists and this build ships, with the server's display order.
    /// </summary>
    public class SortedLanguage
    {
        public string LanguageCode { get; set; }
        public int Sequence { get; set; }
    }

    /// <summary>
    /// The language codes this release ships: those of the language picker in SettingsViewModel,
    /// plus the two codes the server may send for Arabic ("AR", "RA").
    /// </summary>
    public class AviableLanguageInRelease
    {
        public List<string> LanguageList { get; } = new List<string>()
        {
            "EN", "AM", "ZH", "FR", "IT", "PT", "ES", "TI", "OM", "AR-EG", "AR", "RA", "JA", "SO", "TH", "KO", "RU"
        };
    }
}
