/*
 * Async callback for showing an alert; its Task yields a bool result.
 */
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public delegate Task<bool> DisplayAlertAsyncEventHandler(object source, DisplayAlertEventArgs args);
}
