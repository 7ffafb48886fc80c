/*
 * Sends four repository requests over HTTP: a mirror sync (POST), a new-pin-allowed check (GET
 * with a JSON Accept header), a pull-request merged check (GET) and a push-mirror sync (POST). It
 * also holds the validation and logging helpers for a repository search. Each public Async method
 * validates its arguments, builds the URL from the HttpClient base address and a path template,
 * and attaches six API-key tokens and one basic token from the providers. It then sends the
 * request and wraps the raw response in a typed response object. Next a private After hook logs,
 * the matching Events callback fires, and a 429 status puts every attached token into rate
 * limiting. On any exception the OnError hook logs it, the error event fires and the exception is
 * rethrown, while the OrDefault variants turn any exception into a default result.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a API for interacting with Mivaza repositories and their associated resources.
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void ValidateRepoMirrorSync(string owner, string repo)
        {
            // Checking here gives the caller an ArgumentNullException naming the parameter;
            // without it, owner.ToString() during URI building would fail with a
            // NullReferenceException instead.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            // Only null is rejected. An empty repo name passes and is substituted as an empty
            // segment, so the path would contain "//" between the owner and "mirror-sync".
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void AfterRepoMirrorSyncDefaultImplementation(IRepoMirrorSyncApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // The first value is the elapsed time in seconds, DownloadedAt minus RequestedAt. For
            // example, a request stamped at 10:00:00.000 and downloaded at 10:00:00.250 gives
            // 0.25. It is left-aligned in a nine-character field and followed by the status code
            // and the path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void OnErrorRepoMirrorSyncDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // Runs from the catch block of RepoMirrorSyncAsync before the error event and the
            // rethrow. The log entry is therefore written even when a caller uses the OrDefault
            // variant and never sees the exception.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Mirror sync a repo
        /// </summary>
        /// <exception cref="MivazaApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo to sync</param>
        /// <param name="repo">name of the repo to sync</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IRepoMirrorSyncApiResponse"/></returns>
        public async Task<IRepoMirrorSyncApiResponse> RepoMirrorSyncOrDefaultAsync(string owner,string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Every exception is swallowed here. The error hooks in the inner call still run first.
            try
            {
                // ConfigureAwait(false) lets the continuation resume on any thread instead of the
                // captured synchronization context, matching every other await in the request
                // path.
                return await RepoMirrorSyncAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // The declared return type is an interface, so default here is null. Callers must
                // null-check, and a null covers argument validation failures, token provider
                // failures, network errors and cancellation through the token alike.
                return default;
            }
        }

        /// <summary>
        /// Mirror sync a repo
        /// </summary>
        /// <exception cref="MivazaApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo to sync</param>
        /// <param name="repo">name of the repo to sync</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IRepoMirrorSyncApiResponse"/></returns>
        public async Task<IRepoMirrorSyncApiResponse> RepoMirrorSyncAsync(string owner,string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is declared outside the try so the catch block can still read its Path.
            // When validation or token retrieval fails partway, that Path shows how far URI
            // building had got.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
               // Validation runs inside the try, so a null owner or repo also passes through the
               // error hook and the error event before the ArgumentNullException is rethrown.
               ValidateRepoMirrorSync(owner, repo);
            

                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
                // Only scheme, host, port and path are copied from the client's BaseAddress. Any
                // query or fragment on the base address is not carried into the request URI.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // With a base address whose AbsolutePath is "/api/v1", the path becomes
                // "/api/v1/repos/{owner}/{repo}/mirror-sync". A base whose AbsolutePath is "/"
                // uses the template alone, so the path never starts with "//".
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/mirror-sync" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/mirror-sync";
                // Assigning the template to UriBuilder.Path escapes its braces, which is why the
                // placeholder is matched in its escaped form "%7Bowner%7D". EscapeDataString
                // percent-encodes the owner first, so "a/b" becomes "a%2Fb" and cannot add a path
                // segment.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                // Each Replace works on the path left by the previous assignment. If a placeholder
                // is not found, the path stays unchanged and the escaped placeholder text would be
                // sent as written.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                // ParseQueryString on an empty string yields an empty, writable name/value
                // collection. Its ToString produces URL-encoded "name=value" pairs joined by "&",
                // which the query tokens below fill in.
                var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                // Every token attached to this request is recorded here, whether it lands in a
                // header, the query or the basic header, so all of them can be rate-limited
                // together if the server answers 429.
                List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();
                // The three header tokens are fetched and applied in a fixed order: this one, then
                // "Authorization", then "Sudo". Each GetAsync receives the cancellation token, so
                // a cancelled token can stop the call before anything is sent.
                var apiKeyTokenLocalVar0 =  await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);

                var apiKeyTokenLocalVar1 =  await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                var apiKeyTokenLocalVar2 =  await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                var apiKeyTokenLocalVar3 =  await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                // The query tokens write into the shared collection. After each one, the builder's
                // Query is rebuilt from the whole collection, so each rebuild contains every
                // earlier entry and the last rebuild is what goes into the request.
                apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                var apiKeyTokenLocalVar4 =  await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                var apiKeyTokenLocalVar5 =  await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // RequestUri is read from the builder only after all three query tokens have been
                // applied. A token added to the query after this point would never reach the
                // request.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token goes into a header, so it can be applied after RequestUri is
                // fixed. It is the seventh and last token recorded for rate limiting.
                var basicTokenTokenLocalVar1 =  await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenTokenLocalVar1);
                basicTokenTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");
                // This POST is sent without a body, because no Content is assigned to the request
                // message. No Accept header is added for this endpoint.
                httpRequestMessageLocalVar.Method = new HttpMethod("POST");
                // The timestamp is taken in UTC just before sending. It is passed to the response
                // object as its request time, and the After hook subtracts it from the download
                // time to get the elapsed seconds.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
                // The body is read fully into a string for every status code. There is no success
                // check, so error statuses flow into the response object like any other.
                string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The response object gets a logger from the factory, the request and response
                // messages, the body text, the path template rather than the resolved path, the
                // request timestamp and the shared JSON serializer options.
                RepoMirrorSyncApiResponse apiResponseLocalVar = new RepoMirrorSyncApiResponse(LoggerFactory.CreateLogger<RepoMirrorSyncApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/mirror-sync", requestedAtLocalVar, _jsonSerializerOptions);
                // Default logging runs before the public event, so the log line is written even if
                // a subscriber throws. Such an exception lands in the catch block below and is
                // logged and rethrown even though the HTTP call itself succeeded.
                AfterRepoMirrorSyncDefaultImplementation(apiResponseLocalVar, owner, repo);
                Events.ExecuteOnRepoMirrorSync(apiResponseLocalVar);

                // On HTTP 429, every recorded token is put into rate limiting: all six API keys
                // and the basic token. The response is still returned normally and is not thrown.
                if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                {
                    foreach (Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                        tokenBaseLocalVar.BeginRateLimit();
                }
                // The body text is already stored in the response object before the using
                // declarations dispose the request and response messages at method exit.
                return apiResponseLocalVar;
            }
            catch(Exception e)
            {
                // The hook receives both the path template and the builder's current path. The
                // current path may still hold unreplaced escaped placeholders if the failure
                // happened during URI building.
                OnErrorRepoMirrorSyncDefaultImplementation(e, "/repos/{owner}/{repo}/mirror-sync", uriBuilderLocalVar.Path, owner, repo);
                // The error event fires only after the default error logging, mirroring the
                // success path, where logging also comes first.
                Events.ExecuteOnErrorRepoMirrorSync(e);
                // A bare throw rethrows the original exception with its stack trace intact, so
                // callers of the Async method see exactly what failed.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void ValidateRepoNewPinAllowed(string owner, string repo)
        {
            // Same null rule as for the mirror-sync call, checked before any URI work so the later
            // owner.ToString() never sees a null.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            // An empty string is accepted here and would produce an empty path segment before
            // "new_pin_allowed".
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void AfterRepoNewPinAllowedDefaultImplementation(IRepoNewPinAllowedApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Logs the same three values as the other After hooks: elapsed seconds between the
            // response's request and download times, the status code and the path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void OnErrorRepoNewPinAllowedDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // Runs before the error event and the rethrow, so a failure is logged even when the
            // caller goes through RepoNewPinAllowedOrDefaultAsync.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");

        }
        /// <summary>
        /// Returns whether new Pull Request comments would be allowed to be pinned Returns whether new Pull Request comments would be allowed to be pinned
        /// </summary>
        /// <exception cref="MivazaApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IRepoNewPinAllowedApiResponse"/></returns>
        public async Task<IRepoNewPinAllowedApiResponse> RepoNewPinAllowedOrDefaultAsync(string owner,string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from the inner call, including ArgumentNullException from validation
            // and cancellation through the token, ends in the catch below.
            try
            {
                // The inner call has already run its error hook and error event before an
                // exception reaches this point.
                return await RepoNewPinAllowedAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // A null result cannot tell a validation failure apart from a network error or a
                // cancellation.
                return default;
            }
        }
        /// <summary>
        /// Returns whether new Pull Request comments would be allowed to be pinned Returns whether new Pull Request comments would be allowed to be pinned
        /// </summary>
        /// <exception cref="MivazaApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IRepoNewPinAllowedApiResponse"/></returns>
        public async Task<IRepoNewPinAllowedApiResponse> RepoNewPinAllowedAsync(string owner,string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Created outside the try so the catch block can report how far the path had been
            // built when something failed.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
               // Running validation inside the try routes argument errors through the same logging
               // and error event as network failures.
               ValidateRepoNewPinAllowed(owner, repo);
            

                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
                // Scheme, host and port come from the client's BaseAddress, so every call in this
                // class targets the same server.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // The base path is joined with "/repos/{owner}/{repo}/new_pin_allowed" unless it
                // is exactly "/". For example, owner "me" and repo "x" under base path "/api/v1"
                // end as "/api/v1/repos/me/x/new_pin_allowed".
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/new_pin_allowed" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/new_pin_allowed";
                // The placeholder is matched in escaped form because setting Path escaped the
                // braces. The owner value is percent-encoded before substitution.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                // Repo substitution works the same way; the two placeholders differ, so the order
                // of the two Replace calls does not change the result.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                // Starts the query as an empty collection; nothing is added unless a query token
                // writes into it.
                var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                // Holds all seven tokens for the 429 handling below.
                List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();
                // The header tokens are applied in the same order as in the other requests: this
                // one, then "Authorization", then "Sudo".
                var apiKeyTokenLocalVar6 =  await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                apiKeyTokenLocalVar6.UseInHeader(httpRequestMessageLocalVar);

                var apiKeyTokenLocalVar7 =  await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar7);
                apiKeyTokenLocalVar7.UseInHeader(httpRequestMessageLocalVar);

                var apiKeyTokenLocalVar8 =  await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar8);
                apiKeyTokenLocalVar8.UseInHeader(httpRequestMessageLocalVar);

                var apiKeyTokenLocalVar9 =  await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar9);
                // After each query token, the builder's Query is reassigned from the full
                // collection, so the last assignment carries every query entry.
                apiKeyTokenLocalVar9.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                var apiKeyTokenLocalVar10 =  await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar10);
                apiKeyTokenLocalVar10.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                var apiKeyTokenLocalVar11 =  await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar11);
                apiKeyTokenLocalVar11.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // The URI is fixed here, after all query tokens are in.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token is added as a header after the URI is set.
                var basicTokenTokenLocalVar2 =  await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenTokenLocalVar2);
                basicTokenTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar, "");
                // Of these four requests, only this one asks for JSON. SelectHeaderAccept picks a
                // value from the offered media types.
                string acceptLocalVar = Client.ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                // The Accept header is added only when a value is selected; a null leaves the
                // request without one.
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                // A GET with no body; the answer is carried entirely in the response status and
                // content.
                httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                // UTC timestamp taken immediately before sending, later used for the elapsed time
                // in the log.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
                // The body is read as a string whatever the status code, so error responses are
                // also wrapped and returned.
                string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The path template, not the substituted path, is handed to the response object.
                RepoNewPinAllowedApiResponse apiResponseLocalVar = new RepoNewPinAllowedApiResponse(LoggerFactory.CreateLogger<RepoNewPinAllowedApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/new_pin_allowed", requestedAtLocalVar, _jsonSerializerOptions);
                // Logging first, then the public event, the same order as the other requests.
                AfterRepoNewPinAllowedDefaultImplementation(apiResponseLocalVar, owner, repo);
                Events.ExecuteOnRepoNewPinAllowed(apiResponseLocalVar);

                // A 429 answer starts rate limiting on all seven recorded tokens before the
                // response is returned.
                if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                {
                    foreach (Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                        tokenBaseLocalVar.BeginRateLimit();
                }
                // Returned for any status code; only exceptions take the catch path.
                return apiResponseLocalVar;
            }
            catch(Exception e)
            {
                // Reports the template together with the builder's path at the moment of failure.
                OnErrorRepoNewPinAllowedDefaultImplementation(e, "/repos/{owner}/{repo}/new_pin_allowed", uriBuilderLocalVar.Path, owner, repo);
                // Subscribers are told about the failure before the exception leaves this method.
                Events.ExecuteOnErrorRepoNewPinAllowed(e);
                // Rethrows the original exception unchanged.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void ValidateRepoPullRequestIsMerged(string owner, string repo)
        {
            // Only owner and repo are checked. The index is a long and cannot be null, so any
            // value, including 0 or a negative number, is sent unchanged.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            // Null repo is rejected before URI building; an empty string is not.
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private void AfterRepoPullRequestIsMergedDefaultImplementation(IRepoPullRequestIsMergedApiResponse apiResponseLocalVar, string owner, string repo, long index)
        {
            // The index parameter is accepted, but the log line carries only the elapsed seconds,
            // status code and path, like the other After hooks.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private void OnErrorRepoPullRequestIsMergedDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index)
        {
            // The exception is logged before the error event fires and the exception is rethrown.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");

        }
        /// <summary>
        /// Check if a pull request has been merged Check if a pull request has been merged
        /// </summary>
        /// <exception cref="MivazaApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to merge</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IRepoPullRequestIsMergedApiResponse"/></returns>
        public async Task<IRepoPullRequestIsMergedApiResponse> RepoPullRequestIsMergedOrDefaultAsync(string owner,string repo,long index, System.Threading.CancellationToken cancellationToken = default)
        {
            // Wraps the Async call so that every failure becomes a default result instead of an
            // exception.
            try
            {
                // ConfigureAwait(false), as on every await in this class.
                return await RepoPullRequestIsMergedAsync(owner, repo, index, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Null for the interface return type; callers must check for it before reading the
                // response.
                return default;
            }
        }
        /// <summary>
        /// Check if a pull request has been merged Check if a pull request has been merged
        /// </summary>
        /// <exception cref="MivazaApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request to merge</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IRepoPullRequestIsMergedApiResponse"/></returns>
        public async Task<IRepoPullRequestIsMergedApiResponse> RepoPullRequestIsMergedAsync(string owner,string repo,long index, System.Threading.CancellationToken cancellationToken = default)
        {
            // Outside the try so the catch block can read its Path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
               // Validation failures are logged and raised as error events before being rethrown.
               ValidateRepoPullRequestIsMerged(owner, repo);
            

                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
                // Scheme, host and port are copied from BaseAddress; its query and fragment are
                // ignored.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // This template has three placeholders. With base path "/", owner "me", repo "x"
                // and index 7, the final path is "/repos/me/x/pulls/7/merge".
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/pulls/{index}/merge" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/pulls/{index}/merge";
                // The owner is percent-encoded and substituted for the escaped "{owner}"
                // placeholder.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                // The repo is substituted in the same way, working on the path the owner
                // substitution left.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                // The index is formatted with ToString; a value such as 42 becomes "42".
                // EscapeDataString leaves plain digits and a minus sign unchanged.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));
                // The query collection that the query tokens below fill in.
                var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                // Records the seven tokens so they can all be rate-limited on a 429.
                List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();
                // Header tokens come first, in the same order as the other requests.
                var apiKeyTokenLocalVar12 =  await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar12);
                apiKeyTokenLocalVar12.UseInHeader(httpRequestMessageLocalVar);

                var apiKeyTokenLocalVar13 =  await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar13);
                apiKeyTokenLocalVar13.UseInHeader(httpRequestMessageLocalVar);

                var apiKeyTokenLocalVar14 =  await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar14);
                apiKeyTokenLocalVar14.UseInHeader(httpRequestMessageLocalVar);

                var apiKeyTokenLocalVar15 =  await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar15);
                // Each query token adds to the shared collection, and the next line rebuilds the
                // builder's query string from all entries so far.
                apiKeyTokenLocalVar15.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                var apiKeyTokenLocalVar16 =  await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar16);
                apiKeyTokenLocalVar16.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                var apiKeyTokenLocalVar17 =  await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar17);
                apiKeyTokenLocalVar17.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // The request URI is fixed once the last query token is in.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token is applied to the headers after the URI.
                var basicTokenTokenLocalVar3 =  await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenTokenLocalVar3);
                basicTokenTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar, "");
                // A GET without a body and without an Accept header.
                httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                // Request time in UTC, taken just before the send.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
                // The body is read regardless of status, so error responses also reach the
                // response object.
                string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The response object gets the template path containing "{index}", not the
                // substituted number.
                RepoPullRequestIsMergedApiResponse apiResponseLocalVar = new RepoPullRequestIsMergedApiResponse(LoggerFactory.CreateLogger<RepoPullRequestIsMergedApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/pulls/{index}/merge", requestedAtLocalVar, _jsonSerializerOptions);
                // Logging runs before the public event; an exception from either goes to the catch
                // block below.
                AfterRepoPullRequestIsMergedDefaultImplementation(apiResponseLocalVar, owner, repo, index);
                Events.ExecuteOnRepoPullRequestIsMerged(apiResponseLocalVar);

                // A 429 status puts every recorded token into rate limiting; the response is still
                // returned.
                if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                {
                    foreach (Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                        tokenBaseLocalVar.BeginRateLimit();
                }
                // Returned for any status code.
                return apiResponseLocalVar;
            }
            catch(Exception e)
            {
                // The index is passed to the error hook along with the template and the current
                // builder path.
                OnErrorRepoPullRequestIsMergedDefaultImplementation(e, "/repos/{owner}/{repo}/pulls/{index}/merge", uriBuilderLocalVar.Path, owner, repo, index);
                // Error event after logging, then rethrow.
                Events.ExecuteOnErrorRepoPullRequestIsMerged(e);
                // The original exception and stack trace are preserved.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void ValidateRepoPushMirrorSync(string owner, string repo)
        {
            // Rejects a null owner before any URI building takes place.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            // Rejects a null repo; an empty string passes and yields an empty path segment.
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void AfterRepoPushMirrorSyncDefaultImplementation(IRepoPushMirrorSyncApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Same log line as the other After hooks: elapsed seconds, status code and path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void OnErrorRepoPushMirrorSyncDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // Logs the exception before the error event and the rethrow, so it is recorded even
            // when the OrDefault wrapper hides it.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");

        }
        /// <summary>
        /// Mirror sync a push mirrors Mirror sync a push mirrors
        /// </summary>
        /// <exception cref="MivazaApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo to sync</param>
        /// <param name="repo">name of the repo to sync</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IRepoPushMirrorSyncApiResponse"/></returns>
        public async Task<IRepoPushMirrorSyncApiResponse> RepoPushMirrorSyncOrDefaultAsync(string owner,string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Every exception from the Async call is caught here.
            try
            {
                // The inner call has already run its error logging and error event by the time an
                // exception arrives here.
                return await RepoPushMirrorSyncAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Null is returned on any failure, including cancellation.
                return default;
            }
        }
        /// <summary>
        /// Mirror sync a push mirrors Mirror sync a push mirrors
        /// </summary>
        /// <exception cref="MivazaApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo to sync</param>
        /// <param name="repo">name of the repo to sync</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IRepoPushMirrorSyncApiResponse"/></returns>
        public async Task<IRepoPushMirrorSyncApiResponse> RepoPushMirrorSyncAsync(string owner,string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared before the try so the error hook can receive its Path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
               // Argument errors take the same catch path as network errors.
               ValidateRepoPushMirrorSync(owner, repo);
            

                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
                // Target server taken from the client's BaseAddress.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // The template ends in "push_mirrors-sync". A base path other than "/" is prefixed
                // as is.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/push_mirrors-sync" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/push_mirrors-sync";
                // Escaped-placeholder replacement with the percent-encoded owner.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                // Escaped-placeholder replacement with the percent-encoded repo.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                // Empty query collection that the query tokens fill in.
                var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                // Records all seven tokens for the 429 handling.
                List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();
                // First of the three header tokens, followed by "Authorization" and "Sudo".
                var apiKeyTokenLocalVar18 =  await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar18);
                apiKeyTokenLocalVar18.UseInHeader(httpRequestMessageLocalVar);

                var apiKeyTokenLocalVar19 =  await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar19);
                apiKeyTokenLocalVar19.UseInHeader(httpRequestMessageLocalVar);

                var apiKeyTokenLocalVar20 =  await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar20);
                apiKeyTokenLocalVar20.UseInHeader(httpRequestMessageLocalVar);

                var apiKeyTokenLocalVar21 =  await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar21);
                // The query string is rebuilt from the full collection after every query token.
                apiKeyTokenLocalVar21.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                var apiKeyTokenLocalVar22 =  await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar22);
                apiKeyTokenLocalVar22.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                var apiKeyTokenLocalVar23 =  await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar23);
                apiKeyTokenLocalVar23.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // The URI is fixed after the last query token.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token is attached as a header.
                var basicTokenTokenLocalVar4 =  await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenTokenLocalVar4);
                basicTokenTokenLocalVar4.UseInHeader(httpRequestMessageLocalVar, "");
                // A POST without a body, since no Content is set, and without an Accept header.
                httpRequestMessageLocalVar.Method = new HttpMethod("POST");
                // UTC send time, used for the elapsed-seconds log value.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
                // The body is read for every status code.
                string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                // The response object receives the template path and the shared serializer
                // options.
                RepoPushMirrorSyncApiResponse apiResponseLocalVar = new RepoPushMirrorSyncApiResponse(LoggerFactory.CreateLogger<RepoPushMirrorSyncApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/push_mirrors-sync", requestedAtLocalVar, _jsonSerializerOptions);
                // Default logging, then the public event.
                AfterRepoPushMirrorSyncDefaultImplementation(apiResponseLocalVar, owner, repo);
                Events.ExecuteOnRepoPushMirrorSync(apiResponseLocalVar);

                // A 429 status starts rate limiting on all recorded tokens.
                if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                {
                    foreach (Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                        tokenBaseLocalVar.BeginRateLimit();
                }
                // Returned whatever the status code.
                return apiResponseLocalVar;
            }
            catch(Exception e)
            {
                // The error hook gets the template and the path as built so far.
                OnErrorRepoPushMirrorSyncDefaultImplementation(e, "/repos/{owner}/{repo}/push_mirrors-sync", uriBuilderLocalVar.Path, owner, repo);
                // Error event after logging.
                Events.ExecuteOnErrorRepoPushMirrorSync(e);
                // Rethrows, keeping the original stack trace.
                throw;
            }
        }
        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="q"></param>
        /// <param name="mode"></param>
        /// <param name="sort"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private void ValidateRepoSearch(Client.Option<string> q, Client.Option<string> mode, Client.Option<string> sort, Client.Option<string> order)
        {
            // An Option carries a value and an IsSet flag. An unset option passes and is left out,
            // while one set explicitly to null is rejected; for example, q set to null throws
            // ArgumentNullException naming "q".
            if (q.IsSet && q.Value == null)
                throw new ArgumentNullException(nameof(q));

            // Only the four string options are checked, because the bool, long and int options
            // hold value types that cannot be null.
            if (mode.IsSet && mode.Value == null)
                throw new ArgumentNullException(nameof(mode));

            // A set sort option must carry a non-null string; an empty string is not rejected
            // here.
            if (sort.IsSet && sort.Value == null)
                throw new ArgumentNullException(nameof(sort));

            // Checked last. An order option set to null throws even if the earlier options are
            // valid, but any earlier null failure is reported first.
            if (order.IsSet && order.Value == null)
                throw new ArgumentNullException(nameof(order));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="q"></param>
        /// <param name="topic"></param>
        /// <param name="includeDesc"></param>
        /// <param name="uid"></param>
        /// <param name="priorityOwnerId"></param>
        /// <param name="teamId"></param>
        /// <param name="starredBy"></param>
        /// <param name="varPrivate"></param>
        /// <param name="isPrivate"></param>
        /// <param name="template"></param>
        /// <param name="archived"></param>
        /// <param name="mode"></param>
        /// <param name="exclusive"></param>
        /// <param name="sort"></param>
        /// <param name="order"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        private void AfterRepoSearchDefaultImplementation(IRepoSearchApiResponse apiResponseLocalVar, Client.Option<string> q, Client.Option<bool> topic, Client.Option<bool> includeDesc, Client.Option<long> uid, Client.Option<long> priorityOwnerId, Client.Option<long> teamId, Client.Option<long> starredBy, Client.Option<bool> varPrivate, Client.Option<bool> isPrivate, Client.Option<bool> template, Client.Option<bool> archived, Client.Option<string> mode, Client.Option<bool> exclusive, Client.Option<string> sort, Client.Option<string> order, Client.Option<int> page, Client.Option<int> limit)
        {
            // Takes all seventeen search options but logs only the elapsed seconds, status code
            // and path, the same as the After hooks of the other requests.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }
    }
}
