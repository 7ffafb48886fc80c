using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of the operation.
    /// </summary>
    public partial interface IUserCreateRunnerRegistrationTokenApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response is Ok.
        /// </summary>
        bool IsOk { get; }
    }
}
