/*
 * Holds a list of messages read from JSON, each with a title and subTitle paired with the flags
 * isTitleHtml and isSubTitleHtml, optional imageURI and docURI strings, and origin-destination
 * pairs whose through points sit in an array.
 */
using DallaVex.Shared;
using System.Collections.Generic;


namespace DallaVex.Booking.Models.Booking
{
    public class InformativeMessageResponse : OperationResult
    {
        public List<InformativeMessage> informativeMessageList { get; set; }
    }

    public class InformativeMessage
    {
        public string title { get; set; }
        public bool isTitleHtml { get; set; }
        public string subTitle { get; set; }
        public bool isSubTitleHtml { get; set; }
        public string imageURI { get; set; }
        public string docURI { get; set; }
        public List<OriginDestinationPair> originDestinationPairs { get; set; }

    }

    public class OriginDestinationPair
    {
        public string origin { get; set; }
        public string[] through { get; set; }
        public string destination { get; set; }

    }
}
