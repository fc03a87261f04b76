/*
 * Opens the calendar activity for date selection and hands its result back to a caller's callback.
 * `OpenDatePicker` fills in the first entry of the shared `CalleTo._dateModelList` with mode,
 * dates, localized texts and layout direction, then serializes the whole list into the intent. It
 * starts the activity for a result with `CalleTo`'s request code. `OnActivityResult` must then be
 * routed here with the returned JSON so the stored callback fires. Calls must therefore go open
 * first, result second.
 */
using Android.Content;
using DallaVex.Droid;
using DallaVex.Shared;
using DallaVex.Shared.Models;
using Newtonsoft.Json;
using Plugin.CurrentActivity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.Providers.AndroidDatePicker))]

namespace DallaVex.Droid.Providers
{
    public class AndroidDatePicker : ICalleTo
    {

        /// <summary>
        /// The callback saved by `OpenDatePicker` and invoked later by `OnActivityResult`. A second
        /// open replaces it, so only the latest caller gets the result.
        /// </summary>
        Action<ETCalendarResoponseModel> action;
        private readonly ICalleTo _calleTo;


        public event EventHandler<DownloadEventArgs> OnFileDownloaded;

        public AndroidDatePicker()
        {
            // This instance exists only to supply the activity request code, so launches and
            // result matching use the same number.
            _calleTo = new CalleTo();
        }

        public Task<System.Lazy<List<ETCalendarRequestModel>>> GetDateTime()
        {
            return null;
        }

        public async Task OpenDatePicker(Action<ETCalendarResoponseModel> _action, DateSelectionMode dateSelectionMode, DateTime? departureDate, DateTime? returnDate, bool isReverseOrder = false)
        {
            action = _action;
            var eTCalendarRequestModelList = CalleTo._dateModelList;
            // With a null or empty shared list nothing is launched, and the callback is stored but
            // never invoked.
            if (eTCalendarRequestModelList != null && eTCalendarRequestModelList?.Count > 0)
            {
                // Only the first entry is configured; each `FirstOrDefault` call returns that same
                // object.
                eTCalendarRequestModelList.FirstOrDefault().DateSelectionMode = dateSelectionMode;
                eTCalendarRequestModelList.FirstOrDefault().DepartureDateTime = departureDate;
                eTCalendarRequestModelList.FirstOrDefault().ReturnDateTime = returnDate;
                eTCalendarRequestModelList.FirstOrDefault().DisplayTexts = new DisplayText
                {
                    ChooseDepartureText = Resources.ChooseDeparureDate,
                    ChooseReturnText = Resources.ChooseReturnDate,
                    DateSelectedMessage = Resources.FlightDateSelected,
                    DoneButtonText = Resources.Done,
                    ErrorMessageDepartureText = Resources.DepartureDateIsRequired,
                    ErrorMessageReturnText = Resources.ReturnDateIsRequired

                };
                // Amharic gets a right-to-left layout; every other language gets left-to-right.
                eTCalendarRequestModelList.FirstOrDefault().LayoutDirection = Settings.Current.Language == Enum.GetName(typeof(Language), Language.am) ? LayoutDirection.RightToLeft : LayoutDirection.LeftToRight;
                // The whole list, not just the first entry, travels as JSON under the
                // `requestDate` extra.
                var request = JsonConvert.SerializeObject(eTCalendarRequestModelList);
                var context = CrossCurrentActivity.Current.AppContext;
                var intent = new Intent(context, typeof(Calleto.CalleToActivity));
                intent.PutExtra("requestDate", request);
                (CrossCurrentActivity.Current.Activity as MainActivity).StartActivityForResult(intent, _calleTo.GetActivityRequestCode());
            }
        }

        /// <summary>
        /// `requestCode` and `resultCode` are ignored here. A null `data` means no result, and the
        /// callback is not called.
        /// </summary>
        public void OnActivityResult(int requestCode, string resultCode, string data)
        {
            if (data != null)
            {
                var eTCalendarReposneModel = JsonConvert.DeserializeObject<ETCalendarResoponseModel>(data);
                // A failed response is logged only when it carries an exception. Failed or not,
                // the response still reaches the callback.
                if (eTCalendarReposneModel.DatePickerResponseStatus == DatePickerStatus.Failed)
                {
                    if (eTCalendarReposneModel.IsException)
                    {
                        Utility.ErrorLog(eTCalendarReposneModel.Ex, GetType().FullName);
                    }
                }
                // Relies on `OpenDatePicker` having stored the callback before the result arrives.
                action.Invoke(eTCalendarReposneModel);
            }

        }


        public async Task<bool> PrepareDateTime(DateTime? maxDate = null, DateTime? minDate = null, bool isReverseOrder = false)
        {

            return false;
        }

        /// <summary>
        /// Passes `CalleTo`'s code through so the caller can recognise this picker's result.
        /// </summary>
        public int GetActivityRequestCode()
        {
            return _calleTo.GetActivityRequestCode();
        }



        public Task<bool> PrepareDateTimeET(DateTime? maxDate = null, DateTime? minDate = null, bool isReverseOrder = false)
        {
            throw new System.NotSupportedException();
        }
    }
}
