// Stand-in for the payment SDK's Android activity (namespace Sdk): the hosted payment screen,
// started with the payment URL as the intent's data. No payment is made here: leaving it
// (back) returns Result.Canceled, i.e. unpaid.
using Android.App;
using Android.OS;

namespace Sdk
{
    public class PaymentActivity : Activity
    {
        public Android.Net.Uri PaymentUrl { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            PaymentUrl = Intent?.Data;
        }

        public override void OnBackPressed()
        {
            SetResult(Result.Canceled);
            Finish();
        }
    }
}
