/*
 * Adds no state or behaviour of its own to BaseViewModel; its constructor is empty.
 */
using DallaVex.Shared;

namespace DallaVex.Booking;

public class TermAndConditionViewModel : BaseViewModel
{
    public TermAndConditionViewModel()
    {
    }
}
