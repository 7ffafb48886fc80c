/*
 * Checks that a RateLimitProvider over one API-key token with a 300 ms timeout does not finish the
 * first request at once but then yields that same token instance, and that an unknown or
 * differently cased header name throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Mivaza.Net.Client;
using Xunit;

namespace Mivaza.Net.Test
{
    public class TokenTests
    {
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
    }
}
