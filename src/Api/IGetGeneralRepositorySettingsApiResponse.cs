using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of type <see cref="GeneralRepoSettings"/>.
    /// </summary>
    public partial interface IGetGeneralRepositorySettingsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.GeneralRepoSettings>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="GeneralRepoSettings"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }
    }
}
