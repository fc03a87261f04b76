/*
 * Async check-in callback that takes a source and CheckInEventArgs and returns an awaitable Task.
 */
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public delegate Task CheckInEventHandler(object source, CheckInEventArgs args);
}
