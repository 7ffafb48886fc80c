using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of the operation.
    /// </summary>
    public partial interface IUserEditHookApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Hook>
    {
        /// <summary>
        /// Returns true if the response is Ok.
        /// </summary>
        bool IsOk { get; }
    }
}
