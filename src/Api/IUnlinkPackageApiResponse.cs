using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// A Response for the UnlinkPackage operation.
    /// </summary>
    public interface IUnlinkPackageApiResponse : IApiResponse
    {        
        /// <summary>
        /// <c>true</c> if the response is created
        /// </summary>
        bool IsCreated { get; }
        /// <summary>
        /// <c>true</c> if the response is not found
        /// </summary>
        bool IsNotFound { get; }
    }
}
