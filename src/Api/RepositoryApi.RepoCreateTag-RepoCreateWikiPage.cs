/*
 * Part of the RepositoryApi partial class: it sends POST requests that create a tag, a tag
 * protection or a wiki page in a repository, and holds the validation, logging hooks and
 * null-returning wrapper for repository deletion. Each sending method follows the same path. It
 * validates the arguments and builds the URI from HttpClient.BaseAddress with the escaped owner
 * and repo. It attaches the body and the credentials from ApiKeyProvider and BasicTokenProvider,
 * sends the request and wraps the reply. The reply then goes through an After hook and an event.
 * Failures pass through an OnError hook and an event before being rethrown, and the OrDefault
 * wrappers turn any exception into null.
 */
#nullable enable

using System;


using System.Collections.Concurrent;

using System.Collections.Generic;




using System.IO;

using System.Net;

using System.Net.Http;

using System.Net.Http.Headers;


using System.Text.Json;

using System.Text.Json.Serialization;


using System.Threading;

using System.Threading.Tasks;

using System.Threading.Channels;

using System.ComponentModel.DataAnnotations;

using System.Runtime.CompilerServices;

using Microsoft.Extensions.Logging;

using Microsoft.Extensions.DependencyInjection;

using Microsoft.Extensions.DependencyInjection.Extensions;

using Microsoft.Extensions.Hosting;

