using System.Net.Mail;
using DallaVex.Shared;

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
                return false;
            }
        }
    }

}
