using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Mivaza.Net.Client;
using Xunit;

namespace Mivaza.Net.Test
{
    public class TokenTests
    {
        [Fact]
        public void ApiKeyTokenGoesIntoItsHeaderOrQueryKey()
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/api/v1/user");
            new ApiKeyToken("abc", ClientUtils.ApiKeyHeader.Authorization, "token ").UseInHeader(request);
            new ApiKeyToken("123456", ClientUtils.ApiKeyHeader.X_MIVAZA_OTP).UseInHeader(request);
            Assert.Equal(new[] { "token abc" }, request.Headers.GetValues("Authorization"));
            Assert.Equal(new[] { "123456" }, request.Headers.GetValues("X-MIVAZA-OTP"));

            var uriBuilder = new UriBuilder("http://127.0.0.1/api/v1/user?page=2");
            var query = HttpUtility.ParseQueryString(uriBuilder.Query);
            new ApiKeyToken("abc", ClientUtils.ApiKeyHeader.access_token).UseInQuery(request, uriBuilder, query);
            uriBuilder.Query = query.ToString();
            Assert.Equal("?page=2&access_token=abc", uriBuilder.Uri.Query);
        }

        [Fact]
        public void BasicTokenWritesBasicCredentials()
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "http://127.0.0.1/api/v1/user");
            new BasicToken("alice", "secret").UseInHeader(request, "");
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("alice:secret")), request.Headers.Authorization.ToString());
        }

        [Fact]
        public async Task RateLimitProviderHandsOutATokenOnlyOnceItIsAvailable()
        {
            var token = new ApiKeyToken("abc", ClientUtils.ApiKeyHeader.Authorization, timeout: TimeSpan.FromMilliseconds(300));
            var provider = new RateLimitProvider<ApiKeyToken>(new TokenContainer<ApiKeyToken>(new[] { token }));

            ValueTask<ApiKeyToken> pending = provider.GetAsync("Authorization");
            Assert.False(pending.IsCompleted);
            Assert.Same(token, await pending);
            await Assert.ThrowsAsync<KeyNotFoundException>(async () => await provider.GetAsync("Sudo"));
            await Assert.ThrowsAsync<KeyNotFoundException>(async () => await provider.GetAsync("authorization"));
        }

        [Fact]
        public async Task BeginRateLimitHoldsTheTokenBack()
        {
            var token = new BasicToken("alice", "secret", TimeSpan.FromMilliseconds(50));
            token.BeginRateLimit();
            var provider = new RateLimitProvider<BasicToken>(new TokenContainer<BasicToken>(new[] { token }));

            using var cancellation = new CancellationTokenSource(TimeSpan.FromMilliseconds(500));
            await Assert.ThrowsAnyAsync<OperationCanceledException>(async () => await provider.GetAsync(string.Empty, cancellation.Token));
        }
    }
}
