/*
 * Declares an empty public class whose constructor does nothing.
 */
using Android.Runtime;
using Java.Interop;

namespace JalteLin.Properties
{
    public class sample
    {
        public sample()
        {
        }
    }
}
