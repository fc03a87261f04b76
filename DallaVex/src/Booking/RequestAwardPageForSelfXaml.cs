/*
 * Closes BaseContentPage over RequestAwardForSelfViewModel as a plain class with an empty
 * constructor, giving derived pages a non-generic base.
 */
using System.Reactive.Linq;
using DallaVex.Shared;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaVex.Booking
{
    public class RequestAwardPageForSelfXaml : BaseContentPage<RequestAwardForSelfViewModel>
    {
        public RequestAwardPageForSelfXaml()
        {
        }
    }
}
