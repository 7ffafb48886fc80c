/*
 * Sends HTTP requests that add a push mirror, a team or a topic to a repository, and holds the
 * null checks, logging hooks and null-on-failure wrappers around them, including the wrapper for
 * applying a diff patch. Each public Async method follows the same path: validate arguments, build
 * the URI from HttpClient.BaseAddress with escaped path segments, attach credentials from
 * ApiKeyProvider and BasicTokenProvider to headers and query, send, wrap the response, run the
 * default after-hook and then the matching Events callback. On any exception the error hook and
 * error event run and the exception is rethrown; the OrDefault variants catch it and return null.
 * All calls share HttpClient, the token providers, _jsonSerializerOptions, Logger and Events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Text.Json;
using System.Net.Mime;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// Create a new push mirror on the repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (<see cref="PushMirror"/>)</returns>
        public async Task<IRepoAddPushMirrorApiResponse> RepoAddPushMirrorAsync(string owner, string repo, Option<CreatePushMirrorOption> body = default, CancellationToken cancellationToken = default)
        {
            // Created before the try block so the catch handler can still read its Path when
            // validation or URI building fails before the path is filled in.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs inside the try, so a bad argument also goes through the error hook and
                // error event before being rethrown.
                ValidateRepoAddPushMirror(owner, repo, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Host, port and scheme are copied from the client's base address, so the
                    // request URI here is absolute and does not depend on HttpClient resolving a
                    // relative URI.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/push_mirrors" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/push_mirrors";
                    // UriBuilder's Path setter percent-encodes the braces, which is why the
                    // placeholders are matched as "%7Bowner%7D" rather than "{owner}". The value
                    // is escaped with EscapeDataString, so owner "my org" becomes "my%20org" and a
                    // "/" inside it becomes "%2F" instead of adding a path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // An empty, writable query collection that every query-side token adds to; its
                    // ToString gives the URL-encoded "key=value&key=value" form.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // The body is only attached when the option was set; a Stream value is sent as
                    // raw stream content, anything else is serialized to JSON with the shared
                    // serializer options.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object as System.IO.Stream) != null
                            ? new StreamContent(body.Value as object as System.IO.Stream)
                            : new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    // Collects every token used for this request so all of them can be put into
                    // rate-limit state if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
    
                    // Three credentials go into headers in a fixed order; each provider call is
                    // awaited and honours the cancellation token, so a cancelled token stops the
                    // request before it is sent.
                    ApiKeyToken apiKeyTokenOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenOTPLocalVar);
                    apiKeyTokenOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
    
                    ApiKeyToken apiKeyTokenAuthLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthLocalVar);
                    apiKeyTokenAuthLocalVar.UseInHeader(httpRequestMessageLocalVar);
    
                    ApiKeyToken apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                    apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
    
                    // Three credentials go into the query string; each one adds to the shared
                    // collection instead of replacing it.
                    ApiKeyToken apiKeyTokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccess_tokenLocalVar);
                    apiKeyTokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // The Query is rebuilt from the whole collection after each token, so the last
                    // assignment holds all query credentials added so far.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
    
                    ApiKeyToken apiKeyTokenSudoQueryLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoQueryLocalVar);
                    apiKeyTokenSudoQueryLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
    
                    ApiKeyToken apiKeyTokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenTokenLocalVar);
                    apiKeyTokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
    
                    // Set only after the last query token, because UriBuilder.Uri is a snapshot
                    // and later changes to the builder would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential only touches headers, so it can follow the RequestUri
                    // assignment.
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // The JSON content type is applied only when a body was attached; with no body
                    // there is no Content object whose headers could be set.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);
                    }

                    // Asks for a JSON response when the helper returns a media type; a null result
                    // leaves the Accept header unset.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    // POST creates the mirror; the two other request methods in this file use PUT.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Captured in UTC just before sending and handed to the response wrapper,
                    // which the after-hook uses to report elapsed time.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        
                        // The whole body is read into a string while the response message is still
                        // open, so the wrapper keeps the content after the using block disposes
                        // the message.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        RepoAddPushMirrorApiResponse apiResponseLocalVar = new RepoAddPushMirrorApiResponse(this.LoggerFactory.CreateLogger<RepoAddPushMirrorApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/push_mirrors", requestedAtLocalVar, _jsonSerializerOptions);

                        // The default after-hook runs before the public event, so logging happens
                        // even when no event handler is attached.
                        AfterRepoAddPushMirrorDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                        Events.ExecuteOnRepoAddPushMirror(apiResponseLocalVar);

                        // Only status 429 triggers rate limiting, and it is applied to every token
                        // gathered above, header and query alike, not just the one that may have
                        // caused it.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Receives both the path template and the path built so far; the latter may still
                // be the builder's default when the failure came before path construction.
                OnErrorRepoAddPushMirrorDefaultImplementation(e, "/repos/{owner}/{repo}/push_mirrors", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorRepoAddPushMirror(e);
                // A bare throw keeps the original stack trace for callers of the Async method.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateRepoAddTeam(string owner, string repo, string team)
        {
            // Only null is rejected; empty strings pass validation and are escaped into empty path
            // segments.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (team == null)
                throw new ArgumentNullException(nameof(team));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterRepoAddTeamDefaultImplementation(IRepoAddTeamApiResponse apiResponseLocalVar, string owner, string repo, string team)
        {
            // Logs the seconds between the request and download timestamps together with the
            // status code and path, at information level.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        private void OnErrorRepoAddTeamDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string team)
        {
            // Logs the exception at error level with a fixed message; the request arguments passed
            // in are not part of the message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }




        /// <summary>
        /// Add a team to a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="team"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        public async Task<IRepoAddTeamApiResponse?> RepoAddTeamOrDefaultAsync(string owner, string repo, string team, CancellationToken cancellationToken = default)
        {
            try
            {
                        // The inner call has already logged the failure and raised the error event
                        // before rethrowing, so this wrapper only turns the exception into a null
                        // result.
                        return await RepoAddTeamAsync(owner, repo, team, cancellationToken).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    // Every exception type, cancellation included, becomes null here, so callers
                    // cannot tell a failed call from a cancelled one by the return value.
                    return null;
                }
        }

        /// <summary>
        /// Add a team to a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="team"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        public async Task<IRepoAddTeamApiResponse> RepoAddTeamAsync(string owner, string repo, string team, CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the same reason as in the push-mirror call: the catch block
            // reads its Path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Checks owner, repo and team for null before any URI or token work starts.
                ValidateRepoAddTeam(owner, repo, team);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Base path handling matches the push-mirror call; with base "/" the result is
                    // "/repos/{owner}/{repo}/teams/{team}" before the placeholders are replaced.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/teams/{team}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/teams/{team}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // Each placeholder is replaced with its own escaped value, so team "a/b"
                    // becomes "a%2Fb" and stays one path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bteam%7D", System.Uri.EscapeDataString(team.ToString()));
                    // No query parameters belong to this endpoint, so the collection only ever
                    // holds credentials added by the query tokens.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
    
                    // Same token collection used for rate limiting after a 429 response.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
    
                    // Header credentials are fetched and applied in the same order as in the other
                    // request methods.
                    ApiKeyToken apiKeyTokenOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenOTPLocalVar);
                    apiKeyTokenOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
    
                    ApiKeyToken apiKeyTokenAuthLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthLocalVar);
                    apiKeyTokenAuthLocalVar.UseInHeader(httpRequestMessageLocalVar);
    
                    ApiKeyToken apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                    apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
    
                    // Query credentials each append to the shared collection, followed by a
                    // rebuild of the builder's Query.
                    ApiKeyToken apiKeyTokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccess_tokenLocalVar);
                    apiKeyTokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
    
                    ApiKeyToken apiKeyTokenSudoQueryLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoQueryLocalVar);
                    apiKeyTokenSudoQueryLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
    
                    ApiKeyToken apiKeyTokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenTokenLocalVar);
                    apiKeyTokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
    
                    // Assigned after all query tokens so the snapshot URI contains every query
                    // credential.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // PUT with no body and no Content-Type; only the path identifies the team
                    // being added.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The cancellation token is also passed to SendAsync, so cancellation after
                    // token lookup still aborts the send.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        
                        // Read fully into a string before the wrapper is created so its content
                        // outlives the disposed message.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        RepoAddTeamApiResponse apiResponseLocalVar = new RepoAddTeamApiResponse(this.LoggerFactory.CreateLogger<RepoAddTeamApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/teams/{team}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoAddTeamDefaultImplementation(apiResponseLocalVar, owner, repo, team);

                        Events.ExecuteOnRepoAddTeam(apiResponseLocalVar);

                        // A 429 answer puts every token used in this request into rate-limit state
                        // before the response is returned.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Passes the team path template and the path built so far to the error hook, then
                // raises the error event.
                OnErrorRepoAddTeamDefaultImplementation(e, "/repos/{owner}/{repo}/teams/{team}", uriBuilderLocalVar.Path, owner, repo, team);
                Events.ExecuteOnErrorRepoAddTeam(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateRepoAddTopic(string owner, string repo, string topic)
        {
            // Only null is rejected for owner, repo and topic; no format or length check is done
            // here.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (topic == null)
                throw new ArgumentNullException(nameof(topic));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterRepoAddTopicDefaultImplementation(IRepoAddTopicApiResponse apiResponseLocalVar, string owner, string repo, string topic)
        {
            // Logs elapsed seconds and status code at information level.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        private void OnErrorRepoAddTopicDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string topic)
        {
            // Logs the exception at error level with the same fixed message as the other error
            // hooks.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }




        /// <summary>
        /// Add a topic to a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="topic"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        public async Task<IRepoAddTopicApiResponse?> RepoAddTopicOrDefaultAsync(string owner, string repo, string topic, CancellationToken cancellationToken = default)
        {
            try
            {
                        // Failures are logged inside RepoAddTopicAsync before this wrapper sees
                        // them.
                        return await RepoAddTopicAsync(owner, repo, topic, cancellationToken).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    // Any exception, including cancellation, is turned into a null result.
                    return null;
                }
        }

        /// <summary>
        /// Add a topic to a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="topic"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse</returns>
        public async Task<IRepoAddTopicApiResponse> RepoAddTopicAsync(string owner, string repo, string topic, CancellationToken cancellationToken = default)
        {
            // Declared before the try so the error handler can read the path built so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null owner, repo or topic throws here and goes through the error hook and
                // event.
                ValidateRepoAddTopic(owner, repo, topic);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/topics/{topic}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/topics/{topic}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The topic is escaped like the other segments, so topic "c#" becomes "c%23"
                    // and is not read as a URI fragment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Btopic%7D", System.Uri.EscapeDataString(topic.ToString()));
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
    
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
    
                    // Header credentials are applied in the fixed order used by every request
                    // here.
                    ApiKeyToken apiKeyTokenOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenOTPLocalVar);
                    apiKeyTokenOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
    
                    ApiKeyToken apiKeyTokenAuthLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthLocalVar);
                    apiKeyTokenAuthLocalVar.UseInHeader(httpRequestMessageLocalVar);
    
                    ApiKeyToken apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                    apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
    
                    ApiKeyToken apiKeyTokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccess_tokenLocalVar);
                    // The query credentials share one collection; each rebuild of Query carries
                    // all of them.
                    apiKeyTokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
    
                    ApiKeyToken apiKeyTokenSudoQueryLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoQueryLocalVar);
                    apiKeyTokenSudoQueryLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
    
                    ApiKeyToken apiKeyTokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenTokenLocalVar);
                    apiKeyTokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
    
                    // The URI is fixed here; only header changes follow.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // PUT with no request body; the topic is carried only in the path.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The path template, not the filled-in path, is given to the wrapper along
                        // with the request timestamp and serializer options.
                        RepoAddTopicApiResponse apiResponseLocalVar = new RepoAddTopicApiResponse(this.LoggerFactory.CreateLogger<RepoAddTopicApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/topics/{topic}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoAddTopicDefaultImplementation(apiResponseLocalVar, owner, repo, topic);

                        Events.ExecuteOnRepoAddTopic(apiResponseLocalVar);

                        // Rate limiting starts on every token gathered for this request when the
                        // status is 429.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Error hook and error event run in that order before the bare rethrow.
                OnErrorRepoAddTopicDefaultImplementation(e, "/repos/{owner}/{repo}/topics/{topic}", uriBuilderLocalVar.Path, owner, repo, topic);
                Events.ExecuteOnErrorRepoAddTopic(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateRepoApplyDiffPatch(string owner, string repo, UpdateFileOptions body)
        {
            // Unlike the push-mirror call, where the body is optional, the diff-patch body is
            // required and a null body throws.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // A null body is rejected here before any request is built.
            if (body == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterRepoApplyDiffPatchDefaultImplementation(IRepoApplyDiffPatchApiResponse apiResponseLocalVar, string owner, string repo, UpdateFileOptions body)
        {
            // Logs elapsed seconds and status code at information level.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        private void OnErrorRepoApplyDiffPatchDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, UpdateFileOptions body)
        {
            // Logs the exception with a fixed message at error level.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }




        /// <summary>
        /// Apply diff patch to repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (<see cref="FileResponse"/>)</returns>
        public async Task<IRepoApplyDiffPatchApiResponse?> RepoApplyDiffPatchOrDefaultAsync(string owner, string repo, UpdateFileOptions body, CancellationToken cancellationToken = default)
        {
            try
            {
                        // Delegates to RepoApplyDiffPatchAsync, which logs and raises the error
                        // event before rethrowing.
                        return await RepoApplyDiffPatchAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    // Any exception, including cancellation, makes this wrapper return null.
                    return null;
                }
        }
    }
}
