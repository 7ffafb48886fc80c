using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Collections.Generic;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// A Response for the UpdateUserSettings operation.
    /// </summary>
    public interface IUpdateUserSettingsApiResponse : IApiResponse, IOk<List<UserSettings>>
    {        
        /// <summary>
        /// <c>true</c> if the response is OK
        /// </summary>
        bool IsOk { get; }
    }
}
