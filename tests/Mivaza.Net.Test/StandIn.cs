using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Microsoft.Extensions.DependencyInjection;
using Mivaza.Net.Client;
using Mivaza.Net.Extensions;

namespace Mivaza.Net.Test
{
    /// <summary>
    /// Starts the server stand-in on a free loopback port and sets the library up against it with AddApi, the way a
    /// user does: every API-key header and query key and a basic token, each through a rate-limit provider.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        public string BaseUrl { get; }

        /// <summary>A plain client on the stand-in's /api/v1, for data only a server would make.</summary>
        public HttpClient Http { get; }

        public ServiceProvider Provider { get; }

        private readonly ServerStandIn _server;

        public StandIn(Action<IHttpClientBuilder> builder = null, bool defaultBaseAddress = false)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _server = ServerStandIn.Start($"http://127.0.0.1:{port}/", Path.Combine(AppContext.BaseDirectory, "seed.json"));
            BaseUrl = $"http://127.0.0.1:{port}/api/v1";
            Http = new HttpClient { BaseAddress = new Uri(BaseUrl + "/") };

            var services = new ServiceCollection();
            services.AddApi(options =>
            {
                options.AddApiHttpClients(defaultBaseAddress ? null : client => client.BaseAddress = new Uri(BaseUrl), builder);
                options.AddTokens(new[]
                {
                    new ApiKeyToken("secret", ClientUtils.ApiKeyHeader.Authorization, "token "),
                    new ApiKeyToken("secret", ClientUtils.ApiKeyHeader.token),
                    new ApiKeyToken("secret", ClientUtils.ApiKeyHeader.access_token),
                    new ApiKeyToken("admin", ClientUtils.ApiKeyHeader.Sudo),
                    new ApiKeyToken("admin", ClientUtils.ApiKeyHeader.sudo),
                    new ApiKeyToken("123456", ClientUtils.ApiKeyHeader.X_MIVAZA_OTP)
                });
                options.AddTokens(new BasicToken("alice", "secret"));
                options.UseProvider<RateLimitProvider<ApiKeyToken>, ApiKeyToken>();
                options.UseProvider<RateLimitProvider<BasicToken>, BasicToken>();
            });
            Provider = services.BuildServiceProvider();
        }

        public T Api<T>() => Provider.GetRequiredService<T>();

        public void Dispose()
        {
            Provider.Dispose();
            Http.Dispose();
            _server.Dispose();
        }
    }
}
