/*
 * Sends GET requests for one pull request, for a pull request found by its base and head, and for
 * a pull request's commits. It also holds argument checks, hooks and a null-returning wrapper for
 * a pull request's affected files. Every request method here works the same way. It validates its
 * arguments, builds the URI from HttpClient.BaseAddress and an escaped path template, and attaches
 * each credential the providers return to headers or the query. It then sends the request, wraps
 * the reply, and runs the After hook and then the success event. On HTTP 429 every token used for
 * that request starts rate limiting, and any exception is logged, raised as an error event and
 * rethrown. The OrDefault wrappers turn that rethrown exception into a null result.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Mime;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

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
        /// Error hook for the single pull request call. It receives the path template, the path
        /// built so far and the call's arguments, but passes only the exception and a fixed message
        /// to the logger.
        /// </summary>
        private void OnErrorRepoGetPullRequestDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            string owner,
            string repo,
            long index
        )
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a pull request
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async Task<IRepoGetPullRequestApiResponse?> RepoGetPullRequestOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default)
        {
            try
            {
                // The request is awaited here so that its exceptions reach this catch and do not
                // escape through the returned task.
                return await RepoGetPullRequestAsync(owner, repo, index, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception becomes null, including one from cancelling through the token.
                // The request method has already logged it and raised the error event before
                // rethrowing. The request methods check no status other than 429 before returning.
                return null;
            }

        }

        /// <summary>
        /// Get a pull request
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of RepoGetPullRequestApiResponse</returns>
        public async Task<IRepoGetPullRequestApiResponse> RepoGetPullRequestAsync(string owner, string repo, long index, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so that the catch can hand the error hook the path as far
            // as it was built, even when the failure happens before any path was set.
            var uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs inside the try, so any exception it throws also goes through the
                // error hook and error event before reaching the caller.
                ValidateRepoGetPullRequest(owner, repo);

                // The request message is disposed when this block exits, which happens after the
                // response has been read, wrapped and returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // BaseAddress must be set on the shared HttpClient. If it is null this line
                    // throws, and the catch logs and rethrows that exception.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With a base address path such as /api/v1, the template is appended to give
                    // /api/v1/repos/{owner}/{repo}/pulls/{index}. A bare / uses the template
                    // alone, so the path does not start with //. Doubled braces in the
                    // interpolated string produce literal braces.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath.Equals("/") ? "/repos/{owner}/{repo}/pulls/{index}" : $"{HttpClient.BaseAddress.AbsolutePath}/repos/{{owner}}/{{repo}}/pulls/{{index}}";
                    // Assigning Path makes UriBuilder percent-encode the braces, which is why the
                    // placeholder is searched as %7Bowner%7D. EscapeDataString also encodes a
                    // slash inside the value as %2F, so one argument cannot add path segments.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The long index is inserted with ToString, so owner team, repo app and index
                    // 7 give /repos/team/app/pulls/7. Zero or negative indexes are sent as
                    // written.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    // Starts an empty query collection that the query-based tokens below write
                    // into. Its ToString gives the encoded query string the builder needs.
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Keeps every token applied to this request so that all of them can be put
                    // into rate limiting together if the server answers 429.
                    var tokenBaseLocalVars = new List<TokenBase>();

                    // Header keys are fetched and applied first, then query keys, then the basic
                    // token. Each token is added to the list before it is applied, and each fetch
                    // is awaited in turn.
                    var apiKeyTokenLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                    apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    // Query tokens get the builder and the shared collection, so each one adds to
                    // the same query and not to a fresh one.
                    apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    // The collection is copied back into the builder after each query token, so
                    // the builder's query is current before the next token runs and before
                    // RequestUri is read.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here, after the last query token. Anything written to the
                    // query collection after this line would not be sent.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    var basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar0);
                    // The basic token is applied only to headers, so it can run after RequestUri
                    // has already been set.
                    basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                    // SelectHeaderAccept yields a string or null. The pattern match adds an Accept
                    // header only when a string comes back.
                    if (Client.ClientUtils.SelectHeaderAccept(new[]{ "application/json" }) is string acceptLocalVar0)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar0));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken just before sending, so the time spent on URI building and token
                    // fetching does not count toward the request time.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string while the response message is still
                        // alive, because the enclosing using disposes it when the block ends.
                        var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper gets the unexpanded path template, not the built path,
                        // together with the request, the response, the body text, the start time
                        // and the shared JSON options.
                        var apiResponseLocalVar = new RepoGetPullRequestApiResponse(LoggerFactory.CreateLogger<RepoGetPullRequestApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The After hook runs before the public event, so its log line is written
                        // first. Both run for every status code, including errors and 429.
                        AfterRepoGetPullRequestDefaultImplementation(apiResponseLocalVar, owner, repo, index);

                        Events.ExecuteOnRepoGetPullRequest(apiResponseLocalVar);

                        // Only 429 Too Many Requests triggers rate limiting. The response is still
                        // returned to the caller afterwards and is not turned into an exception.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                // Header and query tokens alike are flagged, because the list
                                // holds every credential this request carried.
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                // This catch covers validation, URI building, token fetching, sending and reading
                // the body. The hook receives the template and the partly built path, but logs
                // only the exception.
                OnErrorRepoGetPullRequestDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/pulls/{index}", uriBuilderLocalVar.Path, owner, repo, index);

                Events.ExecuteOnErrorRepoGetPullRequest(exceptionLocalVar);

                // A bare throw rethrows the same exception with its stack trace, so callers see
                // the original HttpRequestException, cancellation exception or argument exception.
                throw;
            }
        }

        /// <summary>
        /// Only null is checked. Each argument is rejected with an ArgumentNullException named
        /// after its parameter, in the order owner, repo, base, head.
        /// </summary>
        private void ValidateRepoGetPullRequestByBaseHead(string owner, string repo, string varBase, string head)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (varBase == null)
                throw new ArgumentNullException(nameof(varBase));

            if (head == null)
                throw new ArgumentNullException(nameof(head));
        }

        /// <summary>
        /// Writes one information line for each completed call. It computes the elapsed time as
        /// DownloadedAt minus RequestedAt in seconds, so a 250 ms round trip gives 0.25, and also
        /// passes the status code and Path.
        /// </summary>
        private void AfterRepoGetPullRequestByBaseHeadDefaultImplementation(IRepoGetPullRequestByBaseHeadApiResponse apiResponseLocalVar, string owner, string repo, string varBase, string head)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook for the base/head lookup. It takes the template, the partial path and all
        /// four strings, and passes only the exception to the logger at error level.
        /// </summary>
        private void OnErrorRepoGetPullRequestByBaseHeadDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            string owner,
            string repo,
            string varBase,
            string head
        )
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a pull request by base and head
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="varBase">base of the pull request to get</param>
        /// <param name="head">head of the pull request to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async Task<IRepoGetPullRequestByBaseHeadApiResponse?> RepoGetPullRequestByBaseHeadOrDefaultAsync(string owner, string repo, string varBase, string head, CancellationToken cancellationToken = default)
        {
            try
            {
                // Awaited so that the exception rethrown by the request method lands in the catch
                // below.
                return await RepoGetPullRequestByBaseHeadAsync(owner, repo, varBase, head, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any failure, including a null argument or cancellation, is reported as null and
                // not as an exception.
                return null;
            }

        }

        /// <summary>
        /// Get a pull request by base and head
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="varBase">base of the pull request to get</param>
        /// <param name="head">head of the pull request to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of RepoGetPullRequestByBaseHeadApiResponse</returns>
        public async Task<IRepoGetPullRequestByBaseHeadApiResponse> RepoGetPullRequestByBaseHeadAsync(string owner, string repo, string varBase, string head, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so that the catch can report the path built so far.
            var uriBuilderLocalVar = new UriBuilder();

            try
            {
                // All four strings are checked before any URI work starts, so a null head fails
                // before the HttpClient is touched.
                ValidateRepoGetPullRequestByBaseHead(owner, repo, varBase, head);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The two placeholders come from varBase and head. For example, base main and
                    // head feature give a path ending in /pulls/main/feature.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath.Equals("/") ? "/repos/{owner}/{repo}/pulls/{base}/{head}" : $"{HttpClient.BaseAddress.AbsolutePath}/repos/{{owner}}/{{repo}}/pulls/{{base}}/{{head}}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The C# parameter is varBase, but the path placeholder is {base}, so the
                    // encoded search text is %7Bbase%7D. A branch name such as release/1 is
                    // escaped to release%2F1 and stays one segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bbase%7D", Uri.EscapeDataString(varBase.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bhead%7D", Uri.EscapeDataString(head.ToString()));

                    // Same shared query collection as in the single pull request call; this
                    // endpoint has no query parameters of its own, so only the tokens fill it.
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    var tokenBaseLocalVars = new List<TokenBase>();

                    // Credentials are gathered in the same order as in the other calls: three
                    // header keys, three query keys, then basic credentials.
                    var apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar7 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar7);
                    apiKeyTokenLocalVar7.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar8 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar8);
                    apiKeyTokenLocalVar8.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar9 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar9);
                    apiKeyTokenLocalVar9.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    // Refreshes the builder's query after each query token so that later tokens
                    // and the final URI see every parameter added so far.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVar10 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar10);
                    apiKeyTokenLocalVar10.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVar11 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar11);
                    apiKeyTokenLocalVar11.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set only after every query token has written its parameters.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    var basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    if (Client.ClientUtils.SelectHeaderAccept(new[]{ "application/json" }) is string acceptLocalVar1)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar1));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Marks the send time that the After hook later subtracts from DownloadedAt.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wrapped with the template ending in {base}/{head}, not with the concrete
                        // branch names.
                        var apiResponseLocalVar = new RepoGetPullRequestByBaseHeadApiResponse(LoggerFactory.CreateLogger<RepoGetPullRequestByBaseHeadApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{base}/{head}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoGetPullRequestByBaseHeadDefaultImplementation(apiResponseLocalVar, owner, repo, varBase, head);

                        Events.ExecuteOnRepoGetPullRequestByBaseHead(apiResponseLocalVar);

                        // A 429 reply puts every collected token into rate limiting before the
                        // response is handed back.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                // Logs through the hook, raises the error event, and then rethrows unchanged.
                OnErrorRepoGetPullRequestByBaseHeadDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/pulls/{base}/{head}", uriBuilderLocalVar.Path, owner, repo, varBase, head);

                Events.ExecuteOnErrorRepoGetPullRequestByBaseHead(exceptionLocalVar);

                throw;
            }
        }

        /// <summary>
        /// The index is a long and is not checked, so any value, including zero, reaches the path.
        /// </summary>
        private void ValidateRepoGetPullRequestCommits(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Logs the elapsed seconds and the status code for a completed commits call, whatever the
        /// status.
        /// </summary>
        private void AfterRepoGetPullRequestCommitsDefaultImplementation(IRepoGetPullRequestCommitsApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<int> page, Option<int> limit, Option<bool> verification, Option<bool> files)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook for the commits call. Of its parameters, only the exception is logged.
        /// </summary>
        private void OnErrorRepoGetPullRequestCommitsDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            string owner,
            string repo,
            long index,
            Option<int> page,
            Option<int> limit,
            Option<bool> verification,
            Option<bool> files
        )
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a pull request&#x27;s commits
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="verification">whether to include verification for every commit (optional)</param>
        /// <param name="files">whether to include a list of affected files for every commit (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async Task<IRepoGetPullRequestCommitsApiResponse?> RepoGetPullRequestCommitsOrDefaultAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, Option<bool> verification = default, Option<bool> files = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Passes through every optional parameter unchanged, so unset Options stay unset.
                return await RepoGetPullRequestCommitsAsync(owner, repo, index, page, limit, verification, files, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Returns null for any exception the commits call rethrows, including one caused
                // by cancellation.
                return null;
            }

        }

        /// <summary>
        /// Get a pull request&#x27;s commits
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="verification">whether to include verification for every commit (optional)</param>
        /// <param name="files">whether to include a list of affected files for every commit (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of RepoGetPullRequestCommitsApiResponse</returns>
        public async Task<IRepoGetPullRequestCommitsApiResponse> RepoGetPullRequestCommitsAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, Option<bool> verification = default, Option<bool> files = default, CancellationToken cancellationToken = default)
        {
            // Outside the try so that the error hook can receive the path even when the failure is
            // early.
            var uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateRepoGetPullRequestCommits(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same base-path handling as the other calls, with /commits appended after the
                    // index segment.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath.Equals("/") ? "/repos/{owner}/{repo}/pulls/{index}/commits" : $"{HttpClient.BaseAddress.AbsolutePath}/repos/{{owner}}/{{repo}}/pulls/{{index}}/commits";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Each optional parameter is added only when its Option is set, and an unset
                    // one leaves its key out entirely. With page 2 and limit 50 set, the query
                    // holds page=2 and limit=50, and no verification or files keys.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value);

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value);

                    if (verification.IsSet)
                        parseQueryStringLocalVar["verification"] = ClientUtils.ParameterToString(verification.Value);

                    if (files.IsSet)
                        parseQueryStringLocalVar["files"] = ClientUtils.ParameterToString(files.Value);

                    // Written to the builder before any token runs, so the query already carries
                    // the optional parameters when the first query token is applied.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var tokenBaseLocalVars = new List<TokenBase>();

                    // The same credential sequence as the other calls follows, with each token
                    // recorded for rate limiting.
                    var apiKeyTokenLocalVar12 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar12);
                    apiKeyTokenLocalVar12.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar13 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar13);
                    apiKeyTokenLocalVar13.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar14 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar14);
                    apiKeyTokenLocalVar14.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar15 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar15);
                    // This query token writes into the collection that already holds page, limit,
                    // verification and files, so its parameter joins them.
                    apiKeyTokenLocalVar15.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVar16 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar16);
                    apiKeyTokenLocalVar16.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVar17 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar17);
                    apiKeyTokenLocalVar17.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    // The last query refresh before the URI is fixed. It holds both the optional
                    // parameters and the token parameters.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    var basicTokenLocalVar2 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar2);
                    basicTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar, "");

                    if (Client.ClientUtils.SelectHeaderAccept(new[]{ "application/json" }) is string acceptLocalVar2)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar2));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Start time for the commits request, taken after all tokens are fetched.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The commits template is stored on the response in place of the built
                        // path.
                        var apiResponseLocalVar = new RepoGetPullRequestCommitsApiResponse(LoggerFactory.CreateLogger<RepoGetPullRequestCommitsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/commits", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoGetPullRequestCommitsDefaultImplementation(apiResponseLocalVar, owner, repo, index, page, limit, verification, files);

                        Events.ExecuteOnRepoGetPullRequestCommits(apiResponseLocalVar);

                        // A 429 reply flags all collected tokens, and the response is still
                        // returned afterwards.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                // The error hook gets all optional parameters as they were passed, set or unset.
                OnErrorRepoGetPullRequestCommitsDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/pulls/{index}/commits", uriBuilderLocalVar.Path, owner, repo, index, page, limit, verification, files);

                Events.ExecuteOnErrorRepoGetPullRequestCommits(exceptionLocalVar);

                throw;
            }
        }

        /// <summary>
        /// The strings are checked for null. The Option arguments are checked only when set, so an
        /// unset skipTo passes while a set skipTo holding null throws. The page and limit arguments
        /// are not checked here.
        /// </summary>
        private void ValidateRepoGetPullRequestFiles(string owner, string repo, Option<string> skipTo, Option<string> whitespace)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (skipTo.IsSet && skipTo.Value == null)
                throw new ArgumentNullException(nameof(skipTo));

            if (whitespace.IsSet && whitespace.Value == null)
                throw new ArgumentNullException(nameof(whitespace));
        }

        /// <summary>
        /// Logs the elapsed seconds and the status code after an affected-files call.
        /// </summary>
        private void AfterRepoGetPullRequestFilesDefaultImplementation(IRepoGetPullRequestFilesApiResponse apiResponseLocalVar, string owner, string repo, long index, Option<string> skipTo, Option<string> whitespace, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook for the affected-files call. It takes the full argument list but logs only
        /// the exception with a fixed message.
        /// </summary>
        private void OnErrorRepoGetPullRequestFilesDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            string owner,
            string repo,
            long index,
            Option<string> skipTo,
            Option<string> whitespace,
            Option<int> page,
            Option<int> limit
        )
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a pull request&#x27;s affected files
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="skipTo">skip to given file (optional)</param>
        /// <param name="whitespace">whitespace behavior (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async Task<IRepoGetPullRequestFilesApiResponse?> RepoGetPullRequestFilesOrDefaultAsync(string owner, string repo, long index, Option<string> skipTo = default, Option<string> whitespace = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Forwards every argument, including unset Options, to the affected-files request.
                return await RepoGetPullRequestFilesAsync(owner, repo, index, skipTo, whitespace, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception from the affected-files request, including cancellation, becomes a
                // null result.
                return null;
            }

        }
    }
}
