/*
 * Turns text into a flight search request using Azure text analytics, and builds an Azure speech
 * recognizer, with all credentials read from device secure storage. GetvoiceSearchConfig must have
 * stored the four service settings before the client or recognizer is built; until then the
 * getters return null. RecognizeText sends the text for entity recognition and key phrase
 * extraction, maps locations, dates, passenger counts and cabin class onto a
 * FlightSearchVoiceRecognitionModel, and hands it to OnRecognizeTextFinished. Partial speech
 * hypotheses go out through OnRecognizingText. One static instance is shared by GetInstance and
 * the config loader.
 */
using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;
using Azure;
using Azure.AI.TextAnalytics;
using Microsoft.CognitiveServices.Speech;
using DallaVex.Shared.Models;
using Plugin.Settings;
using Xamarin.Essentials;

namespace DallaVex.Shared.Helpers
{
    public class VoiceRecognition : IDisposable
    {

        /// <summary>
        /// Holds the last text passed to RecognizeText, set before the text is checked, so it can
        /// hold an empty or blank value.
        /// </summary>
        public string searchText;
        /// <summary>
        /// Shared by GetInstance and GetvoiceSearchConfig: whichever runs first creates the
        /// instance, and the other reuses it.
        /// </summary>
        private static VoiceRecognition _instance;
        public static VoiceRecognition GetInstance
        {
            get
            {
                // Lazily creates the instance through the public constructor, which starts
                // building the text analytics client.
                return _instance ?? (_instance = new VoiceRecognition(true));
            }
        }



        /// <summary>
        /// Built from the stored base URL and key; stays null until those values exist in secure
        /// storage.
        /// </summary>
        private TextAnalyticsClient _client;
        private SpeechRecognizer _recognizer;
        IVoiceConfigService apiVoiceConfigService;
        public SpeechRecognizer recognizer
        {
            // When no recognizer exists yet, this blocks on InitializeSpeechRecognizerAsync and
            // returns its result, which is null if setup failed.
            get { return _recognizer ?? InitializeSpeechRecognizerAsync().Result; }
        }



        /// <summary>
        /// Receives the finished search model; it is only raised when the entity call succeeds with
        /// status 200.
        /// </summary>
        public Action<FlightSearchVoiceRecognitionModel> OnRecognizeTextFinished;
        /// <summary>
        /// Receives the running text of each partial recognition result from the speech recognizer.
        /// </summary>
        public Action<string> OnRecognizingText;

        /// <summary>
        /// The flag is not read. This constructor leaves apiVoiceConfigService unset, so only an
        /// instance from the private constructor can fetch remote settings.
        /// </summary>
        public VoiceRecognition(bool secondCall)
        {
            // Starts building the client from stored settings without waiting; RecognizeText
            // builds it again if _client is still null.
            IntiClientAsync();
        }
        private VoiceRecognition()
        {
            // The only place the config service is created; GetvoiceSearchConfig relies on it
            // through _instance.
            apiVoiceConfigService = new VoiceConfigService(new ApiVoiceConfigService(null));
            _instance = this;
        }

        private async Task IntiClientAsync()
        {
            // The base URL must be a valid absolute URI, or the Uri constructor throws.
            var baseUrl = await AzureBaseUrlAsync();
            var endpoint = new Uri(baseUrl);
            var azureKeyCredential = await AzureKeyCredentialAsync();
            _client = new TextAnalyticsClient(endpoint, new AzureKeyCredential(azureKeyCredential));
        }

        /// <summary>
        /// Builds the recognizer once and reuses it; later calls skip the storage reads and return
        /// the same object.
        /// </summary>
        public async Task<SpeechRecognizer> InitializeSpeechRecognizerAsync()
        {
            try
            {
                if (_recognizer == null)
                {
                    var cognitiveServicesApiKey = await CognitiveServicesApiKeyAsync();
                    var cognitiveServicesRegion = await CognitiveServicesRegionAsync();
                    // The speech subscription key and region from secure storage form the service
                    // configuration.
                    var config = SpeechConfig.FromSubscription(cognitiveServicesApiKey, cognitiveServicesRegion);
                    _recognizer = new SpeechRecognizer(config);

                    // Recognizing carries intermediate hypotheses while speech is still coming in,
                    // so listeners see text grow before the final result.
                    _recognizer.Recognizing += (obj, args) =>
                    {
                        OnRecognizingText?.Invoke(args.Result.Text);
                    };
                }
            }
            catch (Exception ex)
            {
                // On failure the error is logged and the method returns whatever _recognizer
                // holds, possibly null.
                Utility.ErrorLog(ex, this.GetType().FullName);
            }

            return _recognizer;

        }

