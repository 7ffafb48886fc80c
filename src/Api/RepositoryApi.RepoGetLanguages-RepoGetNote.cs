/*
 * Builds, sends and wraps authenticated GET requests for a repository's languages, latest release,
 * licenses and a git note on a commit. Each public Async method checks its required arguments for
 * null and builds the URI from HttpClient.BaseAddress plus a path template. It attaches header,
 * query and basic credentials from the shared providers, sends the request and turns the reply
 * into a typed response object. It then runs its After hook, raises its event and, on a 429 reply,
 * puts every credential it used into rate limiting. Any exception is passed to the matching
 * OnError hook and error event and then rethrown. The OrDefault variants call the Async methods
 * and turn any exception into a null result.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using System.Web;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// Get languages and number of bytes of code written
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetLanguagesApiResponse</returns>
        public async Task<IRepoGetLanguagesApiResponse> RepoGetLanguagesAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is declared before the try block so the catch can still hand its Path to
            // the error hook, even when validation fails before any part of the URI has been set.
            UriBuilder uriBuilderLocalVar = new();
            try
            {
                // Validation sits inside the try, so a null owner or repo raises an
                // ArgumentNullException that goes through the error hook and the error event
                // before it leaves the method.
                ValidateRepoGetLanguages(owner, repo);

                // The request message is disposed when this block exits, which happens after the
                // response object has been built and returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new())
                {

                    // Only the host, port, scheme and path are taken from BaseAddress, so
                    // BaseAddress must be set on the client; if it is null, the resulting
                    // exception is logged and rethrown by the catch below.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/languages" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/languages";
                    // Setting UriBuilder.Path escapes the braces, so the placeholders have to be
                    // matched in their escaped "%7B...%7D" form. With owner "acme" and repo
                    // "tools" the earlier example ends as "/api/v1/repos/acme/tools/languages".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // Parsing an empty string gives a writable, empty name/value collection whose
                    // ToString produces an encoded query string. This endpoint adds no parameters
                    // of its own, so only the query credentials below can fill it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Every credential applied to this request is recorded here, so that a 429
                    // reply can start rate limiting on exactly those credentials.
                    List<TokenBase> tokenBaseLocalVars = new();

                    // The header credentials are fetched one after another by key, each with the
                    // caller's cancellation token, so a cancellation during any fetch ends in the
                    // catch block before anything is sent.
                    ApiKeyToken apiKeyTokenLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                    apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    // Query credentials write into the shared collection, and Query is reassigned
                    // after each one so the builder always carries every parameter added so far.
                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is read from the builder only after the last query credential.
                    // The Uri property returns a new value, so later changes to the builder would
                    // not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential is requested with an empty key and applied as a header,
                    // after the URI is final.
                    BasicToken basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar0);
                    basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                    // An Accept header is added only when SelectHeaderAccept returns a non-null
                    // value for the JSON media type.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The UTC time is captured just before sending and stored in the response,
                    // where the After hook subtracts it from the download time.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read fully into a string before the response object is
                        // created, so the object receives the raw text together with the
                        // serializer options.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The response gets the path template, not the resolved path, so all calls
                        // to this endpoint share one path label.
                        RepoGetLanguagesApiResponse apiResponseLocalVar = new(LoggerFactory.CreateLogger<RepoGetLanguagesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/languages", requestedAtLocalVar, _jsonSerializerOptions);
                        // The logging hook runs before the event handlers, so its log entry is
                        // written even if a handler throws.
                        AfterRepoGetLanguagesDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoGetLanguages(apiResponseLocalVar);

                        // Only a 429 status triggers rate limiting. Every other status, including
                        // error codes, is returned to the caller as a normal response rather than
                        // thrown.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
            catch(Exception e)
            {
                // The error hook gets both the template and whatever path the builder had reached,
                // then the error event fires. The bare throw rethrows the original exception with
                // its stack trace.
                OnErrorRepoGetLanguagesDefaultImplementation(e, "/repos/{owner}/{repo}/languages", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoGetLanguages(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoGetLatestRelease(string owner, string repo)
        {
            // Only null is rejected. An empty owner passes and yields an empty segment, so owner
            // "" and repo "tools" give "/repos//tools/releases/latest".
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
        private void AfterRepoGetLatestReleaseDefaultImplementation(IRepoGetLatestReleaseApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Passes the elapsed seconds between RequestedAt and DownloadedAt, the status code and
            // the path to the logger at information level. The owner and repo arguments take no
            // part in it.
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
        private void OnErrorRepoGetLatestReleaseDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // Logs the exception at error level with a fixed message. The path template, the
            // resolved path and the arguments it receives are not included in that message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get the most recent non-prerelease, non-draft release
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetLatestReleaseApiResponse</returns>
        public async Task<IRepoGetLatestReleaseApiResponse> RepoGetLatestReleaseOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Wraps the throwing variant: the inner call has already logged the failure and raised
            // its error event before this catch sees it.
            try
            {
                return await RepoGetLatestReleaseAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception, including ArgumentNullException and cancellation, becomes a null
                // result, so callers must check for null instead of catching.
                return default(IRepoGetLatestReleaseApiResponse?);
            }
        }

        /// <summary>
        /// Get the most recent non-prerelease, non-draft release
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetLatestReleaseApiResponse</returns>
        public async Task<IRepoGetLatestReleaseApiResponse> RepoGetLatestReleaseAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new();
            try
            {
                // A null owner or repo stops the call here, before any credential is fetched or
                // any request is sent.
                ValidateRepoGetLatestRelease(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new())
                {

                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/releases/latest" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/releases/latest";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    // The placeholders are replaced one after another, each with its value escaped
                    // as a data string, so a slash inside repo is encoded and does not add a path
                    // segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new();

                    // The header credentials are applied in this fixed order: the OTP key,
                    // Authorization, then the upper-case Sudo key.
                    ApiKeyToken apiKeyTokenLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                    apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    // The lower-case keys here are the query-string credentials, kept apart from
                    // the header keys of the same spelling above.
                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The request URI is fixed at this point; everything after it only adds
                    // headers or sets the method.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential is also added to the list, so it is rate-limited
                    // together with the API keys on a 429 reply.
                    BasicToken basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar0);
                    basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // This timestamp is taken after all the awaited credential fetches, so their
                    // delay is not counted in the logged time.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The typed response receives the request, the response, the body text and
                        // the serializer options, and is created with a logger of its own.
                        RepoGetLatestReleaseApiResponse apiResponseLocalVar = new(LoggerFactory.CreateLogger<RepoGetLatestReleaseApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/releases/latest", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoGetLatestReleaseDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoGetLatestRelease(apiResponseLocalVar);

                        // Each credential gets BeginRateLimit once, in the order it was applied.
                        // Nothing here retries the request.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
            catch(Exception e)
            {
                // Any exception raised after the path was set reports the resolved path. Earlier
                // failures report the builder's default path.
                OnErrorRepoGetLatestReleaseDefaultImplementation(e, "/repos/{owner}/{repo}/releases/latest", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoGetLatestRelease(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoGetLicenses(string owner, string repo)
        {
            // The same null-only rule applies as for the other endpoints; whitespace or empty
            // names are sent as they are.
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
        private void AfterRepoGetLicensesDefaultImplementation(IRepoGetLicensesApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Same information-level timing entry as the other After hooks, built from the
            // response's own timestamps, status and path.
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
        private void OnErrorRepoGetLicensesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // Error-level log with the exception attached. The caller rethrows afterwards, so
            // logging here does not stop the exception.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get repo licenses
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetLicensesApiResponse</returns>
        public async Task<IRepoGetLicensesApiResponse> RepoGetLicensesOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // The null-returning form of the licenses call. The awaited result passes through
            // unchanged when no exception occurs.
            try
            {
                return await RepoGetLicensesAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Non-success HTTP statuses do not reach this catch, because the inner call
                // returns them as responses. Only thrown failures turn into null.
                return default(IRepoGetLicensesApiResponse?);
            }
        }

        /// <summary>
        /// Get repo licenses
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetLicensesApiResponse</returns>
        public async Task<IRepoGetLicensesApiResponse> RepoGetLicensesAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new();
            try
            {
                // Checks owner and repo before the try body does any other work; a null value
                // skips straight to the error handling.
                ValidateRepoGetLicenses(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new())
                {

                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The licenses template is combined with the base path under the same
                    // root-path rule used elsewhere in this class.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/licenses" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/licenses";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // The collection starts empty and is filled only by the query credentials
                    // further down.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new();

                    // Each awaited fetch goes through the shared ApiKeyProvider, so the same keys
                    // and rate-limit state are used by every endpoint in this class.
                    ApiKeyToken apiKeyTokenLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                    apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    // UseInQuery receives the builder and the collection together. Query is
                    // reassigned right after, so the parameter is kept even if only the collection
                    // was changed.
                    apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Snapshotting the URI here means the basic credential below cannot change the
                    // query string.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar0);
                    basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // The response message is disposed when this block ends, right after the typed
                    // response is returned.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The body string is captured here and handed to the response object with
                        // the shared serializer options.
                        RepoGetLicensesApiResponse apiResponseLocalVar = new(LoggerFactory.CreateLogger<RepoGetLicensesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/licenses", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoGetLicensesDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoGetLicenses(apiResponseLocalVar);

                        // A 429 reply still returns the response after the credentials are marked,
                        // so the caller sees the status as well.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
            catch(Exception e)
            {
                // Passes the licenses template and resolved path to the hook, fires the error
                // event, then rethrows unchanged.
                OnErrorRepoGetLicensesDefaultImplementation(e, "/repos/{owner}/{repo}/licenses", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoGetLicenses(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="sha"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoGetNote(string owner, string repo, string sha)
        {
            // Unlike the two-argument validators, this one also requires sha; the optional flags
            // are not checked because an unset Option is allowed.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (sha == null)
                throw new ArgumentNullException(nameof(sha));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="sha"></param>
        /// <param name="verification"></param>
        /// <param name="files"></param>
        private void AfterRepoGetNoteDefaultImplementation(IRepoGetNoteApiResponse apiResponseLocalVar, string owner, string repo, string sha, Option<bool> verification, Option<bool> files)
        {
            // Receives the sha and both flags as well, but logs only the timing, status and path
            // taken from the response.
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
        /// <param name="sha"></param>
        /// <param name="verification"></param>
        /// <param name="files"></param>
        private void OnErrorRepoGetNoteDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string sha, Option<bool> verification, Option<bool> files)
        {
            // Logs at error level; the sha and the flag values are passed in but do not appear in
            // the message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a note corresponding to a single commit from a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="sha"></param>
        /// <param name="verification">(optional, default to false)</param>
        /// <param name="files">(optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetNoteApiResponse</returns>
        public async Task<IRepoGetNoteApiResponse> RepoGetNoteOrDefaultAsync(string owner, string repo, string sha, Option<bool> verification = default, Option<bool> files = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Passes the optional flags through unchanged, so an unset flag stays unset in the
            // inner call.
            try
            {
                return await RepoGetNoteAsync(owner, repo, sha, verification, files, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any failure of the inner call is swallowed here and turned into a null response.
                return default(IRepoGetNoteApiResponse?);
            }
        }

        /// <summary>
        /// Get a note corresponding to a single commit from a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="sha"></param>
        /// <param name="verification">(optional, default to false)</param>
        /// <param name="files">(optional, default to false)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoGetNoteApiResponse</returns>
        public async Task<IRepoGetNoteApiResponse> RepoGetNoteAsync(string owner, string repo, string sha, Option<bool> verification = default, Option<bool> files = default, System.Threading.CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new();
            try
            {
                // All three path values are required; owner is checked first, then repo, then sha,
                // so the first null found names the exception.
                ValidateRepoGetNote(owner, repo, sha);

                using (HttpRequestMessage httpRequestMessageLocalVar = new())
                {

                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/git/notes/{sha}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/git/notes/{sha}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The sha is escaped like the other segments, so any reserved characters in it
                    // cannot split the path.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bsha%7D", Uri.EscapeDataString(sha.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // A default Option is unset, so the parameter is left out entirely rather than
                    // sent as false. It is written only when a caller supplied a value.
                    if (verification.IsSet)
                        parseQueryStringLocalVar["verification"] = ClientUtils.ParameterToString(verification.Value);

                    if (files.IsSet)
                        parseQueryStringLocalVar["files"] = ClientUtils.ParameterToString(files.Value);


                    // The optional flags are put into the query before the credentials are
                    // fetched. The query credentials below then add to the same collection, so the
                    // final URI carries both.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    List<TokenBase> tokenBaseLocalVars = new();

                    ApiKeyToken apiKeyTokenLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar0);
                    apiKeyTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    // After this call and the reassignment below, the query holds the flags plus
                    // any parameter this credential added.
                    apiKeyTokenLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Taken after all three query credentials, so the request URI carries the
                    // flags and every query credential.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar0);
                    // The basic credential goes into a header, so it does not affect the URI set
                    // just above.
                    basicTokenLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The method is set last, after all headers, and the request is sent right
                    // after the timestamp.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The response keeps the note path template for logging, while the
                        // resolved sha appears only in the request URI.
                        RepoGetNoteApiResponse apiResponseLocalVar = new(LoggerFactory.CreateLogger<RepoGetNoteApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/git/notes/{sha}", requestedAtLocalVar, _jsonSerializerOptions);
                        // The hook gets the original flag values so they are available for logging
                        // alongside the response.
                        AfterRepoGetNoteDefaultImplementation(apiResponseLocalVar, owner, repo, sha, verification, files);

                        Events.ExecuteOnRepoGetNote(apiResponseLocalVar);

                        // Rate limiting is applied only to the credentials collected for this note
                        // request.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
            catch(Exception e)
            {
                // Passes every argument, including both flags, to the error hook before the error
                // event and the rethrow.
                OnErrorRepoGetNoteDefaultImplementation(e, "/repos/{owner}/{repo}/git/notes/{sha}", uriBuilderLocalVar.Path, owner, repo, sha, verification, files);
                Events.ExecuteOnErrorRepoGetNote(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoGetPullRequest(string owner, string repo)
        {
            // Only owner and repo are checked; the index used by the pull-request hook below is
            // not an argument here.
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
        /// <param name="index"></param>
        private void AfterRepoGetPullRequestDefaultImplementation(IRepoGetPullRequestApiResponse apiResponseLocalVar, string owner, string repo, long index)
        {
            // Takes the pull-request index as well but logs only the response's timing, status and
            // path at information level.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }
    }
}
