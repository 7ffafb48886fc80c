using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a response of type <see cref="Repository"/>.
    /// </summary>
    public partial interface IGenerateRepoApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Repository>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="Repository"/> (Status code 201).
        /// </summary>
        bool IsCreated { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 404).
        /// </summary>
        bool IsNotFound { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 409).
        /// </summary>
        bool IsConflict { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 422).
        /// </summary>
        bool IsUnprocessableContent { get; }
    }
}
