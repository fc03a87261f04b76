/*
 * Defines the request body for adding ancillaries. It carries a CookieSabreDataRequest, a
 * storefront number and a Flow, plus a list of operations. Each AncillaryOperation names an
 * ancillary code, the travel part it applies to and the passengers taking it, with the passengers
 * referred to by index along with their quantities.
 */
using System;
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Add Ancillary Request Payload
    /// </summary>
    public class AddAncillaryRequest
    {
        public CookieSabreDataRequest CookieSabreDataRequest { get; set; }
        public int Storefront { get; set; }
        public Flow Flow { get; set; }
        /// <summary>
        /// Property names here are lower-case as written, so a serializer that uses member names
        /// unchanged emits them in that case.
        /// </summary>
        public List<AncillaryOperation> ancillaryOperations { get; set; }
    }

    /// <summary>
    /// Ancillary Operation
    /// </summary>
    public class AncillaryOperation
    {
        public string ancillaryCode { get; set; }
        public SelectedTravelPart selectedTravelPart { get; set; }
        public List<SelectedPassenger> selectedPassengers { get; set; }

    }

    /// <summary>
    /// Selected Travel Part
    /// </summary>
    public class SelectedTravelPart
    {
        public string id { get; set; }
        public string origin { get; set; }
        public string destination { get; set; }
        /// <summary>
        /// DateTime is not nullable, so a departure that is never set holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        public DateTime departure { get; set; }
        public string type { get; set; }

    }


    /// <summary>
    /// Selected Passenger
    /// </summary>
    public class SelectedPassenger
    {
        public int index { get; set; }
        public int quantity { get; set; }
        public int originallySelectedQuantity { get; set; }
        public int currentlySelectedQuantity { get; set; }

    }
}
