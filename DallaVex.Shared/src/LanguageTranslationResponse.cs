/*
 * Carries translations grouped by Key, and each key holds a list of value-and-language pairs. Both
 * constructors start their lists empty, so callers can add entries without null checks.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class LanguageTranslationResponse : OperationResult
    {
        public List<LanguageTranslationRes> LanguageTranslationResponses { get; set; }
        public LanguageTranslationResponse()
        {
            LanguageTranslationResponses = new List<LanguageTranslationRes>();
            
        }
    }
    /// <summary>
    /// Nothing here stops a key from holding two entries with the same Language.
    /// </summary>
    public class LanguageTranslationRes
    {
        public string Key { get; set; }
        public List<KeyLanguageValue> KeyLanguageValues { get; set; }
        public LanguageTranslationRes()
        {
            KeyLanguageValues = new List<KeyLanguageValue>();
        }
    }
    public class KeyLanguageValue
    {
        public string Value { get; set; }
        public string Language { get; set; }
    }
}
