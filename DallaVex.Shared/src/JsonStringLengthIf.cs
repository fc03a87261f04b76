/*
 * Requires a string to have an exact length chosen by another property's value. The constructor
 * parses a JSON object of value-to-length pairs into a dictionary; IsValid reads the dependent
 * property through reflection, finds the pair whose key equals its ToString text, and compares
 * lengths. A missing property, a null dependent, an unmatched key or a thrown exception all let
 * the value pass.
 */
using DallaVex.Shared;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Dynamic;
using System.Reflection;

namespace DallaVex.Shared
{
    public class JsonStringLengthIf : ValidationAttribute
    {   //expended for supporting many inputs length
        public string _dependentPropertyName { get; set; }
        /// <summary>
        /// Maps the dependent property's text to the required length, stored as text; only the
        /// constructor fills it.
        /// </summary>
        Dictionary<string, string> _nameValues = new Dictionary<string, string>();

        public JsonStringLengthIf(string dependentPropertyName, string jsoninit)
        {
            //here we have to extract our key and corresponding inputs
            try
            {
                _dependentPropertyName = dependentPropertyName;
                dynamic dynObj = JsonConvert.DeserializeObject(jsoninit);
                foreach (var item in dynObj)
                {
                    _nameValues.Add(item.Name, item?.Value?.Value);
                }
            }
            catch (Exception ex)
            {
                // Unparseable JSON is logged and leaves only the pairs added before the failure,
                // so fewer keys are enforced.
                Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, jsoninit);
            }
        }
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var _dependentser = validationContext.ObjectInstance.GetType().GetProperty(_dependentPropertyName);
            if (_dependentser != null)
            {//check the validity of the dependent value
                try
                {
                    string ErrorMessageI = validationContext.DisplayName;
                    object initvalid = _dependentser.GetValue(validationContext.ObjectInstance, null);
                    if (_dependentPropertyName != null && initvalid != null)
                    {
                        if (_nameValues?.Count != 0)
                        {
                            foreach (var inu in _nameValues)
                            {
                                if (inu.Key == initvalid?.ToString())
                                {
                                    // A pair with a null length requires 100 characters; a null
                                    // value has no length and fails any matching pair. E.g. pairs
                                    // {"ID":"9"}, dependent equal to ID and value "12345678": 8 is
                                    // not 9, so it fails. A non-numeric length throws here and is
                                    // caught below, passing the value.
                                    if (value?.ToString()?.Length != (inu.Value == null ? 100 : Convert.ToInt16(inu.Value)))
                                    {
                                        string ErrorMessage;
                                        base.ErrorMessage = ErrorMessage = ErrorMessageI + " " + Resources.LengthIs + " " + inu.Value + ".";
                                        return new ValidationResult(ErrorMessage, new[] { validationContext.MemberName });
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, value);
                }
            }
            return ValidationResult.Success;
        }
    }
}
