/*
 * Holds a list of configuration entries, each an id with key and value strings, plus status and
 * message strings from the API.
 */
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public class VoiceConfigResponse
    {
        public List<Config> configs { get; set; }

        public string statusAPI { get; set; }

        public string messageAPI { get; set; }
    }

    public class Config
    {
        public int id { get; set; }

        public string keys { get; set; }

        public string value { get; set; }
    }
}
