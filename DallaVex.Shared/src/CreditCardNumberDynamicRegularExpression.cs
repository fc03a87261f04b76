/*
 * Checks a string against a card-number pattern read from Settings.Current on every call, so a
 * changed setting applies without rebuilding the attribute; a mismatch returns the localized
 * message bound to the validated member.
 */
using DallaVex.Shared;
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace DallaVex.Shared
{
    public class CreditCardNumberDynamicRegularExpression : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            try
            {
                string validationStringPattern = Settings.Current.CreditCardNumberRegx;
                string ErrorMessage = Resources.PleaseCheckYourCardNumberOrLength ?? "";
                var result = Regex.Match(value as string, validationStringPattern);
                if (!result.Success)
                {
                    base.ErrorMessage = ErrorMessage;
                    return new ValidationResult(ErrorMessage, new[] { validationContext.MemberName });
                }
            }
            catch (Exception ex)
            {
                // A null or non-string value makes Regex.Match throw; the exception is logged here
                // and the value is reported valid.
                Utility.ErrorLog<object>(ex, GetType().FullName + "." + GetType().Name, null);
            }
            return ValidationResult.Success;
        }
    }
}
