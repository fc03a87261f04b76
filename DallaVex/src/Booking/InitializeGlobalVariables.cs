/*
 * Declares an empty static initializer that does nothing when called.
 */
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class InitializeGlobalVariables
    {
        public static void intialize() { }
    }
}
