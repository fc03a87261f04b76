/*
 * Enrollment response that carries a list of titles as combo entries. The constructor creates an
 * empty list, so the list is not null after construction.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace DallaVex.Shared
{
    public class UserEnrollmentGetBO : OperationResultStatus
    {
        public List<TitleList> TitleList { get; set; }

        public UserEnrollmentGetBO() => TitleList = new List<TitleList>();
    }

    public class TitleList

    {
        [JsonProperty("ComboId")]
        public int ComboId { get; set; }
        [JsonProperty("ComboName")]
        public string ComboName { get; set; }
        /// <summary>
        /// Has no JsonProperty, so Json.NET matches it by its own name, ignoring case.
        /// </summary>
        public string ComboLabel { get; set; }
        [JsonProperty("Combovalue")]
        public string Combovalue { get; set; }
    }
}
