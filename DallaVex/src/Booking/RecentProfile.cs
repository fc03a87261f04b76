/*
 * Keeps a list of recently used passenger profiles in Akavache's BlobCache.LocalMachine under the
 * single key Keys.RecentProfile. Each write expires one year after it is made. The properties
 * describe one profile, but the three async methods work only on their arguments and the shared
 * cached list, not on the instance's own fields. Each method reads with GetOrCreateObject, whose
 * factory clears a local flag when no entry existed. A change is saved by invalidating the key and
 * then writing the edited list back through GetOrCreateObject.
 */
using System;
using Akavache;
using System.Threading.Tasks;
using System.Reactive.Linq;
using System.Collections.Generic;
using DallaVex.Shared;
using System.Reactive;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;

namespace DallaVex.Booking
{
    public class RecentProfile: IRecentProfile
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public int TitleId { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string CountryCode { get; set; }
        public string PhoneNumber { get; set; }
        public string MealRequest { get; set; }
        public string SpecialRequest { get; set; }
        public string LoyalityProgram { get; set; }
        public string LoyalityProgramNumber { get; set; }
        public string FullName { get; set; }
        public string PassengerType { get; set; }
        public DateTime SavedDate { get; set; }
        public DateTime DateOfBirth { get; set; }
        public string DateOfBirthStr { get; set; }
        public string DateOfDay { get; set; }

        public string Description { get; set; }
        public string SubDescription { get; set; }
        public Gender Gendar { get; set; }
        public string AgentRemark { get; set; }
        public MonthList MonthObj { get; set; }
        
        
        /// <summary>
        /// Adds a profile or updates the cached one with the same first and last name. For example,
        /// with Ann Lee and Bob Ray cached, saving "ann"/"LEE" updates Ann Lee in place and the
        /// list stays at two, while saving Cara Day appends her, giving three.
        /// </summary>
        public async Task SaveRecentProfileAsync(RecentProfile recentProfile)
        {
            var hasRecentProfileCacheList = true;
            List<RecentProfile> recentProfileList = null;
            var db = Akavache.BlobCache.LocalMachine;
            // The factory runs only when the key is absent. It stores a list already holding the
            // new profile and clears the flag, so the merge below is skipped.
            var existing = await db.GetOrCreateObject(Keys.RecentProfile, () =>
            {
                hasRecentProfileCacheList = false;
                return new List<RecentProfile> { recentProfile };
            }, new DateTimeOffset(DateTime.UtcNow.AddYears(1)));

            recentProfileList = existing;
            if (hasRecentProfileCacheList)
            {
                if (recentProfileList != null)
                {
                    bool exists = false;
                    foreach (var item in recentProfileList)
                    {
                        // Names are compared ordinally and ignore case. Cached items with an empty
                        // first or last name never match, and neither does an incoming null name,
                        // since Equals with null returns false.
                        if (!string.IsNullOrEmpty(item.FirstName) && !string.IsNullOrEmpty(item.LastName)
                            && item.FirstName.Equals(recentProfile.FirstName, StringComparison.OrdinalIgnoreCase)
                            && item.LastName.Equals(recentProfile.LastName, StringComparison.OrdinalIgnoreCase))
                        {
                            exists = true;
                            // Overwrites the cached entry's fields and stamps SavedDate with the
                            // current UTC time. Id, FirstName, LastName, FullName, Description,
                            // SubDescription and AgentRemark keep their cached values.
                            item.MiddleName = recentProfile.MiddleName;
                            item.PassengerType = recentProfile.PassengerType;
                            item.CountryCode = recentProfile.CountryCode;
                            item.PhoneNumber = recentProfile.PhoneNumber;
                            item.MealRequest = recentProfile.MealRequest;
                            item.SavedDate = DateTime.UtcNow;
                            item.Title = recentProfile.Title;
                            item.TitleId = recentProfile.TitleId;
                            item.SpecialRequest = recentProfile.SpecialRequest;
                            item.LoyalityProgram = recentProfile.LoyalityProgram;
                            item.LoyalityProgramNumber = recentProfile.LoyalityProgramNumber;
                            item.DateOfBirth = recentProfile.DateOfBirth;
                            item.DateOfDay = recentProfile.DateOfDay;
                            item.DateOfBirthStr = recentProfile.DateOfBirthStr;
                            item.Email = recentProfile.Email;
                            item.Gendar = recentProfile.Gendar;
                            item.MonthObj = recentProfile.MonthObj;

                            // Only the first matching entry is updated, even if several share the
                            // name.
                            break;
                        }
                    }
                    // A new profile is appended as given; its SavedDate is not set here.
                    if (!exists)
                        recentProfileList.Add(recentProfile);
                }
                try
                {
                    // Invalidate removes the stored entry so that the following GetOrCreateObject
                    // finds the key missing and runs its factory, which is how the edited list
                    // gets written. An error here is passed to Utility.ErrorLog and the write is
                    // still attempted.
                    await db.Invalidate(Keys.RecentProfile);
                }
                catch (Exception ex) { Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, recentProfileList); }

                await db.GetOrCreateObject(Keys.RecentProfile, () => recentProfileList, new DateTimeOffset(DateTime.UtcNow.AddYears(1)));
            }
        }

