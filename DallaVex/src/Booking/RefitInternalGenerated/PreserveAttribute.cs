using System;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable
namespace DallaVex.Booking.RefitInternalGenerated
{
    /// <summary>
    /// Marker the generated Refit stubs of the booking folder carry (the booking folder's copy of
    /// DallaVex.RefitInternalGenerated.PreserveAttribute); the linker reads it by name.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
    internal sealed class PreserveAttribute : System.Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
#pragma warning restore
