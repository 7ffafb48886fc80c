using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of type <see cref="GeneralUISettings"/>.
    /// </summary>
    public partial interface IGetGeneralUISettingsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.GeneralUISettings>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="GeneralUISettings"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }
    }
}