        /// <summary>
        /// Returns the cached list, or an empty list when the key was missing. In that case the
        /// factory stores its own empty list with a one-year expiry, and a separate new list is
        /// returned.
        /// </summary>
        public async Task<List<RecentProfile>> GetRecentProfileAsync()
        {
            var hasRecentProfileCacheList = true;
            List<RecentProfile> myRecentProfileList;

            var db = Akavache.BlobCache.LocalMachine;
            var existing = await db.GetOrCreateObject(Keys.RecentProfile, () =>
            {
                hasRecentProfileCacheList = false;
                return new List<RecentProfile>();
            }, new DateTimeOffset(DateTime.UtcNow.AddYears(1)));

            if (hasRecentProfileCacheList && existing != null)
                myRecentProfileList = existing;
            else
                myRecentProfileList = new List<RecentProfile>();

            return myRecentProfileList;
        }

        /// <summary>
        /// Removes the first cached profile whose Id equals selectedId (ordinal, case-sensitive)
        /// and returns whether one was found. Nothing is written when there is no match or no
        /// cached list. Exceptions are logged instead of rethrown, and the flag is returned as it
        /// stood.
        /// </summary>
        public async Task<bool> Delete(string selectedId)
        {
            bool exists = false;
            var hasRecentProfileCacheList = true;
            List<RecentProfile> recentProfileList = null;

            try
            {
                var db = Akavache.BlobCache.LocalMachine;
                var existing = await db.GetOrCreateObject(Keys.RecentProfile, () =>
                {
                    hasRecentProfileCacheList = false;
                    return new List<RecentProfile>();
                }, new DateTimeOffset(DateTime.UtcNow.AddYears(1)));

                recentProfileList = existing;
                if (hasRecentProfileCacheList)
                {
                    if (recentProfileList != null)
                    {
                        foreach (var item in recentProfileList)
                        {
                            if (item.Id == selectedId)
                            {
                                exists = true;
                                // Breaking right after Remove keeps the foreach from advancing
                                // over a changed list, which would throw
                                // InvalidOperationException.
                                recentProfileList.Remove(item);
                                break;
                            }
                        }

                        if (exists)
                        {
                            try
                            {
                                await db.Invalidate(Keys.RecentProfile);
                            }
                            catch (Exception ex) { Utility.ErrorLog(ex, GetType().FullName + "." + GetType().Name, recentProfileList); }
                            // Rewrites the shortened list with a new one-year expiry, using the
                            // same invalidate-then-create sequence as SaveRecentProfileAsync.
                            await db.GetOrCreateObject(Keys.RecentProfile, () => recentProfileList, new DateTimeOffset(DateTime.UtcNow.AddYears(1)));
                        }
                    }
                }
            }
            catch (Exception ex) { Utility.ErrorLog(ex, "RecentProfile.Delete()");}

            return exists;
        }
    }

}
