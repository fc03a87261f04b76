/*
 * Signature for async book-now handlers that take a source and BookNowEventArgs and return an
 * awaitable Task.
 */
using System.Threading.Tasks;

namespace DallaVex.Shared
{
    public delegate Task BookNowEventHandler(object source, BookNowEventArgs args);
}
