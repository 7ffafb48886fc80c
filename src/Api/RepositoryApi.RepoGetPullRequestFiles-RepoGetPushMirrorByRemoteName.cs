/*
 * Builds and sends authenticated GET requests to the repository web API for four things: a pull
 * request's changed files, one pull request review, a review's comments, and a push mirror looked
 * up by remote name. Each request method follows the same path. It validates its arguments,
 * expands a path template over HttpClient.BaseAddress and adds any optional query values. It then
 * attaches each credential fetched from the key and basic token providers, sends the request,
 * buffers the body and wraps it in a typed response object. Per-endpoint After and OnError helpers
 * do the logging, then Events handlers are notified, and a 429 reply puts every token used into
 * rate limiting. The OrDefault wrappers turn any exception from the full method into a null
 * result.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Polly;

using Mivaza.Net.Client;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="skipTo">skip to given file (optional)</param>
        /// <param name="whitespace">whitespace behavior (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task of IRepoGetPullRequestFilesApiResponse</returns>
        public async Task<IRepoGetPullRequestFilesApiResponse> RepoGetPullRequestFilesAsync(string owner, string repo, long index, Option<string?> skipTo = default, Option<string?> whitespace = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Declared before the try so the catch block can report whatever path had been built
            // when the failure happened. If validation throws first, the builder still holds its
            // default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Argument checks run inside the try, so a validation failure is also logged and
                // passed to the error events before it propagates to the caller.
                ValidateRepoGetPullRequestFiles(owner, repo, skipTo, whitespace);

                // The request message is disposed when this block exits, including on the normal
                // return, so nothing built below may rely on it staying usable afterwards.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Scheme, host and port are copied from HttpClient.BaseAddress. If BaseAddress
                    // is null, this dereference throws and the exception goes through the catch
                    // below.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/{index}/files" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}/files";
                    // Assigning Path percent-escapes the braces, which is why the placeholders are
                    // searched as %7Bowner%7D rather than {owner}. Each substituted value is
                    // itself escaped with Uri.EscapeDataString first.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // index is a long, so it is written as plain digits: 42 turns the path into
                    // /repos/owner/repo/pulls/42/files.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    // Parsing an empty string gives an empty HttpUtility collection whose ToString
                    // produces a URL-encoded query string, so values added to it are encoded when
                    // the Query is written.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    // Only options the caller actually set are sent, and an unset Option adds
                    // nothing. For example, page 2 and limit 50 with the other two unset give the
                    // query page=2&limit=50.
                    if (skipTo.IsSet)
                        parseQueryStringLocalVar["skip-to"] = ClientUtils.ParameterToString(skipTo.Value, "o");

                    // whitespace holds a nullable string, so a value that is set but null still
                    // goes through ParameterToString and becomes a query entry.
                    if (whitespace.IsSet)
                        parseQueryStringLocalVar["whitespace"] = ClientUtils.ParameterToString(whitespace.Value, "o");

                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // Written here so the endpoint's own options are already in the builder before
                    // the query-placed credentials are merged into the same collection below.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Collects every token attached to this request, whether header, query or
                    // basic, so that all of them can be put into rate limiting if the server
                    // answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The first three keys go into request headers through UseInHeader. Names that
                    // differ only in case, such as Sudo and sudo, are fetched separately: one goes
                    // into a header and the other into the query.
                    ApiKeyToken apiKeyTokenLocalVar0 = (await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                    apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar1 = (await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar2 = (await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    // Query-placed keys are written into the shared NameValueCollection, and Query
                    // is rewritten after each one so the builder always matches the collection.
                    ApiKeyToken apiKeyTokenLocalVar3 = (await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar4 = (await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = (await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is fixed only after the last query-placed key has been merged. A
                    // query token applied after this line would not reach the sent request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token only touches headers, so it can be applied after RequestUri
                    // has been set.
                    BasicToken basicTokenLocalVar = (await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // Only JSON is offered. The null check below covers SelectHeaderAccept
                    // returning nothing, in which case no Accept header is sent.
                    string[] acceptLocalVars = new [] {
                        "application/json"
                    };

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken just before sending. The After hook subtracts it from DownloadedAt to
                    // log how many seconds the exchange took.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // An error status such as 404 or 500 does not throw here. The reply is wrapped
                    // as it is, and the caller inspects StatusCode on the response object.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string before the response object is
                        // built, because the response message is disposed as soon as this using
                        // block ends.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object receives the path template rather than the expanded
                        // path, along with the class-wide _jsonSerializerOptions and a logger made
                        // for its own type.
                        RepoGetPullRequestFilesApiResponse apiResponseLocalVar = new RepositoryApi.RepoGetPullRequestFilesApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoGetPullRequestFilesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/files", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging hook runs first and the Events handlers run second. An
                        // exception from either goes to the catch, and the response is then not
                        // returned.
                        AfterRepoGetPullRequestFilesDefaultImplementation(apiResponseLocalVar, owner, repo, index, skipTo, whitespace, page, limit);

                        Events.ExecuteOnRepoGetPullRequestFiles(apiResponseLocalVar);

                        // On 429, each collected token (six keys plus the basic token) is told to
                        // begin rate limiting, and the response is still returned rather than
                        // thrown.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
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
            catch(Exception e)
            {
                // Reports both the template and the path built so far, then notifies the error
                // handlers. The bare throw rethrows the same exception with its original stack
                // trace.
                OnErrorRepoGetPullRequestFilesDefaultImplementation(e, "/repos/{owner}/{repo}/pulls/{index}/files", uriBuilderLocalVar.Path, owner, repo, index, skipTo, whitespace, page, limit);
                Events.ExecuteOnErrorRepoGetPullRequestFiles(e);
                throw;
            }
        }

        /// <summary>
        /// Only owner and repo are checked for null. index and id are value types and need no
        /// check, and empty strings pass through to the path.
        /// </summary>
        private void ValidateRepoGetPullReview(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Called once per completed review request, before its Events handlers. It logs at
        /// Information level, with the timing taken as DownloadedAt minus RequestedAt in seconds.
        /// </summary>
        private void AfterRepoGetPullReviewDefaultImplementation(IRepoGetPullReviewApiResponse apiResponseLocalVar, string owner, string repo, long index, long id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called from the catch of RepoGetPullReviewAsync before the error events fire. It only
        /// logs at Error level and does not stop the rethrow that follows.
        /// </summary>
        private void OnErrorRepoGetPullReviewDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, long id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task of IRepoGetPullReviewApiResponse or null if an error occurs</returns>
        public async Task<IRepoGetPullReviewApiResponse?> RepoGetPullReviewOrDefaultAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default)
        {
            // Any exception from RepoGetPullReviewAsync becomes null, including validation
            // failures, network errors and cancellation. By then the inner method has already
            // logged it and raised its error events.
            try
            {
                return await RepoGetPullReviewAsync(owner, repo, index, id, cancellationToken).ConfigureAwait(false);
            }
            catch
            {
                // Null means the call failed outright. A reply with an error status still comes
                // back as a non-null response.
                return null;
            }
        }

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task of IRepoGetPullReviewApiResponse</returns>
        public async Task<IRepoGetPullReviewApiResponse> RepoGetPullReviewAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default)
        {
            // As in the files request, this is declared before the try so the catch can pass on
            // the partially built path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateRepoGetPullReview(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Uses the same base-path rule as the files listing, with a fourth
                    // placeholder: owner o, repo r, index 7 and id 3 give
                    // /repos/o/r/pulls/7/reviews/3.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));
                    // id fills the last placeholder. Replace would change every occurrence, and
                    // the template holds each placeholder once.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    // This endpoint has no query options, so the collection only ever receives the
                    // query-placed credentials added below.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Same credential sequence as the files request: the keys are fetched one
                    // after another in a fixed order, and each fetch observes the caller's
                    // cancellation token.
                    ApiKeyToken apiKeyTokenLocalVar6 = (await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar7 = (await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar7);
                    apiKeyTokenLocalVar7.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar8 = (await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar8);
                    apiKeyTokenLocalVar8.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar9 = (await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar9);
                    apiKeyTokenLocalVar9.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar10 = (await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar10);
                    apiKeyTokenLocalVar10.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar11 = (await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar11);
                    apiKeyTokenLocalVar11.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set after the last UseInQuery call so that the token query values are part
                    // of the sent URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar = (await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    string[] acceptLocalVars = new [] {
                        "application/json"
                    };

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Error statuses come back as a response. Only transport failures,
                    // cancellation or exceptions thrown while building the request reach the
                    // catch.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Like the other endpoints, the response object is handed the class-wide
                        // _jsonSerializerOptions, so replies are parsed with the same settings.
                        RepoGetPullReviewApiResponse apiResponseLocalVar = new RepositoryApi.RepoGetPullReviewApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoGetPullReviewApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoGetPullReviewDefaultImplementation(apiResponseLocalVar, owner, repo, index, id);

                        Events.ExecuteOnRepoGetPullReview(apiResponseLocalVar);

                        // Same 429 handling: the seven tokens used for this review request all
                        // enter rate limiting, and the response is still returned.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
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
            catch(Exception e)
            {
                // The error path mirrors the files request. Rethrowing is what lets
                // RepoGetPullReviewOrDefaultAsync turn the failure into null.
                OnErrorRepoGetPullReviewDefaultImplementation(e, "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}", uriBuilderLocalVar.Path, owner, repo, index, id);
                Events.ExecuteOnErrorRepoGetPullReview(e);
                throw;
            }
        }

        /// <summary>
        /// Same checks as the review validator, since the comments endpoint takes the same owner,
        /// repo, index and id.
        /// </summary>
        private void ValidateRepoGetPullReviewComments(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Timing log for the review comments request. It runs before
        /// Events.ExecuteOnRepoGetPullReviewComments, so a handler failure there still leaves this
        /// log entry.
        /// </summary>
        private void AfterRepoGetPullReviewCommentsDefaultImplementation(IRepoGetPullReviewCommentsApiResponse apiResponseLocalVar, string owner, string repo, long index, long id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs only. RepoGetPullReviewCommentsAsync rethrows the exception after raising its error
        /// events.
        /// </summary>
        private void OnErrorRepoGetPullReviewCommentsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, long id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task of IRepoGetPullReviewCommentsApiResponse or null if an error occurs</returns>
        public async Task<IRepoGetPullReviewCommentsApiResponse?> RepoGetPullReviewCommentsOrDefaultAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default)
        {
            // Lets callers test for null instead of catching. Because the catch is bare, a
            // cancelled call also returns null rather than throwing OperationCanceledException.
            try
            {
                return await RepoGetPullReviewCommentsAsync(owner, repo, index, id, cancellationToken).ConfigureAwait(false);
            }
            catch
            {
                return null;
            }
        }

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task of IRepoGetPullReviewCommentsApiResponse</returns>
        public async Task<IRepoGetPullReviewCommentsApiResponse> RepoGetPullReviewCommentsAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default)
        {
            // Declared outside the try for the same reason as in the other request methods: the
            // catch reports the path built so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateRepoGetPullReviewComments(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Expands to, for example, /repos/o/r/pulls/7/reviews/3/comments, with the
                    // base path prefixed unless it is exactly "/".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}/comments" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}/comments";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    // No endpoint query options here either. Only the query-placed credentials are
                    // merged into this collection.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Holds the seven tokens used for this request, so each one can be given
                    // BeginRateLimit on a 429 reply.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header keys first, then query keys with Query rewritten after each, then the
                    // basic token. The order matches the other request methods.
                    ApiKeyToken apiKeyTokenLocalVar12 = (await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar12);
                    apiKeyTokenLocalVar12.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar13 = (await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar13);
                    apiKeyTokenLocalVar13.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar14 = (await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar14);
                    apiKeyTokenLocalVar14.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar15 = (await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar15);
                    apiKeyTokenLocalVar15.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar16 = (await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar16);
                    apiKeyTokenLocalVar16.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar17 = (await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar17);
                    apiKeyTokenLocalVar17.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Must stay after the final query-placed token, or that token's value would be
                    // missing from the URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar = (await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    string[] acceptLocalVars = new [] {
                        "application/json"
                    };

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Sending with the caller's cancellation token. Cancellation surfaces as an
                    // exception and goes to the catch below.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Buffered before the using block disposes the response message.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wraps the reply with the comments path template, the request and
                        // response messages, and the send time for later timing.
                        RepoGetPullReviewCommentsApiResponse apiResponseLocalVar = new RepositoryApi.RepoGetPullReviewCommentsApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoGetPullReviewCommentsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}/comments", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before the Events handlers, and both run before the 429
                        // check.
                        AfterRepoGetPullReviewCommentsDefaultImplementation(apiResponseLocalVar, owner, repo, index, id);

                        Events.ExecuteOnRepoGetPullReviewComments(apiResponseLocalVar);

                        // A 429 affects every token gathered above, not only the one the server
                        // may have objected to.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // Returned even for error statuses. Callers must check StatusCode
                        // themselves.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Logs and raises the comments error events, then rethrows so
                // RepoGetPullReviewCommentsOrDefaultAsync can return null.
                OnErrorRepoGetPullReviewCommentsDefaultImplementation(e, "/repos/{owner}/{repo}/pulls/{index}/reviews/{id}/comments", uriBuilderLocalVar.Path, owner, repo, index, id);
                Events.ExecuteOnErrorRepoGetPullReviewComments(e);
                throw;
            }
        }

        /// <summary>
        /// name is a third required string. If any of the three is null, an ArgumentNullException
        /// is thrown before any part of the request is built.
        /// </summary>
        private void ValidateRepoGetPushMirrorByRemoteName(string owner, string repo, string name)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (name == null)
                throw new ArgumentNullException(nameof(name));
        }

        /// <summary>
        /// Timing log for the push mirror lookup, using the same format and level as the other
        /// After helpers.
        /// </summary>
        private void AfterRepoGetPushMirrorByRemoteNameDefaultImplementation(IRepoGetPushMirrorByRemoteNameApiResponse apiResponseLocalVar, string owner, string repo, string name)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error log for the push mirror lookup. The exception is not handled here, only recorded.
        /// </summary>
        private void OnErrorRepoGetPushMirrorByRemoteNameDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string name)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="name">name of the remote</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Task of IRepoGetPushMirrorByRemoteNameApiResponse or null if an error occurs</returns>
        public async Task<IRepoGetPushMirrorByRemoteNameApiResponse?> RepoGetPushMirrorByRemoteNameOrDefaultAsync(string owner, string repo, string name, CancellationToken cancellationToken = default)
        {
            // Delegates to RepoGetPushMirrorByRemoteNameAsync and converts any exception,
            // including a null argument or cancellation, into a null result.
            try
            {
                return await RepoGetPushMirrorByRemoteNameAsync(owner, repo, name, cancellationToken).ConfigureAwait(false);
            }
            catch
            {
                // Null signals failure. A mirror name the server does not know still produces a
                // non-null response carrying the error status.
                return null;
            }
        }
    }
}
