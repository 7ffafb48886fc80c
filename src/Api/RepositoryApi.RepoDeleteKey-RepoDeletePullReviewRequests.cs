/*
 * Sends DELETE requests that remove a repository deploy key, a pull request review or a pull
 * request's requested reviewers, and wraps a push-mirror delete. Each request method follows the
 * same pipeline. It runs its null checks, then builds the URL from the HttpClient base address and
 * a path template filled with escaped arguments. It gathers six API key tokens and one basic token
 * into headers or the query string and sends the request on the shared HttpClient. The raw body is
 * wrapped in a typed response, logged and passed to the Events hooks, and a 429 status puts every
 * token used into a rate limit. Failures are logged, raised through the matching error event and
 * rethrown, and each OrDefault variant turns any exception into a null result.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Http;
using Polly;
using Polly.Extensions.Http;
using Mivaza.Net.Client;
using System.Collections.Specialized;
using System.Web;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// Rejects a null owner or repo before any URL work. The id is a long, so it has no null
        /// case and is not checked. Empty strings pass and become empty path segments.
        /// </summary>
        private void ValidateRepoDeleteKey(
            string owner,
            string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Writes one information entry for each completed response, holding the elapsed seconds,
        /// the status code and the path. The elapsed time is DownloadedAt minus RequestedAt, so a
        /// request sent at time t and read 250 ms later logs 0.25.
        /// </summary>
        private void AfterRepoDeleteKeyDefaultImplementation(
            IRepoDeleteKeyApiResponse apiResponseLocalVar,
            string owner,
            string repo,
            long id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called only from the catch block of RepoDeleteKeyAsync, so it sees validation, token,
        /// network and event-handler failures alike. It logs the exception under a fixed message.
        /// </summary>
        private void OnErrorRepoDeleteKeyDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            string owner,
            string repo,
            long id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a deploy key from a repository 
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the key to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        public async Task<Mivaza.Net.Api.IRepoDeleteKeyApiResponse?> RepoDeleteKeyOrDefaultAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from RepoDeleteKeyAsync becomes a null result here, including
            // ArgumentNullException from validation and OperationCanceledException from the token.
            // RepoDeleteKeyAsync has already logged the error and raised the error event before
            // rethrowing.
            try
            {
                return await RepoDeleteKeyAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The default of a nullable reference type is null, so callers must check for null
                // as well as for a failing status code.
                return default;
            }
        }

        /// <summary>
        /// Delete a deploy key from a repository 
        /// </summary>
        /// <exception cref="Exception">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the key to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        public async Task<Mivaza.Net.Api.IRepoDeleteKeyApiResponse> RepoDeleteKeyAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can pass its Path to the error hook. If
            // validation throws first, Path still holds the UriBuilder default of "/".
            UriBuilder uriBuilderLocalVar = new();
            try
            {
                // Runs inside the try, so a null owner or repo goes through the same error logging
                // and error event as a network failure before the exception is rethrown.
                ValidateRepoDeleteKey( owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Host, port and scheme are copied from HttpClient.BaseAddress. If BaseAddress
                    // is not set, these reads throw, and the catch block below handles the
                    // exception.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base address whose path is exactly "/" gets the template alone; any other
                    // base path has the template appended. For example, base path /api/v1 with
                    // owner org1, repo tools and id 42 ends as /api/v1/repos/org1/tools/keys/42
                    // after the replacements below.
                    uriBuilderLocalVar.Path = (HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/keys/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/keys/{id}");
                    // The placeholders are matched in their percent-encoded form because
                    // UriBuilder encodes the braces when Path is assigned. Each value goes through
                    // Uri.EscapeDataString before it is inserted.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The id is turned into text with long.ToString, which for a non-negative
                    // value such as 42 gives the plain digits "42".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    // Starts an empty query collection that the query-string tokens below add to.
                    // Its text form becomes the URL query.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);


                    // Collects every token used on this request so that all of them can be put
                    // into a rate limit together if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header tokens are fetched one after another, and each fetch awaits its
                    // provider with the cancellation token, so a cancellation can stop the call
                    // here before anything is sent.
                    ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    // The capitalised "Sudo" key is applied as a header. The lowercase "sudo" key
                    // further down is applied to the query, and the two are looked up separately.
                    ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    // Query tokens write into the shared collection. Query is reassigned after
                    // each one so the builder holds every parameter added so far.
                    ApiKeyToken tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);
                    tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudoLocalVar);
                    tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentokenLocalVar);
                    tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here, after all three query tokens are in place. A query
                    // parameter added after this line would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token goes into a header, so placing it after the URI is fixed
                    // does not matter. It also joins the token list, so a 429 rate-limits it along
                    // with the API keys.
                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // The method is built from its name rather than taken from HttpMethod.Delete.
                    // The two compare equal and send the same verb.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Captured just before sending, so the logged duration covers the send, the
                    // wait and the body read, but not URL building or token lookups.
                    DateTime requestedAtLocalVar = System.DateTime.UtcNow;
                    // SendAsync observes the cancellation token. A cancelled or failed send throws
                    // into the catch block, and the response is disposed when this block ends.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string before the response can be
                        // disposed. A reply with no content gives an empty string.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The typed response receives the unfilled path template rather than the
                        // built path, along with the send time and the shared serializer options
                        // it uses to read the body.
                        RepoDeleteKeyApiResponse apiResponseLocalVar = new RepoDeleteKeyApiResponse(LoggerFactory.CreateLogger<RepoDeleteKeyApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/keys/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before the events hook, so the response is logged even if a
                        // subscriber throws.
                        AfterRepoDeleteKeyDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                        // Subscribers run inside the try. An exception they throw is logged as a
                        // request error, raised through the error event and rethrown, and the 429
                        // check below is skipped.
                        Events.ExecuteOnRepoDeleteKey(apiResponseLocalVar);

                        // Only status 429 starts a rate limit. Other failures such as 401 or 500
                        // come back as ordinary responses without an exception.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // Every token fetched for this call is put into a rate limit, all
                            // seven including the basic token, not only the one the server may
                            // have objected to.
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // Returned whatever its status, so callers read StatusCode to tell success
                        // from failure.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error hook receives the template and whatever path had been built when the
                // failure happened. That may be the default "/", the raw template or a fully
                // filled path.
                OnErrorRepoDeleteKeyDefaultImplementation(ex, "/repos/{owner}/{repo}/keys/{id}", uriBuilderLocalVar.Path, owner, repo, id);
                Events.ExecuteOnErrorRepoDeleteKey(ex);
                // A bare throw keeps the original stack trace. The OrDefault wrapper depends on
                // this rethrow to produce its null result.
                throw;
            }
        }

        /// <summary>
        /// Same null checks as the deploy key delete. The index and id are longs and have no range
        /// check, so zero or negative values reach the server as digits.
        /// </summary>
        private void ValidateRepoDeletePullReview(
            string owner,
            string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Logs the same elapsed-seconds, status and path entry as the deploy key delete. The index
        /// and id are passed in but not written.
        /// </summary>
        private void AfterRepoDeletePullReviewDefaultImplementation(
            IRepoDeletePullReviewApiResponse apiResponseLocalVar,
            string owner,
            string repo,
            long index,
            long id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs only the exception under the fixed message. The template, the built path and the
        /// arguments are not added to it.
        /// </summary>
        private void OnErrorRepoDeletePullReviewDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            string owner,
            string repo,
            long index,
            long id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a specific review from a pull request 
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        public async Task<Mivaza.Net.Api.IRepoDeletePullReviewApiResponse?> RepoDeletePullReviewOrDefaultAsync(string owner, string repo, long index, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns null for any exception, cancellation included, after
            // RepoDeletePullReviewAsync has logged it and raised its error event.
            try
            {
                return await RepoDeletePullReviewAsync(owner, repo, index, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return default;
            }
        }

        /// <summary>
        /// Delete a specific review from a pull request 
        /// </summary>
        /// <exception cref="Exception">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        public async Task<Mivaza.Net.Api.IRepoDeletePullReviewApiResponse> RepoDeletePullReviewAsync(string owner, string repo, long index, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Follows the same steps as RepoDeleteKeyAsync. Only the path template, the extra
            // index segment and the response type differ.
            UriBuilder uriBuilderLocalVar = new();
            try
            {
                ValidateRepoDeletePullReview( owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // For example, base path /api/v1 with owner org1, repo tools, index 7 and id 3
                    // gives /api/v1/repos/org1/tools/pulls/7/reviews/3.
                    uriBuilderLocalVar.Path = (HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}");
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The index and id have their own placeholders, and each occurs once in the
                    // template, so each Replace fills exactly one segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);


                    // As above, this list decides which tokens the 429 branch puts into a rate
                    // limit, so any new token must be added to it.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);
                    tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudoLocalVar);
                    tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentokenLocalVar);
                    tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set only after the three query tokens have updated Query, so they are part
                    // of the sent URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    DateTime requestedAtLocalVar = System.DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response type is specific to this endpoint, and it keeps the review
                        // path template rather than the filled path.
                        RepoDeletePullReviewApiResponse apiResponseLocalVar = new RepoDeletePullReviewApiResponse(LoggerFactory.CreateLogger<RepoDeletePullReviewApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoDeletePullReviewDefaultImplementation(apiResponseLocalVar, owner, repo, index, id);

                        Events.ExecuteOnRepoDeletePullReview(apiResponseLocalVar);

                        // The same rule applies: a 429 puts all seven tokens from this call into a
                        // rate limit.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception ex)
            {
                // Passes the index and id so the error hook gets the same arguments the request
                // used.
                OnErrorRepoDeletePullReviewDefaultImplementation(ex, "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}", uriBuilderLocalVar.Path, owner, repo, index, id);
                Events.ExecuteOnErrorRepoDeletePullReview(ex);
                throw;
            }
        }

        /// <summary>
        /// Unlike the two deletes above, this call also needs a body. A null body is rejected
        /// before any content is built.
        /// </summary>
        private void ValidateRepoDeletePullReviewRequests(
            string owner,
            string repo,
            Mivaza.Net.Model.PullReviewRequestOptions body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (body == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Logs the same elapsed-seconds, status and path entry as the other deletes. The body is
        /// passed in but not written to the log.
        /// </summary>
        private void AfterRepoDeletePullReviewRequestsDefaultImplementation(
            IRepoDeletePullReviewRequestsApiResponse apiResponseLocalVar,
            string owner,
            string repo,
            long index,
            Mivaza.Net.Model.PullReviewRequestOptions body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorRepoDeletePullReviewRequestsDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            string owner,
            string repo,
            long index,
            Mivaza.Net.Model.PullReviewRequestOptions body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Cancel review requests for a pull request 
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        public async Task<Mivaza.Net.Api.IRepoDeletePullReviewRequestsApiResponse?> RepoDeletePullReviewRequestsOrDefaultAsync(string owner, string repo, long index, Mivaza.Net.Model.PullReviewRequestOptions body, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns null for any exception from RepoDeletePullReviewRequestsAsync, including a
            // null body caught by validation.
            try
            {
                return await RepoDeletePullReviewRequestsAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return default;
            }
        }

        /// <summary>
        /// Cancel review requests for a pull request 
        /// </summary>
        /// <exception cref="Exception">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        public async Task<Mivaza.Net.Api.IRepoDeletePullReviewRequestsApiResponse> RepoDeletePullReviewRequestsAsync(string owner, string repo, long index, Mivaza.Net.Model.PullReviewRequestOptions body, System.Threading.CancellationToken cancellationToken = default)
        {
            // Same pipeline as the deletes above, plus a request body and a content-type header.
            UriBuilder uriBuilderLocalVar = new();
            try
            {
                ValidateRepoDeletePullReviewRequests( owner, repo, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // For example, base path "/" with owner org1, repo tools and index 7 gives
                    // /repos/org1/tools/pulls/7/requested_reviewers.
                    uriBuilderLocalVar.Path = (HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/{index}/requested_reviewers" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}/requested_reviewers");
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);


                    // If the body object at run time is a Stream, it is sent as raw stream
                    // content. Otherwise it is serialized to JSON with the shared options. Content
                    // is set before the tokens, so it is already non-null when the content type is
                    // chosen below.
                    if (body as object is Stream bodyStream)
                        httpRequestMessageLocalVar.Content = new StreamContent(bodyStream);
                    else
                        httpRequestMessageLocalVar.Content = new StringContent(JsonSerializer.Serialize(body, _jsonSerializerOptions));
                    
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);
                    tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudoLocalVar);
                    tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentokenLocalVar);
                    tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // Chooses one media type from the two offered. The null check lets the content
                    // type header be skipped when nothing is chosen.
                    string? contentTypeLocal = ClientUtils.SelectHeaderContentType(new string[]{"application/json", "text/plain"});

                    // Content was assigned in both branches above, so only the chosen type decides
                    // this step. Setting it replaces the text/plain default that StringContent
                    // applies.
                    if (contentTypeLocal != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(contentTypeLocal);

                    // The JSON body travels with the DELETE request, so the requested reviewers to
                    // cancel are sent in the body, not in the URL.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    DateTime requestedAtLocalVar = System.DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response is built with this endpoint's own template and reads the
                        // body using the same serializer options that encoded the request.
                        RepoDeletePullReviewRequestsApiResponse apiResponseLocalVar = new RepoDeletePullReviewRequestsApiResponse(LoggerFactory.CreateLogger<RepoDeletePullReviewRequestsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/requested_reviewers", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoDeletePullReviewRequestsDefaultImplementation(apiResponseLocalVar, owner, repo, index, body);

                        Events.ExecuteOnRepoDeletePullReviewRequests(apiResponseLocalVar);

                        // A 429 here also puts every token from this call into a rate limit, the
                        // basic token included.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception ex)
            {
                // The body goes to the error hook with the other arguments, so an override could
                // report which request options failed.
                OnErrorRepoDeletePullReviewRequestsDefaultImplementation(ex, "/repos/{owner}/{repo}/pulls/{index}/requested_reviewers", uriBuilderLocalVar.Path, owner, repo, index, body);
                Events.ExecuteOnErrorRepoDeletePullReviewRequests(ex);
                throw;
            }
        }

        /// <summary>
        /// Three string checks: besides owner and repo, the push mirror name must not be null.
        /// Empty strings still pass.
        /// </summary>
        private void ValidateRepoDeletePushMirror(
            string owner,
            string repo,
            string name)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (name == null)
                throw new ArgumentNullException(nameof(name));
        }

        /// <summary>
        /// Logs the same elapsed-seconds, status and path entry as the other deletes.
        /// </summary>
        private void AfterRepoDeletePushMirrorDefaultImplementation(
            IRepoDeletePushMirrorApiResponse apiResponseLocalVar,
            string owner,
            string repo,
            string name)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs only the exception under the fixed message, as the other error hooks do.
        /// </summary>
        private void OnErrorRepoDeletePushMirrorDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            string owner,
            string repo,
            string name)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Deletes an existing push mirror from repo 
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="name">name of the push mirror to be delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        public async Task<Mivaza.Net.Api.IRepoDeletePushMirrorApiResponse?> RepoDeletePushMirrorOrDefaultAsync(string owner, string repo, string name, System.Threading.CancellationToken cancellationToken = default)
        {
            // Delegates to RepoDeletePushMirrorAsync and returns null for any exception it throws,
            // cancellation and null-argument failures included.
            try
            {
                return await RepoDeletePushMirrorAsync(owner, repo, name, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return default;
            }
        }
    }
}
