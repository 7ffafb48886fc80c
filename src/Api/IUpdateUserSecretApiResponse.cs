using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// A Response for the UpdateUserSecret operation.
    /// </summary>
    public interface IUpdateUserSecretApiResponse : IApiResponse
    {        
        /// <summary>
        /// <c>true</c> if the response is created
        /// </summary>
        bool IsCreated { get; }
        /// <summary>
        /// <c>true</c> if the response is No Content
        /// </summary>
        bool IsNoContent { get; }
        /// <summary>
        /// <c>true</c> if the response is Bad Request
        /// </summary>
        bool IsBadRequest { get; }
        /// <summary>
        /// <c>true</c> if the response is not found
        /// </summary>
        bool IsNotFound { get; }
    }
}
