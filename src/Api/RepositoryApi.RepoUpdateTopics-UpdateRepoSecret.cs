/*
 * Builds, sends and interprets HTTP calls for several endpoints of the partial RepositoryApi
 * class: replacing a repository's topics with PUT, validating a repository's issue config with
 * GET, and searching topics with GET. It also holds the argument checks, logging hooks and
 * null-returning wrapper for updating a repository secret. Each full call follows the same path.
 * It validates arguments, builds the URI from HttpClient.BaseAddress and a path template, attaches
 * an optional body, and applies tokens from ApiKeyProvider and BasicTokenProvider to headers or
 * the query. It then sends, wraps the response, logs it, raises the matching Events callback and,
 * on 429, starts a rate limit on every token used. Failures are logged, reported through Events
 * and rethrown. The OrDefault variants turn any exception into null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using System.Web;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <summary>
        /// Replace all the repository&#39;s topics
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken"><see cref="System.Threading.CancellationToken"/></param>
        public async Task<IRepoUpdateTopicsApiResponse> RepoUpdateTopicsAsync(string owner, string repo, Option<RepoTopicOptions?> body = default, CancellationToken cancellationToken = default)
        {

            // The builder is created outside the try so the catch block can report whatever path
            // it had reached when something failed. If validation throws first, no path has been
            // set, and the builder's default path is what gets reported.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Arguments are checked before any request object exists, so an invalid call never
                // contacts the server and goes straight to the error hooks in the catch block.
                ValidateRepoUpdateTopics(owner, repo, body);
                // Disposing the request at the end of this block also disposes its content, which
                // includes a StreamContent built from a caller's stream.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only scheme, host and port are copied from BaseAddress. The null-forgiving
                    // operator means a missing base address surfaces as a NullReferenceException,
                    // which the catch block logs and rethrows.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
    
                    // When the base address has a path of its own, such as /api, the template is
                    // appended to give /api/repos/{owner}/{repo}/topics. A bare root path uses the
                    // template alone, which avoids a doubled slash.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/topics"
                        : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/topics";
                    // Reading Path back yields the braces escaped as %7B and %7D, which is why the
                    // replacement searches for those forms. EscapeDataString keeps a slash or
                    // space in owner from splitting the segment; for example, "a b" becomes
                    // "a%20b".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                    // The same substitution is done for repo. Each placeholder occurs once in the
                    // template, so one Replace per name fills it.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));
                    // The empty collection from ParseQueryString serves as a query accumulator
                    // whose ToString yields URL-encoded key=value pairs joined by ampersands. The
                    // query-placed tokens below write into it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
    
                    // Content is attached only when the caller set the option. An unset body sends
                    // a PUT with no content, and the content type below is then skipped as well. A
                    // Stream value is streamed as-is; any other value is serialised to JSON with
                    // the class's shared serializer options.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = ((body.Value as object) is System.IO.Stream stream) ? new StreamContent(stream) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
    
                    // Every token fetched for this request is kept here so that each one can be
                    // told to begin a rate limit if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
    
                    {
                        // Header-placed keys are fetched by name one after another. Each awaited
                        // GetAsync receives the cancellation token, and the ! operator treats
                        // ApiKeyProvider as non-null.
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
    
                    {
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
    
                    {
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
    
                    {
                        // For query-placed keys, the token writes into the shared collection and
                        // the builder's query is then rebuilt from the whole collection. Each step
                        // therefore keeps the entries added before it.
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
    
                    {
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
    
                    {
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
    
                    // The Uri is taken from the builder only after every query token has been
                    // written, because later changes to the builder would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    {
                        // The basic token is fetched with an empty name and applied through
                        // UseInHeader, which is why it can follow the point where RequestUri was
                        // fixed.
                        var tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }
    
                    // JSON and plain text are offered as content types. A selected type is set
                    // only when there is content to label, so a body-less PUT carries no
                    // Content-Type.
                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json", "text/plain" });
                    if (contentTypeLocalVar is not null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);
    
                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");

                    // This is captured in UTC just before sending, so the elapsed time later
                    // computed from RequestedAt and DownloadedAt spans the round trip.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string while the response is still open,
                        // because the response is disposed when this block exits. The string is
                        // what the wrapper receives.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The wrapper is given the path template rather than the filled-in path,
                        // together with the send time and the shared serializer options.
                        RepoUpdateTopicsApiResponse apiResponseLocalVar = new RepoUpdateTopicsApiResponse(LoggerFactory.CreateLogger<RepoUpdateTopicsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/topics", requestedAtLocalVar, _jsonSerializerOptions);

                        // The default hook runs before the Events callback, so logging happens
                        // even if a subscriber throws. A throw from either ends up in the catch
                        // block below.
                        AfterRepoUpdateTopicsDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                        Events.ExecuteOnRepoUpdateTopics(apiResponseLocalVar);

                        // On 429, every token that took part gets BeginRateLimit, including the
                        // basic token. The response is still returned normally, not thrown.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (var tokenLocalVar in tokenBaseLocalVars)
                                tokenLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook receives both the template and the builder's path as it stood at
                // the moment of failure, which may be filled in fully, partly, or not at all.
                OnErrorRepoUpdateTopicsDefaultImplementation(e, "/repos/{owner}/{repo}/topics", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorRepoUpdateTopics(e);
                // A bare throw rethrows the original exception with its stack trace, after the log
                // entry and the error event, so callers of this method still see the failure.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        private void ValidateRepoValidateIssueConfig(string owner, string repo)
        {
            // Only null is rejected. An empty owner or repo passes and yields an empty path
            // segment, as in /repos//name.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        private void AfterRepoValidateIssueConfigDefaultImplementation(IRepoValidateIssueConfigApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Receives the elapsed seconds between RequestedAt and DownloadedAt, the status code
            // and the path as arguments for an information-level log entry.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        private void OnErrorRepoValidateIssueConfigDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // Logs the exception with a fixed message at error level. Rethrowing is left to the
            // calling method.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns the validation for an Issue config file on a repo
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken"><see cref="System.Threading.CancellationToken"/></param>
        public async Task<IRepoValidateIssueConfigApiResponse?> RepoValidateIssueConfigOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // This wraps the full call and adds nothing else to it.
            try
            {
                // The full call has already run its own error hook and event before any exception
                // reaches here.
                return await RepoValidateIssueConfigAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Every exception becomes null, including argument errors, HTTP failures and
                // cancellation, so a null result cannot tell these causes apart.
                return null;
            }
        }

        /// <summary>
        /// Returns the validation for an Issue config file on a repo
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken"><see cref="System.Threading.CancellationToken"/></param>
        public async Task<IRepoValidateIssueConfigApiResponse> RepoValidateIssueConfigAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {

            // Kept outside the try for the same reason as in the topics request: the catch block
            // reports the path reached so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // This endpoint takes no body, so only owner and repo are checked, and only for
                // null.
                ValidateRepoValidateIssueConfig(owner, repo);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
    
                    // Same base-path rule as the topics request: a base path of /api gives
                    // /api/repos/{owner}/{repo}/issue_config/validate.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/issue_config/validate"
                        : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issue_config/validate";
                    // Matches the escaped placeholder forms that Path returns, and escapes owner
                    // so that it stays a single segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));
                    // Starts empty because this endpoint has no query parameters of its own, so
                    // only query-placed tokens add entries.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
    
                    // Collects every token used so that a 429 answer can start a rate limit on all
                    // of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
    
                    {
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
    
                    {
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
    
                    {
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
    
                    {
                        // Each query token's entries are merged into the running query, so later
                        // tokens keep earlier ones.
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
    
                    {
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
    
                    {
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
    
                    // Fixed after all query tokens have been written, since later builder changes
                    // would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    {
                        var tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }
    
                    // Because this GET has no body, it sets no Content-Type and instead asks for
                    // JSON through Accept. The header is added only when a value is selected.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar is not null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken just before sending so that the logged duration covers the round trip.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read fully before the response is disposed at the end of this block.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        RepoValidateIssueConfigApiResponse apiResponseLocalVar = new RepoValidateIssueConfigApiResponse(LoggerFactory.CreateLogger<RepoValidateIssueConfigApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issue_config/validate", requestedAtLocalVar, _jsonSerializerOptions);

                        // Runs before the event callback, so the response is logged even if a
                        // subscriber throws.
                        AfterRepoValidateIssueConfigDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoValidateIssueConfig(apiResponseLocalVar);

                        // A 429 marks every collected token, and the wrapper is still returned to
                        // the caller.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (var tokenLocalVar in tokenBaseLocalVars)
                                tokenLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports the issue-config template alongside the builder's path as it stood at
                // failure, then raises the error event and rethrows.
                OnErrorRepoValidateIssueConfigDefaultImplementation(e, "/repos/{owner}/{repo}/issue_config/validate", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoValidateIssueConfig(e);
                throw;
            }
        }

        /// <summary>
        /// search topics via keyword
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="q">keywords to search</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="cancellationToken"><see cref="System.Threading.CancellationToken"/></param>
        public async Task<ITopicSearchApiResponse?> TopicSearchOrDefaultAsync(string q, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Converts any exception from the full search, including a null q and cancellation,
            // into a null result.
            try
            {
                return await TopicSearchAsync(q, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="q"></param>
        private void ValidateTopicSearch(string q)
        {
            // Only q is required. page and limit are Options and need no check, because an unset
            // one simply leaves its key out of the query.
            if (q == null)
                throw new ArgumentNullException(nameof(q));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="q"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void AfterTopicSearchDefaultImplementation(ITopicSearchApiResponse apiResponseLocalVar, string q, Option<int> page, Option<int> limit)
        {
            // Receives the elapsed seconds between RequestedAt and DownloadedAt, the status code
            // and the path as arguments for an information-level log entry.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="q"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void OnErrorTopicSearchDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string q, Option<int> page, Option<int> limit)
        {
            // Logs the exception with a fixed message. The caller raises the error event and
            // rethrows.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// search topics via keyword
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="q">keywords to search</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="cancellationToken"><see cref="System.Threading.CancellationToken"/></param>
        public async Task<ITopicSearchApiResponse> TopicSearchAsync(string q, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {

            // Kept outside the try so the catch block can pass the builder's path to the error
            // hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateTopicSearch(q);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
    
                    // This template has no placeholders, so no Replace step follows, and the
                    // search arguments go into the query instead.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/topics/search"
                        : HttpClient.BaseAddress.AbsolutePath + "/topics/search";
                    
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // q is always written, even when it is empty. page and limit are added only
                    // when set; for example, q "go" with page 2 and no limit gives q=go&page=2
                    // before any tokens.
                    parseQueryStringLocalVar["q"] = ClientUtils.ParameterToString(q);
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value);
    
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value);
    
                    // Assigned here so the token steps start from the search keys. Each of those
                    // steps rebuilds the query from this same collection and keeps q, page and
                    // limit.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Records every token used, so that each can start a rate limit if the search
                    // answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
    
                    {
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
    
                    {
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
    
                    {
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }
    
                    {
                        // Merges this token's entries with the search keys already in the
                        // collection before the query is rebuilt.
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
    
                    {
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
    
                    {
                        var tokenLocalVar = await ApiKeyProvider!.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
    
                    // Taken after the search keys and all query tokens are in place, because the
                    // request keeps this snapshot.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    {
                        var tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }
    
                    // Asks for JSON through Accept and adds the header only when a value is
                    // selected.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar is not null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Captured just before sending for the logged duration.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // Passes the fixed /topics/search template along with the body string read
                        // while the response was open.
                        TopicSearchApiResponse apiResponseLocalVar = new TopicSearchApiResponse(LoggerFactory.CreateLogger<TopicSearchApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/topics/search", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterTopicSearchDefaultImplementation(apiResponseLocalVar, q, page, limit);

                        Events.ExecuteOnTopicSearch(apiResponseLocalVar);

                        // On 429 every collected token begins a rate limit, and the response is
                        // still returned.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (var tokenLocalVar in tokenBaseLocalVars)
                                tokenLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports the template and the builder's path with the search arguments, then
                // raises the error event and rethrows.
                OnErrorTopicSearchDefaultImplementation(e, "/topics/search", uriBuilderLocalVar.Path, q, page, limit);
                Events.ExecuteOnErrorTopicSearch(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="secretname"></param>
        /// <param name="body"></param>
        private void ValidateUpdateRepoSecret(string owner, string repo, string secretname, Option<CreateOrUpdateSecretOption?> body)
        {
            // owner, repo and secretname must be non-null. Empty strings pass this check.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (secretname == null)
                throw new ArgumentNullException(nameof(secretname));

            // An unset body is allowed, but a body explicitly set to null is rejected, so an
            // Option holding null fails here.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="secretname"></param>
        /// <param name="body"></param>
        private void AfterUpdateRepoSecretDefaultImplementation(IUpdateRepoSecretApiResponse apiResponseLocalVar, string owner, string repo, string secretname, Option<CreateOrUpdateSecretOption?> body)
        {
            // Receives the elapsed seconds between RequestedAt and DownloadedAt, the status code
            // and the path as arguments for an information-level log entry.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="secretname"></param>
        /// <param name="body"></param>
        private void OnErrorUpdateRepoSecretDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string secretname, Option<CreateOrUpdateSecretOption?> body)
        {
            // Logs the exception with a fixed message at error level. Rethrowing is left to the
            // calling method.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Update a secret
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="secretname">name of the secret</param>
        /// <param name="body">(optional)</param>
        /// <param name="cancellationToken"><see cref="System.Threading.CancellationToken"/></param>
        public async Task<IUpdateRepoSecretApiResponse?> UpdateRepoSecretOrDefaultAsync(string owner, string repo, string secretname, Option<CreateOrUpdateSecretOption?> body = default, CancellationToken cancellationToken = default)
        {
            try
            {
               // Runs the full update call and passes through its response on success.
               return await UpdateRepoSecretAsync(owner, repo, secretname, body, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Any exception, whether from argument checks, the request or cancellation, is
                // turned into null, so callers must treat null as failure of any kind.
                return null;
            }
        }
    }
}
