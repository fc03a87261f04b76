// Stand-in for the CalleTo date-picker Android library: CalleToActivity is started for a result
// with a "requestDate" extra (JSON of the calendar request) and answers with a "responseDate" extra.
// Here the picker has no screen: a host answers it with Answer(responseJson), or the back key
// cancels it.
using Android.App;
using Android.Content;
using Android.OS;

namespace Calleto
{
    [Activity(Label = "CalleToActivity")]
    public class CalleToActivity : Activity
    {
        public string RequestDate { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            RequestDate = Intent?.GetStringExtra("requestDate");
        }

        /// <summary>The user confirms a date: the JSON response goes back as the responseDate extra.</summary>
        public void Answer(string responseDateJson)
        {
            var data = new Intent();
            data.PutExtra("responseDate", responseDateJson);
            SetResult(Result.Ok, data);
            Finish();
        }

        public override void OnBackPressed()
        {
            SetResult(Result.Canceled);
            Finish();
        }
    }
}
