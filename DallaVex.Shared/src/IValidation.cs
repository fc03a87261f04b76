/*
 * Platform check of whether a string is a valid email address.
 */
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public interface  IValidation
    {
        bool isValidEmailAddress(string email);
    }


}
