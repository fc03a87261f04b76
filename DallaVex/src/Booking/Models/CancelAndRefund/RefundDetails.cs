/*
 * Describes a refund breakdown as one flat list of lines, where IsTitle and ParentName mark the
 * grouping and IsVisible controls display.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DallaVex.Booking.Models.CancelAndRefund
{
    public class RefundDetails
    {
        public List<RefundPaymentDetails> RefundPaymentDetails { get; set; }
    }

    public class RefundPaymentDetails
    {
        public string Name { get; set; }

        /// <summary>
        /// Stored as double, so sums of prices can show binary rounding.
        /// </summary>
        public double Price { get; set; }

        public string Icon { get; set; }

        public bool IsTitle { get; set; }

        /// <summary>
        /// Links a line to a title line by name, so title names must be unique within the list.
        /// </summary>
        public string ParentName { get; set; }

        public bool IsVisible { get; set; }
    }
}
