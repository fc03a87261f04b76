/*
 * Carries one date as display strings (Date, Time, DateTime) and numeric Day, Month and Year; it
 * only stores values.
 */
using EthiopianCalendar;
using DallaVex.Shared.Models;
using System;
using Resources = DallaVex.Shared.Resources;

namespace DallaVex.Shared
{
    public class EthiopianFormattedDate
    {
        public string Date { get; set; }
        public string Time { get; set; }
        public int Day { get; set; }
        public int Month { get; set; }
        public int Year { get; set; }
        public string DateTime { get; set; }

    }
}
