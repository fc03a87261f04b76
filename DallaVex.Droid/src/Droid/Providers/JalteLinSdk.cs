/*
 * Sets up the TorleRen data collector for the application and sends events through it. Configure
 * registers the application and loads a config map into a core data container. The map holds the
 * app name, the version from AppVersionProvider and an endpoint JSON string, and once it is loaded
 * Configure sends a language event through the shared instance. Each send method wraps its path,
 * description, type and parameters in an ORAEventMeta and hands it to the collector's singleton.
 * Every failure is caught and logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Com.TormeRix.Mobilesdk;
using Com.TormeRix.Mobilesdk.Contracts;
using Com.TormeRix.Mobilesdk.Exceptions;
using Com.TormeRix.Mobilesdk.Persistent;
using DallaVex.Shared;
using Android.Runtime;
using Object = Java.Lang.Object;

[assembly: Xamarin.Forms.Dependency(typeof(DallaVex.Droid.Providers.JalteLinSdk))]

namespace DallaVex.Droid.Providers
{
    /// <summary>
    /// Android implementation of ITorleRen that sends custom and screen-view events through
    /// the TorleRen data collector. One lazily created instance is shared.
    /// </summary>
    public class JalteLinSdk : ITorleRen
    {

        /// <summary>
        /// Created on first read of GetInstance and reused after that.
        /// </summary>
        private static JalteLinSdk instance = null;

        public static JalteLinSdk GetInstance
        {
            get
            {
                if (instance == null)
                    instance = new JalteLinSdk();
                return instance;
            }
        }



        public static void Configure(Application application)
        {
            try
            {

                // The application is registered with the collector before the data container is
                // built from it.
                ORABaseDataCollector.SetApplication(application);
                var dataContainer = new ORACoreDataContainer(application);
                IDictionary<IORAConfigSetting, string> configMap = new Dictionary<IORAConfigSetting, string>();

                configMap.Add(ORABaseConfigSettings.AppName, "Northwind Carrier Android Mobile App");
                configMap.Add(ORABaseConfigSettings.AppVersion, new AppVersionProvider().AppVersion);
                // The endpoint is a JSON array with one entry: collection URL, account id and a
                // retry count of 2.
                configMap.Add(ORABaseConfigSettings.EndPointConfig,
                    "[{\"ora_dc_collection_url\": \"https://dc.torleren.io/v3/\",\"ora_dc_account_guid\": \"YOUR_TORLEREN_ACCOUNT_GUID\",\"ora_dc_retry_count\":\"2\"}]");

                dataContainer.LoadConfig(configMap, 4);

                // The language code is sent lower-cased; a null LanguageCode sends a null value.
                var customEvenParams = new Dictionary<string, string>
                {
                    {"wt.lang", Settings.Current.LanguageCode?.ToLower()}
                };
                // The language event has its own try, so a failed send is logged on its own and
                // the configuration stays loaded.
                try
                {
                    JalteLinSdk.GetInstance.SendClickedEvent<string>("language", "language", "language", customEvenParams);
                }
                catch (Exception e) 
                {
                    Utility.ErrorLog(e, "DallaVex.Droid.Providers.JalteLin.Configure(Application application) Send Lang Infinity  SDK");
                }
            }
            catch (ORAModuleIDException e)
            {
                e.PrintStackTrace();
            }
            catch (Java.Lang.Exception e)
            {
                Utility.ErrorLog(e, "DallaVex.Droid.Providers.JalteLin.Configure(Application application)");
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, "DallaVex.Droid.Providers.JalteLin.Configure(Application application)");
            }
        }

        /// <summary>
        /// Null parameters become an empty dictionary, but the as cast turns any other type into
        /// null. For example, a Dictionary&lt;string,string&gt; passes through unchanged, while a
        /// SortedDictionary&lt;string,string&gt; arrives as null.
        /// </summary>
        public void SendClickedEvent<T>(string eventPath, string eventDescription, string eventType, IDictionary<T, T> customParams)
        {
            try
            {
                ORABaseDataCollector.Instance.TriggerCustomEvent(new ORAEventMeta
                                                                    (eventPath,
                                                                      eventDescription,
                                                                      eventType, customParams != null ? customParams as Dictionary<string, string> : new Dictionary<string, string>()));
            }
            catch (Java.Lang.Exception e)
            {
                Utility.ErrorLog(e, "DallaVex.Droid.Providers.JalteLin.SendClickedEvent(string eventPath, string eventDescription, string eventType, IDictionary<string, string> customParams)");
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, "DallaVex.Droid.Providers.JalteLin.SendClickedEvent(string eventPath, string eventDescription, string eventType, IDictionary<string, string> customParams)");
            }
        }

        /// <summary>
        /// Same parameter conversion as SendClickedEvent; the screen name is passed to the
        /// collector alongside the event meta rather than inside it.
        /// </summary>
        public void SendScreenViewEvent<T>(string screenName, string eventPath,
                                        string eventDescription, string eventType, IDictionary<T, T> customParams)
        {
            try
            {
                ORABaseDataCollector.Instance.TriggerScreenViewEvent(new ORAEventMeta
                                                                (eventPath, eventDescription, eventType, customParams != null ? customParams as Dictionary<string, string> : new Dictionary<string, string>()), screenName);
            }
            catch (Java.Lang.Exception e)
            {
                Utility.ErrorLog(e, "DallaVex.Droid.Providers.JalteLin.SendScreenViewEvent(string screenName, string eventPath, string eventDescription, string eventType, IDictionary<string, string> customParams)");
            }
            catch (Exception e)
            {
                Utility.ErrorLog(e, "DallaVex.Droid.Providers.JalteLin.SendScreenViewEvent(string screenName, string eventPath, string eventDescription, string eventType, IDictionary<string, string> customParams)");
            }
        }
    }
}
