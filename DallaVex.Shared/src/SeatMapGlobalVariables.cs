/*
 * A lazily created singleton holds seat map state: the passenger list, the request type and the
 * booking reference. All of it is reached through GetGlobalVariablesInstance.
 */
using System;
using System.Collections.Generic;

namespace DallaVex.Shared
{
    public sealed class SeatMapGlobalVariables
    {
        /// <summary>
        /// In its default mode, Lazy runs the factory once even under concurrent first access, so
        /// every caller gets the same instance.
        /// </summary>
        static readonly Lazy<SeatMapGlobalVariables> globalVariables = new Lazy<SeatMapGlobalVariables>(() => new SeatMapGlobalVariables());

        private SeatMapGlobalVariables()
        {
            PassengerInfoList = new List<PassengerInfo>();
        }

        public static SeatMapGlobalVariables GetGlobalVariablesInstance => globalVariables.Value;

        public List<PassengerInfo> PassengerInfoList { get; set; }

        public SeatMapRequestType SeatMapRequestType { get; set; }

        public string PNR { get; set; }
    }
}
