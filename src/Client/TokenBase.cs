using System;
using System.Collections.Specialized;
using System.Net.Http;
using System.Threading;

namespace Mivaza.Net.Client
{
    /// <summary>
    /// The base for all tokens.
    /// </summary>
    public abstract class TokenBase
    {
        private DateTime _nextAvailable = DateTime.UtcNow;

        private Timer _timer;

        internal delegate void TokenBecameAvailableEventHandler(object sender);

        /// <summary>
        /// Raised with the token as sender each time its timeout has passed, unless it is rate limited.
        /// </summary>
        internal event TokenBecameAvailableEventHandler TokenBecameAvailable;

        /// <summary>
        /// How long the token waits before it may be used again.
        /// </summary>
        internal TimeSpan? Timeout { get; set; }

        /// <summary>
        /// Initialize a TokenBase object.
        /// </summary>
        protected TokenBase(TimeSpan? timeout = null)
        {
            Timeout = timeout;
        }

        /// <summary>
        /// Starts the timer that makes the token available again after each timeout.
        /// </summary>
        internal void StartTimer(TimeSpan timeout)
        {
            _timer = new Timer(OnTimer, null, timeout, timeout);
        }

        /// <summary>
        /// Keeps the token back for a minute; the server does not say how long the limit lasts.
        /// </summary>
        public void BeginRateLimit()
        {
            _nextAvailable = DateTime.UtcNow.AddMinutes(1);
        }

        private void OnTimer(object state)
        {
            if (DateTime.UtcNow >= _nextAvailable)
                TokenBecameAvailable?.Invoke(this);
        }

        /// <summary>
        /// Places the token in the header of the request; a token that is not sent in a header adds nothing.
        /// </summary>
        public virtual void UseInHeader(HttpRequestMessage request)
        {
        }

        /// <summary>
        /// Places the token in the header of the request; a token that is not sent in a header adds nothing.
        /// </summary>
        public virtual void UseInHeader(HttpRequestMessage request, string headerName)
        {
        }

        /// <summary>
        /// Places the token in the query of the request; a token that is not sent in the query adds nothing.
        /// </summary>
        public virtual void UseInQuery(HttpRequestMessage request, UriBuilder uriBuilder, NameValueCollection parseQueryString)
        {
        }
    }
}
