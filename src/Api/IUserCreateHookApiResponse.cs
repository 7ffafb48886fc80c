using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of the operation.
    /// </summary>
    public partial interface IUserCreateHookApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Hook>
    {
        /// <summary>
        /// Returns true if the response is Created.
        /// </summary>
        bool IsCreated { get; }
    }
}
