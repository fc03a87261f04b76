// Stand-in for Xamarin.Forms.Platform.Android.FormsAppCompatActivity: the activity that shows a
// Forms Application. LoadApplication makes it Application.Current and the headless platform's
// application (whose pages a host reads); the activity lifecycle is passed on to the app
// (OnStart, OnResume, OnSleep; Disappearing on pause and Appearing on resume to the page showing)
// and the back button to its pages.
using System;
using System.ComponentModel;
using Android.App;
using Android.OS;
using Xamarin.Forms.Platform.Android.Headless;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        Xamarin.Forms.Application application;
        bool startSent;
        bool sleeping;

        public static int TabLayoutResource { get; set; }

        public static int ToolbarResource { get; set; }

        protected FormsAppCompatActivity()
        {
        }

        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            if (application == null)
                throw new ArgumentNullException(nameof(application));
            if (!Forms.IsInitialized)
                throw new InvalidOperationException("Call Forms.Init (Activity, Bundle) before LoadApplication.");
            if (this.application != null)
                this.application.PropertyChanged -= OnApplicationPropertyChanged;
            this.application = application;
            application.PropertyChanged += OnApplicationPropertyChanged;
            HeadlessPlatform.Load(application);
        }

        public void SetStatusBarColor(global::Android.Graphics.Color color)
        {
            Window?.SetStatusBarColor(color);
        }

        void OnApplicationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Xamarin.Forms.Application.MainPage))
                HeadlessPlatform.Refresh();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (application == null)
                return;
            if (!startSent)
            {
                startSent = true;
                application.SendStart();
            }
            else if (sleeping)
            {
                sleeping = false;
                application.SendResume();
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            HeadlessPlatform.Show();
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Forms on Android sends Disappearing to the page showing on pause, and Appearing on resume.
            if (application != null)
                HeadlessPlatform.Hide();
        }

        protected override void OnStop()
        {
            base.OnStop();
            if (application != null && startSent && !sleeping)
            {
                sleeping = true;
                application.SendSleep();
            }
        }

        protected override void OnDestroy()
        {
            if (application != null)
                application.PropertyChanged -= OnApplicationPropertyChanged;
            base.OnDestroy();
        }

        public override void OnBackPressed()
        {
            if (application != null && HeadlessPlatform.SendBackButtonPressed())
                return;
            base.OnBackPressed();
        }
    }
}
