using DallaVex.Shared;

namespace DallaVex.CheckInUpgrade
{
    /// <summary>
    /// The hazardous materials notice of check-in: the traveller confirms carrying none, then goes
    /// on to seats and extras or straight to the passengers' documents.
    /// </summary>
    public partial class HazardousMaterialsNotifyPage : HazardousMaterialsNotifyPageXaml
    {
        public HazardousMaterialsNotifyPage()
        {
            InitializeComponent();
        }
    }

    public partial class HazardousMaterialsNotifyPageXaml : BaseContentPage<HazardousMaterialsNotifyViewModel> { }
}
