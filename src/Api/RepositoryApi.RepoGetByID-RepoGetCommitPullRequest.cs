/*
 * Builds, authenticates and sends GET requests for repository endpoints and wraps each reply in a
 * typed response object, with OrDefault wrappers that turn any failure into null. Each request
 * method follows the same path: check arguments, build the URI from the HttpClient base address
 * and a path template, attach each API-key token to headers or the query and then the basic token,
 * send, log timing, raise the success event, and put every token used into rate limiting on a 429.
 * A failure anywhere on that path is logged, raised as an error event and rethrown. All calls
 * share the HttpClient, the two token providers, Events, the loggers and the JSON serializer
 * options.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mime;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <inheritdoc cref="IRepositoryApi" />
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <summary>
        /// Get a repository by id
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the repo to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IRepoGetByIDApiResponse}"/></returns>
        public async Task<IRepoGetByIDApiResponse?> RepoGetByIDAsync(long id, CancellationToken cancellationToken = default)
        {
            // The builder is declared outside the try so the catch block can pass its Path to the
            // error logger; if the failure comes before the path is assigned, that Path is still
            // the builder's default "/".
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
                // take address from http client
                uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                // set client path path
                uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/"
                    ? "/repositories/{id}"
                    : HttpClient.BaseAddress!.AbsolutePath + "/repositories/{id}";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                // Starts an empty query collection; this endpoint has no query parameters of its
                // own, so only query-placed tokens can add entries to it.
                var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                // Every token applied is kept here so that a 429 reply can put all of them into
                // rate limiting, not only the one applied last.
                List<TokenBase> tokenBaseLocalVars = new();
                // apiKey authentication
                TokenBase tokenBaseLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                // Header tokens are fetched by name from the same provider and awaited one at a
                // time, so a cancelled token stops the sequence before anything is sent.
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInHeader(httpRequestMessageLocalVar);

                // apiKey authentication
                tokenBaseLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                // Query tokens get the builder and the shared collection; Query is reassigned
                // after each one so the builder always holds the collection's current encoded
                // text, e.g. "access_token=a&token=b" once two entries exist.
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // apiKey authentication
                tokenBaseLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // apiKey authentication
                tokenBaseLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // RequestUri is fixed only after the last query token, so it carries every query
                // entry; the steps after this touch only headers.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // basic authentication
                tokenBaseLocalVar = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                // The basic token is fetched with an empty name and applied to headers with an
                // empty argument; adding it to the list means a 429 rate-limits it as well.
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInHeader(httpRequestMessageLocalVar, string.Empty);

                // SelectHeaderAccept can return null, in which case the request is sent without an
                // Accept header.
                string? acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));


                httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                // The timestamp is taken just before SendAsync, so the duration logged later does
                // not include URI building or token lookups.
                DateTime requestedAtLocalVar = DateTime.UtcNow;
                using HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
                // Both messages are disposed by their using declarations when the method returns,
                // so the body is read into a string here while the response is still open.
                string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                // The response object is given the path template rather than the filled-in path,
                // together with the shared serializer options and a logger of its own type.
                var apiResponseLocalVar = new RepoGetByIDApiResponse(LoggerFactory.CreateLogger<RepoGetByIDApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repositories/{id}", requestedAtLocalVar, _jsonSerializerOptions);


                // Logging runs before the event, and both run before the 429 check, so event
                // handlers see the response before its tokens are put into rate limiting.
                AfterRepoGetByIDDefaultImplementation(apiResponseLocalVar, id);

                Events.ExecuteOnRepoGetByID(apiResponseLocalVar);

                // Only 429 leads to any action here; other non-success codes such as 404 are
                // returned in the response object, and this method throws nothing based on status.
                if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                {
                    foreach (var token in tokenBaseLocalVars)
                        token.BeginRateLimit();
                }

                return apiResponseLocalVar;
            }
            catch(Exception e)
            {
                // Validation errors, transport errors and cancellation all land here; each is
                // logged with the template and the partly built path, raised to error subscribers,
                // then rethrown with a bare throw so the original stack trace is kept.
                OnErrorRepoGetByIDDefaultImplementation(e, "/repositories/{id}", uriBuilderLocalVar.Path, id);
                Events.ExecuteOnErrorRepoGetByID(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateRepoGetCombinedStatusByRef(string owner, string repo, string varRef)
        {
            // Only null is rejected; empty strings pass and yield an empty path segment, e.g. an
            // empty ref gives "/repos/o/r/commits//status". These throws happen inside the
            // caller's try, so they are logged and raised as error events before reaching the
            // caller.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (varRef == null)
                throw new ArgumentNullException(nameof(varRef));
        }

        /// <summary>
        /// After RepoGetCombinedStatusByRef default implementation - logs the request info
        /// </summary>
        private void AfterRepoGetCombinedStatusByRefDefaultImplementation(IRepoGetCombinedStatusByRefApiResponse apiResponseLocalVar, string owner, string repo, string varRef, Option<int> page, Option<int> limit)
        {
            // Only elapsed seconds, status and path are logged; owner, repo, ref and the paging
            // Options are accepted but not written. The ",-9" alignment left-justifies the seconds
            // in a nine-character column, and logging templates fill placeholders by position, so
            // the third placeholder receives Path whatever its label.
            Logger.LogInformation("{0,-9} | {1} | {3}",
                (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,
                apiResponseLocalVar.StatusCode,
                apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the logging of the exception encountered in RepoGetCombinedStatusByRef method for the default implementation
        /// </summary>
        private void OnErrorRepoGetCombinedStatusByRefDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string varRef, Option<int> page, Option<int> limit)
        {
            // Only the exception and a fixed message are written; the template, the built path and
            // the argument values passed in do not appear in the log.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc cref="IRepositoryApi"/>
        /// <exception cref="Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="varRef">name of branch/tag/commit</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (default maximum page size is 50) (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IRepoGetCombinedStatusByRefApiResponse}"/></returns>
        public async Task<IRepoGetCombinedStatusByRefApiResponse?> RepoGetCombinedStatusByRefOrDefaultAsync(string owner, string repo, string varRef, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Any exception from the inner call becomes null, including ArgumentNullException from
            // validation and OperationCanceledException from cancellation. The inner method has
            // already logged and raised the error event before rethrowing, so the failure is still
            // reported.
            try
            {
                return await RepoGetCombinedStatusByRefAsync(owner, repo, varRef, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null result carries no cause; a caller that needs to tell cancellation from a
                // network or argument error must call RepoGetCombinedStatusByRefAsync directly.
                return null;
            }
        }

        /// <inheritdoc cref="IRepositoryApi"/>
        /// <exception cref="Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="varRef">name of branch/tag/commit</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (default maximum page size is 50) (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IRepoGetCombinedStatusByRefApiResponse}"/></returns>
        public async Task<IRepoGetCombinedStatusByRefApiResponse?> RepoGetCombinedStatusByRefAsync(string owner, string repo, string varRef, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation runs inside the try, so a null owner, repo or ref is logged and
                // raised as an error event before the ArgumentNullException reaches the caller.
                ValidateRepoGetCombinedStatusByRef(owner, repo, varRef);
                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
                // take address from http client
                uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                // set client path path
                uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/"
                    ? "/repos/{owner}/{repo}/commits/{ref}/status"
                    : HttpClient.BaseAddress!.AbsolutePath + "/repos/{owner}/{repo}/commits/{ref}/status";
                // Each argument is passed through EscapeDataString before it replaces its escaped
                // placeholder, so a slash in a value such as the ref "feature/x" is encoded as %2F
                // rather than inserted as a path separator.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                // The template placeholder is "{ref}" while the argument is varRef; the
                // replacement string must keep matching the template text, not the parameter name.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bref%7D", Uri.EscapeDataString(varRef.ToString()));

                var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                // Paging values are added only when the caller set the Option; a default Option
                // adds nothing, so page 2 with limit unset yields just "page=2". Both values go
                // through ParameterToString with the "o" format argument.
                if (page.IsSet)
                    parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                if (limit.IsSet)
                    parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                // Query is assigned once before the tokens so the paging entries are in the
                // builder even if no token writes to the collection.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // The same token sequence as in RepoGetByIDAsync follows; the query tokens write
                // into the collection that already holds page and limit, so each reassignment of
                // Query keeps those entries.
                List<TokenBase> tokenBaseLocalVars = new();
                // apiKey authentication
                TokenBase tokenBaseLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInHeader(httpRequestMessageLocalVar);

                // apiKey authentication
                tokenBaseLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // apiKey authentication
                tokenBaseLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // apiKey authentication
                tokenBaseLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // RequestUri is taken only after paging and all query tokens are in place; setting
                // it earlier would send a URI missing them.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // basic authentication
                tokenBaseLocalVar = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInHeader(httpRequestMessageLocalVar, string.Empty);

                string? acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));


                httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                DateTime requestedAtLocalVar = DateTime.UtcNow;
                using HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
                string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                // The template given here must match the one passed to the error logger below so
                // that success and failure records name the same endpoint.
                var apiResponseLocalVar = new RepoGetCombinedStatusByRefApiResponse(LoggerFactory.CreateLogger<RepoGetCombinedStatusByRefApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/commits/{ref}/status", requestedAtLocalVar, _jsonSerializerOptions);


                // The paging Options are passed on even though the logger body above uses none of
                // them.
                AfterRepoGetCombinedStatusByRefDefaultImplementation(apiResponseLocalVar, owner, repo, varRef, page, limit);

                Events.ExecuteOnRepoGetCombinedStatusByRef(apiResponseLocalVar);

                // On 429 every collected token, including the basic one, enters rate limiting; the
                // response is still returned, not thrown.
                if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                {
                    foreach (var token in tokenBaseLocalVars)
                        token.BeginRateLimit();
                }

                return apiResponseLocalVar;
            }
            catch(Exception e)
            {
                // The error log receives the template and the builder's path as far as it got:
                // after the replacements it holds the escaped owner, repo and ref, before them the
                // template or the default "/".
                OnErrorRepoGetCombinedStatusByRefDefaultImplementation(e, "/repos/{owner}/{repo}/commits/{ref}/status", uriBuilderLocalVar.Path, owner, repo, varRef, page, limit);
                Events.ExecuteOnErrorRepoGetCombinedStatusByRef(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateRepoGetCommitPullRequest(string owner, string repo, string sha)
        {
            // Only null is checked; sha is not checked for length or character set, so any string,
            // including an empty one, reaches the path.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (sha == null)
                throw new ArgumentNullException(nameof(sha));
        }

        /// <summary>
        /// After RepoGetCommitPullRequest default implementation - logs the request info
        /// </summary>
        private void AfterRepoGetCommitPullRequestDefaultImplementation(IRepoGetCommitPullRequestApiResponse apiResponseLocalVar, string owner, string repo, string sha)
        {
            // Follows the same pattern as the other After methods: sha is accepted, but only
            // duration, status and path are written.
            Logger.LogInformation("{0,-9} | {1} | {3}",
                (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,
                apiResponseLocalVar.StatusCode,
                apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the logging of the exception encountered in RepoGetCommitPullRequest method for the default implementation
        /// </summary>
        private void OnErrorRepoGetCommitPullRequestDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string sha)
        {
            // The owner, repo and sha values passed in are not included; only the exception and a
            // fixed message are logged.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc cref="IRepositoryApi"/>
        /// <exception cref="Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="sha">sha of the commit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IRepoGetCommitPullRequestApiResponse}"/></returns>
        public async Task<IRepoGetCommitPullRequestApiResponse?> RepoGetCommitPullRequestOrDefaultAsync(string owner, string repo, string sha, CancellationToken cancellationToken = default)
        {
            // Wraps RepoGetCommitPullRequestAsync and maps any exception to null; a 404 or other
            // non-429 status raises no exception there, so it comes back as a response object, not
            // null.
            try
            {
                return await RepoGetCommitPullRequestAsync(owner, repo, sha, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <inheritdoc cref="IRepositoryApi"/>
        /// <exception cref="Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="sha">sha of the commit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IRepoGetCommitPullRequestApiResponse}"/></returns>
        public async Task<IRepoGetCommitPullRequestApiResponse?> RepoGetCommitPullRequestAsync(string owner, string repo, string sha, CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation is the first step in the try, so no token is fetched and nothing is
                // sent when an argument is null.
                ValidateRepoGetCommitPullRequest(owner, repo, sha);
                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
                // take address from http client
                uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                // set client path path
                uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/"
                    ? "/repos/{owner}/{repo}/commits/{sha}/pull"
                    : HttpClient.BaseAddress!.AbsolutePath + "/repos/{owner}/{repo}/commits/{sha}/pull";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                // sha is escaped like owner and repo, so a value containing a slash stays inside
                // one path segment rather than adding a level.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bsha%7D", Uri.EscapeDataString(sha.ToString()));

                // This endpoint has no query parameters, so the collection starts empty and only
                // query tokens can fill it.
                var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                List<TokenBase> tokenBaseLocalVars = new();
                // apiKey authentication
                TokenBase tokenBaseLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInHeader(httpRequestMessageLocalVar);
                tokenBaseLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInHeader(httpRequestMessageLocalVar);

                // apiKey authentication
                tokenBaseLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // apiKey authentication
                tokenBaseLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // apiKey authentication
                tokenBaseLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // All three query tokens have been applied by this point; the basic token that
                // follows only writes headers.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // basic authentication
                tokenBaseLocalVar = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBaseLocalVar);
                tokenBaseLocalVar.UseInHeader(httpRequestMessageLocalVar, string.Empty);

                string? acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));


                httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                // Recorded immediately before sending; the logged duration is the difference
                // between this value and DownloadedAt on the response.
                DateTime requestedAtLocalVar = DateTime.UtcNow;
                using HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
                string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                // The template "/repos/{owner}/{repo}/commits/{sha}/pull" is given, so the
                // response does not carry the concrete owner, repo or sha.
                var apiResponseLocalVar = new RepoGetCommitPullRequestApiResponse(LoggerFactory.CreateLogger<RepoGetCommitPullRequestApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/commits/{sha}/pull", requestedAtLocalVar, _jsonSerializerOptions);


                // Runs before the success event, so the log line is written even if an event
                // handler throws; such a throw would then pass through the catch block below.
                AfterRepoGetCommitPullRequestDefaultImplementation(apiResponseLocalVar, owner, repo, sha);

                Events.ExecuteOnRepoGetCommitPullRequest(apiResponseLocalVar);

                // A 429 here flags every token collected for this request, including tokens that
                // may have contributed nothing to the headers or query.
                if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                {
                    foreach (var token in tokenBaseLocalVars)
                        token.BeginRateLimit();
                }

                return apiResponseLocalVar;
            }
            catch(Exception e)
            {
                // Logs, raises the error event, and rethrows; the OrDefault wrapper relies on this
                // rethrow to return null.
                OnErrorRepoGetCommitPullRequestDefaultImplementation(e, "/repos/{owner}/{repo}/commits/{sha}/pull", uriBuilderLocalVar.Path, owner, repo, sha);
                Events.ExecuteOnErrorRepoGetCommitPullRequest(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateRepoGetContents(string owner, string repo, string filepath, Option<string> varRef)
        {
            // Checks the three required strings for null, in order, so with several nulls the
            // exception names the first of owner, repo, filepath.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (filepath == null)
                throw new ArgumentNullException(nameof(filepath));
        
                // varRef is optional: leaving it unset passes, but setting it explicitly to null
                // throws, since an Option records being set separately from its value.
                if (varRef.IsSet && varRef.Value == null)
                    throw new ArgumentNullException(nameof(varRef));
        }

        /// <summary>
        /// After RepoGetContents default implementation - logs the request info
        /// </summary>
        private void AfterRepoGetContentsDefaultImplementation(IRepoGetContentsApiResponse apiResponseLocalVar, string owner, string repo, string filepath, Option<string> varRef)
        {
            // Duration, status and path only; filepath and varRef are not written to the log.
            Logger.LogInformation("{0,-9} | {1} | {3}",
                (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,
                apiResponseLocalVar.StatusCode,
                apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the logging of the exception encountered in RepoGetContents method for the default implementation
        /// </summary>
        private void OnErrorRepoGetContentsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string filepath, Option<string> varRef)
        {
            // Writes the exception with a fixed message; the filepath and varRef passed in are not
            // part of the log entry.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc cref="IRepositoryApi"/>
        /// <exception cref="Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="filepath">path of the file to get</param>
        /// <param name="varRef">The name of the commit/branch/tag. Default the repository’s default branch (usually master) (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IRepoGetContentsApiResponse}"/></returns>
        public async Task<IRepoGetContentsApiResponse?> RepoGetContentsOrDefaultAsync(string owner, string repo, string filepath, Option<string> varRef = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Passes varRef through unchanged, so an unset Option stays unset for
                // RepoGetContentsAsync.
                return await RepoGetContentsAsync(owner, repo, filepath, varRef, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception from RepoGetContentsAsync, including cancellation, ends here as
                // null, with no record of which failure occurred.
                return null;
            }
        }
    }
}
