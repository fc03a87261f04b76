/*
 * Describes the result of an add-ancillary call. AddAncillaryResponse extends OperationResult with
 * untyped messages and a list of AncillaryOperationResult entries. Each result reports the code,
 * the travel part, one passenger index, whether it succeeded and the quantity assigned. Its
 * BundleMessages carry a level and code, with Details that name a flight by origin, destination
 * and departure.
 */
using System;
using System.Collections.Generic;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Add Ancillary Response
    /// </summary>
    public class AddAncillaryResponse: OperationResult
    {
        /// <summary>
        /// Entries are typed object, so callers must cast or inspect each one before use.
        /// </summary>
        public List<object> messages { get; set; }

        public List<AncillaryOperationResult> ancillaryOperationResults { get; set; }
    }

    /// <summary>
    /// Ancillary Operation Result
    /// </summary>
    public class AncillaryOperationResult
    {
        public string ancillaryCode { get; set; }
        public SelectedTravelPartForResponse selectedTravelPart { get; set; }
        public List<BundleMessages> messages { get; set; }
        public int passengerIndex { get; set; }
        public bool successful { get; set; }
        public int assignedQuantity { get; set; }

        /// <summary>
        /// The constructor pre-creates selectedTravelPart so a new instance reads as an empty
        /// object rather than null until a value is assigned.
        /// </summary>
        public AncillaryOperationResult()
        {
            selectedTravelPart = new SelectedTravelPartForResponse();
        }
    }

    public class SelectedTravelPartForResponse
    {
        public string id { get; set; }
        public string origin { get; set; }
        public string destination { get; set; }
        public DateTime departure { get; set; }
        public string type { get; set; }

    }

    public class Details
    {
        /// <summary>
        /// Typed object rather than string, so any value shape can be stored here.
        /// </summary>
        public object type { get; set; }
        public string origin { get; set; }
        public string destination { get; set; }
        public DateTime departure { get; set; }

    }
    public class BundleMessages
    {
        public string level { get; set; }
        public string code { get; set; }

        public Details details { get; set; }
    }
}
