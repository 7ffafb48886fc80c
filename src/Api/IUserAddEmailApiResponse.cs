using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Collections.Generic;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// A Response for the UserAddEmail operation.
    /// </summary>
    public interface IUserAddEmailApiResponse : IApiResponse, ICreated<List<Email>>
    {        
        /// <summary>
        /// <c>true</c> if the response is created
        /// </summary>
        bool IsCreated { get; }
        /// <summary>
        /// <c>true</c> if the response is Unprocessable Content
        /// </summary>
        bool IsUnprocessableContent { get; }
    }
}
