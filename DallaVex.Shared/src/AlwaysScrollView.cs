/*
 * A ScrollView subclass that adds no behaviour of its own.
 */
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class AlwaysScrollView : ScrollView
    {
        public AlwaysScrollView()
        {
        }
    }
}
