/*
 * Turns a Timatic visa and health response into a list of expandable sections for the view. The
 * header fields come from the first country info only, while the sections are collected from every
 * country info in order. Each section's text flattens its own paragraph, then each subsection's
 * name and paragraphs, with nested child paragraphs walked recursively by AppendParagraph. Tapping
 * a section only flips its expanded flag.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.ViewModels
{
    /// <summary>
    /// Health and visa result of one Timatic request: one expandable section a section of the
    /// response (visa, health, ...), its text gathered from the section's paragraphs.
    /// </summary>
    public class TimaticDetailsViewModel : BaseViewModel
    {
        private string countryName;
        private string sufficientDocumentation;
        /// <summary>
        /// Starts empty so bindings never see a null list before PrepareViewModel runs.
        /// </summary>
        private ObservableCollection<TimaticVisaAndHealthCheckView> timaticSections = new ObservableCollection<TimaticVisaAndHealthCheckView>();

        public string CountryName { get => countryName; set { countryName = value; SetPropertyChanged(nameof(CountryName)); } }
        public string SufficientDocumentation { get => sufficientDocumentation; set { sufficientDocumentation = value; SetPropertyChanged(nameof(SufficientDocumentation)); } }
        public ObservableCollection<TimaticVisaAndHealthCheckView> TimaticSections { get => timaticSections; set { timaticSections = value; SetPropertyChanged(nameof(TimaticSections)); } }
        public ICommand SectionTappedCommand { get; private set; }

        public TimaticDetailsViewModel()
        {
            SectionTappedCommand = new Command<TimaticVisaAndHealthCheckView>((section) =>
            {
                // A null parameter is ignored; otherwise each tap toggles the section between
                // expanded and collapsed.
                if (section != null)
                    section.IsInformtionExpand = !section.IsInformtionExpand;
            });
        }

        public void PrepareViewModel(TimaticVisaAndHealthResponse visaAndHealthResponse)
        {
            try
            {
                // Sections are built in a local collection and assigned once at the end. If an
                // exception is thrown partway, TimaticSections keeps its previous contents,
                // although CountryName and SufficientDocumentation may already have changed.
                var sections = new ObservableCollection<TimaticVisaAndHealthCheckView>();
                // A null response or an empty DocumentCountryInfos leaves both header fields null.
                var countryInfo = visaAndHealthResponse?.DocumentCountryInfos?.FirstOrDefault();
                CountryName = countryInfo?.CountryName;
                SufficientDocumentation = countryInfo?.SufficientDocumentation;
                // Ids run across all countries, so they stay unique in the list. For example, two
                // countries with 3 and 2 sections get ids 0 to 4.
                int id = 0;
                foreach (var info in visaAndHealthResponse?.DocumentCountryInfos ?? Enumerable.Empty<TimaticVisaAndHealthDocumentCountryInfo>())
                {
                    foreach (var section in info?.SectionInformations ?? Enumerable.Empty<TimaticVisaAndHealthSectionInformation>())
                    {
                        var text = new StringBuilder();
                        // Order of the text: the section's own paragraph, then for each subsection
                        // its name on its own line followed by its paragraphs.
                        AppendParagraph(text, section?.DocumentParagraph);
                        foreach (var subsection in section?.SubsectionInformations ?? Enumerable.Empty<SubsectionInformation>())
                        {
                            if (!string.IsNullOrEmpty(subsection?.SubsectionName))
                                text.AppendLine(subsection.SubsectionName);
                            foreach (var paragraph in subsection?.DocumentParagraphs ?? Enumerable.Empty<TimaticVisaAndHealthDocumentParagraph>())
                                AppendParagraph(text, paragraph);
                        }
                        sections.Add(new TimaticVisaAndHealthCheckView
                        {
                            Id = id++,
                            Title = section?.SectionName,
                            Discription = text.ToString().Trim(),
                            IsDeviceiOS = Device.RuntimePlatform == Device.iOS
                        });
                    }
                }
                TimaticSections = sections;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
        }

        /// <summary>
        /// Depth first: a paragraph's own lines come before those of its children, and null or
        /// empty lines are skipped. A null paragraph adds nothing.
        /// </summary>
        private static void AppendParagraph(StringBuilder text, TimaticVisaAndHealthDocumentParagraph paragraph)
        {
            if (paragraph == null)
                return;
            foreach (var line in paragraph.ParagraphText ?? Enumerable.Empty<DocumentParagraphText>())
            {
                if (!string.IsNullOrEmpty(line?.Text))
                    text.AppendLine(line.Text);
            }
            foreach (var child in paragraph.DocumentChildParagraphs ?? Enumerable.Empty<TimaticVisaAndHealthDocumentParagraph>())
                AppendParagraph(text, child);
        }
    }
}
