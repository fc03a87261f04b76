// Stand-in for ZXing.Net.Mobile's Android scanner (ZXing.Mobile.MobileBarcodeScanner), which
// ZXing.Net.Mobile.Forms brings: Scan starts the camera screen (ZxingActivity) and answers with the
// code read (a ZXing.Result of the served ZXing.Net). There is no camera here: a host answers the
// screen with the code's text (Answer), or back cancels it (the scan answers null).
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        public Task<ZXing.Result> Scan()
        {
            var done = new TaskCompletionSource<ZXing.Result>();
            ZxingActivity.ScanCompleted = result => done.TrySetResult(result);
            var intent = new Intent(Application.Context, typeof(ZxingActivity));
            intent.AddFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
            return done.Task;
        }
    }

    /// <summary>The camera screen of a scan.</summary>
    [Activity(Label = "ZxingActivity")]
    public class ZxingActivity : Activity
    {
        internal static Action<ZXing.Result> ScanCompleted;

        /// <summary>The camera reads a code with this text.</summary>
        public void Answer(string text) => Done(new ZXing.Result(text, null, null, BarcodeFormat.QR_CODE));

        public override void OnBackPressed() => Done(null);

        void Done(ZXing.Result result)
        {
            var completed = ScanCompleted;
            ScanCompleted = null;
            Finish();
            completed?.Invoke(result);
        }
    }
}
