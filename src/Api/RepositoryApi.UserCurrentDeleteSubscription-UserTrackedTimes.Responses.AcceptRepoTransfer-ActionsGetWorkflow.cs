/*
 * Sends three repository calls over the shared HttpClient (deleting and putting the caller's
 * subscription on a repo, and listing one user's tracked times in a repo) and defines response
 * wrappers for accepting a repo transfer and for disabling, dispatching, enabling and getting
 * workflows. Each request method validates its arguments, fills a path template on top of the
 * client's base address, attaches credentials from the key and basic-token providers as headers or
 * query pairs, sends, and wraps the response with its raw body and start time. It then runs the
 * After hook and the event, and on a 429 marks every collected token as rate limited. Any failure
 * is logged, raised as an error event and rethrown; the OrDefault variants turn that rethrow into
 * null. The response classes expose status-code checks, plus typed body access on the success code
 * where one is declared.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <summary>
        /// Unsubscribe from the current watched repository.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns><see cref="Task{TResult}"/>The <see cref="IUserCurrentDeleteSubscriptionApiResponse"/>.</returns>
        public async Task<IUserCurrentDeleteSubscriptionApiResponse> UserCurrentDeleteSubscriptionAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared before the try so the catch block can hand the path built so far to the
            // error hook; if the failure comes before the path is set, the builder still holds its
            // default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs before any token is fetched or anything is sent, and anything it throws
                // still passes through the catch below, so it is logged and raised as an error
                // event before reaching the caller.
                ValidateUserCurrentDeleteSubscription(owner, repo);

                // The request message is disposed when this block ends, which is after the
                // response has been read and wrapped.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Host, port and scheme are copied from the HttpClient's base address, so the
                    // absolute URI is built here instead of being resolved against BaseAddress
                    // during SendAsync.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base address with a path prefix is kept: a base path of /api/v1 gives
                    // /api/v1/repos/{owner}/{repo}/subscription, while a bare root gives the
                    // template alone so the path does not start with a double slash.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/subscription" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/subscription";
                    // The Path setter stores the braces percent-escaped, which is why the
                    // placeholder is looked up as %7Bowner%7D; the owner value is run through
                    // EscapeDataString so characters such as spaces are percent-encoded within the
                    // segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                     // Each Replace assigns Path again, so the repo substitution works on the path
                     // that already has the owner filled in.
                     uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // An empty parsed query collection; query tokens add their pairs to it, and
                    // its ToString produces the URL-encoded query text.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    // Every token fetched below, whether it goes into a header, the query or basic
                    // auth, is recorded here so a 429 reply can reach all of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Tokens are fetched one at a time by name from the API key provider, each
                    // call getting the caller's cancellation token; the names are the header or
                    // query keys the tokens write under.
                    ApiKeyToken tokenOtp = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenOtp);
                    // Header tokens only touch the request headers, so they can be applied before
                    // the URI exists.
                    tokenOtp.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAuthHeader = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthHeader);
                    tokenAuthHeader.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenSudoHeader = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoHeader);
                    tokenSudoHeader.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    // Query tokens receive the builder and the shared collection; the line after
                    // each one rebuilds the builder's Query from the whole collection, so pairs
                    // accumulate instead of replacing one another.
                    tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQuery);
                    tokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Rebuilt again so the sudo pair is added alongside the access_token pair
                    // already in the collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenTokenQuery = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenTokenQuery);
                    tokenTokenQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Last rebuild: after this the query string holds the pairs from all three
                    // query tokens.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is read from the builder only here, after every query token has run;
                    // a query token applied after this line would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is fetched with an empty name. It goes into a header, so it
                    // can be applied after the Uri is fixed.
                    BasicToken tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");


                    // This call adds no Accept header, unlike the PUT and GET calls below; the
                    // method is set last, just before sending.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Captured immediately before SendAsync and stored on the response, so the
                    // elapsed time the After hook logs starts at the send.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response message is disposed at the end of this block, but the wrapper
                    // built below already holds the body as a string.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read as text, even for an empty reply, so any later
                        // parsing works from the stored string rather than the disposed stream.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the path template rather than the filled path, its
                        // own logger from the factory, and the shared serializer options.
                        UserCurrentDeleteSubscriptionApiResponse apiResponseLocalVar = new UserCurrentDeleteSubscriptionApiResponse(LoggerFactory.CreateLogger<UserCurrentDeleteSubscriptionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/subscription", requestedAtLocalVar, _jsonSerializerOptions);
                        // The After hook runs before the event, so the timing line is logged
                        // before any subscriber sees the response.
                        AfterUserCurrentDeleteSubscriptionDefaultImplementation(apiResponseLocalVar, owner, repo);

                        // Subscribers receive the same wrapper object that is returned to the
                        // caller.
                        Events.ExecuteOnUserCurrentDeleteSubscription(apiResponseLocalVar);

                        // A 429 is not turned into an exception: the tokens are marked and the
                        // response is still returned, so callers have to inspect the status
                        // themselves.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Receives both the template and the path built so far; when validation fails,
                // that path is still the builder's default because no segment was set.
                OnErrorUserCurrentDeleteSubscriptionDefaultImplementation(e, "/repos/{owner}/{repo}/subscription", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorUserCurrentDeleteSubscription(e);
                // A bare throw keeps the original stack trace; logging and the error event have
                // already run by this point.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateUserCurrentPutSubscription(string owner, string repo)
        {
            // Only null is rejected: an empty owner passes and produces an empty segment, as in
            // /repos//name/subscription.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            // Checked after owner, so when both are null the exception names owner.
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        private void AfterUserCurrentPutSubscriptionDefaultImplementation(IUserCurrentPutSubscriptionApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Logging placeholders are matched to arguments by order of appearance, so {3}
            // receives the path; {0,-9} left-aligns the elapsed seconds in nine characters, e.g. a
            // 0.25 s round trip prints as 0.25 followed by five spaces.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        private void OnErrorUserCurrentPutSubscriptionDefaultImplementation(Exception exception, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // Logs the exception with a fixed message; the catch that calls this rethrows
            // afterwards, so the hook cannot stop the failure.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Subscribe to a repo.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns><see cref="Task{TResult}"/>The <see cref="IUserCurrentPutSubscriptionApiResponse"/>.</returns>
        public async Task<IUserCurrentPutSubscriptionApiResponse> UserCurrentPutSubscriptionOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Awaited inside the try so a fault in the returned task is caught here too, not
                // only exceptions thrown synchronously.
                return await UserCurrentPutSubscriptionAsync(owner, repo, cancellationToken).ConfigureAwait(false);

            }
            catch (Exception)
            {
                // Any exception becomes null here, including ArgumentNullException from
                // validation, cancellation and HTTP failures; the inner method has already logged
                // it and raised its error event, so a null result means a failure that was already
                // reported.
                return null;
            }
        }

        /// <summary>
        /// Subscribe to a repo.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns><see cref="Task{TResult}"/>The <see cref="IUserCurrentPutSubscriptionApiResponse"/>.</returns>
        public async Task<IUserCurrentPutSubscriptionApiResponse> UserCurrentPutSubscriptionAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Throws ArgumentNullException for a null owner or repo before any token is
                // fetched; the catch below still logs and reports it.
                ValidateUserCurrentPutSubscription(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same subscription path as the DELETE call; what differs is the HTTP method
                    // and the Accept header.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/subscription" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/subscription";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                     uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The same key tokens are fetched and applied in the same order as in the
                    // DELETE call: three header tokens, then three query tokens.
                    ApiKeyToken tokenOtp = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenOtp);
                    tokenOtp.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAuthHeader = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthHeader);
                    tokenAuthHeader.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenSudoHeader = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoHeader);
                    tokenSudoHeader.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQuery);
                    tokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenTokenQuery = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenTokenQuery);
                    tokenTokenQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set only after the last query pair is in the builder, for the same reason as
                    // in the DELETE call.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // Offers JSON and HTML as acceptable replies; if the helper returns null, no
                    // Accept header is added at all.
                    string accept = ClientUtils.SelectHeaderAccept(new string[] { "application/json", "text/html" });
                    if (accept != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));
                    }

                    // PUT with no content set on the request; the subscription target is carried
                    // entirely by the path.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");

                    // Start time for the elapsed seconds that the After hook logs.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper keeps the raw body text, so its typed accessors parse from
                        // that string after this block has disposed the response.
                        UserCurrentPutSubscriptionApiResponse apiResponseLocalVar = new UserCurrentPutSubscriptionApiResponse(LoggerFactory.CreateLogger<UserCurrentPutSubscriptionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/subscription", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logging first, then the event, then the 429 check, the same order as the
                        // DELETE call.
                        AfterUserCurrentPutSubscriptionDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnUserCurrentPutSubscription(apiResponseLocalVar);

                        // On 429 each collected token, whether header, query or basic, begins its
                        // rate limit before the response is returned.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Mirrors the DELETE error path: log through the PUT hook, raise the PUT error
                // event, then rethrow to the caller.
                OnErrorUserCurrentPutSubscriptionDefaultImplementation(e, "/repos/{owner}/{repo}/subscription", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorUserCurrentPutSubscription(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="user"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateUserTrackedTimes(string owner, string repo, string user)
        {
            // Arguments are checked in the order owner, repo, user, so when several are null the
            // exception names the first of them.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // The user value fills the last segment of the times path, so it is required like the
            // other two.
            if (user == null)
                throw new ArgumentNullException(nameof(user));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="user"></param>
        private void AfterUserTrackedTimesDefaultImplementation(IUserTrackedTimesApiResponse apiResponseLocalVar, string owner, string repo, string user)
        {
            // Same timing line as the subscription hook; for a response whose DownloadedAt is 0.4
            // s after RequestedAt it prints 0.4 padded to nine characters, then the status code
            // and the path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="user"></param>
        private void OnErrorUserTrackedTimesDefaultImplementation(Exception exception, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string user)
        {
            // The path template, built path and arguments reach this hook but only the exception
            // goes into the message.
            Logger.LogError(exception, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List a user&#x27;s tracked times in a repo
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="user">username of the user whose tracked times are to be listed</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns><see cref="Task{TResult}"/>The <see cref="IUserTrackedTimesApiResponse"/>.</returns>
        public async Task<IUserTrackedTimesApiResponse> UserTrackedTimesOrDefaultAsync(string owner, string repo, string user, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Any exception from the inner call, including one from validation, is caught
                // below.
                return await UserTrackedTimesAsync(owner, repo, user, cancellationToken).ConfigureAwait(false);

            }
            catch (Exception)
            {
                // Null stands for every failure alike; a caller that needs to tell a bad argument
                // from a network error has to call UserTrackedTimesAsync directly.
                return null;
            }
        }

        /// <summary>
        /// List a user&#x27;s tracked times in a repo
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="user">username of the user whose tracked times are to be listed</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns><see cref="Task{TResult}"/>The <see cref="IUserTrackedTimesApiResponse"/>.</returns>
        public async Task<IUserTrackedTimesApiResponse> UserTrackedTimesAsync(string owner, string repo, string user, System.Threading.CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Rejects a null owner, repo or user before anything is sent.
                ValidateUserTrackedTimes(owner, repo, user);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Example: owner a, repo b and user c on a root base address give
                    // /repos/a/b/times/c once the three replacements below have run.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/times/{user}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/times/{user}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                     uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // Third substitution; the user value is escaped the same way as owner and
                    // repo.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Buser%7D", Uri.EscapeDataString(user.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenOtp = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenOtp);
                    tokenOtp.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAuthHeader = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthHeader);
                    tokenAuthHeader.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenSudoHeader = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoHeader);
                    tokenSudoHeader.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQuery);
                    tokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenTokenQuery = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenTokenQuery);
                    tokenTokenQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixed only after every query token has written into the builder.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // Only JSON is offered for this call; a null result from the helper leaves the
                    // request without an Accept header.
                    string accept = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (accept != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));
                    }

                    // A GET that sends no body; all inputs travel in the path and the credential
                    // headers or query.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Passed the template /repos/{owner}/{repo}/times/{user} rather than the
                        // filled path.
                        UserTrackedTimesApiResponse apiResponseLocalVar = new UserTrackedTimesApiResponse(LoggerFactory.CreateLogger<UserTrackedTimesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/times/{user}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterUserTrackedTimesDefaultImplementation(apiResponseLocalVar, owner, repo, user);

                        Events.ExecuteOnUserTrackedTimes(apiResponseLocalVar);

                        // On 429 the response is still returned after the tokens are marked,
                        // exactly as in the two subscription calls.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The error hook receives all three arguments as well as the path built so far.
                OnErrorUserTrackedTimesDefaultImplementation(e, "/repos/{owner}/{repo}/times/{user}", uriBuilderLocalVar.Path, owner, repo, user);
                Events.ExecuteOnErrorUserTrackedTimes(e);
                throw;
            }
        }

        /// <inheritdoc cref="AcceptRepoTransferAsync"/>
        public partial class AcceptRepoTransferApiResponse : Mivaza.Net.Client.ApiResponse, IAcceptRepoTransferApiResponse, IAccepted<Mivaza.Net.Model.Repository>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.AcceptRepoTransferApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="AcceptRepoTransferApiResponse" /> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public AcceptRepoTransferApiResponse(ILogger<RepositoryApi.AcceptRepoTransferApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Stores the logger that this wrapper uses for deserialization errors; every other
                // argument goes to the base constructor.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if Accepted
            /// </summary>
            public bool IsAccepted => 202 == (int)StatusCode;

            /// <summary>
            /// Returns the data if <see cref="IsAccepted" />
            /// </summary>
            public Mivaza.Net.Model.Repository Accepted()
            {
                // Any status other than 202 returns null without reading the body, so a 403 or 404
                // reply yields null here.
                if (!IsAccepted)
                {
                    return null;
                }

                // Parses the stored raw body with the serializer options; a JSON null body gives
                // null, while malformed or empty text throws a JsonException to the caller.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.Repository>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the data if <see cref="IsAccepted" />
            /// </summary>
            public bool TryAccepted(out Mivaza.Net.Model.Repository result)
            {
                // Set first so result stays null when Accepted throws.
                result = default;
                try
                {
                    result = Accepted();
                }
                catch (Exception e)
                {
                    // The parse failure is logged with 202 as the code and swallowed, so
                    // TryAccepted never throws for a bad body.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.Accepted);
                }
                // False for a non-202 status, a failed parse or a JSON null body; true only when a
                // Repository object was produced.
                return result != null;
            }
        

    
            /// <summary>
            /// Returns true if Forbidden
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

            /// <summary>
            /// Logs the deserialization exception
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // The status is passed as the structured {code} value of the log message rather
                // than being formatted into the text.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <inheritdoc cref="ActionsDisableWorkflowAsync"/>
        public partial class ActionsDisableWorkflowApiResponse : Mivaza.Net.Client.ApiResponse, IActionsDisableWorkflowApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.ActionsDisableWorkflowApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ActionsDisableWorkflowApiResponse" /> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public ActionsDisableWorkflowApiResponse(ILogger<RepositoryApi.ActionsDisableWorkflowApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // This wrapper only offers status checks: each flag compares the integer status
                // with one literal code from 204, 400, 403, 404 and 422, so a status such as 500
                // leaves every flag false.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if NoContent
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if BadRequest
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if Forbidden
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// Logs the deserialization exception
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // Logs with the status as the structured {code} value, like the other response
                // wrappers in this class.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <inheritdoc cref="ActionsDispatchWorkflowAsync"/>
        public partial class ActionsDispatchWorkflowApiResponse : Mivaza.Net.Client.ApiResponse, IActionsDispatchWorkflowApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.ActionsDispatchWorkflowApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ActionsDispatchWorkflowApiResponse" /> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public ActionsDispatchWorkflowApiResponse(ILogger<RepositoryApi.ActionsDispatchWorkflowApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Same status set as the disable response; any other code, such as 409, leaves
                // every flag false.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if NoContent
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if BadRequest
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if Forbidden
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// Logs the deserialization exception
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // Same logging shape as the other wrappers: the exception plus the status passed
                // as {code}.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <inheritdoc cref="ActionsEnableWorkflowAsync"/>
        public partial class ActionsEnableWorkflowApiResponse : Mivaza.Net.Client.ApiResponse, IActionsEnableWorkflowApiResponse
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.ActionsEnableWorkflowApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ActionsEnableWorkflowApiResponse" /> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public ActionsEnableWorkflowApiResponse(ILogger<RepositoryApi.ActionsEnableWorkflowApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Adds 409 to the status set of the disable and dispatch responses; no body
                // accessor is declared in this part of the class.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if NoContent
            /// </summary>
            public bool IsNoContent => 204 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if BadRequest
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if Forbidden
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if Conflict
            /// </summary>
            public bool IsConflict => 409 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

            /// <summary>
            /// Logs the deserialization exception
            /// </summary>
            /// <param name="exception"></param>
            /// <param name="httpStatusCode"></param>
            private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
            {
                // The status goes in as the structured {code} value, so log output can be grouped
                // by it.
                Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
            }
        }

        /// <inheritdoc cref="ActionsGetWorkflowAsync"/>
        public partial class ActionsGetWorkflowApiResponse : Mivaza.Net.Client.ApiResponse, IActionsGetWorkflowApiResponse, IOk<Mivaza.Net.Model.ActionWorkflow>
        {
            /// <summary>
            /// The logger
            /// </summary>
            public Microsoft.Extensions.Logging.ILogger<RepositoryApi.ActionsGetWorkflowApiResponse> Logger { get; }

            /// <summary>
            /// The <see cref="ActionsGetWorkflowApiResponse" /> class.
            /// </summary>
            /// <param name="logger"></param>
            /// <param name="httpRequestMessage"></param>
            /// <param name="httpResponseMessage"></param>
            /// <param name="rawContent"></param>
            /// <param name="path"></param>
            /// <param name="requestedAt"></param>
            /// <param name="jsonSerializerOptions"></param>
            public ActionsGetWorkflowApiResponse(ILogger<RepositoryApi.ActionsGetWorkflowApiResponse> logger, System.Net.Http.HttpRequestMessage httpRequestMessage, System.Net.Http.HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
            {
                // Unlike the other workflow responses here, this one offers a typed body on 200
                // and also has a flag for 500.
                Logger = logger;
            }

            /// <summary>
            /// Returns true if Ok
            /// </summary>
            public bool IsOk => 200 == (int)StatusCode;

            /// <summary>
            /// Returns the data if <see cref="IsOk" />
            /// </summary>
            public Mivaza.Net.Model.ActionWorkflow Ok()
            {
                // A status other than 200 returns null without parsing, so a 404 or 500 reply
                // yields null.
                if (!IsOk)
                {
                    return null;
                }

                // Parses the stored body into an ActionWorkflow; a JSON null body gives null and
                // invalid text throws to the caller.
                return JsonSerializer.Deserialize<Mivaza.Net.Model.ActionWorkflow>(RawContent, _jsonSerializerOptions);
            }

            /// <summary>
            /// Tries to return the data if <see cref="IsOk" />
            /// </summary>
            public bool TryOk(out Mivaza.Net.Model.ActionWorkflow result)
            {
                // Initialized first so a throwing Ok leaves the out value null.
                result = default;
                try
                {
                    result = Ok();
                }
                catch (Exception e)
                {
                    // Logged with 200 as the code and swallowed, so callers see only the false
                    // return value.
                    OnDeserializationErrorDefaultImplementation(e, System.Net.HttpStatusCode.OK);
                }
                // True only when a workflow object was parsed; a non-200 status, a parse failure
                // or a JSON null body all give false.
                return result != null;
            }

        

    
            /// <summary>
            /// Returns true if BadRequest
            /// </summary>
            public bool IsBadRequest => 400 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if Forbidden
            /// </summary>
            public bool IsForbidden => 403 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if NotFound
            /// </summary>
            public bool IsNotFound => 404 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if UnprocessableContent
            /// </summary>
            public bool IsUnprocessableContent => 422 == (int)StatusCode;

      
    
            /// <summary>
            /// Returns true if InternalServerError
            /// </summary>
            public bool IsInternalServerError => 500 == (int)StatusCode;

        }
    }
}
