using System;
using System.Net.Http;
using System.Text;

namespace Mivaza.Net.Client
{
    /// <summary>
    /// A token constructed from a username and password.
    /// </summary>
    public class BasicToken : TokenBase
    {
        private readonly string _username;

        private readonly string _password;

        /// <summary>
        /// Constructs a BasicToken object.
        /// </summary>
        public BasicToken(string username, string password, TimeSpan? timeout = null) : base(timeout)
        {
            _username = username;
            _password = password;
        }

        /// <summary>
        /// Places the credentials in the Authorization header.
        /// </summary>
        public override void UseInHeader(HttpRequestMessage request, string headerName)
        {
            string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(_username + ":" + _password));
            request.Headers.TryAddWithoutValidation("Authorization", "Basic " + credentials);
        }
    }
}
