/*
 * Empty view model backing the group check-in web view page.
 */
using DallaVex.Shared;

namespace DallaVex.CheckIn
{
    public class GroupCheckinWebViewModel : BaseViewModel
    {
        public GroupCheckinWebViewModel() {}        
    }
}
