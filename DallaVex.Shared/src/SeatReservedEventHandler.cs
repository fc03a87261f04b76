/*
 * Seat event delegates: the reserved one returns a Task to await, while the selected one returns
 * void and carries the seat list.
 */
using System;
using Xamarin.Forms;
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public delegate Task SeatReservedEventHandler(object source, EventArgs args);

    public delegate void SeatSelectedEventHandler(object source, SeatSelectedEventArgs args);

}
