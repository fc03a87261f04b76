/*
 * Declares an attribute with no behaviour of its own that can be placed on classes, structs,
 * enums, constructors, methods, properties, fields, events, interfaces and delegates. It carries
 * two plain bool flags, is excluded from code coverage, and compiler warnings are off for the
 * whole file.
 */
#pragma warning disable
namespace DallaVex.Droid.RefitInternalGenerated {
    using DallaVex.Shared;
    
    
    [System.AttributeUsageAttribute(System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Enum | System.AttributeTargets.Constructor | System.AttributeTargets.Method | System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Event | System.AttributeTargets.Interface | System.AttributeTargets.Delegate)]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    internal sealed class PreserveAttribute : System.Attribute {
        
        public bool AllMembers;
        
        public bool Conditional;
    }
}
#pragma warning restore
