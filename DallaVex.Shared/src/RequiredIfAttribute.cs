/*
 * Checks a property against a condition on a sibling property, read by reflection from the object
 * under validation. IsValid fails only when IsRequired holds for the sibling value and IsEmpty
 * holds for the property's own value.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace DallaVex.Shared
{
    /// <summary>
    /// Makes the property required while the dependent property meets the comparison: EqualTo or
    /// NotEqualTo the given value, or isNotEmptyOrNull (the dependent property holds a value). The
    /// message is the resource named by ErrorMessageResourceName.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class RequiredIfAttribute : ValidationAttribute
    {
        private readonly string _dependentPropertyName;
        private readonly Operator _dependentPropertyComparison;
        private readonly object _dependentPropertyValue;

        public RequiredIfAttribute(string dependentPropertyName, Operator dependentPropertyComparison, object dependentPropertyValue, string ErrorMessageResourceName)
        {
            _dependentPropertyName = dependentPropertyName;
            _dependentPropertyComparison = dependentPropertyComparison;
            _dependentPropertyValue = dependentPropertyValue;
            // If no resource has that name, the name itself becomes the message, so the error is
            // never null.
            ErrorMessage = Resources.ResourceManager.GetString(ErrorMessageResourceName, Resources.Culture) ?? ErrorMessageResourceName;
        }

        private static bool IsEmpty(object value)
        {
            // Only null and blank strings count as empty; a value type such as 0 or false always
            // counts as filled.
            return value == null || (value is string text && string.IsNullOrWhiteSpace(text));
        }

        private bool IsRequired(object dependentValue)
        {
            switch (_dependentPropertyComparison)
            {
                case Operator.EqualTo:
                    // object.Equals also compares the boxed types, so a sibling int 1 does not
                    // match a configured long 1L.
                    return Equals(dependentValue, _dependentPropertyValue);
                case Operator.NotEqualTo:
                    return !Equals(dependentValue, _dependentPropertyValue);
                case Operator.isNotEmptyOrNull:
                    return !IsEmpty(dependentValue);
                default:
                    return false;
            }
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var dependentProperty = validationContext.ObjectInstance.GetType().GetProperty(_dependentPropertyName);
            // A wrong property name gives null here, so NotEqualTo then always requires a value
            // and isNotEmptyOrNull never does.
            var dependentValue = dependentProperty?.GetValue(validationContext.ObjectInstance, null);

            // For example, with EqualTo "ET" and the sibling holding "ET", a value of "  " fails
            // and the error is tied to this member.
            if (IsRequired(dependentValue) && IsEmpty(value))
                return new ValidationResult(ErrorMessage, new[] { validationContext.MemberName });

            return ValidationResult.Success;
        }
    }
}
