using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of the operation.
    /// </summary>
    public partial interface IUserBlockUserApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response is NoContent.
        /// </summary>
        bool IsNoContent { get; }

        /// <summary>
        /// Returns true if the response is NotFound.
        /// </summary>
        bool IsNotFound { get; }

        /// <summary>
        /// Returns true if the response is UnprocessableContent.
        /// </summary>
        bool IsUnprocessableContent { get; }
    }
}
