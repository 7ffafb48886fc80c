using System;
using System.Collections.Specialized;
using System.Net.Http;

namespace Mivaza.Net.Client
{
    /// <summary>
    /// A token constructed from an apiKey.
    /// </summary>
    public class ApiKeyToken : TokenBase
    {
        private readonly string _raw;

        private readonly string _prefix;

        /// <summary>
        /// The header (or query key) that this token is used for.
        /// </summary>
        public ClientUtils.ApiKeyHeader Header { get; }

        /// <summary>
        /// Constructs an ApiKeyToken object.
        /// </summary>
        /// <param name="value">The key.</param>
        /// <param name="header">The header or query key the key is sent under.</param>
        /// <param name="prefix">Text put before the key, e.g. "token " for the Authorization header.</param>
        /// <param name="timeout">How long the token waits before it is handed out again.</param>
        public ApiKeyToken(string value, ClientUtils.ApiKeyHeader header, string prefix = "", TimeSpan? timeout = null) : base(timeout)
        {
            _raw = value;
            _prefix = prefix;
            Header = header;
        }

        /// <summary>
        /// Places the token in the header.
        /// </summary>
        public override void UseInHeader(HttpRequestMessage request)
        {
            request.Headers.TryAddWithoutValidation(ClientUtils.ApiKeyHeaderToString(Header), _prefix + _raw);
        }

        /// <summary>
        /// Places the token in the query.
        /// </summary>
        public override void UseInQuery(HttpRequestMessage request, UriBuilder uriBuilder, NameValueCollection parseQueryString)
        {
            parseQueryString[ClientUtils.ApiKeyHeaderToString(Header)] = _prefix + _raw;
        }
    }
}
