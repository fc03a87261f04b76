/*
 * Groups ancillaries under one code, with a maximum grouped quantity and an icon rotation that is
 * fixed when the object is created.
 */
using System.Collections.Generic;
using DallaVex.Booking;
using DallaVex.Shared;

namespace DallaVex.Booking.Models.Ancillary
{
    public class AncillaryGroup
    {
        public string code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Logo { get; set; }
        public int maxGroupedQuantity { get; set; }
        public string TermsAndConditions { get; set; }
        public List<Ancillary> ancillaries { get; set; }
        /// <summary>
        /// Evaluated once per instance: 180 when Settings.Current.Language is the string "ara",
        /// otherwise 0. Later language changes do not update existing instances.
        /// </summary>
        public double IconRotation = Settings.Current.Language == nameof(Language.ara) ? 180 : 0;

        public bool isAddedFromFrontEnd { get; set; } = false;
    }
}
