/*
 * Sends GET requests for a repository's tag, a tag protection entry, a wiki page and a wiki page's
 * revision list, and every request follows the same steps. Each public Async method validates its
 * arguments and builds the URL from the HttpClient base address plus a path template filled with
 * escaped values. It then attaches credentials from the API key and basic token providers as
 * headers or query entries, sends the request, and wraps the result in an endpoint-specific
 * response object. An After hook logs timing, an event is raised, and a 429 status puts every
 * credential used into rate limiting. Failures are logged, raised as error events and rethrown,
 * and the OrDefault variants turn any thrown exception into null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// get a single tag of a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="tag">tag name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetTagApiResponse</returns>
        public async Task<IRepoGetTagApiResponse> RepoGetTagAsync(string owner, string repo, string tag, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can pass the path built so far to the
            // error hook. If validation throws first, the path is still the builder's initial
            // value.
            var uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Runs before any request object, token or network call is made. An exception
                // thrown here still goes through the catch below, so it is logged and raised as an
                // error event before it propagates.
                ValidateRepoGetTag(owner, repo, tag);

                // A using declaration, so the request is disposed when the method exits. That
                // happens after the response object built from it has been handed back to the
                // caller.
                using var httpRequestMessageLocalVar = new HttpRequestMessage();
                    // Scheme, host and port are copied from HttpClient.BaseAddress, so a base
                    // address must be set. If it is null, this line throws and the catch block
                    // logs and rethrows.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                    ? $"/repos/{{owner}}/{{repo}}/tags/{{tag}}"
                    : HttpClient.BaseAddress.AbsolutePath + $"/repos/{{owner}}/{{repo}}/tags/{{tag}}";
                    // The search text is the placeholder with its braces percent-encoded, the form
                    // the builder holds after the Path assignment above. Each value goes through
                    // Uri.EscapeDataString, so an owner of "a b" becomes a%20b and a slash inside
                    // a value becomes %2F instead of a new segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "tag" + "%7D", Uri.EscapeDataString(tag.ToString()));

                    // Starts an empty query collection. Query-style tokens add their entries to
                    // it, and after each one the builder's Query is rebuilt from the whole
                    // collection.
                    var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                // Gathers every credential applied to this request so that a 429 response can put
                // all of them into rate limiting together.
                var tokenBaseLocalVars = new List<TokenBase>();
                // Each key name is fetched from the provider in turn using the caller's
                // cancellation token. The first three are applied as request headers and the next
                // three as query parameters.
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
                // Query tokens receive the request, the builder and the shared collection. The
                // next line reserialises the collection into Query so the builder reflects every
                // key added so far.
                apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // RequestUri is taken from the builder only after the last query token is written.
                // A later change to the builder would not reach the request.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token is applied after the URI because it writes only a header. It
                // joins the list as well, so it is rate limited together with the six API keys.
                var basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar);
                basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                // The Accept header is added only when the helper returns a non-null value for the
                // JSON media type.
                string acceptLocalVar =ClientUtils.SelectHeaderAccept("application/json");
                if (acceptLocalVar != null)
                {
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                }

                httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                // Captured just before sending and passed to the response object. The After hook
                // logs the seconds between this time and the response's DownloadedAt.
                var requestedAtLocalVar = DateTime.UtcNow;

                // Sent with the caller's cancellation token. A transport failure or cancellation
                // raises an exception that the catch block handles.
                using var httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
                
                // The whole body is read into a string before the response object is built, and
                // this read is not given the cancellation token.
                var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                // The response object keeps the path template rather than the filled-in path,
                // together with both messages, the raw content, the request time and the shared
                // serializer options.
                var apiResponseLocalVar = new RepoGetTagApiResponse(LoggerFactory.CreateLogger<RepoGetTagApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/tags/{tag}", requestedAtLocalVar, _jsonSerializerOptions);
                // The default hook runs first and subscribers then receive the same response
                // through the event. Any exception escaping either call is handled by the catch
                // block like a send failure.
                AfterRepoGetTagDefaultImplementation(apiResponseLocalVar, owner, repo, tag);

                Events.ExecuteOnRepoGetTag(apiResponseLocalVar);

                // A 429 status still returns the response normally, but BeginRateLimit is first
                // called on every token gathered above, the basic token included.
                if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                        tokenBaseLocalVar.BeginRateLimit();

                return apiResponseLocalVar;
            }
            catch (Exception exceptionLocalVar)
            {
                // The error hook receives the template, the partial path and the original
                // arguments, and the error event fires after it. The bare throw then rethrows the
                // original exception with its stack trace intact.
                OnErrorRepoGetTagDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/tags/{tag}", uriBuilderLocalVar.Path, owner, repo, tag);
                Events.ExecuteOnErrorRepoGetTag(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        private void ValidateRepoGetTagProtection(string owner, string repo)
        {
            // Only the two strings are checked. The int id cannot be null and is not range checked
            // here, so zero or negative ids go to the server as they are.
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
        /// <param name="id"></param>
        private void AfterRepoGetTagProtectionDefaultImplementation(IRepoGetTagProtectionApiResponse apiResponseLocalVar, string owner, string repo, int id)
        {
            // Writes one information entry with the elapsed seconds between RequestedAt and
            // DownloadedAt, the status code and the response path. The owner, repo and id
            // parameters are accepted but not used.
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
        /// <param name="id"></param>
        private void OnErrorRepoGetTagProtectionDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, int id)
        {
            // Logs the exception with a fixed message. The template, path and argument parameters
            // are accepted but not included in the entry.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// get a repository&#x27;s tag protection by id
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the tag protect to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetTagProtectionApiResponse</returns>
        public async Task<IRepoGetTagProtectionApiResponse> RepoGetTagProtectionOrDefaultAsync(string owner, string repo, int id, CancellationToken cancellationToken = default)
        {
            // Delegates to RepoGetTagProtectionAsync and returns its response unchanged for any
            // completed request, whatever its status code, 429 included.
            try
            {
                return await RepoGetTagProtectionAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Any exception becomes null, including ArgumentNullException from validation and
                // cancellation. The inner call has already logged it and raised the error event,
                // and callers must check for null.
                return null;
            }
        }

        /// <summary>
        /// get a repository&#x27;s tag protection by id
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the tag protect to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetTagProtectionApiResponse</returns>
        public async Task<IRepoGetTagProtectionApiResponse> RepoGetTagProtectionAsync(string owner, string repo, int id, CancellationToken cancellationToken = default)
        {
            // Follows the same steps as RepoGetTagAsync, with the builder kept outside the try so
            // the catch can report the partial path.
            var uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Checks owner and repo for null. ArgumentNullException passes through the catch
                // block and is rethrown to the caller.
                ValidateRepoGetTagProtection(owner, repo);

                using var httpRequestMessageLocalVar = new HttpRequestMessage();
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Template for a single tag protection entry. With a base path of /api/v1 the
                // built path starts /api/v1/repos/ and ends /tag_protections/{id} before
                // substitution.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                    ? $"/repos/{{owner}}/{{repo}}/tag_protections/{{id}}"
                    : HttpClient.BaseAddress.AbsolutePath + $"/repos/{{owner}}/{{repo}}/tag_protections/{{id}}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));
                    // An id of 42 replaces the placeholder as 42, since escaping leaves plain
                    // digits unchanged.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "id" + "%7D", Uri.EscapeDataString(id.ToString()));

                    var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                // The basic token is added to this list later, so all seven credentials share the
                // rate-limit step.
                var tokenBaseLocalVars = new List<TokenBase>();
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
                apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Rebuilding Query after each query token keeps the builder holding every
                    // entry so far. Only the builder's final state reaches RequestUri.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Set after all three query tokens and before the header-only basic token.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                var basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar);
                // An empty name is passed to both the provider and UseInHeader, as in every method
                // here.
                basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                string acceptLocalVar =ClientUtils.SelectHeaderAccept("application/json");
                if (acceptLocalVar != null)
                {
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                }

                httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                // Start time for the duration that AfterRepoGetTagProtectionDefaultImplementation
                // logs.
                var requestedAtLocalVar = DateTime.UtcNow;

                // The response message is disposed at method exit, as the request is.
                using var httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
                
                var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                // The same template string is passed to the error hook below, so success and
                // failure entries name the endpoint identically.
                var apiResponseLocalVar = new RepoGetTagProtectionApiResponse(LoggerFactory.CreateLogger<RepoGetTagProtectionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/tag_protections/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                // Logs timing and status and does not alter the response.
                AfterRepoGetTagProtectionDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                Events.ExecuteOnRepoGetTagProtection(apiResponseLocalVar);

                // Every gathered token, all API keys and the basic token, enters rate limiting on
                // a 429.
                if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                        tokenBaseLocalVar.BeginRateLimit();

                return apiResponseLocalVar;
            }
            catch (Exception exceptionLocalVar)
            {
                // Logs, raises the error event and rethrows. The OrDefault wrapper depends on this
                // rethrow to detect failure.
                OnErrorRepoGetTagProtectionDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/tag_protections/{id}", uriBuilderLocalVar.Path, owner, repo, id);
                Events.ExecuteOnErrorRepoGetTagProtection(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="pageName"></param>
        private void ValidateRepoGetWikiPage(string owner, string repo, string pageName)
        {
            // All three strings are checked for null only. Empty strings pass, so an empty
            // pageName leaves an empty last path segment.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (pageName == null)
                throw new ArgumentNullException(nameof(pageName));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="pageName"></param>
        private void AfterRepoGetWikiPageDefaultImplementation(IRepoGetWikiPageApiResponse apiResponseLocalVar, string owner, string repo, string pageName)
        {
            // Logs the elapsed seconds, status code and response path. The owner, repo and
            // pageName arguments go unused.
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
        /// <param name="pageName"></param>
        private void OnErrorRepoGetWikiPageDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string pageName)
        {
            // Logs the exception with a fixed message and ignores the remaining parameters.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a wiki page
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="pageName">name of the page</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetWikiPageApiResponse</returns>
        public async Task<IRepoGetWikiPageApiResponse> RepoGetWikiPageOrDefaultAsync(string owner, string repo, string pageName, CancellationToken cancellationToken = default)
        {
            // Returns the inner response for any completed request, whatever its status code.
            try
            {
                return await RepoGetWikiPageAsync(owner, repo, pageName, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Failures already logged by the inner call become null here, so the exception
                // itself is lost to the caller.
                return null;
            }
        }

        /// <summary>
        /// Get a wiki page
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="pageName">name of the page</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetWikiPageApiResponse</returns>
        public async Task<IRepoGetWikiPageApiResponse> RepoGetWikiPageAsync(string owner, string repo, string pageName, CancellationToken cancellationToken = default)
        {
            // Same request steps as the methods above, aimed at the wiki page endpoint.
            var uriBuilderLocalVar = new UriBuilder();
            try
            {
                // pageName is checked along with owner and repo before any URL work starts.
                ValidateRepoGetWikiPage(owner, repo, pageName);

                using var httpRequestMessageLocalVar = new HttpRequestMessage();
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Template for a single wiki page, joined to the base path exactly like the other
                // endpoints.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                    ? $"/repos/{{owner}}/{{repo}}/wiki/page/{{pageName}}"
                    : HttpClient.BaseAddress.AbsolutePath + $"/repos/{{owner}}/{{repo}}/wiki/page/{{pageName}}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));
                    // pageName is escaped as one segment, so a name like Home/Sub becomes
                    // Home%2FSub and spaces become %20.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "pageName" + "%7D", Uri.EscapeDataString(pageName.ToString()));

                    // This endpoint adds no query parameters of its own, so only query tokens fill
                    // the collection.
                    var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                var tokenBaseLocalVars = new List<TokenBase>();
                // Same six key names in the same order: the first three go into headers and the
                // last three into the query.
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
                apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Assigned once all query tokens are in the builder.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token header is added last, after the URI is fixed.
                var basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar);
                basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                // Accept is JSON only when the helper returns a value.
                string acceptLocalVar =ClientUtils.SelectHeaderAccept("application/json");
                if (acceptLocalVar != null)
                {
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                }

                httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                var requestedAtLocalVar = DateTime.UtcNow;

                // Cancellation or transport errors reach the catch block, where they are logged
                // and rethrown.
                using var httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
                
                // The full body text is held in memory for the response object.
                var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                // Carries the wiki page template and the shared serializer options into the
                // response.
                var apiResponseLocalVar = new RepoGetWikiPageApiResponse(LoggerFactory.CreateLogger<RepoGetWikiPageApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/wiki/page/{pageName}", requestedAtLocalVar, _jsonSerializerOptions);
                AfterRepoGetWikiPageDefaultImplementation(apiResponseLocalVar, owner, repo, pageName);

                // Subscribers see the response after the default log entry is written.
                Events.ExecuteOnRepoGetWikiPage(apiResponseLocalVar);

                // On 429 all seven tokens begin rate limiting before the response is returned.
                if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                        tokenBaseLocalVar.BeginRateLimit();

                return apiResponseLocalVar;
            }
            catch (Exception exceptionLocalVar)
            {
                // Reports the wiki page template and the partial path, then rethrows.
                OnErrorRepoGetWikiPageDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/wiki/page/{pageName}", uriBuilderLocalVar.Path, owner, repo, pageName);
                Events.ExecuteOnErrorRepoGetWikiPage(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="pageName"></param>
        private void ValidateRepoGetWikiPageRevisions(string owner, string repo, string pageName)
        {
            // Same null checks as the wiki page validator. The optional page argument is not
            // validated.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (pageName == null)
                throw new ArgumentNullException(nameof(pageName));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="pageName"></param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        private void AfterRepoGetWikiPageRevisionsDefaultImplementation(IRepoGetWikiPageRevisionsApiResponse apiResponseLocalVar, string owner, string repo, string pageName, Option<int> page)
        {
            // Logs the elapsed seconds, status code and response path. The page argument is
            // accepted but not logged.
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
        /// <param name="pageName"></param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        private void OnErrorRepoGetWikiPageRevisionsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string pageName, Option<int> page)
        {
            // Logs the exception with a fixed message. The page and other arguments are not
            // written.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get info about the wiki page&#x27;s revisions
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="pageName">name of the page</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetWikiPageRevisionsApiResponse</returns>
        public async Task<IRepoGetWikiPageRevisionsApiResponse> RepoGetWikiPageRevisionsOrDefaultAsync(string owner, string repo, string pageName, Option<int> page = default, CancellationToken cancellationToken = default)
        {
            // Passes page through unchanged, so an unset page stays unset in the inner call.
            try
            {
                return await RepoGetWikiPageRevisionsAsync(owner, repo, pageName, page, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Any exception becomes null, and callers must check for it before use.
                return null;
            }
        }

        /// <summary>
        /// Get info about the wiki page&#x27;s revisions
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="pageName">name of the page</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetWikiPageRevisionsApiResponse</returns>
        public async Task<IRepoGetWikiPageRevisionsApiResponse> RepoGetWikiPageRevisionsAsync(string owner, string repo, string pageName, Option<int> page = default, CancellationToken cancellationToken = default)
        {
            // Same request steps as the other endpoints, plus an optional page query parameter.
            var uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoGetWikiPageRevisions(owner, repo, pageName);

                using var httpRequestMessageLocalVar = new HttpRequestMessage();
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Template for a page's revision list, with pageName as the final segment.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                    ? $"/repos/{{owner}}/{{repo}}/wiki/revisions/{{pageName}}"
                    : HttpClient.BaseAddress.AbsolutePath + $"/repos/{{owner}}/{{repo}}/wiki/revisions/{{pageName}}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));
                    // pageName is escaped as a single segment, the same way as in
                    // RepoGetWikiPageAsync.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "pageName" + "%7D", Uri.EscapeDataString(pageName.ToString()));

                    // The collection is created before the page entry so that page and the query
                    // tokens end up in the same query string.
                    var parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                // The page entry is added only when the caller set it, and its value is converted
                // by ClientUtils.ParameterToString. With the default Option no page parameter
                // appears.
                if (page.IsSet)
                    parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    // Writes the query once before the tokens, so page is present even if no query
                    // token adds an entry. Each later rebuild keeps page beside the token entries.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                var tokenBaseLocalVars = new List<TokenBase>();
                // Same six key names as the other endpoints: the first three as headers and the
                // last three as query entries.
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
                apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Rebuilt after each query token, so the builder always carries page, if set,
                    // plus every key added so far.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Fixed after the page entry and all query tokens are in the builder.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                var basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar);
                // The basic token header is added after the URI, as in the other methods.
                basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                string acceptLocalVar =ClientUtils.SelectHeaderAccept("application/json");
                if (acceptLocalVar != null)
                {
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                }

                // Revisions are fetched with GET, and no request body is set.
                httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                var requestedAtLocalVar = DateTime.UtcNow;

                // Sent with the caller's cancellation token, and failures reach the catch block.
                using var httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
                
                var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                // The response receives the revisions template, not the filled-in path or the page
                // value.
                var apiResponseLocalVar = new RepoGetWikiPageRevisionsApiResponse(LoggerFactory.CreateLogger<RepoGetWikiPageRevisionsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/wiki/revisions/{pageName}", requestedAtLocalVar, _jsonSerializerOptions);
                // The After hook receives page but logs only timing, status and path.
                AfterRepoGetWikiPageRevisionsDefaultImplementation(apiResponseLocalVar, owner, repo, pageName, page);

                // The success event fires after the default log entry is written.
                Events.ExecuteOnRepoGetWikiPageRevisions(apiResponseLocalVar);

                // On 429 every gathered token begins rate limiting before the response is
                // returned.
                if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                        tokenBaseLocalVar.BeginRateLimit();

                return apiResponseLocalVar;
            }
            catch (Exception exceptionLocalVar)
            {
                // The error hook also receives page. After it, the error event is raised and the
                // exception is rethrown.
                OnErrorRepoGetWikiPageRevisionsDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/wiki/revisions/{pageName}", uriBuilderLocalVar.Path, owner, repo, pageName, page);
                Events.ExecuteOnErrorRepoGetWikiPageRevisions(exceptionLocalVar);
                throw;
            }
        }
    }
}
