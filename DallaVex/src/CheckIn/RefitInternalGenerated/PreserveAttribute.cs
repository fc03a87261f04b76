/*
 * Marker attribute with no behaviour of its own. It is allowed on classes, structs, interfaces,
 * enums, delegates, constructors, methods, properties, fields and events.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Runtime.Serialization.Json;

namespace DallaVex.CheckIn.RefitInternalGenerated
{
    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Constructor |
        AttributeTargets.Delegate |
        AttributeTargets.Enum |
        AttributeTargets.Event |
        AttributeTargets.Field |
        AttributeTargets.Interface |
        AttributeTargets.Method |
        AttributeTargets.Property |
        AttributeTargets.Struct
    )]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [ExcludeFromCodeCoverage]
    sealed class PreserveAttribute : Attribute
    {
        // Fields
        public bool AllMembers;

        /// <summary>
        /// Public fields rather than properties, so they can be set as named arguments when the
        /// attribute is applied.
        /// </summary>
        public bool Conditional;
    }
}
