using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of type <see cref="Package"/>.
    /// </summary>
    public partial interface IGetLatestPackageVersionApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Package>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="Package"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 404).
        /// </summary>
        bool IsNotFound { get; }
    }
}