using Microsoft.Extensions.Http;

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
        /// create a new tag in a repository
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoCreateTagApiResponse</returns>
        public async Task<IRepoCreateTagApiResponse> RepoCreateTagAsync(string owner, string repo, Option<CreateTagOption> body = default(Option<CreateTagOption>), CancellationToken cancellationToken = default)
        {
            // The builder is created outside the try block so the catch can pass its Path to the
            // error hook. If validation throws, that path is still the builder's initial path, not
            // the endpoint path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation runs inside the try, so a null owner or repo reaches the error hook
                // and error event before the ArgumentNullException is rethrown to the caller.
                ValidateRepoCreateTag( owner,  repo,  body);
                // Disposing the request message at the end of this block also disposes its
                // content, including a caller's Stream wrapped in StreamContent at the body step.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only scheme, host, port and path come from the base address; the query is
                    // rebuilt below from the credential collection, not copied from BaseAddress.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A root base path uses the template alone so the result does not begin with
                    // two slashes; otherwise the template is appended, e.g. base path "/api/v1"
                    // gives "/api/v1/repos/{owner}/{repo}/tags".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/tags" : HttpClient.BaseAddress.AbsolutePath +  "/repos/{owner}/{repo}/tags";
                    // Assigning Path makes UriBuilder escape the braces, so the placeholders are
                    // matched in their encoded form; owner "alice" and repo "notes" turn a root
                    // path into "/repos/alice/notes/tags".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // Starts an empty query collection; the query-placed tokens add to it, and its
                    // ToString renders it as an encoded query string for the builder.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // With no body set the request has no content, and the content-type step
                    // further down is skipped because Content stays null.
                    if (body.IsSet)
                    {
                        // A Stream value is sent as its raw bytes; any other value is serialized
                        // to JSON with the class's shared serializer options.
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream
                            ? new StreamContent(stream)
                            : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    // Every token fetched below is kept here so that a 429 reply can put all of
                    // them into their rate-limit state, not just one.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // Header credentials are applied first, in fixed order: the OTP key, the
                    // Authorization key and the Sudo key, each requested from the same provider by
                    // its header name.
                    ApiKeyToken tokenApiKeyXMivazaOtpHeader = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyXMivazaOtpHeader);
                    tokenApiKeyXMivazaOtpHeader.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyAuthorizationHeader = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAuthorizationHeader);
                    tokenApiKeyAuthorizationHeader.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeySudoHeader = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoHeader);
                    tokenApiKeySudoHeader.UseInHeader(httpRequestMessageLocalVar);
                    // Query credentials use lowercase names; after each one the collection is
                    // rendered back into the builder so its Query is current when the URI is read.
                    ApiKeyToken tokenApiKeyAccessTokenQuery = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccessTokenQuery);
                    tokenApiKeyAccessTokenQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeySudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoQuery);
                    tokenApiKeySudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyTokenQuery = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyTokenQuery);
                    tokenApiKeyTokenQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The URI is read only after all three query tokens are applied; reading it
                    // earlier would drop their parameters from the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic token only touches a header, so it can be applied after RequestUri
                    // is fixed; it is requested with an empty key and an empty header argument.
                    BasicToken tokenBasicHeader = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicHeader);
                    tokenBasicHeader.UseInHeader(httpRequestMessageLocalVar, "");

                    // The chosen type replaces the default header StringContent sets, text/plain
                    // with UTF-8, so a JSON body is labelled with the selected type instead.
                    String[] contentTypes = new String[] {
                        "application/json","text/plain"
                    };
                    String contentType = ClientUtils.SelectHeaderContentType(contentTypes);
                    // Both checks matter: the helper may return null, and a request without a body
                    // has no content object to label.
                    if (contentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType);

                    String[] accepts = new String[] {
                        "application/json"
                    };

                    // Whatever single string the helper returns is added as one Accept entry; a
                    // null result leaves the Accept header empty.
                    String accept = ClientUtils.SelectHeaderAccept(accepts);
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");


                    // Captured just before sending; the default After log subtracts RequestedAt
                    // from DownloadedAt and reports that span in seconds.
                    var requestedAtLocalVar = DateTime.UtcNow;
                    // The response is disposed when this block ends, so its body is read into a
                    // string first and handed to the wrapper as text.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false)) {

                    string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // The wrapper gets the unexpanded path template, not the concrete path, so
                    // logs and handlers see one path per endpoint whatever owner and repo were.
                    RepoCreateTagApiResponse apiResponseLocalVar = new RepoCreateTagApiResponse(LoggerFactory.CreateLogger<RepoCreateTagApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/tags", requestedAtLocalVar, _jsonSerializerOptions);
                    // The per-call hook and its default log run before event subscribers are
                    // notified of the response.
                    AfterRepoCreateTagDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                    Events.ExecuteOnRepoCreateTag(apiResponseLocalVar);

                    // A 429 reply is not turned into an exception: each token used for this
                    // request is told to begin rate limiting, then the response is still returned.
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
            catch (Exception e)
            {
                // Failures from validation, token providers, sending or reading, cancellation
                // included, go to the error hook with both the template and the path built so far,
                // then to the error event, and are rethrown with their original stack.
                OnErrorRepoCreateTagDefaultImplementation(e, "/repos/{owner}/{repo}/tags", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorRepoCreateTag(e);
                throw;
            }
        }

        /// <summary>
        /// Owner and repo must be non-null; an unset body is allowed, but a body that is set with a
        /// null value is rejected.
        /// </summary>
        private void ValidateRepoCreateTagProtection(string owner, string repo, Option<CreateTagProtectionOption> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// The default information log runs unless the partial hook sets the flag to true; if no
        /// part of the class implements the hook, the call does nothing and the log is always
        /// written.
        /// </summary>
        private void AfterRepoCreateTagProtectionDefaultImplementation(IRepoCreateTagProtectionApiResponse apiResponseLocalVar, string owner, string repo, Option<CreateTagProtectionOption> body)
        {
            bool suppressDefaultLog = false;
            AfterRepoCreateTagProtection(ref suppressDefaultLog,  apiResponseLocalVar, owner, repo, body);
            // Logs the elapsed seconds between request and download, the status code and the path
            // template at information level.
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}",(apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,apiResponseLocalVar.StatusCode,apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Optional extension point that sees the response and the call's arguments and can set
        /// suppressDefaultLog to true to skip the default log.
        /// </summary>
        partial void AfterRepoCreateTagProtection(ref bool suppressDefaultLog, IRepoCreateTagProtectionApiResponse apiResponseLocalVar, string owner, string repo, Option<CreateTagProtectionOption> body);

        /// <summary>
        /// Error counterpart of the After hook: the partial method sees the exception, the path
        /// template and the path built so far, and may suppress the default error log.
        /// </summary>
        private void OnErrorRepoCreateTagProtectionDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<CreateTagProtectionOption> body)
        {
            bool suppressDefaultLog = false;
            OnErrorRepoCreateTagProtection(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo, body);
            // Written at error level with the exception attached, so its stack trace is kept in
            // the log entry.
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Optional extension point for failures; setting suppressDefaultLog to true replaces the
        /// default error log with the implementer's own handling.
        /// </summary>
        partial void OnErrorRepoCreateTagProtection(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<CreateTagProtectionOption> body);

        /// <summary>
        /// create a new tag protection for repository
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoCreateTagProtectionApiResponse</returns>
        public async Task<IRepoCreateTagProtectionApiResponse> RepoCreateTagProtectionOrDefaultAsync(string owner, string repo, Option<CreateTagProtectionOption> body = default(Option<CreateTagProtectionOption>), CancellationToken cancellationToken = default)
        {
            // Every exception from the inner call, including ArgumentNullException from validation
            // and cancellation, becomes a null result. The inner method's error hook and error
            // event have already run, so the failure is still logged unless a hook suppresses it.
            try
            {
                return await RepoCreateTagProtectionAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// create a new tag protection for repository
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoCreateTagProtectionApiResponse</returns>
        public async Task<IRepoCreateTagProtectionApiResponse> RepoCreateTagProtectionAsync(string owner, string repo, Option<CreateTagProtectionOption> body = default(Option<CreateTagProtectionOption>), CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Same flow as the tag request: null owner or repo, or a set body with a null
                // value, throws here and is routed through the error hook.
                ValidateRepoCreateTagProtection( owner,  repo,  body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Same path rule as the tag endpoint with "tag_protections"; under a root base
                    // path, owner "alice" and repo "notes" end up as
                    // "/repos/alice/notes/tag_protections".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/tag_protections" : HttpClient.BaseAddress.AbsolutePath +  "/repos/{owner}/{repo}/tag_protections";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    if (body.IsSet)
                    {
                        // As with tags, a Stream is passed through untouched and anything else
                        // becomes JSON text.
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream
                            ? new StreamContent(stream)
                            : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    // The same six API-key tokens and one basic token are collected here, so a 429
                    // marks all seven for rate limiting.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    ApiKeyToken tokenApiKeyXMivazaOtpHeader = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyXMivazaOtpHeader);
                    tokenApiKeyXMivazaOtpHeader.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyAuthorizationHeader = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAuthorizationHeader);
                    tokenApiKeyAuthorizationHeader.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeySudoHeader = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoHeader);
                    tokenApiKeySudoHeader.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyAccessTokenQuery = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccessTokenQuery);
                    tokenApiKeyAccessTokenQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeySudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoQuery);
                    tokenApiKeySudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyTokenQuery = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyTokenQuery);
                    tokenApiKeyTokenQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Must stay after the last query token is rendered into the builder, or the
                    // query credentials are lost.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken tokenBasicHeader = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicHeader);
                    tokenBasicHeader.UseInHeader(httpRequestMessageLocalVar, "");

                    // Only JSON is offered as the body type here, whereas the tag endpoint also
                    // lists text/plain.
                    String[] contentTypes = new String[] {
                        "application/json"
                    };
                    String contentType = ClientUtils.SelectHeaderContentType(contentTypes);
                    if (contentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType);

                    String[] accepts = new String[] {
                        "application/json"
                    };

                    String accept = ClientUtils.SelectHeaderAccept(accepts);
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");


                    // Start time for the elapsed seconds shown by the default After log.
                    var requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false)) {

                    string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // Built from the read string and the path template, as in the tag request,
                    // while the response message is still undisposed.
                    RepoCreateTagProtectionApiResponse apiResponseLocalVar = new RepoCreateTagProtectionApiResponse(LoggerFactory.CreateLogger<RepoCreateTagProtectionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/tag_protections", requestedAtLocalVar, _jsonSerializerOptions);
                    AfterRepoCreateTagProtectionDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                    Events.ExecuteOnRepoCreateTagProtection(apiResponseLocalVar);

                    // A 429 is returned to the caller like any other status, after all collected
                    // tokens begin rate limiting.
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
            catch (Exception e)
            {
                // Passes the tag-protection template and the path built so far to the error hook,
                // then publishes the error and rethrows it unchanged.
                OnErrorRepoCreateTagProtectionDefaultImplementation(e, "/repos/{owner}/{repo}/tag_protections", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorRepoCreateTagProtection(e);
                throw;
            }
        }

        /// <summary>
        /// Same null rules as the other create endpoints: owner and repo are required, the body is
        /// optional but may not be set to null.
        /// </summary>
        private void ValidateRepoCreateWikiPage(string owner, string repo, Option<CreateWikiPageOptions> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Default logging for wiki-page replies, skipped only when the partial hook sets the flag.
        /// </summary>
        private void AfterRepoCreateWikiPageDefaultImplementation(IRepoCreateWikiPageApiResponse apiResponseLocalVar, string owner, string repo, Option<CreateWikiPageOptions> body)
        {
            bool suppressDefaultLog = false;
            AfterRepoCreateWikiPage(ref suppressDefaultLog,  apiResponseLocalVar, owner, repo, body);
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}",(apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,apiResponseLocalVar.StatusCode,apiResponseLocalVar.Path);
        }

        partial void AfterRepoCreateWikiPage(ref bool suppressDefaultLog, IRepoCreateWikiPageApiResponse apiResponseLocalVar, string owner, string repo, Option<CreateWikiPageOptions> body);

        /// <summary>
        /// Logs wiki-page failures at error level unless the partial hook suppresses it.
        /// </summary>
        private void OnErrorRepoCreateWikiPageDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<CreateWikiPageOptions> body)
        {
            bool suppressDefaultLog = false;
            OnErrorRepoCreateWikiPage(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo, body);
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        partial void OnErrorRepoCreateWikiPage(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<CreateWikiPageOptions> body);

        /// <summary>
        /// Create a wiki page
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoCreateWikiPageApiResponse</returns>
        public async Task<IRepoCreateWikiPageApiResponse> RepoCreateWikiPageOrDefaultAsync(string owner, string repo, Option<CreateWikiPageOptions> body = default(Option<CreateWikiPageOptions>), CancellationToken cancellationToken = default)
        {
            // Swallows every exception from the wiki-page call and returns null, after the inner
            // method has already logged and published the error.
            try
            {
                return await RepoCreateWikiPageAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception )
            {
                return null;
            }
        }

        /// <summary>
        /// Create a wiki page
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoCreateWikiPageApiResponse</returns>
        public async Task<IRepoCreateWikiPageApiResponse> RepoCreateWikiPageAsync(string owner, string repo, Option<CreateWikiPageOptions> body = default(Option<CreateWikiPageOptions>), CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation comes first, before any token is fetched, so invalid arguments never
                // trigger a provider call.
                ValidateRepoCreateWikiPage( owner,  repo,  body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The wiki endpoint path ends in "wiki/new"; with a root base path, owner
                    // "alice" and repo "notes" give "/repos/alice/notes/wiki/new".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/wiki/new" : HttpClient.BaseAddress.AbsolutePath +  "/repos/{owner}/{repo}/wiki/new";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    if (body.IsSet)
                    {
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream
                            ? new StreamContent(stream)
                            : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    // All tokens used for this request are gathered so that a 429 reply can begin
                    // rate limiting on each of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    ApiKeyToken tokenApiKeyXMivazaOtpHeader = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyXMivazaOtpHeader);
                    tokenApiKeyXMivazaOtpHeader.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyAuthorizationHeader = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAuthorizationHeader);
                    tokenApiKeyAuthorizationHeader.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeySudoHeader = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoHeader);
                    tokenApiKeySudoHeader.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyAccessTokenQuery = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccessTokenQuery);
                    tokenApiKeyAccessTokenQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeySudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoQuery);
                    tokenApiKeySudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyTokenQuery = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyTokenQuery);
                    tokenApiKeyTokenQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The URI is fixed here, after the query credentials; the basic token that
                    // follows only sets a header.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken tokenBasicHeader = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicHeader);
                    tokenBasicHeader.UseInHeader(httpRequestMessageLocalVar, "");

                    String[] contentTypes = new String[] {
                        "application/json"
                    };
                    String contentType = ClientUtils.SelectHeaderContentType(contentTypes);
                    if (contentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentType);

                    // Two reply types are offered, JSON and HTML; only the string the helper
                    // returns is added to the Accept header.
                    String[] accepts = new String[] {
                        "application/json",
                        "text/html"
                    };

                    String accept = ClientUtils.SelectHeaderAccept(accepts);
                    if (accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");


                    // Start time for the elapsed seconds shown in the default After log.
                    var requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false)) {

                    string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // The response body is read into a string and wrapped with the "wiki/new"
                    // template before the response message is disposed.
                    RepoCreateWikiPageApiResponse apiResponseLocalVar = new RepoCreateWikiPageApiResponse(LoggerFactory.CreateLogger<RepoCreateWikiPageApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/wiki/new", requestedAtLocalVar, _jsonSerializerOptions);
                    AfterRepoCreateWikiPageDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                    Events.ExecuteOnRepoCreateWikiPage(apiResponseLocalVar);

                    // A 429 reply still returns normally; the tokens only begin rate limiting, and
                    // no exception is raised.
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
            catch (Exception e)
            {
                // Reports the failure with the wiki template and the path built so far, publishes
                // it to the error event, then rethrows.
                OnErrorRepoCreateWikiPageDefaultImplementation(e, "/repos/{owner}/{repo}/wiki/new", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorRepoCreateWikiPage(e);
                throw;
            }
        }

        /// <summary>
        /// Delete takes no body, so only owner and repo are checked for null.
        /// </summary>
        private void ValidateRepoDelete(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

        }

        /// <summary>
        /// Default logging for delete replies; the partial hook can set the flag to skip it.
        /// </summary>
        private void AfterRepoDeleteDefaultImplementation(IRepoDeleteApiResponse apiResponseLocalVar, string owner, string repo)
        {
            bool suppressDefaultLog = false;
            AfterRepoDelete(ref suppressDefaultLog,  apiResponseLocalVar, owner, repo);
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}",(apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,apiResponseLocalVar.StatusCode,apiResponseLocalVar.Path);
        }

        partial void AfterRepoDelete(ref bool suppressDefaultLog, IRepoDeleteApiResponse apiResponseLocalVar, string owner, string repo);

        /// <summary>
        /// Logs delete failures at error level unless the partial hook suppresses it.
        /// </summary>
        private void OnErrorRepoDeleteDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            bool suppressDefaultLog = false;
            OnErrorRepoDelete(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, owner, repo);
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        partial void OnErrorRepoDelete(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo);

        /// <summary>
        /// Delete a repository
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoDeleteApiResponse</returns>
        public async Task<IRepoDeleteApiResponse> RepoDeleteOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // Any exception from the delete call, including a validation failure, is swallowed and
            // the caller receives null instead of a response.
            try
            {
                return await RepoDeleteAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception )
            {
                return null;
            }
        }
    }
}
