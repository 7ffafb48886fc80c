using System;
using Microsoft.Extensions.DependencyInjection;
using Mivaza.Net.Client;

namespace Mivaza.Net.Extensions
{
    /// <summary>
    /// Extension methods for IServiceCollection
    /// </summary>
    public static class IServiceCollectionExtensions
    {
        /// <summary>
        /// Add the api to your host builder.
        /// </summary>
        public static void AddApi(this IServiceCollection services, Action<HostConfiguration> options)
        {
            HostConfiguration config = new HostConfiguration(services);
            options(config);

            if (!config.HttpClientsAdded)
                config.AddApiHttpClients();
        }
    }
}
