/*
 * Turns repository calls for forking, creating an Actions variable and deleting an artifact into
 * HTTP requests against the HttpClient's base address, and wraps each reply in a typed response
 * object. The public async method for an operation first runs its private Validate method. It then
 * builds the path, attaches API-key and basic credentials, and sends the request. After that it
 * logs, raises the matching Events callback and, on a 429 reply, calls BeginRateLimit on every
 * token it used. Failures are logged, raised through Events and rethrown, while the OrDefault
 * wrappers swallow any exception and return null. The operations share the class's HttpClient,
 * token providers, LoggerFactory and _jsonSerializerOptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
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
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// Checks only for null: an empty owner or repo passes and ends up as an empty path
        /// segment, for example /repos//forks when owner is empty.
        /// </summary>
        private void ValidateCreateFork(string owner, string repo, Option<CreateForkOption> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // An unset body is allowed and then no request content is sent, but a body that is set
            // and holds null is rejected here.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Runs inside CreateForkAsync's try block, after the response object is built and before
        /// Events.ExecuteOnCreateFork, so an exception thrown here goes to the error path instead
        /// of returning the response.
        /// </summary>
        private void AfterCreateForkDefaultImplementation(ICreateForkApiResponse apiResponseLocalVar, string owner, string repo, Option<CreateForkOption> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called from CreateForkAsync's catch block for every exception, including
        /// ArgumentNullException from validation and OperationCanceledException from cancellation,
        /// before the error event is raised and the exception is rethrown.
        /// </summary>
        private void OnErrorCreateForkDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<CreateForkOption> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Fork a repository 
        /// </summary>
        /// <param name="owner">owner of the repo to fork</param>
        /// <param name="repo">name of the repo to fork</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ICreateForkApiResponse</returns>
        public async Task<ICreateForkApiResponse> CreateForkOrDefaultAsync(string owner, string repo, Option<CreateForkOption> body = default, CancellationToken cancellationToken = default)
        {
            // CreateForkAsync still logs the failure and raises its error event before rethrowing,
            // so by the time this wrapper returns null the error has already been reported. The
            // null covers validation failures, network errors and cancellation alike, and the
            // caller cannot tell them apart here.
            try
            {
                return await CreateForkAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Fork a repository 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo to fork</param>
        /// <param name="repo">name of the repo to fork</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ICreateForkApiResponse</returns>
        public async Task<ICreateForkApiResponse> CreateForkAsync(string owner, string repo, Option<CreateForkOption> body = default, CancellationToken cancellationToken = default)
        {
            // Created outside the try so the catch block can pass whatever path has been built so
            // far to the error handler. If validation fails first, that is the path of a fresh
            // UriBuilder rather than the operation path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs inside the try, so null-argument failures also pass through
                // OnErrorCreateForkDefaultImplementation and Events.ExecuteOnErrorCreateFork
                // before they propagate.
                ValidateCreateFork(owner, repo, body);

                // Disposing the request message at the end of this block also disposes its
                // content, including any StreamContent built from a caller's stream body.
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    // Only the scheme, host, port and path of the base address are copied, so any
                    // query or fragment on BaseAddress is not carried into the request URI.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
// A base address whose path is exactly "/" gets the template alone. Otherwise the base path is
// prefixed: a base path of /api/v1 gives /api/v1/repos/{owner}/{repo}/forks.
uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/forks" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/forks";
// Setting UriBuilder.Path percent-encodes the braces, so the placeholder is matched as %7Bowner%7D
// rather than {owner}. EscapeDataString keeps the value inside one segment: an owner of "a b/c"
// becomes a%20b%2Fc.
uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    
                    // Parsing an empty string gives an empty, writable collection whose ToString
                    // produces an encoded query string. It is handed to each token that is placed
                    // in the query.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    
                    // Only a set body produces content. A Stream is sent as is through
                    // StreamContent, and anything else is serialized to JSON with the shared
                    // serializer options.
                    if (body.IsSet)
                    {
                        // StringContent built here starts with a text/plain media type, which the
                        // content-type step below replaces whenever a type is selected.
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream ? new StreamContent(stream) : new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }
                    
                    // Holds every credential used for this request, header, query and basic alike,
                    // so that a 429 reply can call BeginRateLimit on all of them together.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The header credentials are fetched by key and applied in the order
                    // X-MIVAZA-OTP, Authorization, Sudo. Each GetAsync call receives the caller's
                    // cancellation token.
                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    // The query credentials, access_token, sudo and token, write into the shared
                    // collection. Query is reassigned after each one so the builder matches the
                    // collection as it grows.
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is fixed only after all three query credentials have written
                    // their values. Assigning it earlier would leave them out, because a Uri taken
                    // from the builder does not follow later builder changes.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    
                    // The basic token comes after RequestUri is set and is given only the request
                    // message, not the builder, so it cannot add to the URI.
                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    // Content-Type is set only when a body exists, so a call without a body sends
                    // no Content-Type. When set, it replaces StringContent's default media type.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json", "text/plain" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    // CreateFork asks for a JSON reply through the Accept header. The variable and
                    // artifact calls below add no Accept header.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Taken after all credential lookups and immediately before sending, so the
                    // request time given to the response excludes time spent fetching tokens.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // With no completion option, SendAsync waits for the response content to be
                    // buffered before it returns. The response message is disposed when this block
                    // ends.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read as a string for every status code, error replies
                        // included. It is passed to the response object together with the path
                        // template rather than the filled-in path.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
CreateForkApiResponse apiResponseLocalVar = new CreateForkApiResponse(LoggerFactory.CreateLogger<CreateForkApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/forks", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before the event, and both run before the 429 check. An
                        // exception from either sends control to the catch block, so the response
                        // is dropped and the exception is rethrown instead.
                        AfterCreateForkDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                        Events.ExecuteOnCreateFork(apiResponseLocalVar);

                        // A 429 Too Many Requests reply calls BeginRateLimit on all seven tokens
                        // gathered above: six API keys plus the basic token. Other error statuses
                        // are returned with no change to token state.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // Non-success statuses are not thrown here. The caller reads the status
                        // from the returned response.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception ex)
            {
                // Both the template and the path as built so far are passed, so the handler has
                // the route and, once the path has been built, its filled-in form.
                OnErrorCreateForkDefaultImplementation(ex, "/repos/{owner}/{repo}/forks", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorCreateFork(ex);

                // A bare throw keeps the original exception and stack trace. Direct callers see
                // the original exception type, while OrDefault callers get null.
                throw;
            }
        }

        /// <summary>
        /// Applies the same null-only checks as CreateFork and adds variablename. An empty variable
        /// name passes and yields a path ending in /variables/.
        /// </summary>
        private void ValidateCreateRepoVariable(string owner, string repo, string variablename, Option<CreateVariableOption> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (variablename == null)
                throw new ArgumentNullException(nameof(variablename));

            // As with CreateFork, an unset body means no content, but a body that is set to null
            // is rejected.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Invoked inside CreateRepoVariableAsync's try block, after the response object is built
        /// and before Events.ExecuteOnCreateRepoVariable, so a failure here takes the error path.
        /// </summary>
        private void AfterCreateRepoVariableDefaultImplementation(ICreateRepoVariableApiResponse apiResponseLocalVar, string owner, string repo, string variablename, Option<CreateVariableOption> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Receives both the path template and the path as built so far. It is called for every
        /// exception in CreateRepoVariableAsync, before the error event and the rethrow.
        /// </summary>
        private void OnErrorCreateRepoVariableDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string variablename, Option<CreateVariableOption> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Create a repo-level variable 
        /// </summary>
        /// <param name="owner">owner of the repository</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ICreateRepoVariableApiResponse</returns>
        public async Task<ICreateRepoVariableApiResponse> CreateRepoVariableOrDefaultAsync(string owner, string repo, string variablename, Option<CreateVariableOption> body = default, CancellationToken cancellationToken = default)
        {
            // Any exception from CreateRepoVariableAsync, including a null variablename or a
            // cancelled token, becomes a null result after that method has already logged it and
            // raised its error event.
            try
            {
                return await CreateRepoVariableAsync(owner, repo, variablename, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Create a repo-level variable 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repository</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ICreateRepoVariableApiResponse</returns>
        public async Task<ICreateRepoVariableApiResponse> CreateRepoVariableAsync(string owner, string repo, string variablename, Option<CreateVariableOption> body = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so that its path, complete or not, can be reported from the
            // catch block.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateCreateRepoVariable(owner, repo, variablename, body);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
// The variable name is a third placeholder. Owner o, repo r and variablename X under a base path
// of / give /repos/o/r/actions/variables/X.
uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/variables/{variablename}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/variables/{variablename}";
uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
// Each value is escaped on its own, so a variablename containing ? or # stays in the path instead
// of starting a query or fragment.
uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bvariablename%7D", System.Uri.EscapeDataString(variablename.ToString()));
                    
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    
                    // Same body rule as CreateFork: unset means no content, a Stream is streamed
                    // as is, and anything else is serialized to JSON.
                    if (body.IsSet)
                    {
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream ? new StreamContent(stream) : new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }
                    
                    // Credentials are gathered in the same order as for CreateFork: three header
                    // keys, then three query keys, then basic authentication.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Reassigning Query after every query credential keeps the builder in step
                    // with the collection. If a credential adds nothing, the reassignment leaves
                    // the query as it was.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Built after the last query credential, so all query-placed values are part
                    // of the URI that is sent.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    
                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    // Without a body there is no content object, so no Content-Type header is sent
                    // even when a type is selected.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json", "text/plain" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    // Unlike CreateFork, no Accept header is added before sending, so the request
                    // states no preferred reply format.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Captured immediately before SendAsync and passed to the response object as
                    // its request time.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read for every status, so an error body from the server is also
                        // available on the response object.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
CreateRepoVariableApiResponse apiResponseLocalVar = new CreateRepoVariableApiResponse(LoggerFactory.CreateLogger<CreateRepoVariableApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/variables/{variablename}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterCreateRepoVariableDefaultImplementation(apiResponseLocalVar, owner, repo, variablename, body);

                        Events.ExecuteOnCreateRepoVariable(apiResponseLocalVar);

                        // On 429, every collected credential, including those placed in the query,
                        // has BeginRateLimit called, and the response is still returned normally.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception ex)
            {
                // The error handler runs first, then the event, then the rethrow. An exception
                // thrown by either the handler or the event replaces the original one.
                OnErrorCreateRepoVariableDefaultImplementation(ex, "/repos/{owner}/{repo}/actions/variables/{variablename}", uriBuilderLocalVar.Path, owner, repo, variablename, body);
                Events.ExecuteOnErrorCreateRepoVariable(ex);

                throw;
            }
        }

        /// <summary>
        /// There is no body parameter, so only the three path values are checked, and only for
        /// null.
        /// </summary>
        private void ValidateDeleteArtifact(string owner, string repo, string artifactId)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (artifactId == null)
                throw new ArgumentNullException(nameof(artifactId));
        }

        /// <summary>
        /// Runs inside DeleteArtifactAsync's try block, between building the response object and
        /// raising Events.ExecuteOnDeleteArtifact.
        /// </summary>
        private void AfterDeleteArtifactDefaultImplementation(IDeleteArtifactApiResponse apiResponseLocalVar, string owner, string repo, string artifactId)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called for every exception caught in DeleteArtifactAsync, before
        /// Events.ExecuteOnErrorDeleteArtifact and the rethrow.
        /// </summary>
        private void OnErrorDeleteArtifactDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string artifactId)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a repository artifact 
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="artifactId">id of the artifact</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDeleteArtifactApiResponse</returns>
        public async Task<IDeleteArtifactApiResponse> DeleteArtifactOrDefaultAsync(string owner, string repo, string artifactId, CancellationToken cancellationToken = default)
        {
            // Returns null for every failure, so through this wrapper a caller cannot tell a
            // rejected argument from a network or cancellation error. The status of a completed
            // request is still on the returned response.
            try
            {
                return await DeleteArtifactAsync(owner, repo, artifactId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Delete a repository artifact 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="artifactId">id of the artifact</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDeleteArtifactApiResponse</returns>
        public async Task<IDeleteArtifactApiResponse> DeleteArtifactAsync(string owner, string repo, string artifactId, CancellationToken cancellationToken = default)
        {
            // Declared before the try so the catch block can report its path even when validation
            // fails.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateDeleteArtifact(owner, repo, artifactId);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
// The placeholder is {artifact_id}, matching the route template rather than the parameter name. An
// artifactId of 42 gives /repos/{owner}/{repo}/actions/artifacts/42 once owner and repo are filled
// in.
uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/artifacts/{artifact_id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/artifacts/{artifact_id}";
uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
// The replacement text must match the template's placeholder spelling exactly. A mismatch would
// leave the encoded braces in the sent path.
uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bartifact_id%7D", System.Uri.EscapeDataString(artifactId.ToString()));
                    
                    // Created even though no body is sent; it only collects the query-placed
                    // credentials.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    
                    // DELETE carries no content, so there is no body step between building the
                    // path and gathering credentials.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                    apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                    apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                    apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                    // As in the other operations, Query is rebuilt from the collection after each
                    // query credential so the final URI holds all of them.
                    apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Taken only after the last query credential has been applied.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    
                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    // No Content-Type or Accept header is set for DELETE. The request carries only
                    // the path, credentials and method.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read even when the server returns an empty body, in which case the
                        // string is empty.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
DeleteArtifactApiResponse apiResponseLocalVar = new DeleteArtifactApiResponse(LoggerFactory.CreateLogger<DeleteArtifactApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/artifacts/{artifact_id}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterDeleteArtifactDefaultImplementation(apiResponseLocalVar, owner, repo, artifactId);

                        Events.ExecuteOnDeleteArtifact(apiResponseLocalVar);

                        // A 429 reply on deletion calls BeginRateLimit on the same seven tokens as
                        // the other operations, and the response is still returned.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception ex)
            {
                // Receives the artifact template and the path as built so far. After this handler
                // and the error event, the original exception is rethrown.
                OnErrorDeleteArtifactDefaultImplementation(ex, "/repos/{owner}/{repo}/actions/artifacts/{artifact_id}", uriBuilderLocalVar.Path, owner, repo, artifactId);
                Events.ExecuteOnErrorDeleteArtifact(ex);

                throw;
            }
        }

        /// <summary>
        /// Null checks only. runnerId is a string, so any text, including an empty one, passes.
        /// </summary>
        private void ValidateDeleteRepoRunner(string owner, string repo, string runnerId)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (runnerId == null)
                throw new ArgumentNullException(nameof(runnerId));
        }

        /// <summary>
        /// Takes the response object and the three path values for the runner deletion, in the same
        /// shape as the artifact hook.
        /// </summary>
        private void AfterDeleteRepoRunnerDefaultImplementation(IDeleteRepoRunnerApiResponse apiResponseLocalVar, string owner, string repo, string runnerId)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Receives the exception together with the path template and the path as built so far,
        /// matching the other error hooks.
        /// </summary>
        private void OnErrorDeleteRepoRunnerDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string runnerId)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete an repo-level runner 
        /// </summary>
        /// <param name="owner">owner of the repository</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDeleteRepoRunnerApiResponse</returns>
        public async Task<IDeleteRepoRunnerApiResponse> DeleteRepoRunnerOrDefaultAsync(string owner, string repo, string runnerId, CancellationToken cancellationToken = default)
        {
            // Forwards to DeleteRepoRunnerAsync with the same arguments and turns any exception it
            // throws into a null result. On success, the response is returned unchanged, whatever
            // its status code.
            try
            {
                return await DeleteRepoRunnerAsync(owner, repo, runnerId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
