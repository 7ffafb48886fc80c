using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of type <see cref="GeneralAPISettings"/>.
    /// </summary>
    public partial interface IGetGeneralAPISettingsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.GeneralAPISettings>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="GeneralAPISettings"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }
    }
}
