/*
 * Helpers and activity registration for the payment SDK. `generateHMAC` turns a string into a
 * lowercase hex SHA-1 digest, using `ByteToHex` for formatting. `PaymentActivity` registers the
 * SDK's payment activity under a fixed Android component name.
 */
using Java.Security;
using Java.Util;
using System;
using Android.App;
using Sdk;

namespace DallaVex.Droid.mPoint
{
    public class DroidOperations
    {
        /// <summary>
        /// Despite its name, this computes a plain SHA-1 digest of the UTF-8 bytes, with no key
        /// mixed in. If the algorithm or encoding is unavailable, it prints the stack trace and
        /// returns an empty string.
        /// </summary>
        public static string generateHMAC(Java.Lang.String password)
        {
            string hmac = "";
            try
            {
                MessageDigest sha1 = MessageDigest.GetInstance("SHA-1");
                sha1.Reset();
                sha1.Update(password.GetBytes("UTF-8"));
                hmac = ByteToHex(sha1.Digest());
            }
            catch (NoSuchAlgorithmException e)
            {

                e.PrintStackTrace();
            }
            catch (Java.IO.UnsupportedEncodingException e)
            {

                e.PrintStackTrace();
            }

            return hmac;
        }

        private static string ByteToHex(byte[] hash)
        {

            Formatter formatter = new Formatter();

            // Java's `Formatter` receives bytes as signed values, so the digest is copied
            // bit-for-bit into `sbyte`s.
            sbyte[] array = new sbyte[hash.Length];
            Buffer.BlockCopy(hash, 0, array, 0, hash.Length);

            foreach (sbyte b in array)

            {

                // `%02x` on a signed byte prints its unsigned two-digit form, so 0xAB (sbyte -85)
                // becomes "ab". A 20-byte SHA-1 digest therefore yields 40 characters.
                formatter.Format("%02x", b);

            }

            string result = formatter.ToString();

            formatter.Close();
            return result;
        }
    }

    /// <summary>
    /// The explicit lowercase `Name` fixes the Android component name, so manifest entries and
    /// intents can refer to this subclass of the SDK activity.
    /// </summary>
    [Activity(Label = "PaymentActivity", Name = "dallavex.droid.mpoint.paymentactivity")]
    public class PaymentActivity : Sdk.PaymentActivity
    {
    }
}
