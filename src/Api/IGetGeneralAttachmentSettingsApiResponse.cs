using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of type <see cref="GeneralAttachmentSettings"/>.
    /// </summary>
    public partial interface IGetGeneralAttachmentSettingsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.GeneralAttachmentSettings>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="GeneralAttachmentSettings"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }
    }
}
