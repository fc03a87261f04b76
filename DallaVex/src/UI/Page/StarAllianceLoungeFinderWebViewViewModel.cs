using DallaVex.Shared;

namespace DallaVex.UI.Page
{
    /// <summary>
    /// The project's own missing view model of the lounge finder web view: the address it shows,
    /// busy until the page has loaded.
    /// </summary>
    public class StarAllianceLoungeFinderWebViewViewModel : BaseViewModel
    {
        private string url = "https://www.staralliance.com/en/lounges";

        public StarAllianceLoungeFinderWebViewViewModel()
        {
            IsBusy = true;
        }

        public string Url
        {
            get { return url; }
            set
            {
                url = value;
                SetPropertyChanged(nameof(Url));
            }
        }
    }
}
