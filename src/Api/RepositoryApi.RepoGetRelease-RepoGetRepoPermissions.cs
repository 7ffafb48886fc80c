#pragma warning disable CS0618
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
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
        /// Get a release
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the release to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IRepoGetReleaseApiResponse}"/>Task containing the response to the API call that eventually encapsulate the data returned during the call.</returns>
        public async Task<IRepoGetReleaseApiResponse> RepoGetReleaseAsync(string owner, string repo, long id, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can pass on whatever path had been built
            // when the failure happened.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs inside the try, so an ArgumentNullException also goes through
                // the error hook and the Events error callback before it is rethrown.
                ValidateRepoGetRelease(owner,repo);

                // The request message is disposed when this block ends, after the response wrapper
                // has been built and returned from inside it.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Host, port and scheme come from HttpClient.BaseAddress, so BaseAddress must
                    // be set before any call; if it is null the exception is logged and rethrown
                    // by the catch below.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/releases/{id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/releases/{id}";
                    // Reading Path back from UriBuilder returns the braces percent-encoded, so the
                    // placeholder is looked for as %7Bowner%7D. EscapeDataString keeps a value
                    // inside one segment: an owner of "a/b" becomes "a%2Fb" and cannot add an
                    // extra path level.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The long id goes in as its decimal text, e.g. 42 turns /releases/%7Bid%7D
                    // into /releases/42.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                    // Parsing an empty string gives an empty, writable collection whose ToString
                    // yields a URL-encoded query string. The query-token calls below add their
                    // parameters to it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // Every token fetched for this request is collected here, so the 429 branch
                    // can start rate limiting on all of them together.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The three header tokens are fetched and applied first. Each GetAsync honours
                    // the cancellation token, so a cancelled call stops here and reaches the
                    // catch.
                    ApiKeyToken tokenApiKeyX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyX_MIVAZA_OTPLocalVar);
                    tokenApiKeyX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeyAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAuthorizationLocalVar);
                    tokenApiKeyAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
                    tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    // Query tokens add to the shared collection, and Query is reassigned after
                    // each one so the builder always holds every parameter gathered so far, not
                    // only the latest one.
                    ApiKeyToken tokenApiKeyAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccessTokenLocalVar);
                    tokenApiKeyAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenApiKeysudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeysudoLocalVar);
                    tokenApiKeysudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenApiKeytokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeytokenLocalVar);
                    tokenApiKeytokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed only after the last query token has been added. Setting it
                    // earlier would leave out parameters added later.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is fetched and applied after RequestUri is set because it
                    // only touches headers.
                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // The Accept header is added only when a value comes back, so a null result
                    // leaves the request without one.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken right before sending; the After hook subtracts RequestedAt from
                    // DownloadedAt to measure the round trip.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // A cancelled token or a transport failure throws out of SendAsync and is
                    // handled by the catch, which logs it and rethrows.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string before the using block disposes the
                        // response message, so the wrapper built next already has the content.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper gets the unfilled path template rather than the escaped
                        // request path, along with the request, response, body text, start time
                        // and shared JSON options.
                        RepositoryApi.RepoGetReleaseApiResponse apiResponseLocalVar = new RepositoryApi.RepoGetReleaseApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoGetReleaseApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/releases/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Order after a reply: first the default logging hook, then the Events
                        // callback, then the 429 check.
                        AfterRepoGetReleaseDefaultImplementation(apiResponseLocalVar, owner, repo, id);

                        Events.ExecuteOnRepoGetRelease(apiResponseLocalVar);

                        // Only 429 gets special handling here. Every other status, error codes
                        // included, is returned as a normal response object and does not throw.
                        switch (apiResponseLocalVar.StatusCode)
                        {
                            case System.Net.HttpStatusCode.TooManyRequests:
                                foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                {
                                    // A 429 response means too many requests were sent, so rate limiting starts for every token used.
                                    tokenBaseLocalVar.BeginRateLimit();
                                }
                                break;
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // The error hook gets both the path template and the path built so far, then the
                // Events error callback runs.
                OnErrorRepoGetReleaseDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/releases/{id}", uriBuilderLocalVar.Path, owner, repo, id);
                Events.ExecuteOnErrorRepoGetRelease(exceptionLocalVar);
                // A bare throw rethrows the original exception with its stack trace, after logging
                // and the callback.
                throw;
            }
        }

        /// <summary>
        /// Only null is rejected; empty strings pass, and the numeric release and attachment ids
        /// are not checked at all.
        /// </summary>
        private void ValidateRepoGetReleaseAttachment(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Passes the seconds between RequestedAt and DownloadedAt, the status code and the path to
        /// the information log; a reply that arrives 0.25 s after sending logs 0.25.
        /// </summary>
        private void AfterRepoGetReleaseAttachmentDefaultImplementation(Mivaza.Net.Api.IRepoGetReleaseAttachmentApiResponse apiResponseLocalVar, string owner, string repo, long id, long attachmentId)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception at error level with a fixed message; the path and argument parameters
        /// are not used in the message.
        /// </summary>
        private void OnErrorRepoGetReleaseAttachmentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id, long attachmentId)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the release</param>
        /// <param name="attachmentId">id of the attachment to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IRepoGetReleaseAttachmentApiResponse}"/>Task containing the response to the API call, or null if an error response is received.</returns>
        public async Task<IRepoGetReleaseAttachmentApiResponse> RepoGetReleaseAttachmentOrDefaultAsync(string owner, string repo, long id, long attachmentId, CancellationToken cancellationToken = default)
        {
            // Any exception from the full call makes this return null, including validation
            // failures and cancellation. A reply with an error status still comes back as a
            // response object, because the request method does not throw on status codes.
            try
            {
                return await RepoGetReleaseAttachmentAsync(owner, repo, id, attachmentId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the release</param>
        /// <param name="attachmentId">id of the attachment to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IRepoGetReleaseAttachmentApiResponse}"/>Task containing the response to the API call that eventually encapsulate the data returned during the call.</returns>
        public async Task<IRepoGetReleaseAttachmentApiResponse> RepoGetReleaseAttachmentAsync(string owner, string repo, long id, long attachmentId, CancellationToken cancellationToken = default)
        {
            // Same flow as RepoGetReleaseAsync, with a fourth placeholder for the asset id.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateRepoGetReleaseAttachment(owner,repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With a root base address this gives
                    // /repos/{owner}/{repo}/releases/{id}/assets/{attachment_id} before the
                    // placeholders are filled.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/releases/{id}/assets/{attachment_id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/releases/{id}/assets/{attachment_id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));
                    // The placeholder name contains an underscore, which is not escaped, so it is
                    // matched as %7Battachment_id%7D; an attachmentId of 7 leaves /assets/7.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Battachment_id%7D", System.Uri.EscapeDataString(attachmentId.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // Fresh collections for each call, so no query parameters or tokens carry over
                    // between requests.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenApiKeyX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyX_MIVAZA_OTPLocalVar);
                    tokenApiKeyX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeyAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAuthorizationLocalVar);
                    tokenApiKeyAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
                    tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeyAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccessTokenLocalVar);
                    tokenApiKeyAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Query is rebuilt from the collection after each query token, so the final
                    // URI has the access_token, sudo and token parameters together.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenApiKeysudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeysudoLocalVar);
                    tokenApiKeysudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenApiKeytokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeytokenLocalVar);
                    tokenApiKeytokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set after the last query token so no parameter is left out of the sent URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block ends, after its body has been read
                    // and wrapped.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        RepositoryApi.RepoGetReleaseAttachmentApiResponse apiResponseLocalVar = new RepositoryApi.RepoGetReleaseAttachmentApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoGetReleaseAttachmentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/releases/{id}/assets/{attachment_id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging comes before the Events callback, so the log entry exists even
                        // if a callback throws; such a throw then goes to the catch.
                        AfterRepoGetReleaseAttachmentDefaultImplementation(apiResponseLocalVar, owner, repo, id, attachmentId);

                        Events.ExecuteOnRepoGetReleaseAttachment(apiResponseLocalVar);

                        // Only a 429 changes token state; other statuses pass through unchanged.
                        switch (apiResponseLocalVar.StatusCode)
                        {
                            case System.Net.HttpStatusCode.TooManyRequests:
                                foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                {
                                    // A 429 response means too many requests were sent, so rate limiting starts for every token used.
                                    tokenBaseLocalVar.BeginRateLimit();
                                }
                                break;
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // The path passed here is the one built so far, which stays at the UriBuilder
                // default if validation failed before any path was set.
                OnErrorRepoGetReleaseAttachmentDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/releases/{id}/assets/{attachment_id}", uriBuilderLocalVar.Path, owner, repo, id, attachmentId);
                Events.ExecuteOnErrorRepoGetReleaseAttachment(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Rejects a null tag as well as a null owner or repo; an empty tag passes and produces an
        /// empty path segment.
        /// </summary>
        private void ValidateRepoGetReleaseByTag(string owner, string repo, string tag)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (tag == null)
                throw new ArgumentNullException(nameof(tag));
        }

        /// <summary>
        /// Same elapsed-time and status logging as the other After hooks.
        /// </summary>
        private void AfterRepoGetReleaseByTagDefaultImplementation(Mivaza.Net.Api.IRepoGetReleaseByTagApiResponse apiResponseLocalVar, string owner, string repo, string tag)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs only the exception and a fixed message; the tag and path arguments do not appear in
        /// the log.
        /// </summary>
        private void OnErrorRepoGetReleaseByTagDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string tag)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="tag">tag name of the release to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IRepoGetReleaseByTagApiResponse}"/>Task containing the response to the API call, or null if an error response is received.</returns>
        public async Task<IRepoGetReleaseByTagApiResponse> RepoGetReleaseByTagOrDefaultAsync(string owner, string repo, string tag, CancellationToken cancellationToken = default)
        {
            try
            {
                // Returns null for any exception from the tag lookup, so a caller cannot tell
                // cancellation from a network failure through this method.
                return await RepoGetReleaseByTagAsync(owner, repo, tag, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="tag">tag name of the release to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IRepoGetReleaseByTagApiResponse}"/>Task containing the response to the API call that eventually encapsulate the data returned during the call.</returns>
        public async Task<IRepoGetReleaseByTagApiResponse> RepoGetReleaseByTagAsync(string owner, string repo, string tag, CancellationToken cancellationToken = default)
        {
            // Same request flow as the id-based lookup, with the release selected by tag name
            // instead of id.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Called inside the try, so a null tag is logged and raised through Events before
                // it propagates.
                ValidateRepoGetReleaseByTag(owner,repo,tag);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The literal "tags" segment keeps this route separate from the id route, e.g.
                    // /repos/{owner}/{repo}/releases/tags/{tag}.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/releases/tags/{tag}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/releases/tags/{tag}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // Tags may contain characters that EscapeDataString encodes: "v1.0 beta"
                    // becomes "v1.0%20beta" and "release/1" becomes "release%2F1", so the tag
                    // stays a single path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Btag%7D", System.Uri.EscapeDataString(tag.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenApiKeyX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyX_MIVAZA_OTPLocalVar);
                    tokenApiKeyX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeyAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAuthorizationLocalVar);
                    tokenApiKeyAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
                    tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeyAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccessTokenLocalVar);
                    tokenApiKeyAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Rebuilding Query after each token keeps the UriBuilder in step with the
                    // collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenApiKeysudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeysudoLocalVar);
                    tokenApiKeysudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenApiKeytokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeytokenLocalVar);
                    tokenApiKeytokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The request URI is fixed here, once all query tokens are in.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Recorded just before sending so the logged duration covers the network round
                    // trip.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Carries the tag route template, not the filled path with the escaped
                        // tag.
                        RepositoryApi.RepoGetReleaseByTagApiResponse apiResponseLocalVar = new RepositoryApi.RepoGetReleaseByTagApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoGetReleaseByTagApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/releases/tags/{tag}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoGetReleaseByTagDefaultImplementation(apiResponseLocalVar, owner, repo, tag);

                        Events.ExecuteOnRepoGetReleaseByTag(apiResponseLocalVar);

                        // On 429 every token in the list, header, query and basic alike, is told
                        // to begin rate limiting.
                        switch (apiResponseLocalVar.StatusCode)
                        {
                            case System.Net.HttpStatusCode.TooManyRequests:
                                foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                {
                                    // A 429 response means too many requests were sent, so rate limiting starts for every token used.
                                    tokenBaseLocalVar.BeginRateLimit();
                                }
                                break;
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Reports the failure with the tag route template and the partial path, then
                // raises the Events error callback.
                OnErrorRepoGetReleaseByTagDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/releases/tags/{tag}", uriBuilderLocalVar.Path, owner, repo, tag);
                Events.ExecuteOnErrorRepoGetReleaseByTag(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Null checks only; an empty collaborator name passes and produces an empty segment before
        /// /permission.
        /// </summary>
        private void ValidateRepoGetRepoPermissions(string owner, string repo, string collaborator)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (collaborator == null)
                throw new ArgumentNullException(nameof(collaborator));
        }

        /// <summary>
        /// Logs duration, status and path for the permission lookup, like the other After hooks.
        /// </summary>
        private void AfterRepoGetRepoPermissionsDefaultImplementation(Mivaza.Net.Api.IRepoGetRepoPermissionsApiResponse apiResponseLocalVar, string owner, string repo, string collaborator)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error-level log with the exception; the collaborator argument is not part of the
        /// message.
        /// </summary>
        private void OnErrorRepoGetRepoPermissionsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string collaborator)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="collaborator">username of the collaborator</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IRepoGetRepoPermissionsApiResponse}"/>Task containing the response to the API call, or null if an error response is received.</returns>
        public async Task<IRepoGetRepoPermissionsApiResponse> RepoGetRepoPermissionsOrDefaultAsync(string owner, string repo, string collaborator, CancellationToken cancellationToken = default)
        {
            try
            {
                // Any exception, including a null argument, makes this return null instead of
                // throwing.
                return await RepoGetRepoPermissionsAsync(owner, repo, collaborator, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="collaborator">username of the collaborator</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IRepoGetRepoPermissionsApiResponse}"/>Task containing the response to the API call that eventually encapsulate the data returned during the call.</returns>
        public async Task<IRepoGetRepoPermissionsApiResponse> RepoGetRepoPermissionsAsync(string owner, string repo, string collaborator, CancellationToken cancellationToken = default)
        {
            // Same flow as the release calls; only the path template and its third placeholder
            // differ.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null collaborator fails here and is handled by the catch below.
                ValidateRepoGetRepoPermissions(owner,repo,collaborator);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The template ends in the fixed segment /permission after the collaborator
                    // name.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/collaborators/{collaborator}/permission" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/collaborators/{collaborator}/permission";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    // The collaborator name is escaped like the other values, so a name with a
                    // space or slash stays within its own segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bcollaborator%7D", System.Uri.EscapeDataString(collaborator.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenApiKeyX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyX_MIVAZA_OTPLocalVar);
                    tokenApiKeyX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeyAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAuthorizationLocalVar);
                    tokenApiKeyAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
                    tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeyAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccessTokenLocalVar);
                    tokenApiKeyAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // After this line the URI carries access_token; the next two tokens add their
                    // parameters on top.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenApiKeysudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeysudoLocalVar);
                    tokenApiKeysudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenApiKeytokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeytokenLocalVar);
                    tokenApiKeytokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // From here on the URI does not change; the basic token and the Accept header
                    // only affect headers.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The request is sent with the caller's cancellation token; cancelling during
                    // the send throws into the catch.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The typed wrapper gets the permission route template and the shared JSON
                        // options.
                        RepositoryApi.RepoGetRepoPermissionsApiResponse apiResponseLocalVar = new RepositoryApi.RepoGetRepoPermissionsApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoGetRepoPermissionsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/collaborators/{collaborator}/permission", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoGetRepoPermissionsDefaultImplementation(apiResponseLocalVar, owner, repo, collaborator);

                        Events.ExecuteOnRepoGetRepoPermissions(apiResponseLocalVar);

                        // A 429 reply starts rate limiting on every token used; the response is
                        // still returned to the caller.
                        switch (apiResponseLocalVar.StatusCode)
                        {
                            case System.Net.HttpStatusCode.TooManyRequests:
                                foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                {
                                    // A 429 response means too many requests were sent, so rate limiting starts for every token used.
                                    tokenBaseLocalVar.BeginRateLimit();
                                }
                                break;
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Logs the failure with both path forms before the Events callback runs.
                OnErrorRepoGetRepoPermissionsDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/collaborators/{collaborator}/permission", uriBuilderLocalVar.Path, owner, repo, collaborator);
                Events.ExecuteOnErrorRepoGetRepoPermissions(exceptionLocalVar);
                // The exception goes on to the caller, or to RepoGetRepoPermissionsOrDefaultAsync,
                // which turns it into null.
                throw;
            }
        }
    }
}
