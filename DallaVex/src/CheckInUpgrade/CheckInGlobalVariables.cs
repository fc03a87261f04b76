/*
 * Keeps one process-wide CheckInInfo behind a lazily created instance. Lazy's default mode runs
 * the factory once, even when the first accesses happen concurrently.
 */
using System;

namespace DallaVex.CheckInUpgrade
{
    public sealed class CheckInGlobalVariables
    {
        private static readonly Lazy<CheckInGlobalVariables> globalVariables =
            new Lazy<CheckInGlobalVariables>(() => new CheckInGlobalVariables());

        public static CheckInGlobalVariables GetGlobalVariablesInstance => globalVariables.Value;

        /// <summary>
        /// Every instance starts with its own empty CheckInInfo, so the property is non-null until
        /// someone assigns null.
        /// </summary>
        public CheckInGlobalVariables()
        {
            CheckInInfo = new CheckInInfo();
        }
        public CheckInInfo CheckInInfo { get; set; }
    }
}
