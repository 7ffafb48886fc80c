using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of type <see cref="NodeInfo"/>.
    /// </summary>
    public partial interface IGetNodeInfoApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.NodeInfo>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="NodeInfo"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }
    }
}
