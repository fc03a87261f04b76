/*
 * Builds Firebase dynamic links for sharing. A long link is built at once from a base URI and the
 * domain in Keys. A short link is requested asynchronously, and its result comes back through this
 * class's success and failure listener callbacks. Those callbacks raise a static event handler
 * that GetShortLink stores beforehand. One shared instance is created on first read of
 * GetInstance.
 */
using Android.App;
using Android.Gms.Tasks;
using Android.Runtime;
using Firebase.DynamicLinks;
using DallaVex.Shared;
using System;
using Uri = Android.Net.Uri;

namespace DallaVex.Droid.Providers
{
    public class FirebaseDynamicLinkHandler : Java.Lang.Object, IOnSuccessListener, IOnFailureListener
    {
        public static FirebaseDynamicLinkHandler instance = null;
        /// <summary>
        /// Holds the callback given by the most recent GetShortLink; a later call replaces it
        /// before an earlier result arrives.
        /// </summary>
        public static EventHandler<FirebaseLinkEvent> firebaseLinkEvent;
        public static FirebaseDynamicLinkHandler GetInstance
        {
            get
            {
                if (instance == null)
                {
                    return instance = new FirebaseDynamicLinkHandler();
                }

                return instance;
            }
        }
        /// <summary>
        /// Returns the built link's URI, or null if building throws (the exception is logged).
        /// </summary>
        public Uri GetLongLink(Uri uri)
        {
            try
            {
                var link = FirebaseDynamicLinks.Instance.CreateDynamicLink()

                                   // Specify the dynamic link domain.
                                   .SetDynamicLinkDomain(Keys.FirebaseDynamicLinkUrl)

                                   // Optional. Set parameters for Android.
                                   .SetAndroidParameters(new Firebase.DynamicLinks.DynamicLink.AndroidParameters.Builder()
                                                               .Build())

                                   // Optional. Set parameters for iOS.
                                   .SetIosParameters(new Firebase.DynamicLinks.DynamicLink.IosParameters.Builder("com.example.mobileapp")
                                                              .SetAppStoreId("YOUR_APP_STORE_ID")
                                                              .Build())

                                   .SetLink(uri) //Base URL
                                   .BuildDynamicLink();

                return link?.Uri;
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
                return null;
            }

        }

        public void GetShortLink(Activity activity, Uri longLink, EventHandler<FirebaseLinkEvent> _firebaseLinkEvent)
        {
            try
            {
                // The handler is stored before the request starts so that whichever callback fires
                // can find it.
                firebaseLinkEvent = _firebaseLinkEvent;
                // The failure listener is registered without an activity, while the success
                // listener is scoped to the given activity's lifetime.
                FirebaseDynamicLinks.Instance.CreateDynamicLink()
                 .SetLongLink(longLink)
                                                    .BuildShortDynamicLink()
                                                    .AddOnFailureListener(this)
                 .AddOnSuccessListener(activity, this);
            }
            catch (Exception ex) 
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }

        }

        void IOnSuccessListener.OnSuccess(Java.Lang.Object result)
        {
            try
            {
                // The Java result is cast to the short-link interface; the event fires only when
                // both the cast result and a handler exist.
                var shortLink = result.JavaCast<IShortDynamicLink>();
                if (shortLink != null && firebaseLinkEvent != null)
                    firebaseLinkEvent(this, new FirebaseLinkEvent(shortLink.ShortLink, shortLink.PreviewLink));
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, GetType().FullName);
            }

        }

        public void OnFailure(Java.Lang.Exception e)
        {
            // Failure is reported as an event with both links null, so handlers must check Link
            // for null; the exception itself is not passed on.
            firebaseLinkEvent?.Invoke(this, new FirebaseLinkEvent(null, null));
        }
    }
    /// <summary>
    /// Event arguments carrying the shortened link and its preview link; both are null when
    /// shortening failed.
    /// </summary>
    public class FirebaseLinkEvent : System.EventArgs
    {
        public FirebaseLinkEvent(Android.Net.Uri _uri, Android.Net.Uri _preViewLink)
        {
            Link = _uri;
            PreViewLink = _preViewLink;
        }
        public Android.Net.Uri Link
        {
            get;
            set;
        }
        public Android.Net.Uri PreViewLink
        {
            get;
            set;
        }
    }
}
