// Stand-in for the airline's services (master data, booking, payments, manage trip, check-in,
// flight status, baggage, loyalty, notifications, tokens). A plain ASP.NET Core app: every path
// the app's Refit interfaces call is served on this one host, answers are computed from the
// request and the in-memory Store.
//
// Start from the command line:
//     dotnet run --project stubs/Backend --urls http://127.0.0.1:5080
// Start in-process (xunit):
//     using var backend = Backend.BackendHost.Start("http://127.0.0.1:5080");   // Dispose() stops it
//     or: var app = Backend.BackendHost.Build(args); await app.StartAsync(); ... await app.StopAsync();
// Payments: Backend.PaymentsStore.AcceptPayments = true (default false: every purchase answers
// unpaid/declined). Backend.Store.Reset() empties bookings and members between tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Backend
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            BackendHost.Build(args).Run();
        }
    }

    public static class BackendHost
    {
        /// <summary>Builds the app with every area's endpoints mapped. Urls come from args (--urls) or ASPNETCORE_URLS.</summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args ?? new string[0], ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();
            // Refit sends some paths with a trailing blank ("UpdateTransaction "); drop it.
            app.Use(async (ctx, next) =>
            {
                var p = ctx.Request.Path.Value ?? "";
                var t = p.TrimEnd(' ', '/');
                if (t.Length > 0 && t != p) ctx.Request.Path = t;
                await next();
            });
            app.UseRouting();
            StartArea.Map(app);
            BookingArea.Map(app);
            PaymentsArea.Map(app);
            MPointArea.Map(app);
            ManageTripArea.Map(app);
            TripServicesArea.Map(app);
            CheckInArea.Map(app);
            FlightStatusArea.Map(app);
            LoyaltyArea.Map(app);
            BackgroundArea.Map(app);
            return app;
        }

        /// <summary>Starts the backend on url (e.g. http://127.0.0.1:5080); dispose the result to stop it.</summary>
        public static RunningBackend Start(string url = "http://127.0.0.1:5080")
        {
            var app = Build(new[] { "--urls", url });
            app.StartAsync().GetAwaiter().GetResult();
            return new RunningBackend(app);
        }
    }

    public sealed class RunningBackend : IDisposable
    {
        public WebApplication App { get; }
        public RunningBackend(WebApplication app) { App = app; }
        public void Dispose()
        {
            App.StopAsync().GetAwaiter().GetResult();
            ((IDisposable)App).Dispose();
        }
    }

    /// <summary>Reading requests and writing answers the way the app's serializer expects.</summary>
    public static class Http
    {
        static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, DateFormatString = "yyyy-MM-ddTHH:mm:ss" };

        public static IResult Json(object value, int status = 200)
        {
            return Results.Content(JsonConvert.SerializeObject(value, Settings), "application/json", null, status);
        }

        /// <summary>An OperationResult-derived answer: the body plus StatusAPI/MessageAPI.</summary>
        public static IResult Op(string statusApi, object body = null, string message = null)
        {
            var o = body == null ? new JObject() : JObject.FromObject(body, JsonSerializer.Create(Settings));
            if (statusApi != null) o["StatusAPI"] = statusApi;
            if (message != null) { o["MessageAPI"] = message; if (o["Message"] == null) o["Message"] = message; }
            return Json(o);
        }

        public static async Task<JToken> Body(HttpRequest request)
        {
            if (request.HasFormContentType)
            {
                var form = await request.ReadFormAsync();
                var o = new JObject();
                foreach (var kv in form) o[kv.Key] = kv.Value.ToString();
                return o;
            }
            using var reader = new StreamReader(request.Body);
            var text = await reader.ReadToEndAsync();
            if (string.IsNullOrWhiteSpace(text)) return new JObject();
            try { return JToken.Parse(text); } catch (JsonException) { return new JValue(text); }
        }

        /// <summary>Case-insensitive lookup along a path of names; array steps take the first element.</summary>
        public static JToken Get(JToken t, params string[] path)
        {
            foreach (var name in path)
            {
                while (t is JArray a) t = a.Count > 0 ? a[0] : null;
                if (t is not JObject o) return null;
                t = o.GetValue(name, StringComparison.OrdinalIgnoreCase);
                if (t == null) return null;
            }
            return t;
        }

        public static string Str(JToken t, params string[] path)
        {
            var v = Get(t, path);
            return v == null || v.Type == JTokenType.Null || v is JContainer ? null : v.ToString();
        }

        /// <summary>First non-empty string among several candidate names (searched anywhere in the body).</summary>
        public static string Find(JToken t, params string[] names)
        {
            if (t == null) return null;
            var props = t.DescendantsAndSelfProperties().ToList();
            foreach (var name in names)
            {
                var hit = props.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase) && p.Value is JValue v && v.Type != JTokenType.Null && v.ToString() != "");
                if (hit != null) return hit.Value.ToString();
            }
            return null;
        }

        static IEnumerable<JProperty> DescendantsAndSelfProperties(this JToken t) =>
            t is JContainer c ? c.DescendantsAndSelf().OfType<JProperty>() : Enumerable.Empty<JProperty>();

        public static string Q(HttpRequest r, string name)
        {
            foreach (var kv in r.Query) if (string.Equals(kv.Key, name, StringComparison.OrdinalIgnoreCase)) return kv.Value.ToString();
            return null;
        }

        public static int Int(string s, int fallback = 0) => int.TryParse(s, out var i) ? i : fallback;

        /// <summary>POST handler taking the parsed JSON body.</summary>
        public static void Post(WebApplication app, string path, Func<JToken, HttpRequest, IResult> handler)
        {
            app.MapPost(path, async (HttpRequest r) => handler(await Body(r), r));
        }

        public static void Get(WebApplication app, string path, Func<HttpRequest, IResult> handler)
        {
            app.MapGet(path, (HttpRequest r) => handler(r));
        }
    }
}
