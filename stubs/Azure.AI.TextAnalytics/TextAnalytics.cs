// Stand-in for the Azure.AI.TextAnalytics package (and the Azure.Core types it brings: Azure.Response,
// Azure.AzureKeyCredential), not served by NuGet here. No language service is reachable from this
// machine, so each call answers at once with an empty result and raw status 503 (Service Unavailable).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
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

        static Response Unavailable() => new LocalResponse(503, "Service Unavailable");

        public virtual Task<Response<CategorizedEntityCollection>> RecognizeEntitiesAsync(string document, string language = null, CancellationToken cancellationToken = default)
        {
            if (document == null) throw new ArgumentNullException(nameof(document));
            Response<CategorizedEntityCollection> response = new LocalResponse<CategorizedEntityCollection>(new CategorizedEntityCollection(new List<CategorizedEntity>()), Unavailable());
            return Task.FromResult(response);
        }

        public virtual Task<Response<KeyPhraseCollection>> ExtractKeyPhrasesAsync(string document, string language = null, CancellationToken cancellationToken = default)
        {
            if (document == null) throw new ArgumentNullException(nameof(document));
            Response<KeyPhraseCollection> response = new LocalResponse<KeyPhraseCollection>(new KeyPhraseCollection(new List<string>()), Unavailable());
            return Task.FromResult(response);
        }
    }
}
