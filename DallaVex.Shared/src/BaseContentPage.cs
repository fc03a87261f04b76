/*
 * Gives each page a view model of type T, created lazily with T's parameterless constructor and
 * set as the binding context when the page is built.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class BaseContentPage<T> : MainBaseContentPage where T : BaseViewModel, new()
    {
        protected T _viewModel;
        public T ViewModel
        {
            get
            {
                return _viewModel ?? (_viewModel = new T());
            }
        }

        ~BaseContentPage()
        {
            _viewModel = null;
        }

        public BaseContentPage()
        {
            BindingContext = ViewModel;
        }
    }
}
