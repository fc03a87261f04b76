/*
 * Holds a member's loyalty tier and whole-number point balance, with the time that balance was
 * last refreshed.
 */
using System;

namespace DallaVex.Shared
{
    public class LoyaltyDetails
    {
        public string memberId { get; set; }
        public string tierLevel { get; set; }
        public int balance { get; set; }
        public DateTime balanceRefreshDate { get; set; }
    }
}
