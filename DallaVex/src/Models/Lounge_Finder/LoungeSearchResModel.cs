/*
 * Describes the lounge search reply: an airport code plus a list of lounges, each giving location,
 * hours, directions, a link and facility categories, which in turn list products with their
 * availability. It extends OperationResult, so it also carries that base class's members.
 */
using DallaVex.Shared;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace DallaVex.Models.Lounge_Finder
{
    public class LoungeSearchResModel : OperationResult
    {
        public string AirportCode { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null when the reply omits it, unlike the tier list in
        /// StarAllianceProgramRS.
        /// </summary>
        public List<LoungeDetail> LoungeDetails { get; set; }

        /// <summary>
        /// The nested types are named through the outer class, as in
        /// LoungeSearchResModel.LoungeDetail.
        /// </summary>
        public class Product
        {
            public string name { get; set; }
            public string commonName { get; set; }
            public bool isAvailable { get; set; }
        }

        public class LoungeFacility
        {
            public string category { get; set; }
            public bool isAvailable { get; set; }
            public List<Product> products { get; set; }
        }

        public class LoungeDetail
        {
            public string MemberAirlineCode { get; set; }
            public string LoungeName { get; set; }
            public string LoungeType { get; set; }
            public string Terminal { get; set; }
            public string Floor { get; set; }
            public string Gate { get; set; }
            public string OpeningTimes { get; set; }
            public string WalkingDirection { get; set; }
            public string Destination { get; set; }
            public string LoungePageLink { get; set; }
            public string ContractFlag { get; set; }
            public List<LoungeFacility> LoungeFacilities { get; set; }
        }

    }
}