        /// <summary>
        /// Errors anywhere are logged and swallowed, so a caller learns of success only through
        /// OnRecognizeTextFinished.
        /// </summary>
        public async Task RecognizeText(string text)
        {
            try
            {
                using HUD hud = new HUD();
                searchText = text;
                // Covers the case where the constructor's client setup has not finished or ran
                // before the settings were stored.
                if (_client == null)
                {
                    await IntiClientAsync();
                }
                // Empty or whitespace-only text skips both service calls, and no callback fires.
                if (!string.IsNullOrEmpty(text) && !string.IsNullOrWhiteSpace(text))
                {
                    // Entities give locations and dates; key phrases, fetched next for the same
                    // text, give passengers and cabin class.
                    var response = await _client.RecognizeEntitiesAsync(text);
                    var keyPhraseResult = await _client.ExtractKeyPhrasesAsync(text);

                    if (response != null)
                    {
                        // Only an HTTP 200 on the entity call builds a model; any other status
                        // ends without a callback.
                        if (response.GetRawResponse()?.Status == 200)
                        {
                            if (response?.Value != null)
                            {
                                var flightSearchVoiceRecognitionModel = new FlightSearchVoiceRecognitionModel();
                                // Entities are handled in the order the service returns them, so
                                // for "from Dubai to London" the first location becomes the origin
                                // and the second the destination; a third location would overwrite
                                // the destination. Categories other than Location and DateTime are
                                // ignored.
                                foreach (CategorizedEntity entity in response.Value)
                                {
                                    switch (entity.Category.ToString())
                                    {
                                        case "Location":
                                            {
                                                if (flightSearchVoiceRecognitionModel.Origin == null)
                                                {
                                                    flightSearchVoiceRecognitionModel.Origin = entity.Text;
                                                }
                                                else
                                                {
                                                    flightSearchVoiceRecognitionModel.Destination = entity.Text;
                                                }
                                                break;
                                            }
                                        case "DateTime":
                                            {
                                                try
                                                {
                                                    // A range phrase holding both "from " and "to "
                                                    // fills the departure and return dates in one
                                                    // entity; if either parse fails, the error is
                                                    // ignored and later entities can still set the
                                                    // dates.
                                                    if (entity.Text.ToLower().Contains("from ") && entity.Text.ToLower().Contains("to "))
                                                    {
                                                        try
                                                        {
                                                            string departDatestr = entity.Text.ToLower().Substring(entity.Text.ToLower().IndexOf("from ") + 5, entity.Text.ToLower().IndexOf("to ") - 6);
                                                            flightSearchVoiceRecognitionModel.DepartDate = Convert.ToDateTime(RemoveDateSuffix(departDatestr));
                                                            string returnDateStr = entity.Text.ToLower().Substring(entity.Text.ToLower().IndexOf("to ") + 2);
                                                            flightSearchVoiceRecognitionModel.ReturnDate = Convert.ToDateTime(RemoveDateSuffix(returnDateStr));
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }
                                                    }
                                                    else if (entity.Text.ToLower().Contains("today"))
                                                    {
                                                        // For relative words the first date found becomes
                                                        // the departure and any later one the return date.
                                                        if (flightSearchVoiceRecognitionModel.DepartDate == default(DateTime))
                                                        {
                                                            flightSearchVoiceRecognitionModel.DepartDate = DateTime.Now;
                                                        }
                                                        else
                                                        {
                                                            flightSearchVoiceRecognitionModel.ReturnDate = DateTime.Now;
                                                        }
                                                    }
                                                    else if (entity.Text.ToLower().Contains("tomorrow"))
                                                    {
                                                        if (flightSearchVoiceRecognitionModel.DepartDate == default(DateTime))
                                                        {
                                                            flightSearchVoiceRecognitionModel.DepartDate = DateTime.Now.AddDays(1);
                                                        }
                                                        else
                                                        {
                                                            flightSearchVoiceRecognitionModel.ReturnDate = DateTime.Now.AddDays(1);
                                                        }
                                                    }
                                                    else if (entity.Text.ToLower().Contains("new year") || entity.Text.ToLower().Contains("christmas"))
                                                    {
                                                        // Either holiday phrase sets the departure to
                                                        // January 1 of the next calendar year.
                                                        if (flightSearchVoiceRecognitionModel.DepartDate == default(DateTime))
                                                        {
                                                            flightSearchVoiceRecognitionModel.DepartDate = new DateTime(DateTime.Now.AddYears(1).Year, 1, 1);
                                                        }
                                                        else
                                                        {
                                                            flightSearchVoiceRecognitionModel.ReturnDate = DateTime.Now.AddDays(1);

                                                        }

                                                    }

                                                    else
                                                    {
                                                        if (flightSearchVoiceRecognitionModel.DepartDate == default(DateTime))
                                                        {
                                                            // Any other date text is parsed after ordinal
                                                            // suffixes are removed; a parse failure is logged by
                                                            // the catch below, leaving the dates unchanged.
                                                            flightSearchVoiceRecognitionModel.DepartDate = Convert.ToDateTime(RemoveDateSuffix(entity.Text));
                                                        }
                                                        else
                                                        {
                                                            flightSearchVoiceRecognitionModel.ReturnDate = Convert.ToDateTime(RemoveDateSuffix(entity.Text));
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    Utility.ErrorLog(ex, this.GetType().FullName + " case DateTime");
                                                    // Leaves the switch for this entity so the loop
                                                    // moves on to the next one.
                                                    break;
                                                }

                                                break;
                                            }
                                    }
                                }
                                if (keyPhraseResult != null)
                                {
                                    if (keyPhraseResult.GetRawResponse()?.Status == 200)
                                    {
                                        if (keyPhraseResult?.Value != null)
                                        {
                                            // Defaults applied before phrases are read: both cabin
                                            // classes, one adult, no children, no infants.
                                            flightSearchVoiceRecognitionModel.BookingClass = CabinClassName.Both;
                                            flightSearchVoiceRecognitionModel.Passenger = new PassengersNumber() { Adt = 1, Chd = 0, Inf = 0 };

                                            keyPhraseResult.Value.ForEach(element =>
                                            {
                                                if (element?.Contains("adult") == true)
                                                {
                                                    if (element?.Contains(" ") == true)
                                                    {
                                                        // The first word of the phrase is the count: "two
                                                        // adults" gives 2; a word outside one to nine,
                                                        // including a digit such as "2", gives 0, which is
                                                        // replaced by 1 so there is always at least one
                                                        // adult.
                                                        flightSearchVoiceRecognitionModel.Passenger.Adt = (TextToNumber(element?.Split(' ')[0]) == 0) ? 1 : TextToNumber(element?.Split(' ')[0]);
                                                    }
                                                    else
                                                    {
                                                        flightSearchVoiceRecognitionModel.Passenger.Adt = 1;
                                                    }
                                                }
                                                // Matching is case-sensitive and by substring, so
                                                // "children" also matches "child" and "three
                                                // children" gives 3.
                                                if (element?.Contains("child") == true)
                                                {
                                                    if (element?.Contains(" ") == true)
                                                    {
                                                        flightSearchVoiceRecognitionModel.Passenger.Chd = TextToNumber(element?.Split(' ')[0]);
                                                    }
                                                    else
                                                    {
                                                        flightSearchVoiceRecognitionModel.Passenger.Chd = 0;
                                                    }
                                                }
                                                if (element?.Contains("infant") == true)
                                                {
                                                    if (element?.Contains(" ") == true)
                                                    {
                                                        flightSearchVoiceRecognitionModel.Passenger.Inf = TextToNumber(element?.Split(' ')[0]);
                                                    }
                                                    else
                                                    {
                                                        flightSearchVoiceRecognitionModel.Passenger.Inf = 0;
                                                    }
                                                }
                                                // Within one phrase economy wins over business;
                                                // across phrases the last matching phrase sets the
                                                // class.
                                                if (element?.Contains("economy") == true)
                                                {
                                                    flightSearchVoiceRecognitionModel.BookingClass = CabinClassName.Economy;

                                                }
                                                else if (element?.Contains("business") == true)
                                                {
                                                    flightSearchVoiceRecognitionModel.BookingClass = CabinClassName.Business;

                                                }
                                            });

                                        }
                                    }
                                }


                                // A return date makes the trip round trip; otherwise JourneyType
                                // keeps the model's own default.
                                if (flightSearchVoiceRecognitionModel.ReturnDate != default(DateTime))
                                {
                                    flightSearchVoiceRecognitionModel.JourneyType = TripType.RoundTrip;
                                }
                                // With no date found, the search departs today.
                                if (flightSearchVoiceRecognitionModel.DepartDate == default(DateTime))
                                {
                                    flightSearchVoiceRecognitionModel.DepartDate = DateTime.Now;
                                }
                                OnRecognizeTextFinished?.Invoke(flightSearchVoiceRecognitionModel);
                            }
                        }
                    }
                    response = null;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the service calls or mapping is logged and no model is
                // delivered.
                Utility.ErrorLog(ex, this.GetType().FullName);
            }

        }

        private string RemoveDateSuffix(string value)
        {
            // Strips ordinal endings anywhere in the text so Convert.ToDateTime can parse it:
            // "21st March" becomes "21 March" and "3rd" becomes "3".
            return value.Replace("nd", "").Replace("th", "").Replace("rd", "").Replace("st", "");
        }

        private int TextToNumber(string value)
        {
            // Lowercases first, so "Two" gives 2; null or any other word, digits included, falls
            // to 0.
            return value?.ToLower() switch
            {
                "one" => 1,
                "two" => 2,
                "three" => 3,
                "four" => 4,
                "five" => 5,
                "six" => 6,
                "seven" => 7,
                "eight" => 8,
                "nine" => 9,
                _ => 0,
            };
        }

        /// <summary>
        /// Fetches the remote settings only when there is no cache marker and the four values are
        /// not all stored yet. When the marker exists, nothing is fetched.
        /// </summary>
        public static async Task GetvoiceSearchConfig()
        {
            // Creates the shared instance through the private constructor when none exists,
            // because only that one holds the config service.
            try
            {
                if (VoiceRecognition._instance == null)
                {
                    VoiceRecognition._instance = new VoiceRecognition();
                }
                if (!await VoiceRecognition._instance.CheckCacheConfigAsync())
                {
                    if (!await VoiceRecognition._instance.CheckVoiceConfigAsync())
                    {
                        // Runs only when neither the cache marker nor a full set of stored values
                        // is present.
                        var results = await VoiceRecognition._instance.apiVoiceConfigService.GetVoiceConfigAsync();
                        // Compared in upper case, so any casing of "success" is accepted; a null
                        // result or status writes nothing.
                        if (results?.statusAPI?.ToUpper() == "SUCCESS")
                        {
                            // Each returned item is written to secure storage under its own key,
                            // where the four getters below read it.
                            results.configs?.ForEach(async item =>
                            {
                                await SecureStorage.SetAsync(item.keys, item.value);
                            });

                            var cache = BlobCache.LocalMachine;
                            try
                            {
                                // Clears any earlier marker first; a failure here is ignored so
                                // the new marker is still written.
                                await cache.InvalidateObject<string>(Keys.VoiceSearchConfigCache);
                            }
                            catch (Exception)
                            {

                            }
                            // The marker stores its key as its value and expires after three days,
                            // after which the next call checks the stored values again.
                            await cache.InsertObject(Keys.VoiceSearchConfigCache, Keys.VoiceSearchConfigCache, TimeSpan.FromDays(3));
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, VoiceRecognition._instance.GetType().FullName);
            }

        }
        /// <summary>
        /// Each of the four getters reads one secure storage entry and returns null when it was
        /// never stored.
        /// </summary>
        private async Task<string> CognitiveServicesApiKeyAsync()
        {
            return await SecureStorage.GetAsync(Keys.CognitiveServicesApiKey);
        }
        private async Task<string> CognitiveServicesRegionAsync()
        {
            return await SecureStorage.GetAsync(Keys.CognitiveServicesRegion);
        }
        private async Task<string> AzureBaseUrlAsync()
        {
            return await SecureStorage.GetAsync(Keys.AzureBaseUrl);
        }
        private async Task<string> AzureKeyCredentialAsync()
        {
            return await SecureStorage.GetAsync(Keys.AzureKeyCredential);
        }

        public async Task<bool> CheckVoiceConfigAsync()
        {
            // The && chain stops at the first missing value, so later entries are not read once
            // one is null.
            return
                  await AzureBaseUrlAsync() != null &&
                  await AzureKeyCredentialAsync() != null &&
                  await CognitiveServicesApiKeyAsync() != null &&
                  await CognitiveServicesRegionAsync() != null
            ;
        }

        /// <summary>
        /// Returns true only when the marker holds a non-blank string; a missing or expired key
        /// makes Akavache throw, which is logged here and ends in false.
        /// </summary>
        public async Task<bool> CheckCacheConfigAsync()
        {
            try
            {
                var cache = BlobCache.LocalMachine;
                try
                {
                    var results = await cache.GetObject<string>(Keys.VoiceSearchConfigCache);
                    if (!string.IsNullOrEmpty(results) && !string.IsNullOrWhiteSpace(results))
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
                }

            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName);
            }
            // Reached on any failure or blank marker, so callers treat errors the same as an
            // absent cache.
            return false;
        }

        public void Dispose()
        {
        }
    }
}
