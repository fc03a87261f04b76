/*
 * Holds one process-wide holder for the flight details picked during booking, created on first
 * use, so screens share them through GetGlobalVariablesInstance.
 */
using System;

namespace DallaVex.Booking
{
    public sealed class BookingGlobalVariables
    {
        /// <summary>
        /// Lazy's default mode builds the instance once, even when several threads ask for it
        /// first.
        /// </summary>
        private static readonly Lazy<BookingGlobalVariables> globalVariables = new Lazy<BookingGlobalVariables>(() =>
        {
            return new BookingGlobalVariables();
        });

        public static BookingGlobalVariables GetGlobalVariablesInstance
        {
            get
            {
                return globalVariables.Value;
            }
        }

        public SelectedFullFlightDetails SelectedFullFlightDetails { get; set; }

        public BookingGlobalVariables()
        {
            SelectedFullFlightDetails = new SelectedFullFlightDetails();
        }
    }
}
