/*
 * Shapes the result of verifying travel-document requirements: an overall status, then per-country
 * requirements, each split into named sections of typed detail entries. Each constructor creates
 * its list, so an empty result has an empty country list rather than null.
 */
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade
{
    public class TimaticVerificationResults
    {
        public TimaticVerificationResults()
        {
            TimaticCountryRequirements = new List<TimaticCountryRequirement>();
        }

        public string Status { get; set; }
        public List<TimaticCountryRequirement> TimaticCountryRequirements { get; set; }
    }

    public class TimaticCountryRequirement
    {
        public TimaticCountryRequirement()
        {
            TimaticVerificationSection = new List<TimaticVerificationSection>();
        }

        /// <summary>
        /// Each country carries its own Status alongside the overall one; nothing here combines
        /// them.
        /// </summary>
        public string Status { get; set; }
        public string CountryName { get; set; }
        public string Country { get; set; }
        public List<TimaticVerificationSection> TimaticVerificationSection { get; set; }
    }

    public class TimaticVerificationSection
    {
        public TimaticVerificationSection()
        {
            TimaticDetail = new List<TimaticDetail>();
        }

        public string Name { get; set; }
        public List<TimaticDetail> TimaticDetail { get; set; }
    }

    public class TimaticDetail
    {
        /// <summary>
        /// Value, Type and Subtype are free strings with no validation.
        /// </summary>
        public string Value { get; set; }
        public string Type { get; set; }
        public string Subtype { get; set; }
    }
}
