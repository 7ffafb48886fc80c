/*
 * Sends GET requests that list a repository's pull requests, the reviews of one pull request and
 * its push mirrors, and holds the helpers for listing a release's attachments. Each async method
 * follows the same path: validate the arguments, build the URI from HttpClient.BaseAddress and a
 * path template, add the optional query parameters, attach credentials from ApiKeyProvider and
 * BasicTokenProvider, send, then wrap the body in a typed response. After that the After hook logs
 * the response, an event is raised, and every gathered token is rate-limited on a 429. Failures go
 * through the OnError hook and an error event before being rethrown, and each OrDefault wrapper
 * turns a rethrown failure into null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;
using System.Runtime.CompilerServices;
using System.Collections.Specialized;
using System.Text.Json.Serialization.Metadata;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// Returns all pull requests
        /// </summary>
        /// <exception cref="ApiException">Thrown when the request failed.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="baseBranch">Filter by target base branch of the pull request (optional)</param>
        /// <param name="state">State of pull request (optional)</param>
        /// <param name="sort">Type of sort (optional)</param>
        /// <param name="milestone">ID of the milestone (optional)</param>
        /// <param name="labels">Label IDs (optional)</param>
        /// <param name="poster">Filter by pull request author (optional)</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation token to cancel the request.</param>
        /// <returns>Task of IRepoListPullRequestsApiResponse</returns>
        public async Task<IRepoListPullRequestsApiResponse> RepoListPullRequestsAsync(string owner, string repo, Option<string?> baseBranch = default, Option<string?> state = default, Option<string?> sort = default, Option<long> milestone = default, Option<List<long>?> labels = default, Option<string?> poster = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still read its Path; if the failure
            // happens before the path is set, the catch reports the builder's default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation runs before any token is fetched or anything is sent, so bad
                // arguments fail without network traffic; anything it throws goes through the
                // catch below like every other failure.
                ValidateRepoListPullRequests(owner, repo, baseBranch, state, sort, labels, poster);
                // The request message is disposed when this block ends, which is after the
                // response object has been built from it.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only the scheme, host and port of BaseAddress are carried over, plus its
                    // path below; any query or fragment on the base address is not copied to the
                    // request.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The "/" check avoids a doubled slash: base path "/" gives
                    // "/repos/{owner}/{repo}/pulls", while base path "/api/v1" gives
                    // "/api/v1/repos/{owner}/{repo}/pulls".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls";
                    // Setting UriBuilder.Path escapes the braces, so the placeholder reads back as
                    // %7Bowner%7D and the replacement has to match that escaped form; an owner of
                    // "a b" goes in as "a%20b".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // An empty collection from ParseQueryString, whose ToString produces a
                    // URL-encoded query string and not the usual type name.
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Only options that were explicitly set become parameters; an unset Option
                    // leaves the key out entirely rather than sending it empty.
                    if (baseBranch.IsSet)
                    {
                        parseQueryStringLocalVar["base_branch"] = ClientUtils.ParameterToString(baseBranch.Value, "o");
                    }

                    if (state.IsSet)
                    {
                        parseQueryStringLocalVar["state"] = ClientUtils.ParameterToString(state.Value, "o");
                    }

                    if (sort.IsSet)
                    {
                        parseQueryStringLocalVar["sort"] = ClientUtils.ParameterToString(sort.Value, "o");
                    }

                    if (milestone.IsSet)
                    {
                        parseQueryStringLocalVar["milestone"] = ClientUtils.ParameterToString(milestone.Value, "o");
                    }

                    if (labels.IsSet)
                    {
                        // The whole label list goes in under the single "labels" key; its text
                        // form is decided by ClientUtils.ParameterToString.
                        parseQueryStringLocalVar["labels"] = ClientUtils.ParameterToString(labels.Value, "o");
                    }

                    if (poster.IsSet)
                    {
                        parseQueryStringLocalVar["poster"] = ClientUtils.ParameterToString(poster.Value, "o");
                    }

                    if (page.IsSet)
                    {
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    }

                    if (limit.IsSet)
                    {
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
                    }

                    // The query is written once before the tokens are applied, so tokens placed in
                    // the query join the filter parameters already in the collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Collects every token used for this request so all of them can be marked
                    // together if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // Six API keys are fetched in a fixed order, each awaited with the caller's
                    // token. The first three ("X-MIVAZA-OTP", "Authorization", "Sudo") go into
                    // headers and the last three ("access_token", "sudo", "token") go into the
                    // query string.
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken);
                    tokenLocalvariableAuthorizationApiKeyToken.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken2);
                    tokenLocalvariableAuthorizationApiKeyToken2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken3);
                    tokenLocalvariableAuthorizationApiKeyToken3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken4);
                    // UseInQuery works on the shared collection, so Query is rebuilt after each
                    // call to keep the builder in step with what the token added.
                    tokenLocalvariableAuthorizationApiKeyToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken5);
                    tokenLocalvariableAuthorizationApiKeyToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken6);
                    tokenLocalvariableAuthorizationApiKeyToken6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // RequestUri is assigned only after the last query token has been applied;
                    // assigning it earlier would send the request without those query parameters.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic token only touches a header, so applying it after RequestUri is
                    // fixed does not change the URI.
                    BasicToken tokenLocalvariableBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableBasicToken);
                    tokenLocalvariableBasicToken.UseInHeader(httpRequestMessageLocalVar, "");
                    // The Accept header is added only when ClientUtils returns a media type for
                    // "application/json"; a null selection leaves Accept unset.
                    string selectedAcceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (selectedAcceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(selectedAcceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    // Taken just before the send. The response's DownloadedAt minus this value is
                    // the elapsed time the After hook passes to the logger.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // The response message is disposed when this block exits, so the body is read
                    // fully into a string first and the typed response is built from that string.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The unfilled template "/repos/{owner}/{repo}/pulls" is passed instead of
                        // the concrete path, so responses can be grouped by operation regardless
                        // of owner or repo.
                        RepoListPullRequestsApiResponse apiResponseLocalVar = new RepoListPullRequestsApiResponse(LoggerFactory.CreateLogger<RepoListPullRequestsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls", requestedAtLocalVar, _jsonSerializerOptions);
                        // The After hook and then the event both run for every status code, errors
                        // included; a non-success status does not throw here, and the caller
                        // inspects it on the returned response.
                        AfterRepoListPullRequestsDefaultImplementation(apiResponseLocalVar, owner, repo, baseBranch, state, sort, milestone, labels, poster, page, limit);
                        Events.ExecuteOnRepoListPullRequests(apiResponseLocalVar);
                        // On 429 each token gathered above, whether used in a header or in the
                        // query, gets BeginRateLimit; what that does afterwards is up to
                        // TokenBase.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase item in tokenBaseLocalVars)
                            {
                                item.BeginRateLimit();
                            }
                        }

                        // Returned only after the hook, the event and any rate-limit marking have
                        // all run.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The catch covers validation, token fetches, the send, reading the body and
                // building the response. It logs with both the path template and the builder's
                // current path, which may still be the default or an only partly filled path.
                OnErrorRepoListPullRequestsDefaultImplementation(e, "/repos/{owner}/{repo}/pulls", uriBuilderLocalVar.Path, owner, repo, baseBranch, state, sort, milestone, labels, poster, page, limit);
                Events.ExecuteOnErrorRepoListPullRequests(e);
                // Rethrows with the original stack, so callers of this method still see the
                // failure; only the OrDefault wrappers turn it into null.
                throw;
            }
        }

        /// <summary>
        /// Checks for null only: empty strings pass, so an empty owner with repo "r" produces the
        /// path "/repos//r/pulls/{index}/reviews" after substitution.
        /// </summary>
        private void ValidateRepoListPullReviews(string owner, string repo)
        {
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }

            if (repo == null)
            {
                throw new ArgumentNullException("repo");
            }
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to review</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        private void AfterRepoListPullReviewsDefaultImplementation(IRepoListPullReviewsApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<int> page, Option<int> limit)
        {
            // Receives elapsed seconds (DownloadedAt minus RequestedAt), the status code and the
            // request path; a request at 10:00:00.000 and a download at 10:00:00.250 gives 0.25
            // seconds.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to review</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        private void OnErrorRepoListPullReviewsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, Option<int> page, Option<int> limit)
        {
            // Only the exception is logged; the path template, path and argument values are
            // received but do not appear in the message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns all reviews of a pull request
        /// </summary>
        /// <exception cref="ApiException">Thrown when the request failed.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to review</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation token to cancel the request.</param>
        /// <returns>Task of IRepoListPullReviewsApiResponse</returns>
        public async Task<IRepoListPullReviewsApiResponse> RepoListPullReviewsOrDefaultAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Calls the throwing variant with the same arguments and the same cancellation token.
            try
            {
                return await RepoListPullReviewsAsync(owner, repo, index, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception becomes null, including ArgumentNullException from validation and
                // cancellation, so a cancelled call cannot be told apart from a failed one. The
                // inner method has already logged the error and raised its error event before
                // rethrowing.
                return null;
            }
        }

        /// <summary>
        /// Returns all reviews of a pull request
        /// </summary>
        /// <exception cref="ApiException">Thrown when the request failed.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to review</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation token to cancel the request.</param>
        /// <returns>Task of IRepoListPullReviewsApiResponse</returns>
        public async Task<IRepoListPullReviewsApiResponse> RepoListPullReviewsAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the same reason as in the pull-request listing: the catch
            // reports its Path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // A null owner or repo throws ArgumentNullException here, before any token fetch
                // or send, and the catch still logs it and raises the error event.
                ValidateRepoListPullReviews(owner, repo);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The template adds a third placeholder for the pull request index on top of
                    // owner and repo.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/{index}/reviews" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}/reviews";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The long index is substituted through ToString with no range check: 42
                    // becomes "42", and a negative value such as -1 is sent as "-1".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    // Only page and limit can reach the query here, and each is added only when
                    // its Option was set.
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    if (page.IsSet)
                    {
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    }

                    if (limit.IsSet)
                    {
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
                    }

                    // Written before the query tokens are applied so they append to page and limit
                    // instead of replacing them.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // Same six API keys in the same order: three headers first, then three query
                    // tokens, each followed by a rebuild of Query.
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken);
                    tokenLocalvariableAuthorizationApiKeyToken.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken2);
                    tokenLocalvariableAuthorizationApiKeyToken2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken3);
                    tokenLocalvariableAuthorizationApiKeyToken3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken4);
                    tokenLocalvariableAuthorizationApiKeyToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken5);
                    tokenLocalvariableAuthorizationApiKeyToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken6);
                    tokenLocalvariableAuthorizationApiKeyToken6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Fixed here because the last query token has just been written; later steps
                    // change only headers and the method.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken tokenLocalvariableBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableBasicToken);
                    tokenLocalvariableBasicToken.UseInHeader(httpRequestMessageLocalVar, "");
                    string selectedAcceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (selectedAcceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(selectedAcceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    // Start of the timed span that ends at the response's DownloadedAt.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // Built with the reviews template
                        // "/repos/{owner}/{repo}/pulls/{index}/reviews", not the filled path,
                        // along with the shared serializer options.
                        RepoListPullReviewsApiResponse apiResponseLocalVar = new RepoListPullReviewsApiResponse(LoggerFactory.CreateLogger<RepoListPullReviewsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/reviews", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logging, then the reviews event, then any 429 handling, in that order,
                        // before the response is returned.
                        AfterRepoListPullReviewsDefaultImplementation(apiResponseLocalVar, owner, repo, index, page, limit);
                        Events.ExecuteOnRepoListPullReviews(apiResponseLocalVar);
                        // A 429 marks every gathered token; other error statuses are returned
                        // unchanged.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase item in tokenBaseLocalVars)
                            {
                                item.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Passes the index along with the other arguments, although the default handler
                // only logs the exception.
                OnErrorRepoListPullReviewsDefaultImplementation(e, "/repos/{owner}/{repo}/pulls/{index}/reviews", uriBuilderLocalVar.Path, owner, repo, index, page, limit);
                Events.ExecuteOnErrorRepoListPullReviews(e);
                // Rethrown so the OrDefault wrapper and direct callers see the original exception.
                throw;
            }
        }

        /// <summary>
        /// Null checks only, like the other validators; empty strings still reach the path.
        /// </summary>
        private void ValidateRepoListPushMirrors(string owner, string repo)
        {
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }

            if (repo == null)
            {
                throw new ArgumentNullException("repo");
            }
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        private void AfterRepoListPushMirrorsDefaultImplementation(IRepoListPushMirrorsApiResponse apiResponseLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            // Same response logging as the other operations, fed with the push-mirror response's
            // timing, status code and path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        private void OnErrorRepoListPushMirrorsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            // Logs the exception at error level without the path or argument values passed in.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns all push-mirror information of a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when the request failed.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation token to cancel the request.</param>
        /// <returns>Task of IRepoListPushMirrorsApiResponse</returns>
        public async Task<IRepoListPushMirrorsApiResponse> RepoListPushMirrorsOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Forwards every argument, including cancellation, to the throwing variant.
            try
            {
                return await RepoListPushMirrorsAsync(owner, repo, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any failure, cancellation included, yields null after the inner method has
                // logged it and raised its error event.
                return null;
            }
        }

        /// <summary>
        /// Returns all push-mirror information of a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when the request failed.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation token to cancel the request.</param>
        /// <returns>Task of IRepoListPushMirrorsApiResponse</returns>
        public async Task<IRepoListPushMirrorsApiResponse> RepoListPushMirrorsAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Outside the try so the catch can read how far path construction got.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Rejects a null owner or repo before any credentials are fetched.
                ValidateRepoListPushMirrors(owner, repo);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Only owner and repo are placeholders here; the "/" check on the base path
                    // keeps the joined path free of a double slash.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/push_mirrors" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/push_mirrors";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // Starts an empty encoded collection; only page and limit can be added from
                    // the arguments.
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    if (page.IsSet)
                    {
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    }

                    if (limit.IsSet)
                    {
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
                    }

                    // Query is set before the query-placed tokens add their own parameters.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // Header credentials are applied in the same order as the other operations,
                    // then the query credentials, each followed by a rebuild of Query.
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken);
                    tokenLocalvariableAuthorizationApiKeyToken.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken2);
                    tokenLocalvariableAuthorizationApiKeyToken2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken3);
                    tokenLocalvariableAuthorizationApiKeyToken3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken4);
                    tokenLocalvariableAuthorizationApiKeyToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken5);
                    tokenLocalvariableAuthorizationApiKeyToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenLocalvariableAuthorizationApiKeyToken6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableAuthorizationApiKeyToken6);
                    tokenLocalvariableAuthorizationApiKeyToken6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Set after the final Query rebuild so the sent URI carries every query token.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken tokenLocalvariableBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalvariableBasicToken);
                    tokenLocalvariableBasicToken.UseInHeader(httpRequestMessageLocalVar, "");
                    string selectedAcceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (selectedAcceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(selectedAcceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    // Timestamp for the elapsed time the After hook passes to the logger.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The response object receives the request, the response, the body already
                        // read as a string, the path template and the start time.
                        RepoListPushMirrorsApiResponse apiResponseLocalVar = new RepoListPushMirrorsApiResponse(LoggerFactory.CreateLogger<RepoListPushMirrorsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/push_mirrors", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoListPushMirrorsDefaultImplementation(apiResponseLocalVar, owner, repo, page, limit);
                        Events.ExecuteOnRepoListPushMirrors(apiResponseLocalVar);
                        // On 429 every token gathered for this request is marked with
                        // BeginRateLimit before the response is returned.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase item in tokenBaseLocalVars)
                            {
                                item.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The path logged here is whatever the builder held when the exception occurred.
                OnErrorRepoListPushMirrorsDefaultImplementation(e, "/repos/{owner}/{repo}/push_mirrors", uriBuilderLocalVar.Path, owner, repo, page, limit);
                Events.ExecuteOnErrorRepoListPushMirrors(e);
                // Rethrows the original exception unchanged.
                throw;
            }
        }

        /// <summary>
        /// Rejects a null owner or repo; the long release id needs no null check.
        /// </summary>
        private void ValidateRepoListReleaseAttachments(string owner, string repo)
        {
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }

            if (repo == null)
            {
                throw new ArgumentNullException("repo");
            }
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the release</param>
        private void AfterRepoListReleaseAttachmentsDefaultImplementation(IRepoListReleaseAttachmentsApiResponse apiResponseLocalVar, string owner, string repo, long id)
        {
            // Same logging arguments as the other After hooks: elapsed seconds, status code and
            // path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the release</param>
        private void OnErrorRepoListReleaseAttachmentsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id)
        {
            // Logs only the exception; the release id and paths are received but not written.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns all attachments of a release
        /// </summary>
        /// <exception cref="ApiException">Thrown when the request failed.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the release</param>
        /// <param name="cancellationToken">Cancellation token to cancel the request.</param>
        /// <returns>Task of IRepoListReleaseAttachmentsApiResponse</returns>
        public async Task<IRepoListReleaseAttachmentsApiResponse> RepoListReleaseAttachmentsOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default)
        {
            // Forwards owner, repo, the release id and the cancellation token to
            // RepoListReleaseAttachmentsAsync.
            try
            {
                return await RepoListReleaseAttachmentsAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception, including validation and cancellation failures, is replaced by
                // null, so callers must check for null instead of catching.
                return null;
            }
        }
    }
}
