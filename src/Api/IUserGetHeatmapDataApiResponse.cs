using System.Collections.Generic;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of the operation.
    /// </summary>
    public partial interface IUserGetHeatmapDataApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.UserHeatmapData>?>
    {
        /// <summary>
        /// Returns true if the response is Ok.
        /// </summary>
        bool IsOk { get; }

        /// <summary>
        /// Returns true if the response is NotFound.
        /// </summary>
        bool IsNotFound { get; }
    }
}
