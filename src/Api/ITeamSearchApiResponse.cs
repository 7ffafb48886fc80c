using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// A Response for the TeamSearch operation.
    /// </summary>
    public interface ITeamSearchApiResponse : IApiResponse, IOk<TeamSearch200Response>
    {        
        /// <summary>
        /// <c>true</c> if the response is OK
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// <c>true</c> if the response is Not Found
        /// </summary>
        bool IsNotFound { get; }
    }
}
