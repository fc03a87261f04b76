/*
 * Declares an internal, sealed attribute with two flags and no behaviour of its own; it can be
 * applied to types, members, interfaces and delegates.
 */
using Refit;
using System;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable
namespace DallaVex.RefitInternalGenerated
{
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
    internal sealed class PreserveAttribute : System.Attribute
    {
        /// <summary>
        /// Both flags are public fields, so usages set them by named argument, such as
        /// [Preserve(AllMembers = true)], and each stays false when left unset.
        /// </summary>
        public bool AllMembers;
        public bool Conditional;
    }
}
#pragma warning restore
