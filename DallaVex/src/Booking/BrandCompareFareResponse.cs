/*
 * A result wrapper carrying BrandeComapeFare entries; the constructor starts the list empty, so
 * callers can add to it directly.
 */
using DallaVex.Shared;
using System.Collections.Generic;

namespace DallaVex.Booking
{
    public class BrandCompareFareResponse : OperationResult
    {
        public List<BrandeComapeFare> FareCompares { get; set; }

        public BrandCompareFareResponse()
        {
            FareCompares = new List<BrandeComapeFare>();
        }
    }
}
