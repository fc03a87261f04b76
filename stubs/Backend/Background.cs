// Stand-in for the airline's services: what the app calls in the background: access tokens
// (/connect/token, Tokens/refresh), the error log (AppException/Add), push registration and
// subscriptions, the notifications inbox, and the car-location reminder.
using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using static Backend.Http;

namespace Backend
{
    /// <summary>
    /// Answers the app's background calls: token requests get a fresh random bearer token kept in
    /// Store.Tokens for an hour, and error reports and push registrations are queued in Store.
    /// </summary>
    public static class BackgroundArea
    {
        const string N = "/notificationapi-notificationapi/V1.0/api";

        public static void Map(WebApplication app)
        {
            Post(app, "/connect/token", (b, r) =>
            {
                // Only the presence of client_id or grant_type is checked; an OAuth 2.0 token
                // endpoint also rejects an unsupported grant_type.
                if (string.IsNullOrEmpty(Find(b, "Client_Id", "client_id")) && string.IsNullOrEmpty(Find(b, "Grant_type", "grant_type")))
                    return Json(new { error = "invalid_request" }, 400);
                return Json(Issue(Find(b, "Scope", "scope")));
            });
            Post(app, "/Access/AuthenticationAPI/V1.0/api/Tokens/refresh", (b, r) => Json(Issue("refresh")));
            Post(app, "/_masterdatasvc-masterdata/V1.0/api/AppException/Add", (b, r) =>
            {
                Store.ErrorLog.Enqueue(b);
                return Json(new JObject());
            });
            Post(app, N + "/Register/Initializes", (b, r) =>
            {
                var list = b as JArray ?? new JArray(b);
                if (list.Count == 0 || list.Any(x => string.IsNullOrEmpty(Str(x, "DeviceId")))) return Op("ERROR", null, "DeviceId is required.");
                foreach (var x in list) Store.PushRegistrations.Enqueue(x);
                return Op("SUCCESS", null, "Registered");
            });
            Post(app, N + "/Subscription/Enable", (b, r) => { Store.PushRegistrations.Enqueue(b); return Op("SUCCESS", null, "Subscribed"); });
            Post(app, N + "/Subscription/Disable", (b, r) => Op("SUCCESS", null, "Unsubscribed"));
            Post(app, N + "/NotificationMessage/GetMessage", (b, r) =>
            {
                var id = Str(b, "Id");
                if (string.IsNullOrEmpty(id)) return Op("ERROR", null, "Id is required.");
                return Op("SUCCESS", new { Id = id, IsMessageHtml = false, Instruction = "Message " + id + ": your flight information has been updated." });
            });
            Get(app, "/notificationapi-notificationapi/v1.0/api/MembershipReminder/SaveCarNotification", r => Op("SUCCESS", new { MemberId = Q(r, "MemberId") ?? Q(r, "memberId") }));
        }

        static object Issue(string scope)
        {
            var token = Guid.NewGuid().ToString("N") + Guid.NewGuid().ToString("N");
            Store.Tokens[token] = DateTime.UtcNow.AddHours(1);
            return new { access_token = token, expires_in = "3600", token_type = "Bearer", scope = scope ?? "api", StatusAPI = "SUCCESS" };
        }
    }
}
