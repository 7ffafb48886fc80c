/*
 * Sends authenticated GET requests to repository endpoints for listing git hooks, reading a git
 * ref path, listing webhooks with optional paging and listing keys. Each full request method
 * validates its arguments and builds the URI from HttpClient.BaseAddress plus a path template. It
 * then attaches every API-key and basic credential from the providers, sends the request and wraps
 * the body in a typed response. After that it logs, raises the success event and marks all used
 * tokens as rate limited on HTTP 429. Failures are logged, raised through the error event and
 * rethrown, while each OrDefault wrapper turns any exception into null. HttpClient, the token
 * providers, Events, the loggers and the serializer options are members shared with the other
 * parts of this partial class.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;
using Mivaza.Net.Client;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// Logs one information line per completed git-hooks request, taking the elapsed time as
        /// DownloadedAt minus RequestedAt in seconds; for example, a body downloaded 250 ms after
        /// the request was stamped gives 0.25. It runs for every status code, not only success,
        /// because it is called before any status check.
        /// </summary>
        private void AfterRepoListGitHooksDefaultImplementation(IRepoListGitHooksApiResponse apiResponseLocalVar, string owner, string repo)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called from the catch block of RepoListGitHooksAsync before the error event is raised
        /// and the exception rethrown. It only logs the exception; the path template, the partly
        /// built path and the arguments are passed in but not used here.
        /// </summary>
        private void OnErrorRepoListGitHooksDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get hook templates
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoListGitHooksApiResponse"/>&gt;</returns>
        public async Task<IRepoListGitHooksApiResponse?> RepoListGitHooksOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // Wraps the throwing variant so callers get null instead of an exception. A
            // non-success status such as 404 does not throw from HttpClient.SendAsync, so that
            // still comes back as a response object, not null.
            try
            {
                return await RepoListGitHooksAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception becomes null, including ArgumentNullException from validation and
                // OperationCanceledException from the token, so callers cannot tell cancellation
                // from failure here.
                return null;
            }
        }

        /// <summary>
        /// Get hook templates Returns a Task that completes when the request completes successfully and otherwise throws an exception.
        /// </summary>
        /// <exception cref="ClientException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoListGitHooksApiResponse"/>&gt;</returns>
        public async Task<IRepoListGitHooksApiResponse?> RepoListGitHooksAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still report
            // uriBuilderLocalVar.Path. If validation throws first, the path reported is whatever
            // the fresh builder holds, not the endpoint path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation runs inside the try, so a null argument is logged and raised through
                // the error event before it is rethrown.
                ValidateRepoListGitHooks(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only scheme, host, port and path are copied from BaseAddress; the
                    // null-forgiving operator means a client without a BaseAddress fails here with
                    // NullReferenceException, which the catch block then logs and rethrows.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/hooks/git" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/hooks/git";
                    // The UriBuilder.Path setter stores the braces percent-escaped, which is why
                    // the search string is %7Bowner%7D rather than {owner}. The owner value is
                    // escaped with EscapeDataString, so a slash or space in it cannot split or
                    // break the path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // Starts an empty name/value collection whose ToString yields an encoded query
                    // string. The query-based tokens below append to it.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Collects every token put on this request, so that all of them can be told to
                    // back off if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The three header tokens are fetched and applied in sequence. Each awaited
                    // GetAsync observes the cancellation token, so cancelling while credentials
                    // are fetched ends the call before anything is sent.
                    ApiKeyToken apiKeyTokenOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenOTP);
                    apiKeyTokenOTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccess_token);
                    // A query token writes into the shared collection instead of the message. The
                    // builder's Query is then reassigned from the collection so the URI reflects
                    // every entry added so far.
                    apiKeyTokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudo);
                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentoken);
                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri must be set only after the last query token, because the
                    // builder's Query is copied into a fixed Uri here and later changes to the
                    // collection would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential goes into a header, so it can be applied after
                    // RequestUri is fixed without being lost. It is still added to the token list
                    // so it takes part in rate limiting.
                    BasicToken basicTokenUsernamePassword = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenUsernamePassword);
                    basicTokenUsernamePassword.UseInHeader(httpRequestMessageLocalVar, "");

                    // Picks an Accept value from the single JSON media type. The header is added
                    // only when a non-null value comes back, so the request may go out without an
                    // Accept header.
                    string? accept = ClientUtils.SelectHeaderAccept(new string[] {
                        "application/json"
                    });
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(accept));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The UTC stamp is taken after all credentials are fetched and just before
                    // sending, so the logged duration covers only the network round trip and body
                    // download.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // SendAsync returns normally for any HTTP status; only transport failures,
                    // timeouts and cancellation throw into the catch block below. The response is
                    // disposed when this block exits, after the result has been built.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read fully into a string while the response is still
                        // undisposed, and that string is what the response object parses.
                        string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The unformatted template, not the filled path, is stored as the
                        // response's Path, so the log line and event handlers see the same value
                        // for every owner and repo.
                        RepoListGitHooksApiResponse apiResponseLocalVar = new RepoListGitHooksApiResponse(LoggerFactory.CreateLogger<RepoListGitHooksApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/hooks/git", requestedAtLocalVar, _jsonSerializerOptions);

                        // The log hook runs before the success event, so its line appears even if
                        // an event handler throws. Such a throw would land in the catch block and
                        // be reported as a request error.
                        AfterRepoListGitHooksDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoListGitHooks(apiResponseLocalVar);

                        // On 429 every token gathered above, header, query and basic alike, begins
                        // its rate-limit period; the response is still returned to the caller
                        // rather than thrown.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook gets both the template and the path built so far, which may still
                // hold unreplaced placeholders or the builder's default if the failure came early.
                OnErrorRepoListGitHooksDefaultImplementation(e, "/repos/{owner}/{repo}/hooks/git", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoListGitHooks(e);
                // A bare throw rethrows the original exception with its stack trace intact, after
                // logging and the error event have both run.
                throw;
            }
        }

        /// <summary>
        /// Only null is rejected; an empty owner, repo or ref passes and produces an empty path
        /// segment.
        /// </summary>
        private void ValidateRepoListGitRefs(string owner, string repo, string varRef)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (varRef == null)
                throw new ArgumentNullException(nameof(varRef));
        }

        /// <summary>
        /// Same timing log as for git hooks, taken for the ref request whatever its status; the ref
        /// argument is passed in but not logged.
        /// </summary>
        private void AfterRepoListGitRefsDefaultImplementation(IRepoListGitRefsApiResponse apiResponseLocalVar, string owner, string repo, string varRef)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception only; the template, partial path and arguments are received but not
        /// written out.
        /// </summary>
        private void OnErrorRepoListGitRefsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string varRef)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a Git ref or an object by its SHA1. Only exposes the lightweight tag object and the commit object. Does not expose the tree object and the blob object because they can be large and Mivaza cannot cache them. To get the commit of a tag object, use the \&quot;List all references\&quot; API.
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="varRef">SHA-1 of the ref or object</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoListGitRefsApiResponse"/>&gt;</returns>
        public async Task<IRepoListGitRefsApiResponse?> RepoListGitRefsOrDefaultAsync(string owner, string repo, string varRef, CancellationToken cancellationToken = default)
        {
            try
            {
                // Delegates to the throwing variant and returns its result unchanged on success.
                return await RepoListGitRefsAsync(owner, repo, varRef, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Returns null for every exception, including validation errors and cancellation.
                return null;
            }
        }

        /// <summary>
        /// Get a Git ref or an object by its SHA1. Only exposes the lightweight tag object and the commit object. Does not expose the tree object and the blob object because they can be large and Mivaza cannot cache them. To get the commit of a tag object, use the \&quot;List all references\&quot; API. Returns a Task that completes when the request completes successfully and otherwise throws an exception.
        /// </summary>
        /// <exception cref="ClientException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="varRef">SHA-1 of the ref or object</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoListGitRefsApiResponse"/>&gt;</returns>
        public async Task<IRepoListGitRefsApiResponse?> RepoListGitRefsAsync(string owner, string repo, string varRef, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch can read the path reached before a failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoListGitRefs(owner, repo, varRef);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same base-path rule as above, with a third placeholder; for base "/" and
                    // owner "a", repo "b", ref "main" the final path is /repos/a/b/git/refs/main.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/git/refs/{ref}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/git/refs/{ref}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The ref value is escaped as one data segment, so a ref such as heads/main
                    // becomes heads%2Fmain instead of two path segments.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bref%7D", Uri.EscapeDataString(varRef.ToString()));
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Gathers all seven tokens applied below so each can begin rate limiting on a
                    // 429 reply.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenOTP);
                    apiKeyTokenOTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccess_token);
                    apiKeyTokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudo);
                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentoken);
                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is frozen only after the three query tokens have updated the
                    // collection and builder.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenUsernamePassword = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenUsernamePassword);
                    basicTokenUsernamePassword.UseInHeader(httpRequestMessageLocalVar, "");

                    string? accept = ClientUtils.SelectHeaderAccept(new string[] {
                        "application/json"
                    });
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(accept));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // As with git hooks, only transport errors or cancellation throw from this
                    // call; status codes are left for the response object to report.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        RepoListGitRefsApiResponse apiResponseLocalVar = new RepoListGitRefsApiResponse(LoggerFactory.CreateLogger<RepoListGitRefsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/git/refs/{ref}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoListGitRefsDefaultImplementation(apiResponseLocalVar, owner, repo, varRef);

                        Events.ExecuteOnRepoListGitRefs(apiResponseLocalVar);

                        // A 429 marks every token in the list, not just one, since the code cannot
                        // tell which credential caused the limit.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports the template and the partially built path, then raises the error event
                // before rethrowing.
                OnErrorRepoListGitRefsDefaultImplementation(e, "/repos/{owner}/{repo}/git/refs/{ref}", uriBuilderLocalVar.Path, owner, repo, varRef);
                Events.ExecuteOnErrorRepoListGitRefs(e);
                throw;
            }
        }

        /// <summary>
        /// Only null is rejected; page and limit are not checked here, so zero or negative values
        /// are passed through to the query.
        /// </summary>
        private void ValidateRepoListHooks(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Same elapsed-time log; page and limit are passed in but do not appear in the output.
        /// </summary>
        private void AfterRepoListHooksDefaultImplementation(IRepoListHooksApiResponse apiResponseLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception only, ignoring the paging arguments it receives.
        /// </summary>
        private void OnErrorRepoListHooksDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the hooks in a repository
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoListHooksApiResponse"/>&gt;</returns>
        public async Task<IRepoListHooksApiResponse?> RepoListHooksOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Passes the paging options through unchanged; an unset Option stays unset in the
                // inner call.
                return await RepoListHooksAsync(owner, repo, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// List the hooks in a repository Returns a Task that completes when the request completes successfully and otherwise throws an exception.
        /// </summary>
        /// <exception cref="ClientException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoListHooksApiResponse"/>&gt;</returns>
        public async Task<IRepoListHooksApiResponse?> RepoListHooksAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Declared before the try so its path is still readable when the catch block runs.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoListHooks(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/hooks" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/hooks";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // A page or limit is written to the query only when its Option is set, so with
                    // both unset the request carries no paging parameters and the server's
                    // defaults apply.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
        
                    // The paging query is put on the builder before any token runs; the query
                    // tokens then add to the same collection, so both paging and token entries end
                    // up in one query string.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The header tokens are fetched and applied in the same sequence as for the
                    // other endpoints.
                    ApiKeyToken apiKeyTokenOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenOTP);
                    apiKeyTokenOTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccess_token);
                    apiKeyTokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudo);
                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentoken);
                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixed only after paging and all query tokens are in the builder; setting it
                    // earlier would drop them.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenUsernamePassword = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenUsernamePassword);
                    basicTokenUsernamePassword.UseInHeader(httpRequestMessageLocalVar, "");

                    string? accept = ClientUtils.SelectHeaderAccept(new string[] {
                        "application/json"
                    });
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(accept));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Sends the GET; for an HTTP error status the caller gets a response object
                    // rather than an exception.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        RepoListHooksApiResponse apiResponseLocalVar = new RepoListHooksApiResponse(LoggerFactory.CreateLogger<RepoListHooksApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/hooks", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoListHooksDefaultImplementation(apiResponseLocalVar, owner, repo, page, limit);

                        Events.ExecuteOnRepoListHooks(apiResponseLocalVar);

                        // On 429 all tokens used by this listing begin their rate-limit period,
                        // and the response is still returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Passes the template, the partial path and the paging options to the error hook
                // before the event and rethrow.
                OnErrorRepoListHooksDefaultImplementation(e, "/repos/{owner}/{repo}/hooks", uriBuilderLocalVar.Path, owner, repo, page, limit);
                Events.ExecuteOnErrorRepoListHooks(e);
                throw;
            }
        }

        /// <summary>
        /// Checks the arguments of the keys listing; keyId, page and limit are not checked.
        /// </summary>
        private void ValidateRepoListKeys(string owner, string repo, Option<string?> fingerprint)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // An unset fingerprint is accepted, but one that is set to null throws, so callers
            // must leave the Option unset rather than pass an explicit null.
            if (fingerprint.IsSet && fingerprint.Value == null)
                throw new ArgumentNullException(nameof(fingerprint));
        }

        /// <summary>
        /// Same elapsed-time log line as the other endpoints; the key filters and paging values are
        /// not included.
        /// </summary>
        private void AfterRepoListKeysDefaultImplementation(IRepoListKeysApiResponse apiResponseLocalVar, string owner, string repo, Option<int> keyId, Option<string?> fingerprint, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception only; the path and filter arguments are received but not written.
        /// </summary>
        private void OnErrorRepoListKeysDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<int> keyId, Option<string?> fingerprint, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List a repository&#39;s keys
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="keyId">the key_id to search for (optional)</param>
        /// <param name="fingerprint">fingerprint of the key (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IRepoListKeysApiResponse"/>&gt;</returns>
        public async Task<IRepoListKeysApiResponse?> RepoListKeysOrDefaultAsync(string owner, string repo, Option<int> keyId = default, Option<string?> fingerprint = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Forwards all filters, paging options and the cancellation token unchanged to the
                // throwing keys request.
                return await RepoListKeysAsync(owner, repo, keyId, fingerprint, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any failure, including a null fingerprint set on purpose or a cancelled token,
                // is reported to the caller only as null.
                return null;
            }
        }
    }
}
