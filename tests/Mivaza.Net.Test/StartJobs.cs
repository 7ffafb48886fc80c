/*
 * Checks the AddApi setup as StandIn performs it. Every API interface must resolve, and a call
 * made through IApiFactory must reach the server. The configured tokens must go on each request, a
 * 429 answer must hold them back, and the per-API events must report the response or the
 * exception. Recorder sits in the handler chain to capture outgoing requests and answer them
 * itself, so those tests do not reach the server.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Mivaza.Net.Api;
using Mivaza.Net.Client;
using Xunit;

namespace Mivaza.Net.Test
{
    /// <summary>
    /// The set-up through AddApi, the tokens on each request with the 429 branch, events and errors.
    /// </summary>
    public class StartJobs
    {
        [Fact]
        public async Task AddApiRegistersEveryClientAndACallReachesTheBaseAddress()
        {
            using var standIn = new StandIn();
            // Resolving each interface is itself the assertion, since GetRequiredService throws
            // for any unregistered one.
            standIn.Api<IActivitypubApi>(); standIn.Api<IAdminApi>(); standIn.Api<IIssueApi>(); standIn.Api<INotificationApi>();
            standIn.Api<IOrganizationApi>(); standIn.Api<IPackageApi>(); standIn.Api<IRepositoryApi>(); standIn.Api<ISettingsApi>();
            standIn.Api<IUserApi>();

            // IApiFactory.Create is the second way to get a client. Its call must reach the
            // StandIn base address and return the server's version.
            var version = await standIn.Provider.GetRequiredService<IApiFactory>().Create<IMiscellaneousApi>().GetVersionAsync();
            Assert.True(version.IsOk);
            Assert.Equal("1.0.0", version.Ok().Version);
        }

        private sealed class Recorder : DelegatingHandler
        {
            public readonly List<HttpRequestMessage> Requests = new();

            /// <summary>
            /// Read on every request, so a test can switch the status between calls. Requests keeps
            /// each message so its headers and query can be inspected afterwards.
            /// </summary>
            public HttpStatusCode Answer = HttpStatusCode.OK;

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Requests.Add(request);
                // Never calls base, so the request stops here and the server is not reached.
                return Task.FromResult(new HttpResponseMessage(Answer) { Content = new StringContent("{}") });
            }
        }

        [Fact]
        public async Task TokensGoOnEachRequestAndA429HoldsThemBack()
        {
            var recorder = new Recorder();
            using var standIn = new StandIn(builder => builder.AddHttpMessageHandler(() => recorder));
            var api = standIn.Api<IMiscellaneousApi>();

            await api.GetVersionAsync();
            var request = recorder.Requests[0];
            // Two Authorization values are expected in this order: the API key with its "token "
            // prefix, then the basic token as base64 of user:password.
            Assert.Equal(new[] { "token secret", "Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("alice:secret")) }, request.Headers.GetValues("Authorization"));
            Assert.Equal("admin", string.Join(",", request.Headers.GetValues("Sudo")));
            Assert.Equal("123456", string.Join(",", request.Headers.GetValues("X-MIVAZA-OTP")));
            // The three query-key tokens must appear in exactly this order.
            Assert.Equal("?access_token=secret&sudo=admin&token=secret", request.RequestUri.Query);

            var defaultRecorder = new Recorder();
            // With defaultBaseAddress, StandIn sets no base address, so the request goes to the
            // library's default; only the path part is compared.
            using var byDefault = new StandIn(builder => builder.AddHttpMessageHandler(() => defaultRecorder), defaultBaseAddress: true);
            await byDefault.Api<IMiscellaneousApi>().GetVersionAsync();
            Assert.Equal("http://localhost/api/v1/version", defaultRecorder.Requests[0].RequestUri.GetLeftPart(UriPartial.Path));

            recorder.Answer = HttpStatusCode.TooManyRequests;
            await Task.Delay(100);
            // The first call after switching to 429 still goes out and returns that status. The
            // next call is expected to wait for a token the provider is holding back, so it only
            // ends when the 300 ms cancellation fires.
            Assert.Equal(HttpStatusCode.TooManyRequests, (await api.GetVersionAsync()).StatusCode);
            using var cancellation = new CancellationTokenSource(TimeSpan.FromMilliseconds(300));
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => api.GetVersionAsync(cancellation.Token));
        }

        [Fact]
        public async Task EventsCarryTheResponseOrTheExceptionAndOrDefaultGivesNull()
        {
            using var standIn = new StandIn();
            var api = standIn.Api<IMiscellaneousApi>();
            var events = standIn.Api<MiscellaneousApiEvents>();
            ApiResponseEventArgs responseArgs = null;
            ExceptionEventArgs errorArgs = null;
            // The handlers capture their arguments so the test can compare them by reference with
            // what the calls returned or threw.
            events.OnGetVersion += (sender, args) => responseArgs = args;
            events.OnErrorGetGitignoreTemplateInfo += (sender, args) => errorArgs = args;

            var version = await api.GetVersionAsync();
            Assert.Same(version, responseArgs.ApiResponse);

            // Null throws ArgumentNullException, and the error event must receive that same
            // exception instance. The OrDefault variant returns null instead of throwing.
            var error = await Assert.ThrowsAsync<ArgumentNullException>(() => api.GetGitignoreTemplateInfoAsync(null));
            Assert.Same(error, errorArgs.Exception);
            Assert.Null(await api.GetGitignoreTemplateInfoOrDefaultAsync(null));
        }
    }
}
