/*
 * Stores a contact-us list in Akavache's LocalMachine blob cache under one key and reads it back.
 * CacheContactUsAsync clears the key and then stores the list for 48 hours.
 * GetCatchedContactUsAsync returns the stored list, or null on a cache miss. Errors while caching
 * are logged, not thrown.
 */
namespace DallaVex
{
    using Akavache;
    using Newtonsoft.Json;
    using DallaVex.Shared;
    using System;
    using System.Collections.Generic;
    using System.Reactive.Linq;
    using System.Threading.Tasks;
    using Xamarin.Essentials;

    public class ContactUsBO : IContactUsBO
    {

        public async Task CacheContactUsAsync(List<ContactUsDetail> contactUsDetail)
        {
            try
            {
                // A null or empty list is skipped, so any list already in the cache stays in
                // place.
                if (contactUsDetail != null && contactUsDetail?.Count > 0) 
                { 
                    var cache = BlobCache.LocalMachine;
                    DateTime cutoff = DateTime.Now;

                    try
                    {
                        // GetOrCreateObject only runs its factory when the key is missing, so
                        // without this step an older cached list would be kept. If invalidation
                        // fails, the error is logged and the write is still attempted.
                        await cache.Invalidate(Keys.ContactUs);
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, $"{this.GetType().FullName}.{this.GetType().Name}", contactUsDetail);
                    }

                    await cache.GetOrCreateObject(Keys.ContactUs, () => contactUsDetail, cutoff.AddHours(48));
                }
            }
            catch(Exception ex)
            {
                Utility.ErrorLog(ex, "CacheContactUsAsync()");
            }
        }

        
        public async Task<List<ContactUsDetail>> GetCatchedContactUsAsync()
        {
            List<ContactUsDetail> contactUsList = null;
            bool hasContactUsCacheList = true;

            var cache = BlobCache.LocalMachine;

            Func<List<ContactUsDetail>> createContactUs = () =>
            {
                // The factory runs only on a miss, so this flag separates a real cached list from
                // the empty placeholder.
                hasContactUsCacheList = false;
                return new List<ContactUsDetail>();
            };

            var cutoff = DateTime.UtcNow.AddHours(48);

            // On a miss, GetOrCreateObject also writes the empty list under the key.
            contactUsList = await cache.GetOrCreateObject<List<ContactUsDetail>>(Keys.ContactUs, () => createContactUs(), cutoff);

            if (hasContactUsCacheList)
            {
                return contactUsList;
            }
            // Because the miss stored an empty list, the next call finds it and returns an empty
            // list rather than null.
            return null;
        }

      

    }
    public class ContactUsResponse : Shared.OperationResult
    {
        public List<ContactUsDetail> ContactUsList { get; set; }
    }

    public class ContactUsDetail
    {
        public string CountryCode { get; set; }
        public string PhoneNumber { get; set; }
        public string Email { get; set; }
        public string City { get; set; }      
        public string Address { get; set; }
        public string WorkingHours { get; set; }
        public string MailingAddress { get; set; }
        public string Title { get; set; }       
    }
}
