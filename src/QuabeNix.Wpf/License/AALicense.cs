using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace QuabeNix.License
{
    /// <summary>
    ///   A license key: "&lt;product code&gt;|&lt;yyyy-MM-dd, end of maintenance&gt;|&lt;signature&gt;",
    ///   the signature being the base64 RSA PKCS#1 SHA-256 signature of "&lt;product code&gt;|&lt;date&gt;".
    /// </summary>
    public class AALicense
    {
        const string PublicKey = "<RSAKeyValue><Modulus>m/IsT+UptkK5H73c3HKiIEfw6kEkTWUwsSTOBbdEyPeaJUxBdBRguYtCopbIVhrGqKhRNJ6tKARdkA4pa383vhH42tiYhMEpJtJfdkC8etD+dmGU7n8uVFdexzGz/sOOgMQ3+EL2ODBvFyDhYcsOBD1yHBcBykeYOoSyqvG6SQ43VIFULOMg3QT5k0YBDrZ+LcZEJfS43lHLbh2TV1D5zmi5ZU6H17OXk2m2YcElR+7iia+QOL3rZWJoLhja/XvUqMI05KmIyASfifIArHSnz6FNDzAaVYVavTjCOxmoAD1MnhEBtjcQ8MQug+TEse096WIHMc67tiO50F2IHZK7Jw==</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        readonly string text;
        /// <summary>
        /// Both dates come from "yyyy-MM-dd", so each is midnight of its day.
        /// </summary>
        readonly DateTime buildDate;

        AALicense(string text, DateTime expires, DateTime buildDate)
        {
            this.text = text;
            this.Expires = expires;
            this.buildDate = buildDate;
        }

        /// <summary>
        ///   The end of maintenance.
        /// </summary>
        public DateTime Expires { get; }

        /// <summary>
        ///   This build came out after maintenance ended.
        /// </summary>
        public bool IsFullExpired {
            // The comparison is strict, so a build dated on the end day itself is still covered.
            get { return this.buildDate > this.Expires; }
        }

        /// <summary>
        ///   The key as it was parsed.
        /// </summary>
        public override string ToString()
        {
            // This exact text is what gets stored, so parsing it again gives the same license.
            return this.text;
        }

        /// <exception cref="FormatException">The text is not a key signed for <paramref name="productCode" />.</exception>
        public static AALicense Parse(string text, string productCode, DateTime buildDate)
        {
            // A '|' inside any field changes the count and fails the length check.
            var parts = text.Split('|');
            DateTime expires;
            // With DateTimeStyles.None, surrounding whitespace in the date is refused.
            if (parts.Length != 3 || parts[0] != productCode
                || !DateTime.TryParseExact(parts[1], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out expires)
                || !IsSigned(parts[0] + "|" + parts[1], parts[2])) {
                // Every kind of refusal ends in this single exception type, which the callers
                // catch.
                throw new FormatException("This is not a license key for " + productCode + ".");
            }
            return new AALicense(text, expires, buildDate);
        }

        static bool IsSigned(string data, string signature)
        {
            byte[] signatureBytes;
            try {
                // Bad base64 counts as unsigned rather than escaping as a second FormatException.
                signatureBytes = Convert.FromBase64String(signature);
            } catch (FormatException) {
                return false;
            }
            using (var rsa = new RSACryptoServiceProvider()) {
                rsa.FromXmlString(PublicKey);
                // The data bytes must be UTF-8, matching how the signature was made.
                return rsa.VerifyData(Encoding.UTF8.GetBytes(data), signatureBytes, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
        }
    }
}
