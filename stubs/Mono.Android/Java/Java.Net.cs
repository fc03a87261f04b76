// Stand-in for Mono.Android's Java.Net, Java.Sql, Java.Security and Javax.Net.Ssl: the types the bindings pass
// around, plain managed values (URL/URI parse, MessageDigest hashes with .NET); no network behind the connections.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Runtime;
using Java.Interop;

namespace Java.Net {
	[Register ("java/net/URL", DoNotGenerateAcw = true)]
	public sealed partial class URL : Java.Lang.Object, Java.IO.ISerializable {
		readonly Uri uri;
		public URL (string spec)
		{
			if (!Uri.TryCreate (spec, UriKind.Absolute, out uri))
				throw new MalformedURLException (spec == null ? "null" : "no protocol: " + spec);
		}
		public URL (string protocol, string host, int port, string file) : this (protocol + "://" + host + (port < 0 ? "" : ":" + port) + file) {}
		internal URL (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public string Protocol => uri?.Scheme;
		public string Host => uri?.Host;
		public int Port => uri == null || uri.IsDefaultPort ? -1 : uri.Port;
		public int DefaultPort => uri == null ? -1 : new UriBuilder (uri.Scheme, "x").Uri.Port;
		public string Path => uri?.AbsolutePath;
		public string Query => uri == null || uri.Query.Length == 0 ? null : uri.Query.Substring (1);
		public string File => uri?.PathAndQuery;
		public string Ref => uri == null || uri.Fragment.Length == 0 ? null : uri.Fragment.Substring (1);
		public string Authority => uri?.Authority;
		public URI ToURI () => new URI (ToString ());
		public string ToExternalForm () => ToString ();
		public override string ToString () => uri?.OriginalString;
		/// <summary>
		/// Compares the original strings only, whereas Java's URL.equals compares components and
		/// may resolve both hosts over DNS.
		/// </summary>
		public override bool Equals (object obj) => obj is URL u && u.ToString () == ToString ();
		public override int GetHashCode () => ToString ()?.GetHashCode () ?? 0;
	}

	[Register ("java/net/URI", DoNotGenerateAcw = true)]
	public sealed partial class URI : Java.Lang.Object, Java.IO.ISerializable, Java.Lang.IComparable {
		readonly Uri uri;
		public URI (string str)
		{
			if (!Uri.TryCreate (str, UriKind.RelativeOrAbsolute, out uri))
				throw new URISyntaxException (str, "Illegal character");
		}
		internal URI (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public static URI Create (string str) => new URI (str);
		public string Scheme => uri != null && uri.IsAbsoluteUri ? uri.Scheme : null;
		public string Host => uri != null && uri.IsAbsoluteUri ? uri.Host : null;
		/// <summary>
		/// As in URL, an explicit default port gives -1 here, while Java's URI returns the port as
		/// written.
		/// </summary>
		public int Port => uri != null && uri.IsAbsoluteUri && !uri.IsDefaultPort ? uri.Port : -1;
		/// <summary>
		/// AbsolutePath keeps percent-escapes, so "%20" stays escaped, whereas Java's getPath
		/// decodes it; Query below does decode, as Java does.
		/// </summary>
		public string Path => uri != null && uri.IsAbsoluteUri ? uri.AbsolutePath : uri?.OriginalString;
		public string Query => uri != null && uri.IsAbsoluteUri && uri.Query.Length > 0 ? Uri.UnescapeDataString (uri.Query.Substring (1)) : null;
		public URL ToURL () => new URL (ToString ());
		/// <summary>
		/// Compares whole strings ordinally, whereas Java's URI compares component by component and
		/// ignores case in scheme and host.
		/// </summary>
		public int CompareTo (Java.Lang.Object o) => string.CompareOrdinal (ToString (), o?.ToString ());
		public override string ToString () => uri?.OriginalString;
		public override bool Equals (object obj) => obj is URI u && u.ToString () == ToString ();
		public override int GetHashCode () => ToString ()?.GetHashCode () ?? 0;
	}

