using System;
using DallaVex.Shared;

namespace DallaVex.Booking
{
    /// <summary>
    /// Passenger-type limits for a search that comes from a deep link.
    /// </summary>
    public class AvailableSeatResponse
    {
        public int MaximumAdultCount { get; set; }
        public int MaximumInfantCount { get; set; }
    }

    /// <summary>
    /// Passenger limits of a booking: nine seated passengers, and infants on at most three laps.
    /// </summary>
    public static class ConstantRef
    {
        public const string MAXIMUMMEMBERS = "9";
        public const string MAXIMUMINFANTS = "3";
    }

    public static class ResStrings
    {
        public static string ADULT => Resources.Adult;
    }

    public enum BookingType
    {
        Adult
    }

    /// <summary>
    /// One passenger of a given type in a search that comes from a deep link.
    /// </summary>
    public class MemberViewModel : BaseViewModel
    {
        int count;
        readonly Action<MemberViewModel> countChanged;

        public MemberViewModel(string key, string title, string description, AvailableSeatResponse availableSeatResponse, BookingType bookingType, int count, Action<MemberViewModel> countChanged)
        {
            Key = key;
            Title = title;
            Description = description;
            AvailableSeatResponse = availableSeatResponse;
            BookingType = bookingType;
            this.count = count;
            this.countChanged = countChanged;
        }

        public string Key { get; }
        public string Title { get; }
        public string Description { get; }
        public AvailableSeatResponse AvailableSeatResponse { get; }
        public BookingType BookingType { get; }

        public int Count
        {
            get => count;
            set
            {
                if (SetPropertyChanged(ref count, value, nameof(Count)))
                    countChanged?.Invoke(this);
            }
        }
    }
}
