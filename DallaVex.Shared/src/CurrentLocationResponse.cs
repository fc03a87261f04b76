/*
 * Extends OperationResult with one settable MemberId string and adds no behaviour.
 */
using System.Net.Http;
using System.Reactive.Linq;
namespace DallaVex.Shared
{
    public class CurrentLocationResponse:OperationResult
    {
        public string MemberId { get; set; }
    }
}
