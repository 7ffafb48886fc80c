using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of the operation.
    /// </summary>
    public partial interface IIssueAddSubscriptionApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response is Ok.
        /// </summary>
        bool IsOk { get; }

        /// <summary>
        /// Returns true if the response is Created.
        /// </summary>
        bool IsCreated { get; }

        /// <summary>
        /// Returns true if the response is NotModified.
        /// </summary>
        bool IsNotModified { get; }

        /// <summary>
        /// Returns true if the response is NotFound.
        /// </summary>
        bool IsNotFound { get; }
    }
}
