// Stand-in for the Azure.AI.TextAnalytics package (and the Azure.Core types it brings: Azure.Response,
// Azure.AzureKeyCredential), not served by NuGet here. No language service is reachable from this
// machine, so each call answers at once (status 200) from the text it is given, found plainly with no
// language model: a place named after "from" or "to" (its capitalised words) is a Location, a date
// phrase (today, tomorrow, a day and a month, "from <date> to <date>") a DateTime (the app reads no
// Quantity); the key phrases are the runs of words between common words (I, want, to, fly...).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Azure
{
    public class AzureKeyCredential
    {
        public AzureKeyCredential(string key)
        {
            if (key == null) throw new ArgumentNullException(nameof(key));
            if (key.Length == 0) throw new ArgumentException("Value cannot be an empty string.", nameof(key));
            Key = key;
        }

        public string Key { get; private set; }

        /// <summary>
        /// Update takes any key here, null or empty too, unlike Azure.Core, where Update throws
        /// ArgumentNullException or ArgumentException just as the constructor does.
        /// </summary>
        public void Update(string key)
        {
            Key = key;
        }
    }

    public abstract class Response
    {
        public abstract int Status { get; }

        public abstract string ReasonPhrase { get; }
    }

    public abstract class Response<T>
    {
        public abstract T Value { get; }

        public abstract Response GetRawResponse();

        public static implicit operator T(Response<T> response) => response.Value;
    }

    internal sealed class LocalResponse : Response
    {
        public LocalResponse(int status, string reasonPhrase)
        {
            Status = status;
            ReasonPhrase = reasonPhrase;
        }

        public override int Status { get; }

        public override string ReasonPhrase { get; }
    }

    internal sealed class LocalResponse<T> : Response<T>
    {
        readonly Response raw;

        public LocalResponse(T value, Response raw)
        {
            Value = value;
            this.raw = raw;
        }

        public override T Value { get; }

        public override Response GetRawResponse() => raw;
    }
}

namespace Azure.AI.TextAnalytics
{
    public readonly struct EntityCategory : IEquatable<EntityCategory>
    {
        readonly string value;

        public EntityCategory(string value)
        {
            this.value = value ?? throw new ArgumentNullException(nameof(value));
        }

        public static EntityCategory Person => new EntityCategory("Person");
        public static EntityCategory Location => new EntityCategory("Location");
        public static EntityCategory Organization => new EntityCategory("Organization");
        public static EntityCategory DateTime => new EntityCategory("DateTime");
        public static EntityCategory Quantity => new EntityCategory("Quantity");

        public bool Equals(EntityCategory other) => string.Equals(value, other.value, StringComparison.OrdinalIgnoreCase);
        public override bool Equals(object obj) => obj is EntityCategory other && Equals(other);
        public override int GetHashCode() => value?.ToLowerInvariant().GetHashCode() ?? 0;
        public override string ToString() => value;
        public static bool operator ==(EntityCategory left, EntityCategory right) => left.Equals(right);
        public static bool operator !=(EntityCategory left, EntityCategory right) => !left.Equals(right);
    }

    public readonly struct CategorizedEntity
    {
        public CategorizedEntity(string text, EntityCategory category, string subCategory, double confidenceScore)
        {
            Text = text;
            Category = category;
            SubCategory = subCategory;
            ConfidenceScore = confidenceScore;
        }

        public string Text { get; }
        public EntityCategory Category { get; }
        public string SubCategory { get; }
        public double ConfidenceScore { get; }
    }

    public class CategorizedEntityCollection : ReadOnlyCollection<CategorizedEntity>
    {
        internal CategorizedEntityCollection(IList<CategorizedEntity> entities)
            : base(entities)
        {
        }
    }

    public class KeyPhraseCollection : ReadOnlyCollection<string>
    {
        internal KeyPhraseCollection(IList<string> keyPhrases)
            : base(keyPhrases)
        {
        }

        // The app walks the phrases with ForEach, as on a List<string>.
        public void ForEach(Action<string> action)
        {
            foreach (var keyPhrase in this)
                action(keyPhrase);
        }
    }

    public class TextAnalyticsClient
    {
        readonly Uri endpoint;
        readonly AzureKeyCredential credential;

        protected TextAnalyticsClient()
        {
        }

