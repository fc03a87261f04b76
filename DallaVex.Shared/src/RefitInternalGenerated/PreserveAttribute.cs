/*
 * Declares an attribute with no behavior of its own that can be placed on classes, structs, enums,
 * interfaces, delegates and members, and that carries two public Boolean flags for whatever reads
 * it.
 */
using System;

namespace DallaVex.Shared.RefitInternalGenerated {
    /// <summary>
    /// Used to deactivate the linker for a certain method.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [AttributeUsage (
        AttributeTargets.Class |
        AttributeTargets.Struct |
        AttributeTargets.Enum |
        AttributeTargets.Constructor |
        AttributeTargets.Method |
        AttributeTargets.Property |
        AttributeTargets.Field |
        AttributeTargets.Event |
        AttributeTargets.Interface |
        AttributeTargets.Delegate)]
    internal sealed class PreserveAttribute : Attribute {
        public bool AllMembers;
        public bool Conditional;
    }
}
