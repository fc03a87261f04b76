/*
 * Date-picker bridge: OpenDatePicker hands the picked result to the callback as an
 * ETCalendarResoponseModel, and it takes optional departure and return dates. The Prepare methods
 * take optional max and min bounds. The request-code getter and OnActivityResult pair route
 * results from an activity back in.
 */
using System;
using System.Threading.Tasks;
using DallaVex.Shared.Models;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public interface ICalleTo
    {
        Task OpenDatePicker(Action<ETCalendarResoponseModel> _action, DateSelectionMode dateSelectionMode, DateTime? departureDate, DateTime? returnDate,
            bool isReverseOrder = false);

        Task<bool> PrepareDateTime(DateTime? maxDate = null, DateTime? minDate = null, bool isReverseOrder = false);

        Task<bool> PrepareDateTimeET(DateTime? maxDate = null, DateTime? minDate = null, bool isReverseOrder = false);

        int GetActivityRequestCode();

        void OnActivityResult(int requestCode, string resultCode, string data);
    }
}
