/*
 * Sends four read-only GET requests to a repository HTTP API: one artifact by id, the artifacts of
 * a repository, the artifacts under one run, and a git blob by sha. Each public method validates
 * its arguments and builds the URI from HttpClient's base address plus a path template. It
 * attaches credentials from ApiKeyProvider and BasicTokenProvider to headers and the query, sends
 * the request and wraps the status and body in a typed response object. It then logs, raises an
 * event, and puts every credential it used on rate limit when the server answers 429. Failures are
 * logged, raised as an error event and rethrown, and each OrDefault variant turns any exception
 * into null. The state shared by all requests is the RepositoryApi members HttpClient, the two
 * token providers, LoggerFactory, Logger, Events and _jsonSerializerOptions.
 */
#nullable enable

using System;
using System.Threading;
using Microsoft.Extensions.Logging;
using Activity = System.Diagnostics.Activity;
using ActivityKind = System.Diagnostics.ActivityKind;
using DelegatingHandler = System.Net.Http.DelegatingHandler;
using Environment = System.Environment;
using HttpClient = System.Net.Http.HttpClient;
using HttpClientHandler = System.Net.Http.HttpClientHandler;
using HttpMethod = System.Net.Http.HttpMethod;
using HttpRequestMessage = System.Net.Http.HttpRequestMessage;
using HttpResponseMessage = System.Net.Http.HttpResponseMessage;
using MediaTypeHeaderValue = System.Net.Http.Headers.MediaTypeHeaderValue;
using MediaTypeWithQualityHeaderValue = System.Net.Http.Headers.MediaTypeWithQualityHeaderValue;
using Uri = System.Uri;

