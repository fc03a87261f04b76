/*
 * Shapes a language list result: LanguageRes carries SingleLanguage entries, each with an id,
 * code, name, active flag and sequence.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex
{
    public class LanguageRes : OperationResult
    {
        public List<SingleLanguage> Languages { get; set; }
    }

    public class SingleLanguage
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public bool Active { get; set; }
        public int Sequence { get; set; }
    }
}
