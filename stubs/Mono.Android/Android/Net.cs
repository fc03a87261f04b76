// Stand-in for Mono.Android's Android.Net.Uri (parse, query parameters, builder, encode): plain .NET.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;
        protected Uri(string text) { this.text = text ?? ""; }
        public static readonly Uri Empty = new Uri("");
        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new Java.Lang.NullPointerException("uriString"));
        /// <summary>
        /// The path goes in without percent-encoding, so a space stays a space, unlike Android,
        /// which encodes the file path.
        /// </summary>
        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);
        public static Uri WithAppendedPath(Uri baseUri, string pathSegment) => new Uri(baseUri.text.TrimEnd('/') + "/" + Encode(pathSegment));

        int SchemeEnd => text.IndexOf(':') is int i && i > 0 && text.Substring(0, i).All(c => char.IsLetterOrDigit(c) || c == '+' || c == '-' || c == '.') ? i : -1;
        public string Scheme => SchemeEnd < 0 ? null : text.Substring(0, SchemeEnd);
        string SchemeSpecific => SchemeEnd < 0 ? text : text.Substring(SchemeEnd + 1);
        string WithoutFragment { get { var s = SchemeSpecific; var h = s.IndexOf('#'); return h < 0 ? s : s.Substring(0, h); } }
        public string Fragment { get { var h = text.IndexOf('#'); return h < 0 ? null : Decode(text.Substring(h + 1)); } }
        public bool IsHierarchical => SchemeEnd < 0 || SchemeSpecific.StartsWith("/");
        public bool IsOpaque => !IsHierarchical;
        public bool IsAbsolute => Scheme != null;
        public bool IsRelative => Scheme == null;
        public string EncodedAuthority
        {
            get
            {
                var s = WithoutFragment;
                if (!s.StartsWith("//")) return null;
                s = s.Substring(2);
                var end = s.IndexOfAny(new[] { '/', '?' });
                return end < 0 ? s : s.Substring(0, end);
            }
        }
        public string Authority => EncodedAuthority == null ? null : Decode(EncodedAuthority);
        public string Host { get { var a = Authority; if (a == null) return null; var at = a.LastIndexOf('@'); if (at >= 0) a = a.Substring(at + 1); var c = a.LastIndexOf(':'); return c >= 0 ? a.Substring(0, c) : a; } }
        public int Port { get { var a = Authority; if (a == null) return -1; var c = a.LastIndexOf(':'); return c >= 0 && int.TryParse(a.Substring(c + 1), out var p) ? p : -1; } }
        public string EncodedPath
        {
            get
            {
                if (IsOpaque) return null;
                var s = WithoutFragment;
                if (s.StartsWith("//")) { s = s.Substring(2); var slash = s.IndexOfAny(new[] { '/', '?' }); s = slash < 0 ? "" : s.Substring(slash); }
                var q = s.IndexOf('?');
                return q < 0 ? s : s.Substring(0, q);
            }
        }
        public string Path => EncodedPath == null ? null : Decode(EncodedPath);
        public IList<string> PathSegments => (Path ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        public string LastPathSegment => PathSegments.LastOrDefault();
        public string EncodedQuery { get { if (IsOpaque) return null; var s = WithoutFragment; var q = s.IndexOf('?'); return q < 0 ? null : s.Substring(q + 1); } }
        public string Query => EncodedQuery == null ? null : Decode(EncodedQuery);

        IEnumerable<(string key, string value)> Pairs()
        {
            var q = EncodedQuery;
            if (q == null) yield break;
            foreach (var part in q.Split('&'))
            {
                if (part.Length == 0) continue;
                var eq = part.IndexOf('=');
                yield return eq < 0 ? (Decode(part), "") : (Decode(part.Substring(0, eq)), Decode(part.Substring(eq + 1).Replace('+', ' ')));
            }
        }
        public string GetQueryParameter(string key)
        {
            if (IsOpaque) throw new Java.Lang.UnsupportedOperationException("This isn't a hierarchical URI.");
            foreach (var p in Pairs()) if (p.key == key) return p.value;
            return null;
        }
        /// <summary>
        /// For an opaque URI this gives an empty list, and so does QueryParameterNames below;
        /// Android throws UnsupportedOperationException for both.
        /// </summary>
        public IList<string> GetQueryParameters(string key) => Pairs().Where(p => p.key == key).Select(p => p.value).ToList();
        public ICollection<string> QueryParameterNames => Pairs().Select(p => p.key).Distinct().ToList();
        /// <summary>
        /// Only an exact lowercase "false" or "0" counts as false, so "FALSE" gives true; Android
        /// lowercases the value before comparing.
        /// </summary>
        public bool GetBooleanQueryParameter(string key, bool defaultValue) { var v = GetQueryParameter(key); return v == null ? defaultValue : !(v == "false" || v == "0"); }

        public Builder BuildUpon() => new Builder().Scheme(Scheme).EncodedAuthority(EncodedAuthority).EncodedPath(EncodedPath).EncodedQuery(EncodedQuery);
        public override string ToString() => text;
        public override bool Equals(object o) => o is Uri u && u.text == text;
        public override int GetHashCode() => text.GetHashCode();

        const string Unreserved = "-_.!~*'()";
        public static string Encode(string s) => Encode(s, null);
        public static string Encode(string s, string allow)
        {
            if (s == null) return null;
            var sb = new StringBuilder();
            foreach (var b in Encoding.UTF8.GetBytes(s))
            {
                var c = (char)b;
                if (b < 128 && (char.IsLetterOrDigit(c) || Unreserved.IndexOf(c) >= 0 || (allow != null && allow.IndexOf(c) >= 0))) sb.Append(c);
                else sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
        public static string Decode(string s) => s == null ? null : System.Uri.UnescapeDataString(s);

        public sealed class Builder : Java.Lang.Object
        {
            string scheme, authority, path, query, fragment;
            public Builder Scheme(string value) { scheme = value; return this; }
            public Builder Authority(string value) { authority = Encode(value, "@:"); return this; }
            public Builder EncodedAuthority(string value) { authority = value; return this; }
            public Builder Path(string value) { path = Encode(value, "/"); return this; }
            public Builder EncodedPath(string value) { path = value; return this; }
            public Builder AppendPath(string segment) { path = (path ?? "").TrimEnd('/') + "/" + Encode(segment); return this; }
            public Builder AppendEncodedPath(string segment) { path = (path ?? "").TrimEnd('/') + "/" + segment; return this; }
            public Builder Query(string value) { query = Encode(value, "=&"); return this; }
            public Builder EncodedQuery(string value) { query = value; return this; }
            public Builder AppendQueryParameter(string key, string value) { var p = Encode(key) + "=" + Encode(value); query = string.IsNullOrEmpty(query) ? p : query + "&" + p; return this; }
            public Builder ClearQuery() { query = null; return this; }
            public Builder Fragment(string value) { fragment = Encode(value); return this; }
            public Uri Build()
            {
                var sb = new StringBuilder();
                if (scheme != null) sb.Append(scheme).Append(':');
                if (authority != null) sb.Append("//").Append(authority);
                if (!string.IsNullOrEmpty(path)) { if (authority != null && !path.StartsWith("/")) sb.Append('/'); sb.Append(path); }
                if (query != null) sb.Append('?').Append(query);
                if (fragment != null) sb.Append('#').Append(fragment);
                return new Uri(sb.ToString());
            }
            public override string ToString() => Build().ToString();
        }
    }
}
