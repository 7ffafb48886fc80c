/*
 * Sends authenticated GET requests for a repository's runner list, a single runner and a single
 * repository variable, and wraps each reply in a typed response object. Each public XxxAsync
 * method validates its arguments and builds the URI from the HttpClient base address plus a path
 * template. It then attaches keys from ApiKeyProvider to headers and query, plus a basic token,
 * and sends the request. Afterwards it logs the reply, raises the success event, and on HTTP 429
 * starts rate limiting on every token it used. On any exception it logs, raises an error event and
 * rethrows; each XxxOrDefaultAsync wrapper forwards to its XxxAsync counterpart and turns any
 * exception into null.
 */
#nullable enable

using System;
using Mivaza.Net.Client;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Primitives;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {
        /// <summary>
        /// Rejects only null arguments; empty or whitespace strings pass and are substituted into
        /// the path as they are. GetRepoRunnerAsync calls this inside its try block, so an
        /// ArgumentNullException is also logged and raised through the error event before being
        /// rethrown.
        /// </summary>
        private void ValidateGetRepoRunner(string owner, string repo, string runnerId)
        {
            if(owner == null)
                throw new ArgumentNullException(nameof(owner));

            if(repo == null)
                throw new ArgumentNullException(nameof(repo));

            if(runnerId == null)
                throw new ArgumentNullException(nameof(runnerId));
        }

        /// <summary>
        /// Writes one information entry for every reply that produced a response object, whatever
        /// its status code. The first value is elapsed seconds, DownloadedAt minus RequestedAt; for
        /// example, a reply downloaded 250 ms after the request logs 0.25, left-aligned in nine
        /// characters.
        /// </summary>
        private void AfterGetRepoRunnerDefaultImplementation(IGetRepoRunnerApiResponse apiResponseLocalVar, string owner, string repo, string runnerId)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Runs from GetRepoRunnerAsync's catch block, before the error event and the rethrow, so
        /// every failure is logged once with the exception attached.
        /// </summary>
        private void OnErrorGetRepoRunnerDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string runnerId)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get repository runner
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>A <see cref="IGetRepoRunnerApiResponse"/> representing the response from the server. Or null if there is an error in deserializing from JSON.</returns>
        public async Task<IGetRepoRunnerApiResponse?> GetRepoRunnerOrDefaultAsync(string owner, string repo, string runnerId, CancellationToken cancellationToken = default)
        {
            // Every exception becomes null here: validation, a missing base address, provider
            // failures, network errors and cancellation alike, so a null result does not say which
            // one happened. GetRepoRunnerAsync checks no status other than 429, so a non-success
            // reply normally comes back as a response object rather than null.
            try
            {
                return await GetRepoRunnerAsync( owner, repo, runnerId, cancellationToken).ConfigureAwait(false);;
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get repository runner
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>A <see cref="IGetRepoRunnerApiResponse"/> representing the response from the server.</returns>
        public async Task<IGetRepoRunnerApiResponse?> GetRepoRunnerAsync(string owner, string repo, string runnerId, CancellationToken cancellationToken = default)
        {
            // Declared outside the try block so the catch block can report whatever path had been
            // built when the failure happened; if validation throws first, the builder still holds
            // its default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateGetRepoRunner( owner, repo, runnerId);

                // The request message is disposed when this block exits, including on the return
                // path after the response has been wrapped.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Scheme, host and port come from HttpClient.BaseAddress, so the client must
                    // have a base address; if it does not, the resulting exception goes through
                    // the same error path as any other failure.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/runners/{runner_id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/runners/{runner_id}";
                    // The Path setter percent-encodes the braces, so the placeholders are searched
                    // for in their encoded form %7Bowner%7D. For owner "octo", the segment
                    // %7Bowner%7D becomes octo. The Path is reassigned after each replacement.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brunner_id%7D", Uri.EscapeDataString(runnerId.ToString()));

                    // Starts an empty query collection that the query-bound tokens below write
                    // into; its ToString joins the entries as URL-encoded key=value pairs
                    // separated by &.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Keeps every token applied to this request so that all of them can be told to
                    // start rate limiting if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The three header-bound keys are fetched in order and each is applied to the
                    // request headers through UseInHeader. The header Sudo and the query sudo
                    // below are separate lookups with separate placements.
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
                    // Query-bound tokens add to the shared collection, and Query is reassigned
                    // after each one so the builder always carries every pair added so far; the
                    // assignment after the last token is the one the request uses.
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

                    // Uri produces a snapshot, so this must follow the last Query assignment; any
                    // later change to the builder would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token goes into a header only, so applying it after RequestUri has
                    // been fixed does not affect the URI.
                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken in UTC immediately before sending and stored on the response, so the
                    // logged duration covers the send and the body download.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response message is disposed once the response object is returned, so
                    // the body is read into a string first and handed over in that form.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response receives the unexpanded path template rather than the
                        // resolved path, along with the shared serializer options used to read the
                        // body.
                        GetRepoRunnerApiResponse apiResponseLocalVar = new GetRepoRunnerApiResponse(LoggerFactory.CreateLogger<GetRepoRunnerApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/runners/{runner_id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before the event, so the entry is written even if an event
                        // handler later throws into the catch block.
                        AfterGetRepoRunnerDefaultImplementation(apiResponseLocalVar, owner, repo, runnerId);

                        Events.ExecuteOnGetRepoRunner(apiResponseLocalVar);

                        // A 429 does not throw; every collected token, including the basic token,
                        // has BeginRateLimit called, and the response is still returned to the
                        // caller.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports both the path template and the builder's path as far as it got, which
                // may still contain encoded placeholders if the failure came before or during
                // substitution.
                OnErrorGetRepoRunnerDefaultImplementation(e, "/repos/{owner}/{repo}/actions/runners/{runner_id}", uriBuilderLocalVar.Path, owner, repo, runnerId);
                Events.ExecuteOnErrorGetRepoRunner(e);
                // A bare throw rethrows the original exception with its stack trace after logging
                // and the error event.
                throw;
            }
        }

        /// <summary>
        /// Null-only check for the list call; there is no runner id here, so only owner and repo
        /// are required.
        /// </summary>
        private void ValidateGetRepoRunners(string owner, string repo)
        {
            if(owner == null)
                throw new ArgumentNullException(nameof(owner));

            if(repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// The same timing and status log entry as the single-runner call, written for each
        /// runner-list reply.
        /// </summary>
        private void AfterGetRepoRunnersDefaultImplementation(IGetRepoRunnersApiResponse apiResponseLocalVar, string owner, string repo)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the failure from GetRepoRunnersAsync's catch block before its error event and
        /// rethrow.
        /// </summary>
        private void OnErrorGetRepoRunnersDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get repository runners
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>A <see cref="IGetRepoRunnersApiResponse"/> representing the response from the server. Or null if there is an error in deserializing from JSON.</returns>
        public async Task<IGetRepoRunnersApiResponse?> GetRepoRunnersOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // Any exception from the list call, including validation and cancellation, is
            // swallowed and reported to the caller as null.
            try
            {
                return await GetRepoRunnersAsync( owner, repo, cancellationToken).ConfigureAwait(false);;
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get repository runners
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>A <see cref="IGetRepoRunnersApiResponse"/> representing the response from the server.</returns>
        public async Task<IGetRepoRunnersApiResponse?> GetRepoRunnersAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // As in the single-runner call, the builder lives outside the try block so the catch
            // block can log its partial path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateGetRepoRunners( owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/runners" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/runners";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // A fresh query collection per call, so pairs never carry over between
                    // requests.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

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

                    // Same query sequence: each UseInQuery writes into the collection, and Query
                    // is refreshed after every token so that nothing added earlier is lost.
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

                    // Fixed after the last query refresh; the basic token that follows affects
                    // headers only.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The body is read fully before this block disposes the response message.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wrapped with the list endpoint's template; the type that reads the body
                        // is GetRepoRunnersApiResponse.
                        GetRepoRunnersApiResponse apiResponseLocalVar = new GetRepoRunnersApiResponse(LoggerFactory.CreateLogger<GetRepoRunnersApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/runners", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterGetRepoRunnersDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnGetRepoRunners(apiResponseLocalVar);

                        // On 429, all seven collected tokens begin rate limiting and the reply is
                        // still returned.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports the template and the partial builder path, then raises the list error
                // event and rethrows.
                OnErrorGetRepoRunnersDefaultImplementation(e, "/repos/{owner}/{repo}/actions/runners", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorGetRepoRunners(e);
                throw;
            }
        }

        /// <summary>
        /// Requires owner, repo and variablename to be non-null; empty names pass through to the
        /// path.
        /// </summary>
        private void ValidateGetRepoVariable(string owner, string repo, string variablename)
        {
            if(owner == null)
                throw new ArgumentNullException(nameof(owner));

            if(repo == null)
                throw new ArgumentNullException(nameof(repo));

            if(variablename == null)
                throw new ArgumentNullException(nameof(variablename));
        }

        /// <summary>
        /// The same information entry, written for each variable reply regardless of its status.
        /// </summary>
        private void AfterGetRepoVariableDefaultImplementation(IGetRepoVariableApiResponse apiResponseLocalVar, string owner, string repo, string variablename)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error logging for GetRepoVariableAsync, which runs before its error event and rethrow.
        /// </summary>
        private void OnErrorGetRepoVariableDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string variablename)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a repo-level variable
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>A <see cref="IGetRepoVariableApiResponse"/> representing the response from the server. Or null if there is an error in deserializing from JSON.</returns>
        public async Task<IGetRepoVariableApiResponse?> GetRepoVariableOrDefaultAsync(string owner, string repo, string variablename, CancellationToken cancellationToken = default)
        {
            // Converts any failure of GetRepoVariableAsync into null, including
            // ArgumentNullException from validation.
            try
            {
                return await GetRepoVariableAsync( owner, repo, variablename, cancellationToken).ConfigureAwait(false);;
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get a repo-level variable
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>A <see cref="IGetRepoVariableApiResponse"/> representing the response from the server.</returns>
        public async Task<IGetRepoVariableApiResponse?> GetRepoVariableAsync(string owner, string repo, string variablename, CancellationToken cancellationToken = default)
        {
            // Kept outside the try block for the same partial-path error reporting.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateGetRepoVariable( owner, repo, variablename);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // For a root base address the path is
                    // /repos/{owner}/{repo}/actions/variables/{variablename}; otherwise the base
                    // path is prefixed.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/variables/{variablename}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/variables/{variablename}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The variable name is escaped with Uri.EscapeDataString like the other
                    // segments; for "build_env" the encoded placeholder %7Bvariablename%7D becomes
                    // build_env.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bvariablename%7D", Uri.EscapeDataString(variablename.ToString()));

                    // An empty collection that receives the query-bound tokens below.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Token order and placement match the runner calls: three header keys, three
                    // query keys, then the basic token, each one added to the rate-limit list.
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
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                    apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Last query-bound token; the Query assignment right after it decides the
                    // final query string.
                    ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                    apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Snapshot of the finished URI, taken before the remaining header-only steps.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar1);
                    basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                    // Unlike the two runner calls above, this one sends an Accept header.
                    string[] acceptLocalVars = new string[] {
                        "application/json"
                    };

                    // The header is added only when SelectHeaderAccept returns a non-null value;
                    // otherwise the request goes out with no Accept header.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                          httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // UTC send time, paired with the response's DownloadedAt for the duration in
                    // the log.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wrapped with the variable endpoint's template; the string body is handed
                        // over before the response message is disposed.
                        GetRepoVariableApiResponse apiResponseLocalVar = new GetRepoVariableApiResponse(LoggerFactory.CreateLogger<GetRepoVariableApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/variables/{variablename}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterGetRepoVariableDefaultImplementation(apiResponseLocalVar, owner, repo, variablename);

                        Events.ExecuteOnGetRepoVariable(apiResponseLocalVar);

                        // On 429, every token used for this request begins rate limiting, and the
                        // reply is returned instead of thrown.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Passes the template and the builder's current path to the error logger before
                // raising the variable error event.
                OnErrorGetRepoVariableDefaultImplementation(e, "/repos/{owner}/{repo}/actions/variables/{variablename}", uriBuilderLocalVar.Path, owner, repo, variablename);
                Events.ExecuteOnErrorGetRepoVariable(e);
                // Rethrows the original exception unchanged, after logging and the error event.
                throw;
            }
        }

        /// <summary>
        /// Null-only validation for the variables list; page and limit are optional and are not
        /// checked here.
        /// </summary>
        private void ValidateGetRepoVariablesList(string owner, string repo)
        {
            if(owner == null)
                throw new ArgumentNullException(nameof(owner));

            if(repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Receives page and limit alongside the reply, but the entry it writes holds only timing,
        /// status and path.
        /// </summary>
        private void AfterGetRepoVariablesListDefaultImplementation(IGetRepoVariablesListApiResponse apiResponseLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the list failure with the exception attached, in the same form as the other error
        /// helpers.
        /// </summary>
        private void OnErrorGetRepoVariablesListDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get repo-level variables list
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation.</param>
        /// <returns>A <see cref="IGetRepoVariablesListApiResponse"/> representing the response from the server. Or null if there is an error in deserializing from JSON.</returns>
        public async Task<IGetRepoVariablesListApiResponse?> GetRepoVariablesListOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // page and limit default to an empty Option and are forwarded unchanged.
            try
            {
                // Any exception from GetRepoVariablesListAsync, of any kind, turns into a null
                // result here.
                return await GetRepoVariablesListAsync( owner, repo, page, limit, cancellationToken).ConfigureAwait(false);;
            }
            catch(Exception)
            {
                return null;
            }
        }
    }
}
