using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Mivaza.Net.Client
{
    /// <summary>
    /// Utility functions providing some benefit to API client consumers.
    /// </summary>
    public static class ClientUtils
    {
        private static readonly Regex JsonRegex = new Regex("(?i)^(application/json|[^;/ \t]+/[^;/ \t]+[+]json)[ \t]*(;.*)?$");

        /// <summary>
        /// The headers and query keys an API key can be sent under.
        /// </summary>
        public enum ApiKeyHeader
        {
            /// <summary>The X-MIVAZA-OTP header.</summary>
            X_MIVAZA_OTP,
            /// <summary>The Authorization header.</summary>
            Authorization,
            /// <summary>The Sudo header.</summary>
            Sudo,
            /// <summary>The access_token query key.</summary>
            access_token,
            /// <summary>The sudo query key.</summary>
            sudo,
            /// <summary>The token query key.</summary>
            token
        }

        /// <summary>
        /// Converts an ApiKeyHeader to the header or query key that requests ask for.
        /// </summary>
        public static string ApiKeyHeaderToString(ApiKeyHeader value)
        {
            return value == ApiKeyHeader.X_MIVAZA_OTP ? "X-MIVAZA-OTP" : value.ToString();
        }

        /// <summary>
        /// Converts a parameter to text for a path or query: a date as ISO 8601 (round-trip "o" unless
        /// another date format is given), a bool as true/false, a list as its items joined by commas.
        /// </summary>
        public static string ParameterToString(object value, string format = null)
        {
            if (value is DateTime dateTime)
                return dateTime.ToString(format ?? "o", CultureInfo.InvariantCulture);

            if (value is DateTimeOffset dateTimeOffset)
                return dateTimeOffset.ToString(format ?? "o", CultureInfo.InvariantCulture);

            if (value is bool boolean)
                return boolean ? "true" : "false";

            if (value is ICollection collection)
                return string.Join(",", collection.Cast<object>().Select(item => ParameterToString(item)));

            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Check if the given MIME is a JSON MIME.
        /// </summary>
        public static bool IsJsonMime(string mime)
        {
            return !string.IsNullOrWhiteSpace(mime) && JsonRegex.IsMatch(mime);
        }

        /// <summary>
        /// Selects the Content-Type header: the first JSON type if any, else the first type, else null.
        /// </summary>
        public static string SelectHeaderContentType(params string[] contentTypes)
        {
            return FirstJsonOrFirst(contentTypes);
        }

        /// <summary>
        /// Selects the Accept header: the first JSON type if any, else the first type, else null.
        /// </summary>
        public static string SelectHeaderAccept(params string[] accepts)
        {
            return FirstJsonOrFirst(accepts);
        }

        private static string FirstJsonOrFirst(string[] mediaTypes)
        {
            if (mediaTypes == null || mediaTypes.Length == 0)
                return null;

            return mediaTypes.FirstOrDefault(IsJsonMime) ?? mediaTypes[0];
        }
    }
}