        public TextAnalyticsClient(Uri endpoint, AzureKeyCredential credential)
        {
            this.endpoint = endpoint ?? throw new ArgumentNullException(nameof(endpoint));
            this.credential = credential ?? throw new ArgumentNullException(nameof(credential));
        }

        static Response Ok() => new LocalResponse(200, "OK");

        const string Day = @"\d{1,2}(?:st|nd|rd|th)?";
        const string Month = "(?:january|february|march|april|may|june|july|august|september|october|november|december|jan|feb|mar|apr|jun|jul|aug|sep|sept|oct|nov|dec)";
        const string Date = "(?:today|tomorrow|" + Day + " (?:of )?" + Month + "|" + Month + " (?:the )?" + Day + ")";

        static readonly HashSet<string> CommonWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "i", "we", "me", "us", "my", "our", "want", "wants", "would", "like", "need", "to", "fly", "go", "travel", "book", "a", "an", "the",
            "from", "on", "in", "at", "for", "with", "and", "of", "please", "flight", "flights", "ticket", "tickets", "trip", "return", "back",
        };

        /// <summary>
        /// The language and cancellationToken arguments are ignored here, unlike the library, which
        /// sends the language hint with the request and stops on cancellation; the endpoint and
        /// credential are never used either.
        /// </summary>
        public virtual Task<Response<CategorizedEntityCollection>> RecognizeEntitiesAsync(string document, string language = null, CancellationToken cancellationToken = default)
        {
            // An empty document gives an empty collection here, whereas the library throws
            // ArgumentException for it as well as for null.
            if (document == null) throw new ArgumentNullException(nameof(document));
            var found = new List<(int At, CategorizedEntity Entity)>();
            var dates = new List<(int Start, int End)>();
            // Dates first: a range "from <date> to <date>" is one entity, as is each date alone.
            foreach (Match m in Regex.Matches(document, $@"\b(?:from {Date} to {Date}|{Date})\b", RegexOptions.IgnoreCase))
            {
                // Every entity gets a fixed confidence score of 1 here, unlike the service, whose
                // scores come from its model and lie between 0 and 1.
                found.Add((m.Index, new CategorizedEntity(m.Value, EntityCategory.DateTime, m.Value.Contains(" to ") ? "DateRange" : "Date", 1)));
                dates.Add((m.Index, m.Index + m.Length));
            }
            // Places: the capitalised words after "from" or "to" (either case: speech capitalises a sentence's first word) that are no date.
            foreach (Match m in Regex.Matches(document, @"\b(?i:from|to) ((?:[A-Z][\w'.-]*)(?: [A-Z][\w'.-]*)*)"))
            {
                var place = m.Groups[1];
                if (dates.Any(d => place.Index < d.End && place.Index + place.Length > d.Start))
                    continue;
                found.Add((place.Index, new CategorizedEntity(place.Value, EntityCategory.Location, null, 1)));
            }
            var entities = found.OrderBy(f => f.At).Select(f => f.Entity).ToList();
            Response<CategorizedEntityCollection> response = new LocalResponse<CategorizedEntityCollection>(new CategorizedEntityCollection(entities), Ok());
            return Task.FromResult(response);
        }

        public virtual Task<Response<KeyPhraseCollection>> ExtractKeyPhrasesAsync(string document, string language = null, CancellationToken cancellationToken = default)
        {
            // Here too language and cancellationToken are ignored, and an empty document gives an
            // empty collection, where the library throws ArgumentException.
            if (document == null) throw new ArgumentNullException(nameof(document));
            var phrases = new List<string>();
            var run = new List<string>();
            // A phrase ends at a comma, as at a common word.
            foreach (var word in document.Split(',').SelectMany(part => Regex.Split(part, @"[^\w'-]+").Append("")))
            {
                if (word.Length > 0 && !CommonWords.Contains(word))
                {
                    run.Add(word);
                    continue;
                }
                if (run.Count > 0 && !phrases.Contains(string.Join(" ", run)))
                    phrases.Add(string.Join(" ", run));
                run.Clear();
            }
            Response<KeyPhraseCollection> response = new LocalResponse<KeyPhraseCollection>(new KeyPhraseCollection(phrases), Ok());
            return Task.FromResult(response);
        }
    }
}
