/*
 * Validates an email by parsing it with MailAddress and accepting it only if the parsed address
 * equals the input exactly.
 */
using System.Net.Mail;
using DallaVex.Shared;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.Helpers.Validations))]

namespace DallaVex.Droid.Helpers
{
    public class Validations : IValidation
    {
        public bool isValidEmailAddress(string email)
        {
            try
            {
                MailAddress emailAddee = new MailAddress(email);
                return emailAddee.Address == email;
            }
            catch
            {
                // Null, empty or malformed input makes the constructor throw and returns false.
                return false;
            }
        }
    }

}
