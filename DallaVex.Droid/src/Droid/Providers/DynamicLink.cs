/*
 * Keeps route data that arrives through dynamic links. GiveData checks that an origin and a
 * destination are present, cleans the model with ValidateData, and saves it in Settings.
 * ValidateData turns passenger counts from text into numbers with defaults and keeps only
 * three-character airport codes. GetData reads the static field, not Settings, and returns it only
 * when both origin and destination are set; otherwise it returns a new empty model.
 */
using System;
using DallaVex.Droid;
using DallaVex.Shared;
using DallaVex.Shared.Interfaces;

namespace DallaVex.Droid.Providers
{
    public class DynamicLink :  IDynamicLink
    {
        /// <summary>
        /// Static, so it is shared across every instance. GiveData stores valid data in Settings,
        /// not here, so this field only ever gets reset (with Settings, by a link without a route).
        /// </summary>
        public static DynamicLinkModel dynamicLinkData = new DynamicLinkModel();

        public DynamicLink()
        {
        }

        /// <summary>
        /// Any failure, or a model without both origin and destination, gives a new empty model
        /// instead of null.
        /// </summary>
        public DynamicLinkModel GetData()
        {
            try
            {
                if ( dynamicLinkData != null )
                {
                    if ( dynamicLinkData?.Origin != null )
                    {
                        if ( dynamicLinkData?.Destination != null )
                        {
                            return dynamicLinkData;
                        }
                    }
                }
                return new DynamicLinkModel();
            }
            catch ( Exception ex )
            {
                Utility.ErrorLog(ex, GetType()?.FullName + "." + GetType()?.Name);
                return new DynamicLinkModel();
            }
        }

        /// <summary>
        /// Input without both Origin and Destination replaces the stored link with an empty model,
        /// so a later link is not taken for an earlier booking search. A valid model is cleaned by
        /// ValidateData and then saved in settings.
        /// </summary>
        public void GiveData(DynamicLinkModel _dynamicLinkModel)
        {
            try
            {
                if ( _dynamicLinkModel != null && _dynamicLinkModel?.Origin != null && _dynamicLinkModel?.Destination != null )
                {
                    // The saved model can still have empty Origin or Destination, because
                    // ValidateData blanks values that are not three characters long. For example,
                    // "LONDON" becomes "".
                    Settings.Current.DynamicLinkModel = ValidateData(_dynamicLinkModel);
                }
                else
                {
                    Settings.Current.DynamicLinkModel = dynamicLinkData = new DynamicLinkModel();
                }
            }
            catch ( Exception ex )
            {
                Utility.ErrorLog(ex, GetType()?.FullName + "." + GetType()?.Name);
                // On failure only the static field is reset; the model in Settings stays as it
                // was.
                dynamicLinkData = new DynamicLinkModel();
            }
        }
        /// <summary>
        /// Changes the given model in place and returns the same instance, or a new empty model
        /// when the input is null or an exception occurs.
        /// </summary>
        public DynamicLinkModel ValidateData(DynamicLinkModel _dynamicLinkModel)
        {
            try
            {
                if ( _dynamicLinkModel == null )
                {
                    return new DynamicLinkModel();
                }

                // Passenger counts are handled only when a Passenger object exists; otherwise its
                // numeric fields stay unchanged.
                if ( _dynamicLinkModel?.Passenger != null )
                {
                    if ( _dynamicLinkModel != null )
                    {
                        if ( _dynamicLinkModel.Passenger?.ADT != null )
                        {
                            // The text count ADT is parsed into the numeric Adt. Missing or
                            // unparsable text falls back to one adult: "2" gives 2, "two" gives 1.
                            // A parsable negative such as "-1" is kept as -1.
                            if ( int.TryParse(_dynamicLinkModel?.Passenger?.ADT, out int adt) )
                            {
                                _dynamicLinkModel.Passenger.Adt = adt;
                            }
                            else
                            {
                                _dynamicLinkModel.Passenger.Adt = 1;
                            }
                        }
                        else
                        {
                            _dynamicLinkModel.Passenger.Adt = 1;
                        }
                    }
                    else
                    {
                        _dynamicLinkModel.Passenger.Adt = 1;
                    }

                    if ( _dynamicLinkModel != null )
                    {
                        if ( _dynamicLinkModel.Passenger?.CHD != null )
                        {
                            // Children default to 0 when the text is missing or not a number.
                            if ( int.TryParse(_dynamicLinkModel?.Passenger?.CHD, out int chd) )
                            {
                                _dynamicLinkModel.Passenger.Chd = chd;
                            }
                            else
                            {
                                _dynamicLinkModel.Passenger.Chd = 0;
                            }
                        }
                        else
                        {
                            _dynamicLinkModel.Passenger.Chd = 0;
                        }
                    }
                    else
                    {
                        _dynamicLinkModel.Passenger.Chd = 0;
                    }

                    if ( _dynamicLinkModel != null )
                    {
                        if ( _dynamicLinkModel.Passenger?.INF != null )
                        {
                            // Infants follow the same rule as children and default to 0.
                            if ( int.TryParse(_dynamicLinkModel?.Passenger?.INF, out int inf) )
                            {
                                _dynamicLinkModel.Passenger.Inf = inf;
                            }
                            else
                            {
                                _dynamicLinkModel.Passenger.Inf = 0;
                            }
                        }
                        else
                        {
                            _dynamicLinkModel.Passenger.Inf = 0;
                        }
                    }
                    else
                    {
                        _dynamicLinkModel.Passenger.Inf = 0;
                    }
                }

                if ( _dynamicLinkModel?.Origin != null )
                {
                    // Keeps only a code of exactly three characters that are not all whitespace.
                    // "ABC" is kept, while "AB" or three spaces become empty.
                    if ( !string.IsNullOrEmpty(_dynamicLinkModel?.Origin) && !string.IsNullOrWhiteSpace(_dynamicLinkModel?.Origin) && _dynamicLinkModel.Origin.Length == 3 )
                    {
                        // do nothing
                    }
                    else
                    {
                        _dynamicLinkModel.Origin = string.Empty;
                    }
                }
                else
                {
                    // A null origin becomes an empty string, so callers of the saved model get ""
                    // rather than null.
                    _dynamicLinkModel.Origin = string.Empty;
                }

                if ( _dynamicLinkModel?.Destination != null )
                {
                    if ( !string.IsNullOrEmpty(_dynamicLinkModel?.Destination) && !string.IsNullOrWhiteSpace(_dynamicLinkModel?.Destination) && _dynamicLinkModel?.Destination.Length == 3 )
                    {
                        // do nothing
                    }
                    else
                    {
                        _dynamicLinkModel.Destination = string.Empty;
                    }
                }
                else
                {
                    // Destination follows the same rule as Origin: missing or not three characters
                    // becomes empty.
                    _dynamicLinkModel.Destination = string.Empty;
                }
                return _dynamicLinkModel;
            }
            catch ( Exception ex )
            {
                Utility.ErrorLog(ex, GetType()?.FullName + "."+ GetType()?.Name );
                return new DynamicLinkModel();
            }
        }
    }
}
