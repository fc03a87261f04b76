/*
 * Validates one or more comma-separated ticket numbers, each of which must be 13 digits. A null
 * value passes; a value without commas is checked once and returns at its first failure, while a
 * comma list checks every element and reports the failure of the last bad one.
 */
using DallaVex.Shared;
using System;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace DallaVex.Shared
{
    public class MultipleTicketNumberAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            ValidationResult result;
            if (value != null)
            {
                if (value.ToString().Contains(","))
                {
                    bool hasError = false;
                    // Placeholder only; it is returned just when hasError is set, by which point a
                    // failing element has replaced it.
                    result = new ValidationResult(" ");
                    foreach (string element in value.ToString().Split(','))
                    {
                        // Empty elements are skipped, so "1234567890123," passes; elements hold no
                        // commas after Split, so the pattern demands exactly 13 digits.
                        if (!string.IsNullOrEmpty(element) && !Regex.IsMatch(element.ToString(), "^[0-9,]{13}$"))
                        {
                            // The class has no quantifier, so only a single character from it,
                            // such as "A", gets the letters message; "AB" falls through to the
                            // length message.
                            if (Regex.IsMatch(element.ToString(), "^[A-Za-z, \\s;_/()*#.+]$"))
                            {
                                result = new ValidationResult(ErrorMessage = validationContext.DisplayName + " " + Resources.TicketNumberShouldNotContainLetters, new[] { validationContext.MemberName });
                            }
                            else if (value.ToString().Length > 125)
                            {
                                result = new ValidationResult(ErrorMessage = " " + Resources.ReachedToMaximumNumberOfTickets, new[] { validationContext.MemberName });
                            }
                            else
                            {
                                result = new ValidationResult(ErrorMessage = " " + Resources.TicketNumberIs13CharactersLong, new[] { validationContext.MemberName });
                            }
                            hasError = true;
                        }
                    }
                    if (hasError)
                    {
                        return result;
                    }
                }
                else
                {
                    if (!Regex.IsMatch(value.ToString(), "^[0-9,]{13}$"))
                    {
                        if (Regex.IsMatch(value.ToString(), "^[A-Za-z, \\s;_/()*#.+]$"))
                        {
                            return new ValidationResult(ErrorMessage = validationContext.DisplayName + " " + Resources.TicketNumberShouldNotContainLetters, new[] { validationContext.MemberName });
                        }
                        else
                        {
                            return new ValidationResult(ErrorMessage = " " + Resources.TicketNumberIs13CharactersLong, new[] { validationContext.MemberName });
                        }
                    }
                }
            }
            return ValidationResult.Success;
        }
    }
}
