/*
 * Empty marker attribute, applied to LinkerPreserve.
 */
using System;

namespace DallaVex.FlightStatus {
    public class PreserveAttribute: System.Attribute
        {
            public PreserveAttribute ()
            {
            }
        }
}
