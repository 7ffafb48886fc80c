using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// A Response for the UnpinIssue operation.
    /// </summary>
    public interface IUnpinIssueApiResponse : IApiResponse
    {        
        /// <summary>
        /// <c>true</c> if the response is No Content
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// <c>true</c> if the response is Forbidden
        /// </summary>
        bool IsForbidden { get; }
        /// <summary>
        /// <c>true</c> if the response is Not Found
        /// </summary>
        bool IsNotFound { get; }
    }
}
