using System.Net.Http;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a client for the API.
    /// </summary>
    public interface IApi
    {
        /// <summary>
        /// The <see cref="HttpClient"/> for making requests.
        /// </summary>
        public HttpClient HttpClient { get; }
    }
}
