using System.Collections.Generic;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of the operation.
    /// </summary>
    public partial interface IUserCurrentListFollowingApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.User>>
    {
        /// <summary>
        /// Returns true if the response is Ok.
        /// </summary>
        bool IsOk { get; }
    }
}
