using System.Collections.Generic;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of type <see cref="List{LabelTemplate}"/>.
    /// </summary>
    public partial interface IGetLabelTemplateInfoApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.LabelTemplate>>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="List{LabelTemplate}"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 404).
        /// </summary>
        bool IsNotFound { get; }
    }
}
