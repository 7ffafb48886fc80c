using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of type <see cref="object"/>.
    /// </summary>
    public partial interface IGetOrgRunnersApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response is OK (Status code 200).
        /// </summary>
        bool IsOk { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 400).
        /// </summary>
        bool IsBadRequest { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 404).
        /// </summary>
        bool IsNotFound { get; }
    }
}