	[Register ("java/net/MalformedURLException", DoNotGenerateAcw = true)]
	public partial class MalformedURLException : Java.IO.IOException {
		public MalformedURLException () {}
		public MalformedURLException (string message) : base (message) {}
	}

	[Register ("java/net/URISyntaxException", DoNotGenerateAcw = true)]
	public partial class URISyntaxException : Java.Lang.Exception {
		public URISyntaxException (string input, string reason) : base (reason + ": " + input) {}
	}

	[Register ("java/net/SocketAddress", DoNotGenerateAcw = true)]
	public abstract partial class SocketAddress : Java.Lang.Object, Java.IO.ISerializable {
		protected SocketAddress () {}
		protected SocketAddress (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	internal sealed class SocketAddressInvoker : SocketAddress {
		public SocketAddressInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/net/InetSocketAddress", DoNotGenerateAcw = true)]
	public partial class InetSocketAddress : SocketAddress {
		public InetSocketAddress (string hostname, int port) { HostName = hostname; Port = port; }
		protected InetSocketAddress (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public string HostName { get; }
		public string HostString => HostName;
		public int Port { get; }
		public static InetSocketAddress CreateUnresolved (string host, int port) => new InetSocketAddress (host, port);
		public override string ToString () => HostName + ":" + Port;
	}

	[Register ("java/net/Proxy", DoNotGenerateAcw = true)]
	public partial class Proxy : Java.Lang.Object {
		public static readonly Proxy NoProxy = new Proxy (ProxyType.Direct, null);
		public Proxy (ProxyType type, SocketAddress sa) { Type = type; Address = sa; }
		protected Proxy (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public ProxyType Type { get; }
		public SocketAddress Address { get; }
		public virtual SocketAddress Address_ () => Address;
	}

	public enum ProxyType { Direct, Http, Socks }

	[Register ("java/net/ProxySelector", DoNotGenerateAcw = true)]
	public abstract partial class ProxySelector : Java.Lang.Object {
		protected ProxySelector () {}
		protected ProxySelector (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public static ProxySelector Default { get; set; }
		public abstract IList<Proxy> Select (URI uri);
		public abstract void ConnectFailed (URI uri, SocketAddress sa, Java.IO.IOException ioe);
	}

	internal sealed class ProxySelectorInvoker : ProxySelector {
		public ProxySelectorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public override IList<Proxy> Select (URI uri) => new List<Proxy> { Proxy.NoProxy };
		public override void ConnectFailed (URI uri, SocketAddress sa, Java.IO.IOException ioe) {}
	}

	[Register ("java/net/Socket", DoNotGenerateAcw = true)]
	public partial class Socket : Java.Lang.Object, Java.IO.ICloseable {
		public Socket () {}
		protected Socket (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public virtual bool IsClosed { get; private set; }
		/// <summary>
		/// Fixed false because nothing here connects, unlike Java's Socket after a successful
		/// connect; Close only sets IsClosed.
		/// </summary>
		public virtual bool IsConnected => false;
		public virtual void Close () => IsClosed = true;
	}

	[Register ("java/net/URLStreamHandler", DoNotGenerateAcw = true)]
	public abstract partial class URLStreamHandler : Java.Lang.Object {
		protected URLStreamHandler () {}
		protected URLStreamHandler (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		protected abstract URLConnection OpenConnection (URL u);
	}

	internal sealed class URLStreamHandlerInvoker : URLStreamHandler {
		public URLStreamHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		protected override URLConnection OpenConnection (URL u) => null;
	}

	[Register ("java/net/URLStreamHandlerFactory", DoNotGenerateAcw = true)]
	public partial interface IURLStreamHandlerFactory : IJavaObject {
		URLStreamHandler CreateURLStreamHandler (string protocol);
	}

	// A connection that goes nowhere: there is no network behind the stand-in's Java side.
	[Register ("java/net/URLConnection", DoNotGenerateAcw = true)]
	public abstract partial class URLConnection : Java.Lang.Object {
		readonly Dictionary<string, IList<string>> requestProperties = new Dictionary<string, IList<string>> (StringComparer.OrdinalIgnoreCase);
		URL url;
		protected URLConnection (URL url) { this.url = url; }
		protected URLConnection (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public virtual URL URL => url;
		public virtual long IfModifiedSince { get; set; }
		public virtual bool UseCaches { get; set; } = true;
		public virtual bool DoInput { get; set; } = true;
		public virtual bool DoOutput { get; set; }
		public virtual int ConnectTimeout { get; set; }
		public virtual int ReadTimeout { get; set; }
		public virtual bool AllowUserInteraction { get; set; }
		public virtual bool DefaultUseCaches { get; set; } = true;
		public virtual string ContentType => GetHeaderField ("Content-Type");
		public virtual int ContentLength => int.TryParse (GetHeaderField ("Content-Length"), out var n) ? n : -1;
		public abstract void Connect ();
		public virtual Stream InputStream => throw new Java.IO.IOException ("no network in the stand-in");
		public virtual Stream OutputStream => throw new Java.IO.IOException ("no network in the stand-in");
		public virtual Java.Security.Permission Permission => null;
		public virtual IDictionary<string, IList<string>> HeaderFields => new Dictionary<string, IList<string>> ();
		/// <summary>
		/// Hands out the live, writable dictionary, whereas Java returns an unmodifiable map and
		/// refuses changes once connected.
		/// </summary>
		public virtual IDictionary<string, IList<string>> RequestProperties => requestProperties;
		public virtual string GetHeaderField (int n) => null;
		/// <summary>
		/// Every header lookup yields null, so ContentType is always null and ContentLength always
		/// -1.
		/// </summary>
		public virtual string GetHeaderField (string name) => null;
		public virtual string GetHeaderFieldKey (int n) => null;
		public virtual void AddRequestProperty (string key, string value)
		{
			if (!requestProperties.TryGetValue (key, out var l))
				requestProperties [key] = l = new List<string> ();
			l.Add (value);
		}
		public virtual void SetRequestProperty (string key, string value) => requestProperties [key] = new List<string> { value };
		public virtual string GetRequestProperty (string key) => requestProperties.TryGetValue (key, out var l) && l.Count > 0 ? l [l.Count - 1] : null;
	}

	[Register ("java/net/HttpURLConnection", DoNotGenerateAcw = true)]
	public abstract partial class HttpURLConnection : URLConnection {
		public const int HttpOk = 200;
		public const int HttpNotModified = 304;
		public const int HttpUnauthorized = 401;
		public const int HttpProxyAuth = 407;
		protected HttpURLConnection (URL url) : base (url) {}
		protected HttpURLConnection (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public virtual string RequestMethod { get; set; } = "GET";
		public virtual bool InstanceFollowRedirects { get; set; } = true;
		/// <summary>
		/// Fixed -1 without connecting, where Java's HttpURLConnection connects and returns the
		/// server's status.
		/// </summary>
		public virtual int ResponseCode => -1;
		public virtual string ResponseMessage => null;
		public virtual Stream ErrorStream => null;
		public abstract void Disconnect ();
		public abstract bool UsingProxy ();
		public virtual void SetChunkedStreamingMode (int chunklen) {}
		public virtual void SetFixedLengthStreamingMode (int contentLength) {}
	}

	[Register ("java/net/CacheRequest", DoNotGenerateAcw = true)]
	public abstract partial class CacheRequest : Java.Lang.Object {
		protected CacheRequest () {}
		protected CacheRequest (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public abstract void Abort ();
		public abstract Stream Body { get; }
	}

	internal sealed class CacheRequestInvoker : CacheRequest {
		public CacheRequestInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public override void Abort () {}
		public override Stream Body => null;
	}

	[Register ("java/net/CacheResponse", DoNotGenerateAcw = true)]
	public abstract partial class CacheResponse : Java.Lang.Object {
		protected CacheResponse () {}
		protected CacheResponse (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public abstract Stream Body { get; }
		public abstract IDictionary<string, IList<string>> Headers { get; }
	}

	internal sealed class CacheResponseInvoker : CacheResponse {
		public CacheResponseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public override Stream Body => null;
		public override IDictionary<string, IList<string>> Headers => null;
	}

	[Register ("java/net/ResponseCache", DoNotGenerateAcw = true)]
	public abstract partial class ResponseCache : Java.Lang.Object {
		protected ResponseCache () {}
		protected ResponseCache (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public static ResponseCache Default { get; set; }
		public abstract CacheResponse Get (URI uri, string requestMethod, IDictionary<string, IList<string>> requestHeaders);
		public abstract CacheRequest Put (URI uri, URLConnection connection);
	}

	internal sealed class ResponseCacheInvoker : ResponseCache {
		public ResponseCacheInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public override CacheResponse Get (URI uri, string requestMethod, IDictionary<string, IList<string>> requestHeaders) => null;
		public override CacheRequest Put (URI uri, URLConnection connection) => null;
	}

	[Register ("java/net/CookieHandler", DoNotGenerateAcw = true)]
	public abstract partial class CookieHandler : Java.Lang.Object {
		protected CookieHandler () {}
		protected CookieHandler (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public static CookieHandler Default { get; set; }
		public abstract IDictionary<string, IList<string>> Get (URI uri, IDictionary<string, IList<string>> requestHeaders);
		public abstract void Put (URI uri, IDictionary<string, IList<string>> responseHeaders);
	}

	internal sealed class CookieHandlerInvoker : CookieHandler {
		public CookieHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public override IDictionary<string, IList<string>> Get (URI uri, IDictionary<string, IList<string>> requestHeaders) => new Dictionary<string, IList<string>> ();
		public override void Put (URI uri, IDictionary<string, IList<string>> responseHeaders) {}
	}
}

namespace Java.Sql {
	[Register ("java/sql/Date", DoNotGenerateAcw = true)]
	public partial class Date : Java.Util.Date {
		public Date (long theDate) : base (theDate) {}
		protected Date (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		/// <summary>
		/// Reads the date as UTC midnight and needs two-digit month and day, throwing
		/// FormatException otherwise; Java's valueOf uses the default time zone, accepts single
		/// digits and throws IllegalArgumentException.
		/// </summary>
		public static Date ValueOf (string s) => new Date (new DateTimeOffset (DateTime.SpecifyKind (DateTime.ParseExact (s, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture), DateTimeKind.Utc)).ToUnixTimeMilliseconds ());
		/// <summary>
		/// Formats in UTC, where Java's Date, Time and Timestamp use the default time zone.
		/// </summary>
		public override string ToString () => DateTimeOffset.FromUnixTimeMilliseconds (Time).ToString ("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
	}

	[Register ("java/sql/Time", DoNotGenerateAcw = true)]
	public partial class Time : Java.Util.Date {
		public Time (long theTime) : base (theTime) {}
		protected Time (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public override string ToString () => DateTimeOffset.FromUnixTimeMilliseconds (base.Time).ToString ("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
	}

	[Register ("java/sql/Timestamp", DoNotGenerateAcw = true)]
	public partial class Timestamp : Java.Util.Date {
		public Timestamp (long theTime) : base (theTime) {}
		protected Timestamp (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		/// <summary>
		/// Always prints three fraction digits, where Java prints nanoseconds with trailing zeros
		/// trimmed, as in ".5" or ".0".
		/// </summary>
		public override string ToString () => DateTimeOffset.FromUnixTimeMilliseconds (Time).ToString ("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture);
	}
}

namespace Java.Security {
	[Register ("java/security/Permission", DoNotGenerateAcw = true)]
	public abstract partial class Permission : Java.Lang.Object {
		protected Permission (string name) { Name = name; }
		protected Permission (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public string Name { get; }
	}

	internal sealed class PermissionInvoker : Permission {
		public PermissionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/security/GeneralSecurityException", DoNotGenerateAcw = true)]
	public partial class GeneralSecurityException : Java.Lang.Exception {
		public GeneralSecurityException () {}
		public GeneralSecurityException (string message) : base (message) {}
	}

	[Register ("java/security/NoSuchAlgorithmException", DoNotGenerateAcw = true)]
	public partial class NoSuchAlgorithmException : GeneralSecurityException {
		public NoSuchAlgorithmException () {}
		public NoSuchAlgorithmException (string message) : base (message) {}
	}

	// Hashes with .NET's implementations of the same algorithms.
	[Register ("java/security/MessageDigest", DoNotGenerateAcw = true)]
	public abstract partial class MessageDigest : Java.Lang.Object {
		readonly MemoryStream data = new MemoryStream ();
		string algorithm;
		protected MessageDigest (string algorithm) { this.algorithm = algorithm; }
		protected MessageDigest (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		public string Algorithm => algorithm;

		public static MessageDigest GetInstance (string algorithm)
		{
			switch ((algorithm ?? "").ToUpperInvariant ().Replace ("-", "")) {
			case "MD5": case "SHA1": case "SHA": case "SHA256": case "SHA384": case "SHA512":
				return new Impl (algorithm);
			default:
				throw new NoSuchAlgorithmException (algorithm + " MessageDigest not available");
			}
		}

		public void Reset () => data.SetLength (0);
		public void Update (byte input) => data.WriteByte (input);
		public void Update (byte [] input) => data.Write (input, 0, input.Length);
		public void Update (byte [] input, int offset, int len) => data.Write (input, offset, len);
		public byte [] Digest (byte [] input)
		{
			Update (input);
			return Digest ();
		}
		public byte [] Digest ()
		{
			var bytes = data.ToArray ();
			Reset ();
			switch (algorithm.ToUpperInvariant ().Replace ("-", "")) {
			case "MD5": return System.Security.Cryptography.MD5.HashData (bytes);
			case "SHA256": return System.Security.Cryptography.SHA256.HashData (bytes);
			case "SHA384": return System.Security.Cryptography.SHA384.HashData (bytes);
			case "SHA512": return System.Security.Cryptography.SHA512.HashData (bytes);
			default: return System.Security.Cryptography.SHA1.HashData (bytes);
			}
		}

		sealed class Impl : MessageDigest {
			public Impl (string algorithm) : base (algorithm) {}
		}
	}
}

namespace Java.Security.Cert {
	[Register ("java/security/cert/Certificate", DoNotGenerateAcw = true)]
	public abstract partial class Certificate : Java.Lang.Object {
		/// <summary>
		/// The type argument is dropped, while Java's Certificate keeps it for getType.
		/// </summary>
		protected Certificate (string type) {}
		protected Certificate (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("java/security/cert/X509Certificate", DoNotGenerateAcw = true)]
	public abstract partial class X509Certificate : Certificate {
		protected X509Certificate () : base ("X.509") {}
		protected X509Certificate (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	internal sealed class X509CertificateInvoker : X509Certificate {
		public X509CertificateInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}

namespace Javax.Net {
	[Register ("javax/net/SocketFactory", DoNotGenerateAcw = true)]
	public abstract partial class SocketFactory : Java.Lang.Object {
		protected SocketFactory () {}
		protected SocketFactory (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}

namespace Javax.Net.Ssl {
	[Register ("javax/net/ssl/SSLSession", DoNotGenerateAcw = true)]
	public partial interface ISSLSession : IJavaObject {
		string PeerHost { get; }
	}

	[Register ("javax/net/ssl/HostnameVerifier", DoNotGenerateAcw = true)]
	public partial interface IHostnameVerifier : IJavaObject {
		bool Verify (string hostname, ISSLSession session);
	}

	[Register ("javax/net/ssl/SSLSocketFactory", DoNotGenerateAcw = true)]
	public abstract partial class SSLSocketFactory : SocketFactory {
		protected SSLSocketFactory () {}
		protected SSLSocketFactory (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
		/// <summary>
		/// Builds a new factory with a null handle on each read, where Java hands back its one
		/// default factory.
		/// </summary>
		public static SSLSocketFactory Default => new SSLSocketFactoryInvoker (IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
	}

	internal sealed class SSLSocketFactoryInvoker : SSLSocketFactory {
		public SSLSocketFactoryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	[Register ("javax/net/ssl/SSLSocket", DoNotGenerateAcw = true)]
	public abstract partial class SSLSocket : Java.Net.Socket {
		protected SSLSocket () {}
		protected SSLSocket (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}

	internal sealed class SSLSocketInvoker : SSLSocket {
		public SSLSocketInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}
	}
}
