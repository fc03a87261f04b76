/*
 * Holds the travel document reply as a tree that Newtonsoft.Json fills: country infos, then
 * sections, then a paragraph and subsections, then paragraphs with text runs and nested child
 * paragraphs. JsonProperty attributes map the singular JSON names onto the plural list properties.
 * Every constructor pre-creates its lists, and the section constructor also its paragraph, so a
 * reply that omits them yields empty values rather than nulls. The last class is a separate flat
 * record for showing one section.
 */
using System.Collections.Generic;
using DallaVex.Shared;
using Newtonsoft.Json;

namespace DallaVex
{
    public class TimaticVisaAndHealthResponse : OperationResult
    {
        public List<TimaticVisaAndHealthDocumentCountryInfo> DocumentCountryInfos { get; set; }
        public TimaticVisaAndHealthResponse()
        {
            DocumentCountryInfos = new List<TimaticVisaAndHealthDocumentCountryInfo>();

        }
    }
    public class TimaticVisaAndHealthDocumentCountryInfo
    {

        public string CountryCode { get; set; } //Destination Country
        public string CountryName { get; set; } //Destination Country
        public string AirportCode { get; set; }
        public string DestinationCode { get; set; }
        public string SufficientDocumentation { get; set; }
        [JsonProperty("SectionInformation")]
        public List<TimaticVisaAndHealthSectionInformation> SectionInformations { get; set; }

        public TimaticVisaAndHealthDocumentCountryInfo()
        {
            SectionInformations = new List<TimaticVisaAndHealthSectionInformation>();
        }
    }
    public class TimaticVisaAndHealthSectionInformation
    {
        public string SectionName { get; set; }//VISA, HEALTH, MEDICAL EVACUATION, INSURANCE
        public TimaticVisaAndHealthDocumentParagraph DocumentParagraph { get; set; }//visa and Insurance inform
        [JsonProperty("SubsectionInformation")]
        public List<SubsectionInformation> SubsectionInformations { get; set; }//health and Medical Evacuation inform

        public TimaticVisaAndHealthSectionInformation()
        {
            SubsectionInformations = new List<SubsectionInformation>();
            // Created up front as well, so a section that carries only subsections still has an
            // empty paragraph rather than null.
            DocumentParagraph = new TimaticVisaAndHealthDocumentParagraph();
        }
    }
    
    public class SubsectionInformation
    {
        public string SubsectionName { get; set; }
        [JsonProperty("DocumentParagraph")]
        public List<TimaticVisaAndHealthDocumentParagraph> DocumentParagraphs { get; set; }

        public SubsectionInformation()
        {
            DocumentParagraphs = new List<TimaticVisaAndHealthDocumentParagraph>();
        }

    }
    public class TimaticVisaAndHealthDocumentParagraph
    {
        public string ParagraphType { get; set; }
        public List<DocumentParagraphText> ParagraphText { get; set; }
        [JsonProperty("DocumentChildParagraph")]
        public List<TimaticVisaAndHealthDocumentParagraph> DocumentChildParagraphs { get; set; }

        public TimaticVisaAndHealthDocumentParagraph()
        {
            DocumentChildParagraphs = new List<TimaticVisaAndHealthDocumentParagraph>();
            ParagraphText = new List<DocumentParagraphText>();
        }
    }
    
    public class DocumentParagraphText
    {
        /// <summary>
        /// Reads the JSON key "#text"; br maps a sibling key of that name.
        /// </summary>
        [JsonProperty("#text")]
        public string Text { get; set; }
        public string br { get; set; }
    }

    /// <summary>
    /// Flat display record for one section, with flags for whether the description is HTML and
    /// whether the device is iOS.
    /// </summary>
    public class TimaticVisaAndHealthCheckSection
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Discription { get; set; }
        public bool IsHtmlContent { get; set; }
        public bool IsDeviceiOS { get; set; }
    }
}
