using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Collections.Generic;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// A Response for the TopicSearch operation.
    /// </summary>
    public interface ITopicSearchApiResponse : IApiResponse, IOk<List<TopicResponse>>
    {        
        /// <summary>
        /// <c>true</c> if the response is OK
        /// </summary>
        bool IsOk { get; }
        /// <summary>
        /// <c>true</c> if the response is Forbidden
        /// </summary>
        bool IsForbidden { get; }
        /// <summary>
        /// <c>true</c> if the response is Not Found
        /// </summary>
        bool IsNotFound { get; }
    }
}
