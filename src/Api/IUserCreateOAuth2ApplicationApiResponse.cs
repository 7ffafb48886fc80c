using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of the operation.
    /// </summary>
    public partial interface IUserCreateOAuth2ApplicationApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.OAuth2Application>
    {
        /// <summary>
        /// Returns true if the response is Created.
        /// </summary>
        bool IsCreated { get; }

        /// <summary>
        /// Returns true if the response is BadRequest.
        /// </summary>
        bool IsBadRequest { get; }
    }
}
