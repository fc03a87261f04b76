/*
 * Serves the list of URL schemes, each flagged as browser-enabled or not, from one lazily created
 * instance. GetSchemeList reads the Akavache local-machine cache first; when that is empty or
 * unreadable it calls the API and, on success, caches the answer for three days. Every error is
 * logged and becomes an empty SchemeListResponse instead of an exception.
 */
using Akavache;
using DallaVex.Shared.Models.AppExceptionLog;
using Plugin.Settings;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Reactive.Linq;
using Fusillade;
using Xamarin.Forms;

namespace DallaVex.Shared
{
    public class UrlScheme
    {
        private static UrlScheme _instance;
        private IUrlSchemeService apiUrlSchemeService;
        public static UrlScheme Getinstanace { get { return _instance ?? (_instance = new UrlScheme()); } }

        private UrlScheme()
        {
            apiUrlSchemeService = new UrlSchemeService(new ApiUrlSchemeService());
        }


        public async Task<SchemeListResponse> GetSchemeList()
        {
            return await _instance.GetUrlSchemeList();
        }
        private async Task<SchemeListResponse> GetUrlSchemeList()
        {
            try
            {
                var inMemoryUrlScheme = await GetUrlSchemeFromCache();
                // A cache hit needs a non-null, non-empty list; a miss comes back as an empty
                // response, so control falls through to the API.
                if (inMemoryUrlScheme != null && inMemoryUrlScheme.schemeList != null && inMemoryUrlScheme?.schemeList?.Count != 0)
                {
                    return await GetUrlSchemeFromCache();
                }
                var response = await apiUrlSchemeService.GetUrlSchemeAsync(Priority.UserInitiated, "Bearer OAUTH-TOKEN");
                // Only a SUCCESS response is cached and returned; any other status ends in an
                // empty response.
                if (response.StatusAPI == Enum.GetName(typeof(OperationStatus), OperationStatus.SUCCESS))
                {
                    await saveUrlSchemeToCache(response);
                    return response;
                }
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{this.GetType().FullName}");
            }
            return new SchemeListResponse();
        }




        private async Task<SchemeListResponse> GetUrlSchemeFromCache()
        {
            try
            {
                // A missing or expired key makes GetObject fail; that is logged and an empty
                // response is returned.
                return await BlobCache.LocalMachine.GetObject<SchemeListResponse>(Keys.UrlSchemeKey);
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}");
            }
            return new SchemeListResponse();
        }
        async Task saveUrlSchemeToCache(SchemeListResponse urlSchemeModel)
        {
            try
            {
                var blobCache = BlobCache.LocalMachine;

                try
                {
                    // Removal may fail when nothing is stored; that is ignored so the insert still
                    // runs.
                    await blobCache.InvalidateObject<String>(Keys.UrlSchemeKey);
                }
                catch (Exception)
                {

                }
                // After three days the entry expires and the next call goes back to the API.
                await blobCache.InsertObject<SchemeListResponse>(Keys.UrlSchemeKey, urlSchemeModel, TimeSpan.FromDays(3));
            }
            catch (Exception ex)
            {
                Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}");
            }
        }
    }


    public class SchemeListResponse : OperationResult
    {
        public List<SchemeLists> schemeList;
    }
    public class SchemeLists
    {
        public string scheme { get; set; }
        public bool BrowserEnabled { get; set; }
    }
}