namespace Mivaza.Net.Api
{
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
            /// <summary>
            /// Gets an artifact
            /// </summary>
            /// <remarks>
            /// Gets a repository action artifact
            /// </remarks>
            /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
            /// <param name="owner">name of the owner</param>
            /// <param name="repo">name of the repository</param>
            /// <param name="artifactId">id of the artifact</param>
            /// <param name="cancellationToken"><see cref="System.Threading.CancellationToken"/></param>
            /// <returns><see cref="Task"/>&lt;<see cref="IGetArtifactApiResponse"/>&gt;</returns>
            public async System.Threading.Tasks.Task<IGetArtifactApiResponse> GetArtifactAsync(string owner, string repo, string artifactId, System.Threading.CancellationToken cancellationToken = default)
            {
                // The builder is created outside the try so the catch can report the path built so
                // far. If validation or the base-address read fails first, its Path is still
                // UriBuilder's default "/".
                var uriBuilderLocalVar = new System.UriBuilder();
                try
                {
                    // Validation runs inside the try, so whatever it throws goes through the same
                    // log, error event and rethrow path as a failed send.
                    ValidateGetArtifact(owner, repo, artifactId);
                    // The request message is disposed when the method exits, after the response
                    // object has been built and returned.
                    using var httpRequestMessageLocalVar = new HttpRequestMessage();
                    // HttpClient.BaseAddress must be set before calling. The `!` only silences the
                    // compiler, so a null base address throws here and is handled by the catch.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/artifacts/{artifact_id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/artifacts/{artifact_id}";
                    // The UriBuilder.Path setter escapes the braces, so the placeholders are
                    // stored as %7B...%7D and must be matched in that form. Each value is escaped
                    // with EscapeDataString before insertion. For example, owner "acme", repo
                    // "tools" and artifactId "42" yield "/repos/acme/tools/actions/artifacts/42".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bartifact_id%7D", System.Uri.EscapeDataString(artifactId.ToString()));

                    // ParseQueryString on an empty string gives an empty collection whose ToString
                    // emits URL-encoded "key=value&key2=value2". Every query step writes into this
                    // one collection.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Every token fetched for this call is kept here so that all of them can begin
                    // a rate limit if the server answers 429.
                    var tokenBaseLocalVars = new global::System.Collections.Generic.List<Mivaza.Net.Client.TokenBase>();

                    // The six API-key lookups are awaited one after another with the caller's
                    // token, so a cancellation here stops the call before anything is sent. The
                    // first three are applied as request headers.
                    var apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    // A query token may add entries to the shared collection, so Query is rebuilt
                    // from it after each of the three query tokens.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is taken only after all query tokens have been applied. A query
                    // change made after this line would not reach the request; the basic token
                    // below touches headers only.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is fetched with an empty key and applied with an empty
                    // second argument. It is added to the list like the API keys, so it is also
                    // rate-limited on 429.
                    var basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    // Only JSON is offered. The Accept header is added only when
                    // SelectHeaderAccept returns a non-null value.
                    var acceptLocalVars = new string[] { "application/json" }
;
                    var acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The UTC time is taken just before sending and handed to the response object.
                    // The After logger subtracts it from DownloadedAt to report elapsed seconds.
                    var requestedAtLocalVar = System.DateTime.UtcNow;

                    // SendAsync throws on transport failure or cancellation but not on an error
                    // status. Statuses such as 404 or 500 come back inside the response object.
                    using var httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
                    // The whole body is read into a string, and that string is what the response
                    // object receives for deserialization with _jsonSerializerOptions.
                    var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The unexpanded template, not the filled-in path, is passed along with the
                    // logger, both messages, the body and the request time.
                    var apiResponseLocalVar = new GetArtifactApiResponse(LoggerFactory.CreateLogger<GetArtifactApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/artifacts/{artifact_id}", requestedAtLocalVar, _jsonSerializerOptions);

                    // Logging runs before the success event, and both get the same response
                    // object. An exception from either lands in the catch, where it is logged
                    // again as an error and rethrown.
                    AfterGetArtifactDefaultImplementation(apiResponseLocalVar, owner, repo, artifactId);

                    Events.ExecuteOnGetArtifact(apiResponseLocalVar);

                    // A 429 response is still returned normally rather than thrown. Before that,
                    // every collected token, whether header, query or basic, begins its rate
                    // limit.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        tokenBaseLocalVars.ForEach(t => t.BeginRateLimit());
                    }

                    return apiResponseLocalVar;
                }
            catch(Exception exception)
            {

                // The catch passes both the template and the path as far as it was built. If the
                // failure came early, that path can still hold escaped placeholders or be just
                // "/".
                OnErrorGetArtifactDefaultImplementation(exception, "/repos/{owner}/{repo}/actions/artifacts/{artifact_id}", uriBuilderLocalVar.Path , owner, repo, artifactId);
                // The error event is raised after logging. The bare throw then rethrows the
                // original exception with its stack trace intact.
                Events.ExecuteOnErrorGetArtifact(exception);

                throw;
            }
        }
        /// <summary>
        /// Owner and repo must be non-null, and empty strings pass. The name option may be left
        /// unset, but once set its value must not be null. For example, default(Option) passes,
        /// while an option set to null throws ArgumentNullException("name").
        /// </summary>
        private void ValidateGetArtifacts(string owner, string repo, Mivaza.Net.Client.Option<string?> name)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (name.IsSet && name.Value == null)
                throw new ArgumentNullException(nameof(name));
        }

        /// <summary>
        /// Processes the server response.
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="name">name of the artifact (optional)</param>
        private void AfterGetArtifactsDefaultImplementation(IGetArtifactsApiResponse apiResponseLocalVar, string owner, string repo, Mivaza.Net.Client.Option<string?> name)
        {
            // Logs the elapsed time as (DownloadedAt − RequestedAt).TotalSeconds, left-aligned in
            // a nine-character field, with the status code and the response's Path as further
            // arguments. For example, a request at 10.00 s answered at 10.35 s logs 0.35.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorGetArtifactsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Mivaza.Net.Client.Option<string?> name)
        {
            // Logs the exception with a fixed message. The template, path and request arguments
            // are accepted but do not appear in the message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Lists all artifacts for a repository
        /// </summary>
        /// <remarks>
        /// 
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="name">name of the artifact (optional)</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="Task"/>&lt;<see cref="IGetArtifactsApiResponse"/>&gt;</returns>
        public async System.Threading.Tasks.Task<IGetArtifactsApiResponse> GetArtifactsOrDefaultAsync(string owner, string repo, Mivaza.Net.Client.Option<string?> name = default, CancellationToken cancellationToken = default)
        {
            // Every exception from GetArtifactsAsync is swallowed, including validation failures,
            // transport errors and cancellation, and the method returns null instead. The `null!`
            // hides the null from nullable analysis, so callers must check for it themselves. A
            // 429 answer is not an exception and is returned as a normal response.
            try
            {
                return await GetArtifactsAsync(owner, repo, name, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                return null!;
            }
        }

        /// <summary>
        /// Lists all artifacts for a repository
        /// </summary>
        /// <remarks>
        /// 
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="name">name of the artifact (optional)</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="Task"/>&lt;<see cref="IGetArtifactsApiResponse"/>&gt;</returns>
        public async System.Threading.Tasks.Task<IGetArtifactsApiResponse> GetArtifactsAsync(string owner, string repo, Mivaza.Net.Client.Option<string?> name = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Follows the same steps as GetArtifactAsync: validate, build the URI from the base
            // address, attach tokens, send, wrap, log, raise the event and rate-limit on 429. The
            // differences are the template and an optional name query parameter.
            var uriBuilderLocalVar = new System.UriBuilder();
            try
            {
                // Checks owner and repo for null, and rejects a name that is set to null, before
                // any I/O.
                ValidateGetArtifacts(owner, repo, name);
                using var httpRequestMessageLocalVar = new HttpRequestMessage();
                uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Uses the same root-path rule as above. Base "/" gives
                // "/repos/{owner}/{repo}/actions/artifacts" with no trailing id segment.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/artifacts" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/artifacts";
                // Matches the brace-escaped placeholders left by the Path setter. For example,
                // owner "acme" and repo "tools" give "/repos/acme/tools/actions/artifacts".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // The name parameter is added only when the option is set. Validation has
                    // already rejected a set-but-null value, so Value is non-null here.
                    if (name.IsSet)
                        parseQueryStringLocalVar["name"] = Mivaza.Net.Client.ClientUtils.ParameterToString(name.Value, "o"); // query parameter

                // Query is assigned here once so that the name parameter is present even if no
                // query token adds anything. Later token steps rebuild Query from the same
                // collection, so the name entry is kept.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Collects every token this call fetches, for the 429 handling below.
                    var tokenBaseLocalVars = new global::System.Collections.Generic.List<Mivaza.Net.Client.TokenBase>();

                    var apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    // Query is rewritten after each query token so that additions to the shared
                    // collection reach the builder before RequestUri is taken.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here with both the name parameter and any query tokens;
                    // later steps change only headers.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is fetched and applied as a header, as in GetArtifactAsync.
                    var basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    var acceptLocalVars = new string[] { "application/json" }
;
                    // The Accept header is set only if SelectHeaderAccept returns a value for the
                    // JSON-only list.
                    var acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // This is the start time the logger later subtracts from DownloadedAt.
                    var requestedAtLocalVar = System.DateTime.UtcNow;

                    // Error statuses do not throw here; they are carried by the response object.
                    using var httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
                    var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response keeps the unexpanded template; the logged Path comes from this
                    // object.
                    var apiResponseLocalVar = new GetArtifactsApiResponse(LoggerFactory.CreateLogger<GetArtifactsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/artifacts", requestedAtLocalVar, _jsonSerializerOptions);

                    // Logs, then raises the success event. A throw from either goes to the catch
                    // and is rethrown.
                    AfterGetArtifactsDefaultImplementation(apiResponseLocalVar, owner, repo, name);

                    Events.ExecuteOnGetArtifacts(apiResponseLocalVar);

                    // On 429 every collected token begins its rate limit, and the response is
                    // still returned.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        tokenBaseLocalVars.ForEach(t => t.BeginRateLimit());
                    }

                    return apiResponseLocalVar;
                }
            catch(Exception exception)
            {

                // The catch reports the template and the partially built path, then raises the
                // error event and rethrows.
                OnErrorGetArtifactsDefaultImplementation(exception, "/repos/{owner}/{repo}/actions/artifacts", uriBuilderLocalVar.Path , owner, repo, name);
                Events.ExecuteOnErrorGetArtifacts(exception);

                throw;
            }
        }
        /// <summary>
        /// Only owner, repo and the name option are checked. Run is an int and is not
        /// range-checked, so zero or a negative id passes through to the path.
        /// </summary>
        private void ValidateGetArtifactsOfRun(string owner, string repo, Mivaza.Net.Client.Option<string?> name)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (name.IsSet && name.Value == null)
                throw new ArgumentNullException(nameof(name));
        }

        /// <summary>
        /// Processes the server response.
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="run">runid of the workflow run</param>
        /// <param name="name">name of the artifact (optional)</param>
        private void AfterGetArtifactsOfRunDefaultImplementation(IGetArtifactsOfRunApiResponse apiResponseLocalVar, string owner, string repo, int run, Mivaza.Net.Client.Option<string?> name)
        {
            // Logs elapsed seconds with status and path in the same layout as the other After
            // handlers.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorGetArtifactsOfRunDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, int run, Mivaza.Net.Client.Option<string?> name)
        {
            // Logs the exception with the fixed message; the run and the other arguments are not
            // included.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Lists all artifacts for a repository run
        /// </summary>
        /// <remarks>
        /// 
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="run">runid of the workflow run</param>
        /// <param name="name">name of the artifact (optional)</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="Task"/>&lt;<see cref="IGetArtifactsOfRunApiResponse"/>&gt;</returns>
        public async System.Threading.Tasks.Task<IGetArtifactsOfRunApiResponse> GetArtifactsOfRunOrDefaultAsync(string owner, string repo, int run, Mivaza.Net.Client.Option<string?> name = default, CancellationToken cancellationToken = default)
        {
            // Returns null on any exception from GetArtifactsOfRunAsync, including cancellation,
            // so callers must test for null.
            try
            {
                return await GetArtifactsOfRunAsync(owner, repo, run, name, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                return null!;
            }
        }

        /// <summary>
        /// Lists all artifacts for a repository run
        /// </summary>
        /// <remarks>
        /// 
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="run">runid of the workflow run</param>
        /// <param name="name">name of the artifact (optional)</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="Task"/>&lt;<see cref="IGetArtifactsOfRunApiResponse"/>&gt;</returns>
        public async System.Threading.Tasks.Task<IGetArtifactsOfRunApiResponse> GetArtifactsOfRunAsync(string owner, string repo, int run, Mivaza.Net.Client.Option<string?> name = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Follows the same flow as GetArtifactsAsync, with a run id in the path.
            var uriBuilderLocalVar = new System.UriBuilder();
            try
            {
                // The null checks run before any token lookup or send.
                ValidateGetArtifactsOfRun(owner, repo, name);
                using var httpRequestMessageLocalVar = new HttpRequestMessage();
                uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Fills in the template with a {run} segment; a root base address avoids the
                // double slash.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/runs/{run}/artifacts" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/runs/{run}/artifacts";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                // Run is turned to text with ToString and then escaped. For example, owner "acme",
                // repo "tools" and run 7 give "/repos/acme/tools/actions/runs/7/artifacts".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brun%7D", System.Uri.EscapeDataString(run.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Adds the name filter only when the option is set.
                    if (name.IsSet)
                        parseQueryStringLocalVar["name"] = Mivaza.Net.Client.ClientUtils.ParameterToString(name.Value, "o"); // query parameter

                // Writes the query now so that the name survives even if the token steps add
                // nothing.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var tokenBaseLocalVars = new global::System.Collections.Generic.List<Mivaza.Net.Client.TokenBase>();

                    var apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    // Rebuilds Query after each query token so the shared collection and the
                    // builder stay in step.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is taken only after all query entries are in place.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is header-only and joins the list for rate limiting.
                    var basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    var acceptLocalVars = new string[] { "application/json" }
;
                    // Sends the Accept header only when a value is selected.
                    var acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The start time used for the elapsed-seconds log.
                    var requestedAtLocalVar = System.DateTime.UtcNow;

                    // Error statuses come back inside the response instead of as exceptions.
                    using var httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
                    var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Wraps the body with the runs template and the serializer options.
                    var apiResponseLocalVar = new GetArtifactsOfRunApiResponse(LoggerFactory.CreateLogger<GetArtifactsOfRunApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/runs/{run}/artifacts", requestedAtLocalVar, _jsonSerializerOptions);

                    // Logs, then raises the event; a failure in either is handled by the catch.
                    AfterGetArtifactsOfRunDefaultImplementation(apiResponseLocalVar, owner, repo, run, name);

                    Events.ExecuteOnGetArtifactsOfRun(apiResponseLocalVar);

                    // A 429 puts every token collected in this call on rate limit.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        tokenBaseLocalVars.ForEach(t => t.BeginRateLimit());
                    }

                    return apiResponseLocalVar;
                }
            catch(Exception exception)
            {

                // Logs the error with the template and partial path, raises the error event and
                // rethrows the original exception.
                OnErrorGetArtifactsOfRunDefaultImplementation(exception, "/repos/{owner}/{repo}/actions/runs/{run}/artifacts", uriBuilderLocalVar.Path , owner, repo, run, name);
                Events.ExecuteOnErrorGetArtifactsOfRun(exception);

                throw;
            }
        }
        /// <summary>
        /// All three strings must be non-null. The sha is not checked for length or hex digits, so
        /// an empty or malformed value is sent to the server as given.
        /// </summary>
        private void ValidateGetBlob(string owner, string repo, string sha)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (sha == null)
                throw new ArgumentNullException(nameof(sha));
        }

        /// <summary>
        /// Processes the server response.
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="sha"></param>
        private void AfterGetBlobDefaultImplementation(IGetBlobApiResponse apiResponseLocalVar, string owner, string repo, string sha)
        {
            // Logs elapsed seconds, status and path in the shared layout.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorGetBlobDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string sha)
        {
            // Logs the exception with the fixed message only.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Gets the blob object having an SHA1, in a repository
        /// </summary>
        /// <remarks>
        /// 
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="sha"></param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="Task"/>&lt;<see cref="IGetBlobApiResponse"/>&gt;</returns>
        public async System.Threading.Tasks.Task<IGetBlobApiResponse> GetBlobOrDefaultAsync(string owner, string repo, string sha, CancellationToken cancellationToken = default)
        {
            // Returns null on any exception from GetBlobAsync, including cancellation. A 429 is
            // returned as a normal response.
            try
            {
                return await GetBlobAsync(owner, repo, sha, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                return null!;
            }
        }

        /// <summary>
        /// Gets the blob object having an SHA1, in a repository
        /// </summary>
        /// <remarks>
        /// 
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="sha"></param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns><see cref="Task"/>&lt;<see cref="IGetBlobApiResponse"/>&gt;</returns>
        public async System.Threading.Tasks.Task<IGetBlobApiResponse> GetBlobAsync(string owner, string repo, string sha, System.Threading.CancellationToken cancellationToken = default)
        {
            // Follows the same flow as GetArtifactAsync, with a blob path and no parameters of its
            // own in the query.
            var uriBuilderLocalVar = new System.UriBuilder();
            try
            {
                // Rejects a null owner, repo or sha before any I/O.
                ValidateGetBlob(owner, repo, sha);
                using var httpRequestMessageLocalVar = new HttpRequestMessage();
                uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Uses the blob template under "/git/blobs". A root base address avoids a leading
                // double slash.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/git/blobs/{sha}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/git/blobs/{sha}";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                // The sha is escaped like the other segments. For example, owner "acme", repo
                // "tools" and sha "abc123" give "/repos/acme/tools/git/blobs/abc123".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bsha%7D", System.Uri.EscapeDataString(sha.ToString()));

                    // The collection starts empty, so the query holds only what the token steps
                    // add.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Holds every token fetched here for the 429 step.
                    var tokenBaseLocalVars = new global::System.Collections.Generic.List<Mivaza.Net.Client.TokenBase>();

                    var apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    // Rewrites Query after each query token so its additions reach the URI.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is complete at this point; the steps below change headers and the
                    // method only.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is applied as a header and tracked like the others.
                    var basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    var acceptLocalVars = new string[] { "application/json" }
;
                    // Sets the Accept header only when a media type is selected.
                    var acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The request time that the After logger subtracts from DownloadedAt.
                    var requestedAtLocalVar = System.DateTime.UtcNow;

                    // A non-success status does not throw; transport failures and cancellation do.
                    using var httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
                    var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response object gets the blob template and the body string read above.
                    var apiResponseLocalVar = new GetBlobApiResponse(LoggerFactory.CreateLogger<GetBlobApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/git/blobs/{sha}", requestedAtLocalVar, _jsonSerializerOptions);

                    // Logs first, then raises the blob event with the same object.
                    AfterGetBlobDefaultImplementation(apiResponseLocalVar, owner, repo, sha);

                    Events.ExecuteOnGetBlob(apiResponseLocalVar);

                    // On 429 all tokens from this call begin their rate limit before the response
                    // is returned.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        tokenBaseLocalVars.ForEach(t => t.BeginRateLimit());
                    }

                    return apiResponseLocalVar;
                }
            catch(Exception exception)
            {

                // Reports the failure with the template and the path as far as it was built,
                // raises the error event, and rethrows with the original stack trace.
                OnErrorGetBlobDefaultImplementation(exception, "/repos/{owner}/{repo}/git/blobs/{sha}", uriBuilderLocalVar.Path , owner, repo, sha);
                Events.ExecuteOnErrorGetBlob(exception);

                throw;
            }
        }
    }
}
