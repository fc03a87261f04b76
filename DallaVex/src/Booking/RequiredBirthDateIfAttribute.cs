/*
 * Validation attribute that fails a string property when it is empty or whitespace while another
 * named property on the same object converts to true. The dependent property is found by
 * reflection at validation time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace DallaVex.Booking
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class RequiredBirthDateIfAttribute : ValidationAttribute
    {
        public string dependentPropertyName { get; set; }

        /// <summary>
        /// The message is looked up once, with the current resource culture, when the attribute
        /// instance is built.
        /// </summary>
        public RequiredBirthDateIfAttribute(string _dependentPropertyName, string ErrorMessageResourceName)
        {
            ErrorMessage = DallaVex.Shared.Resources.ResourceManager.GetString(ErrorMessageResourceName, DallaVex.Shared.Resources.Culture);
            dependentPropertyName = _dependentPropertyName;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            // If no public property has that name, the check passes.
            var dependentProperty = validationContext.ObjectInstance.GetType().GetProperty(dependentPropertyName);
            if (dependentProperty != null)
            {
                object dependentValue = dependentProperty.GetValue(validationContext.ObjectInstance, null);
                // A non-string value becomes null under "as string" and counts as empty.
                if (string.IsNullOrEmpty(value as string) || string.IsNullOrWhiteSpace(value as string))
                {
                    // Convert.ToBoolean maps true or "True" to true and nonzero numbers to true;
                    // for example, a dependent value of 0 passes.
                    if (dependentValue != null && Convert.ToBoolean(dependentValue))
                    {
                        // The member name fills {0} in the message and is attached so the error
                        // can be matched to its field.
                        return new ValidationResult(string.Format(ErrorMessage, validationContext.MemberName), new List<string>() { validationContext.MemberName });
                    }
                }
            }
            return ValidationResult.Success;
        }
    }
}
