/*
 * Validates a non-blank string as a name, letters and spaces of 2 to 30 characters, only while
 * another property of the same object is non-null. The check runs only when the attribute was
 * built with Operator.NotEqualTo and a null comparison value; any other setup passes everything.
 * ValidateDependentProperty picks the message by writing ErrorMessage, and IsValid then formats it
 * with the member name, so that order matters.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using System.Text.RegularExpressions;
using DallaVex.Shared;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class ValidateRegxIfAttribute: ValidationAttribute
    {
        private readonly string _dependentPropertyName;
        private readonly Operator _dependentPropertyComparison;
        private readonly object _dependentPropertyValue;
        /// <summary>
        /// Kept so the configured message can be restored after a name passes.
        /// </summary>
        private readonly string errorMessageResourceName;
        public ValidateRegxIfAttribute(string dependentPropertyName, Operator dependentPropertyComparison, object dependentPropertyValue, string ErrorMessageResourceName)
        {
            _dependentPropertyName = dependentPropertyName;
            _dependentPropertyComparison = dependentPropertyComparison;
            _dependentPropertyValue = dependentPropertyValue;
            errorMessageResourceName = ErrorMessageResourceName;
            // The message is looked up by resource name in Resources.Culture once, at
            // construction, not per validation.
            ErrorMessage = Resources.ResourceManager.GetString(ErrorMessageResourceName, Resources.Culture);
        }

        /// <summary>
        /// Returns true to signal an invalid value, leaving the matching message in ErrorMessage.
        /// </summary>
        private bool ValidateDependentProperty(object actualPropertyValue)
        {
            if (_dependentPropertyComparison == Operator.NotEqualTo)
            {
                if (_dependentPropertyValue == null)
                {//validator only applicable when the value is not null
                    if(actualPropertyValue != null)
                    {
                        //check it with the Regex
                        if (!Regex.IsMatch(actualPropertyValue.ToString(), "^[a-zA-Z ]*$", RegexOptions.CultureInvariant))
                        {
                            // Characters are checked before length, so "A1" gets this message
                            // rather than a length one.
                            ErrorMessage = Resources.PleaseProvideValidCharactersOnly;
                            return true;
                        }
                        else if (actualPropertyValue.ToString().Length > 30 && actualPropertyValue.ToString().Length < 2)
                        {
                            ErrorMessage = Resources.MiddleNameShouldHaveMin2Max30;
                            return true;
                        }
                        else if (actualPropertyValue.ToString().Length < 2 || actualPropertyValue.ToString().Length > 30)
                        {
                            // E.g. "Al" passes at 2 characters, "A" fails at 1, and 31 letters
                            // fail.
                            ErrorMessage = Resources.PleaseProvideAValidLengthForName;
                            return true;
                        }
                        else
                        {
                            // Restores the configured message so text left by an earlier failure
                            // does not carry over.
                            ErrorMessage = Resources.ResourceManager.GetString(errorMessageResourceName, Resources.Culture);

                        }
                    }                    
                }
                return false;
            }
            return false;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // Null, empty, whitespace-only and non-string values pass without reading the
            // dependent property.
            if (((value as string) != null && (!string.IsNullOrEmpty(value as string) && !string.IsNullOrWhiteSpace(value as string))))
            {//check if the specified value is not null and not empty additionally not whitespace
             //check the validity of the dependent value
                var _dependentser = validationContext.ObjectInstance.GetType()
                                          .GetProperty(_dependentPropertyName)
                                          .GetValue(validationContext.ObjectInstance, null);
                // The validated value itself, not the dependent one, goes through the name checks;
                // a null dependent skips them.
                if (_dependentser != null && ValidateDependentProperty(value))
                {
                    // Any {0} in the chosen message is filled with the member name.
                    return new ValidationResult(string.Format(ErrorMessage, validationContext.MemberName), new[] { validationContext.MemberName });
                }

            }
            return ValidationResult.Success;
        }
    }
}
