/*
 * A plain data holder carrying one settable string, memberID, and no logic.
 */
using System.Net.Http;
using System.Reactive.Linq;
namespace DallaVex.Shared
{
    public class CurrentLocationRequest
    {
        public string memberID { get; set; }
    }
}
