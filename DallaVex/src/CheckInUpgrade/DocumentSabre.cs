/*
 * Describes one travel document for a passenger update: DocumentSabre wraps a Document2 with how
 * the data was entered and two holder fields, and Document2 carries the identity and validity
 * fields. Both constructors create their nested object, so document.personName can be filled
 * straight away on a new DocumentSabre. Dates such as dateOfBirth and expiryDate are plain
 * strings, not DateTime values, so they must be parsed before any comparison.
 */
namespace DallaVex.CheckInUpgrade
{
    public class DocumentSabre
    {
        public DocumentSabre()
        {
            document = new Document2();
        }

        public Document2 document { get; set; }
        public string inputMethod { get; set; }
        public bool multinameHolder { get; set; }
        public string holderType { get; set; }
    }
     public class Document2
    {
        public Document2()
        {
            personName = new DocumentUpdatePersonName();
        }

        public string id { get; set; }
        public string type { get; set; }
        public string number { get; set; }
        public DocumentUpdatePersonName personName { get; set; }
        public string nationality { get; set; }
        public string countryOfBirth { get; set; }
        public string placeOfBirth { get; set; }
        public string dateOfBirth { get; set; }
        public string issuingCountry { get; set; }
        public string applicableCountry { get; set; }
        public string issuingPlace { get; set; }
        public string expiryDate { get; set; }
        public string gender { get; set; }
        public string issueDate { get; set; }
    }
}
