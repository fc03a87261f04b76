/*
 * Declares a page typed to PreOrderMealViewModel through BaseContentPage, whose constructor does
 * nothing.
 */
using DallaVex.Shared;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace DallaVex
{
    public class PreOrderMealPageXaml : BaseContentPage<PreOrderMealViewModel>
    {
        public PreOrderMealPageXaml()
        {

        }
    }
}
