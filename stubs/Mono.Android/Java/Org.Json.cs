// Stand-in for Mono.Android's Org.Json (org.json): JSONObject/JSONArray over Newtonsoft-free plain dictionaries and lists.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Android.Runtime;

namespace Org.Json {
	[Register ("org/json/JSONException", DoNotGenerateAcw = true)]
	public partial class JSONException : Java.Lang.Exception {
		public JSONException (string message) : base (message) {}
	}

	[Register ("org/json/JSONObject", DoNotGenerateAcw = true)]
	public partial class JSONObject : Java.Lang.Object {
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		readonly List<string> order = new List<string> ();
		public JSONObject () {}
		public JSONObject (IDictionary<string, string> map) { foreach (var kv in map) Put (kv.Key, kv.Value); }
		/// <summary>
		/// A null value is stored and then counted by Has and written by ToString, whereas
		/// Android's org.json removes the name instead. A NaN or infinite double is also accepted
		/// here, where org.json throws.
		/// </summary>
		public JSONObject Put (string name, object value)
		{
			if (name == null)
				throw new JSONException ("Names must be non-null");
			if (!values.ContainsKey (name))
				order.Add (name);
			values [name] = value;
			return this;
		}
		public JSONObject Put (string name, string value) => Put (name, (object) value);
		public JSONObject Put (string name, int value) => Put (name, (object) value);
		public JSONObject Put (string name, long value) => Put (name, (object) value);
		public JSONObject Put (string name, double value) => Put (name, (object) value);
		public JSONObject Put (string name, bool value) => Put (name, (object) value);
		public bool Has (string name) => values.ContainsKey (name);
		public object Opt (string name) => values.TryGetValue (name, out var v) ? v : null;
		public object Get (string name) => Opt (name) ?? throw new JSONException ("No value for " + name);
		public string GetString (string name) => Convert.ToString (Get (name), CultureInfo.InvariantCulture);
		public string OptString (string name) => OptString (name, "");
		public string OptString (string name, string fallback) => Opt (name) is object v ? Convert.ToString (v, CultureInfo.InvariantCulture) : fallback;
		/// <summary>
		/// A value that cannot be converted throws FormatException or InvalidCastException, not
		/// JSONException as in org.json. A double such as 1.5 is rounded by Convert (to 2), where
		/// org.json truncates it (to 1).
		/// </summary>
		public int GetInt (string name) => Convert.ToInt32 (Get (name), CultureInfo.InvariantCulture);
		public long GetLong (string name) => Convert.ToInt64 (Get (name), CultureInfo.InvariantCulture);
		public bool GetBoolean (string name) => Convert.ToBoolean (Get (name), CultureInfo.InvariantCulture);
		public JSONObject GetJSONObject (string name) => Get (name) as JSONObject ?? throw new JSONException ("Value at " + name + " is not a JSONObject");
		public JSONArray GetJSONArray (string name) => Get (name) as JSONArray ?? throw new JSONException ("Value at " + name + " is not a JSONArray");
		public int Length () => values.Count;
		public override string ToString ()
		{
			var sb = new StringBuilder ("{");
			for (int i = 0; i < order.Count; i++) {
				if (i > 0)
					sb.Append (',');
				sb.Append (Quote (order [i])).Append (':').Append (Write (values [order [i]]));
			}
			return sb.Append ('}').ToString ();
		}
		internal static string Write (object v)
		{
			switch (v) {
			case null: return "null";
			case string s: return Quote (s);
			case bool b: return b ? "true" : "false";
			case IFormattable f: return f.ToString (null, CultureInfo.InvariantCulture);
			default: return v is JSONObject || v is JSONArray ? v.ToString () : Quote (v.ToString ());
			}
		}
		public static string Quote (string s)
		{
			var sb = new StringBuilder ("\"");
			foreach (var c in s ?? "") {
				switch (c) {
				case '"': sb.Append ("\\\""); break;
				case '\\': sb.Append ("\\\\"); break;
				case '\n': sb.Append ("\\n"); break;
				case '\r': sb.Append ("\\r"); break;
				case '\t': sb.Append ("\\t"); break;
				default:
					if (c < 0x20) sb.Append ("\\u").Append (((int) c).ToString ("x4")); else sb.Append (c);
					break;
				}
			}
			return sb.Append ('"').ToString ();
		}
	}

	[Register ("org/json/JSONArray", DoNotGenerateAcw = true)]
	public partial class JSONArray : Java.Lang.Object {
		readonly List<object> values = new List<object> ();
		public JSONArray () {}
		public JSONArray Put (object value) { values.Add (value); return this; }
		public object Get (int index) => values [index];
		/// <summary>
		/// A value that is not a JSONObject gives null here, where org.json throws JSONException.
		/// </summary>
		public JSONObject GetJSONObject (int index) => values [index] as JSONObject;
		public string GetString (int index) => Convert.ToString (values [index], CultureInfo.InvariantCulture);
		public int Length () => values.Count;
		public override string ToString () => "[" + string.Join (",", values.ConvertAll (JSONObject.Write)) + "]";
	}
}
