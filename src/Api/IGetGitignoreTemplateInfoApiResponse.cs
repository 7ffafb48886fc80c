using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of type <see cref="GitignoreTemplateInfo"/>.
    /// </summary>
    public partial interface IGetGitignoreTemplateInfoApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.GitignoreTemplateInfo>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="GitignoreTemplateInfo"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 404).
        /// </summary>
        bool IsNotFound { get; }
    }
}
