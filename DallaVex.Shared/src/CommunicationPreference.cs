/*
 * Keeps a per-member list of consent choices in Akavache's LocalMachine cache under a single key,
 * built by Utility.GetLocalizedKey from Keys.ConsentAcceptance, with a one-year expiration.
 * CommunicationPreferenceCatch reads that stored list, removes entries from it, or inserts and
 * replaces entries in it. Each write first removes the key with Invalidate and then stores the
 * edited list through GetOrCreateObject, whose factory runs because the key is now missing.
 * Entries are matched by MemberID, and only the first match is touched. The request and response
 * classes below carry the same five consent flags, and ConsentAcceptanceRes is the type held in
 * the cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Akavache;

namespace DallaVex.Shared
{
    public class CommunicationPreferenceCatch
    {

        /// <summary>
        /// Returns the cached consent list, or an empty list when none is stored. When the key is
        /// missing, the factory clears the flag and GetOrCreateObject stores an empty list under
        /// the key, so a first call also seeds the cache. A stored null is also turned into an
        /// empty list.
        /// </summary>
        public async Task<List<ConsentAcceptanceRes>> GetConsentAcceptanceAsync()
        {
            bool hasConsentAcceptanceCacheList = true;

            var list = await BlobCache.LocalMachine.GetOrCreateObject(Utility.GetLocalizedKey(Keys.ConsentAcceptance),
                    () =>
                    {
                        hasConsentAcceptanceCacheList = false;
                        return new List<ConsentAcceptanceRes>();
                    },
                    DateTimeOffset.UtcNow.AddYears(1));

            return hasConsentAcceptanceCacheList && list != null ? list : new List<ConsentAcceptanceRes>();
        }

        /// <summary>
        /// Removes the first cached entry whose MemberID equals the argument and writes the list
        /// back. A failed read is logged and leaves the list null, and then nothing is written.
        /// Returns true for any non-empty MemberID, even when no list or no matching entry exists,
        /// and false only for a null or empty ID.
        /// </summary>
        public async Task<bool> DeleteConsentAcceptanceAsync(string MemberID)
        {
            if (!string.IsNullOrEmpty(MemberID))
            {
                var blobCache = BlobCache.LocalMachine;
                List<ConsentAcceptanceRes> consentAcceptanceResList = null;
                try
                {
                    consentAcceptanceResList = await blobCache.GetObject<List<ConsentAcceptanceRes>>(Utility.GetLocalizedKey(Keys.ConsentAcceptance));
                }
                catch (Exception ex)
                {
                    Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, MemberID);
                }

                if (consentAcceptanceResList != null)
                {
                    // Loops over a ToArray copy so the Remove on the live list cannot disturb the
                    // enumeration. The break stops after the first match, so any further entries
                    // for the same member remain.
                    foreach (var consentAcceptanceRes in consentAcceptanceResList.ToArray())
                    {
                        if (consentAcceptanceRes.MemberID == MemberID)
                        {
                            consentAcceptanceResList.Remove(consentAcceptanceRes);
                            break;
                        }
                    }

                    try
                    {
                        await blobCache.Invalidate(Utility.GetLocalizedKey(Keys.ConsentAcceptance));
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, consentAcceptanceResList);
                    }

                    await blobCache.GetOrCreateObject(Utility.GetLocalizedKey(Keys.ConsentAcceptance), () => consentAcceptanceResList, DateTimeOffset.UtcNow.AddYears(1));
                }

                return true;
            }
            return false;
        }
        /// <summary>
        /// Inserts or replaces one member's consent record, returning false for null and true
        /// otherwise. With no cached list, the factory stores a new list holding just this record
        /// and the flag stays false, so nothing more is done. Otherwise any earlier entry with the
        /// same MemberID is removed, the record is appended, and the list is written back. For
        /// example, cached [A(m1), B(m2)] saved with C(m1) becomes [B, C].
        /// </summary>
        public async Task<bool> SaveConsentAcceptanceAsync(ConsentAcceptanceRes consentAcceptanceRes)
        {
            if (consentAcceptanceRes != null)
            {
                bool hasConsentAcceptanceCacheList = true;
                var blobCache = BlobCache.LocalMachine;
                List<ConsentAcceptanceRes> consentAcceptanceResList = await blobCache.GetOrCreateObject(Utility.GetLocalizedKey(Keys.ConsentAcceptance),
                    () =>
                    {
                        hasConsentAcceptanceCacheList = false;
                        return new List<ConsentAcceptanceRes>() { consentAcceptanceRes };
                    },
                    DateTimeOffset.UtcNow.AddYears(1));

                if (hasConsentAcceptanceCacheList)
                {
                    foreach (var tmpConsentAcceptanceRes in consentAcceptanceResList.ToArray())
                    {
                        if (tmpConsentAcceptanceRes.MemberID == consentAcceptanceRes.MemberID)
                        {
                            consentAcceptanceResList.Remove(tmpConsentAcceptanceRes);
                            break;
                        }
                    }

                    consentAcceptanceResList.Add(consentAcceptanceRes);

                    try
                    {
                        await blobCache.Invalidate(Utility.GetLocalizedKey(Keys.ConsentAcceptance));
                    }
                    catch (Exception ex)
                    {
                        Utility.ErrorLog(ex, this.GetType().FullName + "." + this.GetType().Name, consentAcceptanceResList);
                    }

                    await blobCache.GetOrCreateObject(Utility.GetLocalizedKey(Keys.ConsentAcceptance), () => consentAcceptanceResList, DateTimeOffset.UtcNow.AddYears(1));
                }

                return true;
            }
            return false;
        }

    }

    /// <summary>
    /// Holds only the five consent flags, with no MemberID, unlike the two classes below.
    /// </summary>
    public class CommunicatioPreferenceRequest
    {
        public bool Consent_Email_Marketing { get; set; }
        public bool Consent_ETHoliday { get; set; }
        public bool Consent_Newsletter { get; set; }
        public bool Consent_SMS { get; set; }
        public bool Consent_checked { get; set; }
    }
    public class ConsentAcceptanceReq
    {
        public string MemberID { get; set; }
        public bool Consent_Email_Marketing { get; set; }
        public bool Consent_ETHoliday { get; set; }
        public bool Consent_Newsletter { get; set; }
        public bool Consent_SMS { get; set; }
        public bool Consent_checked { get; set; }
    }
    /// <summary>
    /// The element type of the cached list; MemberID is the value that the delete and save methods
    /// match on, and the class also inherits OperationResult's members.
    /// </summary>
    public class ConsentAcceptanceRes : OperationResult
    {
        public string MemberID { get; set; }
        public bool Consent_Email_Marketing { get; set; }
        public bool Consent_ETHoliday { get; set; }
        public bool Consent_Newsletter { get; set; }
        public bool Consent_SMS { get; set; }
        public bool Consent_checked { get; set; }

    }
}
