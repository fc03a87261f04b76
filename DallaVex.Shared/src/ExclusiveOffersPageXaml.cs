/*
 * Binds the exclusive offers page to ExclusiveOffersPageViewModel through BaseContentPage.
 */
using System.Runtime.ExceptionServices;

namespace DallaVex.Shared
{
    public class ExclusiveOffersPageXaml : BaseContentPage<ExclusiveOffersPageViewModel>
    {
        public ExclusiveOffersPageXaml()
        {

        }
    }
}
