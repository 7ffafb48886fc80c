/*
 * Sends HTTP DELETE requests that remove a repository's push mirror, a release by numeric id, a
 * release attachment, or a release by tag name. It also holds the validation and logging helpers
 * for deleting a tag. Each public ...Async method follows the same path: check required arguments,
 * build the URI from HttpClient.BaseAddress and an escaped path template, and attach every
 * credential from ApiKeyProvider and BasicTokenProvider to headers or the query. It then sends
 * DELETE and wraps the reply in an operation-specific response object. That object goes to the
 * After logging hook and the matching Events callback, and the used tokens start rate limiting on
 * a 429 reply. Any failure goes through the OnError hook and the Events error callback and is
 * rethrown, while each OrDefault variant turns any exception into null. The instance's HttpClient,
 * token providers, Events, Logger, LoggerFactory and _jsonSerializerOptions are shared by all of
 * these methods.
 */
#nullable enable

using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Net.Mime;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Web;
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
        /// Delete a push mirror from a repository.
        /// </summary>
        /// <exception cref="ApiException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="name">name of the pushMirror</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoDeletePushMirrorApiResponse</returns>
        public async Task<IRepoDeletePushMirrorApiResponse> RepoDeletePushMirrorAsync(string owner, string repo, string name, System.Threading.CancellationToken cancellationToken = default)
        {
            // Created before the try so the catch block can pass the path built so far to the
            // error hook. If validation throws first, the builder still holds its default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            // Every exception raised inside reaches the catch below, which logs it, raises the
            // error event and rethrows it. This covers argument validation, a missing base
            // address, token lookups, transport failures and cancellation.
            try
            {
                // Runs before any token is fetched or request object is created. An argument it
                // rejects therefore stops the call without any network traffic.
                ValidateRepoDeletePushMirror(owner, repo, name);

                // The request message is disposed when this block ends, which happens after the
                // response wrapper has been built and returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // HttpClient.BaseAddress must be set. Its scheme, host and port are copied so
                    // the request targets the same server the client was configured for.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // With a base path such as /api/v1, the template is appended to give
                    // /api/v1/repos/{owner}/{repo}/push_mirrors/{name}. A bare root "/" uses the
                    // template alone, so the result never starts with a double slash.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/push_mirrors/{name}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/push_mirrors/{name}";
                    // Assigning UriBuilder.Path percent-encodes the braces, so each placeholder is
                    // matched in its %7B...%7D form. Each value goes through Uri.EscapeDataString:
                    // an owner of "a b" becomes a%20b, and a "/" inside a value becomes %2F rather
                    // than a new path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // A mirror name containing "/" or spaces still lands in a single escaped path
                    // segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bname%7D", Uri.EscapeDataString(name.ToString()));

                    // Parsing an empty string yields an empty, writable query collection. The
                    // query-based tokens below add to it, and its ToString renders the encoded
                    // query text.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Collects every token attached to this request, so all of them can be told to
                    // begin rate limiting if the server answers 429.
                    var tokenBaseLocalVars = new List<TokenBase>();

                    {
                        // Each credential is fetched from ApiKeyProvider by its key name and
                        // awaited one after another. The first three fetched here are written into
                        // request headers.
                        var apiKeyTokenLocalVar_0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_0);
                        apiKeyTokenLocalVar_0.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        var apiKeyTokenLocalVar_1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_1);
                        apiKeyTokenLocalVar_1.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        var apiKeyTokenLocalVar_2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_2);
                        apiKeyTokenLocalVar_2.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        // Query tokens add their value to the shared collection. The builder's
                        // Query is reassigned after each one, so the URI carries every parameter
                        // added so far, not just the last.
                        var apiKeyTokenLocalVar_3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_3);
                        apiKeyTokenLocalVar_3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        // The lowercase "sudo" key is applied as a query parameter, while "Sudo"
                        // above is applied as a header. Both are requested and attached on every
                        // call.
                        var apiKeyTokenLocalVar_4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_4);
                        apiKeyTokenLocalVar_4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        var apiKeyTokenLocalVar_5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_5);
                        apiKeyTokenLocalVar_5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    // The URI is fixed here, after the last query token has been added. Any later
                    // change to the builder would no longer reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // The basic token writes only to the request headers, so it can be added
                        // after RequestUri is already set.
                        var basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(basicTokenLocalVar);
                        basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    // A new DELETE method object is created per request. No content is attached,
                    // so the request has no body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Captured just before sending. The response object keeps it, and the After
                    // hook subtracts it from DownloadedAt to log the elapsed seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // SendAsync observes the cancellation token, and a cancellation surfaces as an
                    // exception handled by the catch below. The response is disposed when this
                    // block exits.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string before the wrapper is built. The
                        // string is then handed over together with the raw request and response
                        // objects.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the unexpanded path template rather than the
                        // escaped path. It also gets the send time and the shared JSON options for
                        // reading the body.
                        RepoDeletePushMirrorApiResponse apiResponseLocalVar = new RepoDeletePushMirrorApiResponse(LoggerFactory.CreateLogger<RepoDeletePushMirrorApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/push_mirrors/{name}", requestedAtLocalVar, _jsonSerializerOptions);

                        // After a reply, the steps run in this order: log through the After hook,
                        // raise the success event, then check for 429. A handler that throws sends
                        // control to the catch, and no response is returned.
                        AfterRepoDeletePushMirrorDefaultImplementation(apiResponseLocalVar, owner, repo, name);

                        Events.ExecuteOnRepoDeletePushMirror(apiResponseLocalVar);

                        // On HTTP 429, BeginRateLimit is called on each collected token, whether
                        // it was used as a header, a query parameter or basic credentials. The
                        // response is still returned normally instead of being thrown.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Reports both the template and the path reached so far, which is the fully
                // escaped path if SendAsync failed. The bare throw then rethrows the original
                // exception with its stack trace intact.
                OnErrorRepoDeletePushMirrorDefaultImplementation(e, "/repos/{owner}/{repo}/push_mirrors/{name}", uriBuilderLocalVar.Path, owner, repo, name);
                Events.ExecuteOnErrorRepoDeletePushMirror(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoDeleteRelease(string owner, string repo)
        {
            // Only owner and repo can be null, because id is a long. Empty strings pass this check
            // and are sent as empty path segments.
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
        private void AfterRepoDeleteReleaseDefaultImplementation(IRepoDeleteReleaseApiResponse apiResponseLocalVar, string owner, string repo, long id)
        {
            // Passes the elapsed seconds from RequestedAt to DownloadedAt, the status code and the
            // response path to the logger at information level.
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
        private void OnErrorRepoDeleteReleaseDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id)
        {
            // Logs the exception at error level with a fixed message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Deletes a single release of a repository
        /// </summary>
        /// <exception cref="ApiException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">ID of the release to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (object)</returns>
        public async Task<IRepoDeleteReleaseApiResponse> RepoDeleteReleaseOrDefaultAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from RepoDeleteReleaseAsync is swallowed and turned into a null
            // result, including ArgumentNullException and cancellation. The error hook and error
            // event have already run inside that call. An error status code that the inner call
            // returns normally still comes back as a response object, so null means the call
            // itself failed.
            try
            {
                // ConfigureAwait(false) keeps the continuation off the caller's synchronization
                // context, as every await in this class does.
                return await RepoDeleteReleaseAsync(owner, repo, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes a single release of a repository
        /// </summary>
        /// <exception cref="ApiException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">ID of the release to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoDeleteReleaseApiResponse</returns>
        public async Task<IRepoDeleteReleaseApiResponse> RepoDeleteReleaseAsync(string owner, string repo, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Follows the same build, authenticate, send and report sequence as the push mirror
            // delete. The builder lives outside the try so the catch can report the partial path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Only owner and repo are checked, because the numeric id cannot be null.
                ValidateRepoDeleteRelease(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // A BaseAddress is required here as well, and its scheme, host and port are
                    // reused for the request.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // With a root base address, owner "o", repo "r" and id 42, the finished path
                    // is /repos/o/r/releases/42.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/releases/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/releases/{id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The long id is formatted with ToString before escaping, so 42 becomes the
                    // segment 42. Digits need no percent-encoding.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    // A fresh collection is created per call, so query values never carry over
                    // from one request to the next.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Holds the seven tokens of this call, six API keys and one basic token, for
                    // the 429 handling below.
                    var tokenBaseLocalVars = new List<TokenBase>();

                    {
                        // Uses the same six API key names, in the same order, as the other
                        // operations: three header keys first, then three query keys.
                        var apiKeyTokenLocalVar_6 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_6);
                        apiKeyTokenLocalVar_6.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        var apiKeyTokenLocalVar_7 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_7);
                        apiKeyTokenLocalVar_7.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        var apiKeyTokenLocalVar_8 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_8);
                        apiKeyTokenLocalVar_8.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        // Reassigning Query after each query token keeps the builder in step with
                        // the collection.
                        var apiKeyTokenLocalVar_9 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_9);
                        apiKeyTokenLocalVar_9.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        var apiKeyTokenLocalVar_10 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_10);
                        apiKeyTokenLocalVar_10.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        var apiKeyTokenLocalVar_11 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_11);
                        apiKeyTokenLocalVar_11.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    // The request URI is set only after all query parameters exist.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // Basic credentials go into a header and do not affect the URI.
                        var basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(basicTokenLocalVar);
                        basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // The send time is taken immediately before SendAsync, so token lookups and
                    // URI building are not counted in the logged duration.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response is built from the template
                        // /repos/{owner}/{repo}/releases/{id}, not from the expanded path.
                        RepoDeleteReleaseApiResponse apiResponseLocalVar = new RepoDeleteReleaseApiResponse(LoggerFactory.CreateLogger<RepoDeleteReleaseApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/releases/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging hook runs before the event handlers, so the entry is written
                        // even if a handler then throws.
                        AfterRepoDeleteReleaseDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                        Events.ExecuteOnRepoDeleteRelease(apiResponseLocalVar);

                        // A 429 reply flags every token used in this call, and the response is
                        // still returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Passes the numeric id, the template and the built path to the error hook before
                // the error event fires and the exception is rethrown.
                OnErrorRepoDeleteReleaseDefaultImplementation(e, "/repos/{owner}/{repo}/releases/{id}", uriBuilderLocalVar.Path, owner, repo, id);
                Events.ExecuteOnErrorRepoDeleteRelease(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoDeleteReleaseAttachment(string owner, string repo)
        {
            // Both numeric ids are value types, so only the two strings need a null check.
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
        /// <param name="attachmentId"></param>
        private void AfterRepoDeleteReleaseAttachmentDefaultImplementation(IRepoDeleteReleaseAttachmentApiResponse apiResponseLocalVar, string owner, string repo, long id, long attachmentId)
        {
            // Logs elapsed seconds, status code and path at information level, in the same way as
            // the other After hooks.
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
        /// <param name="attachmentId"></param>
        private void OnErrorRepoDeleteReleaseAttachmentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id, long attachmentId)
        {
            // Writes the exception at error level with the same fixed message as the other error
            // hooks.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a release attachment
        /// </summary>
        /// <exception cref="ApiException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the release</param>
        /// <param name="attachmentId">id of the attachment to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (object)</returns>
        public async Task<IRepoDeleteReleaseAttachmentApiResponse> RepoDeleteReleaseAttachmentOrDefaultAsync(string owner, string repo, long id, long attachmentId, System.Threading.CancellationToken cancellationToken = default)
        {
            // Converts any failure of the attachment delete, including argument and cancellation
            // errors, into a null result after the inner call has logged it and raised its error
            // event.
            try
            {
                return await RepoDeleteReleaseAttachmentAsync(owner, repo, id, attachmentId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Delete a release attachment
        /// </summary>
        /// <exception cref="ApiException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the release</param>
        /// <param name="attachmentId">id of the attachment to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoDeleteReleaseAttachmentApiResponse</returns>
        public async Task<IRepoDeleteReleaseAttachmentApiResponse> RepoDeleteReleaseAttachmentAsync(string owner, string repo, long id, long attachmentId, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is kept outside the try so the error hook can report how far the path
            // was built.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // The release id and attachment id are longs and are never null, so only owner and
                // repo are validated.
                ValidateRepoDeleteReleaseAttachment(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // The template uses attachment_id with an underscore, and the replacement
                    // below must match that spelling rather than the parameter name attachmentId.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/releases/{id}/assets/{attachment_id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/releases/{id}/assets/{attachment_id}";
                    // With owner "o", repo "r", id 7 and attachmentId 3, the path becomes
                    // /repos/o/r/releases/7/assets/3.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // Replacing %7Bid%7D first cannot touch the attachment placeholder, because
                    // %7Bid%7D is not a substring of %7Battachment_id%7D.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Battachment_id%7D", Uri.EscapeDataString(attachmentId.ToString()));

                    // An empty query collection is started for this request's query tokens.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // Tracks every token applied to this request so a 429 reply can flag all of
                    // them.
                    var tokenBaseLocalVars = new List<TokenBase>();

                    {
                        // Header credentials are fetched and applied one at a time before the
                        // query credentials.
                        var apiKeyTokenLocalVar_12 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_12);
                        apiKeyTokenLocalVar_12.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        var apiKeyTokenLocalVar_13 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_13);
                        apiKeyTokenLocalVar_13.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        var apiKeyTokenLocalVar_14 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_14);
                        apiKeyTokenLocalVar_14.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        // Each query token adds its value to the shared collection, and Query is
                        // rebuilt from the whole collection afterwards.
                        var apiKeyTokenLocalVar_15 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_15);
                        apiKeyTokenLocalVar_15.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        var apiKeyTokenLocalVar_16 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_16);
                        apiKeyTokenLocalVar_16.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        var apiKeyTokenLocalVar_17 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_17);
                        apiKeyTokenLocalVar_17.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    // The URI, including every query parameter, is frozen onto the request before
                    // the basic credentials are added.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // Basic credentials are attached as a header last, once the URI is already
                        // fixed.
                        var basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(basicTokenLocalVar);
                        basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // The timestamp is taken just before sending and later compared with
                    // DownloadedAt for the logged duration.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block ends, after the wrapper has been
                    // returned.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper gets the raw body string, the template path and the shared
                        // serializer options.
                        RepoDeleteReleaseAttachmentApiResponse apiResponseLocalVar = new RepoDeleteReleaseAttachmentApiResponse(LoggerFactory.CreateLogger<RepoDeleteReleaseAttachmentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/releases/{id}/assets/{attachment_id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging hook runs first, then the success event, then the 429 check.
                        AfterRepoDeleteReleaseAttachmentDefaultImplementation(apiResponseLocalVar, owner, repo, id, attachmentId);

                        Events.ExecuteOnRepoDeleteReleaseAttachment(apiResponseLocalVar);

                        // A 429 reply starts rate limiting on every token from this call, but the
                        // response is still returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Both ids are passed to the error hook together with the partial path. The bare
                // throw then preserves the original exception.
                OnErrorRepoDeleteReleaseAttachmentDefaultImplementation(e, "/repos/{owner}/{repo}/releases/{id}/assets/{attachment_id}", uriBuilderLocalVar.Path, owner, repo, id, attachmentId);
                Events.ExecuteOnErrorRepoDeleteReleaseAttachment(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="tag"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoDeleteReleaseByTag(string owner, string repo, string tag)
        {
            // The checks run in order and the first null throws. With owner and tag both null, the
            // exception names owner.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // The tag is a string, so unlike the numeric-id deletes it needs its own null check.
            if (tag == null)
                throw new ArgumentNullException(nameof(tag));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="tag"></param>
        private void AfterRepoDeleteReleaseByTagDefaultImplementation(IRepoDeleteReleaseByTagApiResponse apiResponseLocalVar, string owner, string repo, string tag)
        {
            // Logs duration, status code and path for the tag-based release delete.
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
        /// <param name="tag"></param>
        private void OnErrorRepoDeleteReleaseByTagDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string tag)
        {
            // Logs the failure at error level with the shared fixed message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a release by tag name
        /// </summary>
        /// <exception cref="ApiException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="tag">tag name of the release to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (object)</returns>
        public async Task<IRepoDeleteReleaseByTagApiResponse> RepoDeleteReleaseByTagOrDefaultAsync(string owner, string repo, string tag, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception becomes a null result, so callers cannot tell a bad argument from a
            // network failure without looking at the logs or the error event.
            try
            {
                return await RepoDeleteReleaseByTagAsync(owner, repo, tag, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Delete a release by tag name
        /// </summary>
        /// <exception cref="ApiException"></exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="tag">tag name of the release to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoDeleteReleaseByTagApiResponse</returns>
        public async Task<IRepoDeleteReleaseByTagApiResponse> RepoDeleteReleaseByTagAsync(string owner, string repo, string tag, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is declared before the try so the catch can report whatever path was
            // produced.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Rejects a null owner, repo or tag before any token lookup or network call.
                ValidateRepoDeleteReleaseByTag(owner, repo, tag);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // With a root base address the path is
                    // /repos/{owner}/{repo}/releases/tags/{tag}, and any base path such as /api/v1
                    // is put in front of it.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/releases/tags/{tag}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/releases/tags/{tag}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // Tags are escaped as data, so "v1.0/rc" becomes v1.0%2Frc and "v1 beta"
                    // becomes v1%20beta. Each tag stays one path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Btag%7D", Uri.EscapeDataString(tag.ToString()));

                    // A new, empty query collection is created for this request.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    var tokenBaseLocalVars = new List<TokenBase>();

                    {
                        // The same three header keys and three query keys are fetched, in the same
                        // order as the other deletes.
                        var apiKeyTokenLocalVar_18 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_18);
                        apiKeyTokenLocalVar_18.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        var apiKeyTokenLocalVar_19 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_19);
                        apiKeyTokenLocalVar_19.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        var apiKeyTokenLocalVar_20 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_20);
                        apiKeyTokenLocalVar_20.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        // Query tokens add parameters to the shared collection, and Query is
                        // reassigned after each so none is lost.
                        var apiKeyTokenLocalVar_21 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_21);
                        apiKeyTokenLocalVar_21.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        var apiKeyTokenLocalVar_22 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_22);
                        apiKeyTokenLocalVar_22.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        var apiKeyTokenLocalVar_23 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(apiKeyTokenLocalVar_23);
                        apiKeyTokenLocalVar_23.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    // The request URI is assigned after the final query token.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // The basic token is applied as a header after the URI is fixed.
                        var basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(basicTokenLocalVar);
                        basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Recorded just before sending, for the duration written by the After hook.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response keeps the tag template path, not the escaped tag.
                        RepoDeleteReleaseByTagApiResponse apiResponseLocalVar = new RepoDeleteReleaseByTagApiResponse(LoggerFactory.CreateLogger<RepoDeleteReleaseByTagApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/releases/tags/{tag}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging, the success event and the rate-limit check run in that order on
                        // every reply.
                        AfterRepoDeleteReleaseByTagDefaultImplementation(apiResponseLocalVar, owner, repo, tag);

                        Events.ExecuteOnRepoDeleteReleaseByTag(apiResponseLocalVar);

                        // On 429, all seven tokens from this call begin rate limiting, and the
                        // response is still returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                            foreach(TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Passes the tag and the partial path to the error hook, raises the error event,
                // then rethrows the original exception.
                OnErrorRepoDeleteReleaseByTagDefaultImplementation(e, "/repos/{owner}/{repo}/releases/tags/{tag}", uriBuilderLocalVar.Path, owner, repo, tag);
                Events.ExecuteOnErrorRepoDeleteReleaseByTag(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="tag"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoDeleteTag(string owner, string repo, string tag)
        {
            // Performs the same ordered null checks on owner, repo and tag as the tag-based
            // release validation.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (tag == null)
                throw new ArgumentNullException(nameof(tag));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="tag"></param>
        private void AfterRepoDeleteTagDefaultImplementation(IRepoDeleteTagApiResponse apiResponseLocalVar, string owner, string repo, string tag)
        {
            // Logs elapsed seconds, status code and path for a tag delete response, in the same
            // way as the other After hooks.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }
    }
}
