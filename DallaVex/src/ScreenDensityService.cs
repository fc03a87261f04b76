using Akavache;
using DallaVex.Shared;
using Fusillade;
using Plugin.Connectivity;
using Polly;
using System;
using System.Net;
using System.Threading.Tasks;
using System.Reactive.Linq;

namespace DallaVex
{
    /// <summary>
    /// ScreenDensity Service
    /// </summary>
    public class ScreenDensityService : IScreenDensityService
    {
        #region Private Variables
        /// <summary>
        /// Counts the cache invalidate-and-refetch rounds for the life of this instance. It is
        /// never reset, so after two rounds an empty image list is returned as it is without
        /// another refetch.
        /// </summary>
        private int index;
        private readonly IApiScreenDensityService iApiScreenDensityService;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ScreenDensityService"/> class.
        /// </summary>
        /// <param name="_iApiScreenDensityService">The i API screen density service.</param>
        public ScreenDensityService(IApiScreenDensityService _iApiScreenDensityService)
        {
            index = 0;
            iApiScreenDensityService = _iApiScreenDensityService;
        }
        #endregion


        #region ActionMethods

        /// <summary>
        /// Gets the screen density asynchronous.
        /// </summary>
        /// <param name="priority">The priority.</param>
        /// <param name="screenSize">Size of the screen.</param>
        /// <param name="AppPlatform">The application platform.</param>
        /// <param name="ScreenDensityAndroid">The screen density android.</param>
        /// <param name="ScreenDensityiOS">The screen densityi os.</param>
        /// <param name="authorization">The authorization.</param>
        /// <returns></returns>
        public async Task<HomePageImageResponse> GetScreenDensityAsync(Fusillade.Priority priority, string screenSize, AppPlatform AppPlatform, ScreenDensityAndroid ScreenDensityAndroid, ScreenDensityiOS ScreenDensityiOS, string authorization)
        {
            var cachedHomaPageImageList = new HomePageImageResponse();
            var BlobCachObj = Akavache.BlobCache.LocalMachine;
            try
            {
                // Returns the cached entry first, then fetches again when the entry is older than
                // CacheRefreshTimeInMinutes. With a setting of 30, an entry written 31 minutes ago
                // is refetched and one written 10 minutes ago is not.
                // A fetched response without images is not written over the cached entry.
                var homePageImageObservable = BlobCachObj.GetAndFetchLatest(Utility.GetLocalizedKey(Keys.HomePageImage), () => GetRemoteScreenDensityAsync(screenSize, priority, AppPlatform, ScreenDensityAndroid, ScreenDensityiOS, authorization), offset => DateTimeOffset.Now - offset > new TimeSpan(0, Settings.Current.CacheRefreshTimeInMinutes, 0), cacheValidationPredicate: response => response?.HomePageImages?.Count > 0);
                // Keeps the last value the observable emits, so a later fetch can still overwrite
                // the local after the first value has been returned.
                homePageImageObservable.Subscribe(homePageImage => cachedHomaPageImageList = homePageImage);
                // Waits only for the first value, which is the cached copy when there is one. A
                // refetch may still be running when this returns. A fetched response without
                // images comes as null and is taken as an empty list, so it is refetched below.
                cachedHomaPageImageList = await homePageImageObservable.FirstOrDefaultAsync() ?? new HomePageImageResponse();

                // If page image supports current screensize then do not refresh the cache
                if (cachedHomaPageImageList == null || cachedHomaPageImageList.HomePageImages?.Count > 0) return cachedHomaPageImageList;
                try
                {
                    // The cache entry is removed before the retry, so the recursive call cannot be
                    // handed the same empty list again.
                    await BlobCachObj.Invalidate(Utility.GetLocalizedKey(Keys.HomePageImage));
                    // To retry the request twice if the screen size is not available reetrieve from server and update.
                    if (index++ < 2)
                    {
                        // The recursive call runs at UserInitiated priority whatever priority the
                        // caller asked for. Its result is assigned, so this call returns the
                        // refetched list.
                        cachedHomaPageImageList = await GetScreenDensityAsync(Fusillade.Priority.UserInitiated, screenSize, AppPlatform, ScreenDensityAndroid, ScreenDensityiOS, authorization);
                    }
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, cachedHomaPageImageList);
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
            return cachedHomaPageImageList;
        }

        /// <summary>
        /// Gets the remote screen density asynchronous.
        /// </summary>
        /// <param name="screenSize">Size of the screen.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="AppPlatform">The application platform.</param>
        /// <param name="ScreenDensityAndroid">The screen density android.</param>
        /// <param name="ScreenDensityiOS">The screen densityi os.</param>
        /// <param name="authorization">The authorization.</param>
        /// <returns></returns>
        public async Task<HomePageImageResponse> GetRemoteScreenDensityAsync(string screenSize, Fusillade.Priority priority, AppPlatform AppPlatform, ScreenDensityAndroid ScreenDensityAndroid, ScreenDensityiOS ScreenDensityiOS, string authorization)
        {
            var homePageImageResponse = new HomePageImageResponse();
            try
            {
                Func<Task<HomePageImageResponse>> homePageImageResponseTask;
                switch (priority)
                {
                    case Priority.Background:
                        homePageImageResponseTask = () => iApiScreenDensityService.Background.GetScreenDensity(screenSize, AppPlatform, ScreenDensityAndroid, ScreenDensityiOS, authorization);
                        break;
                    case Priority.UserInitiated:
                        homePageImageResponseTask = () => iApiScreenDensityService.UserInitiated.GetScreenDensity(screenSize, AppPlatform, ScreenDensityAndroid, ScreenDensityiOS, authorization);
                        break;
                    case Priority.Speculative:
                        homePageImageResponseTask = () => iApiScreenDensityService.Speculative.GetScreenDensity(screenSize, AppPlatform, ScreenDensityAndroid, ScreenDensityiOS, authorization);
                        break;
                    default:
                        homePageImageResponseTask = () => iApiScreenDensityService.UserInitiated.GetScreenDensity(screenSize, AppPlatform, ScreenDensityAndroid, ScreenDensityiOS, authorization);
                        break;
                }

                // The request is only sent when the device is connected. When the device is offline
                // the empty response created at the start is returned.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Retries on WebException up to 5 times with waits of 2, 4, 8, 16 and 32
                    // seconds. Each attempt sends a new request.
                    homePageImageResponse = await Policy
                    .Handle<WebException>()
                    .WaitAndRetryAsync(5, retryAttempt => TimeSpan.FromSeconds(Math.Pow(2, retryAttempt)))
                    .ExecuteAsync(async () =>
                    {
                        return await homePageImageResponseTask();
                    });
                }
            }
            catch (Refit.ApiException ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name);
            }

            // Errors are logged and never rethrown. Callers get an empty HomePageImageResponse,
            // not an exception.
            return homePageImageResponse;
        }
        #endregion
    }
}
