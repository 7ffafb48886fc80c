/*
 * Sends authenticated GET requests to a repository service for three things: a single path's
 * contents, the contents listing at the repository root, and the EditorConfig definitions that
 * apply to a file. It also holds the argument checks, logging hooks and a null-returning wrapper
 * for a file-contents call. Each sending method follows the same pipeline. It validates the
 * arguments, builds the URI from HttpClient.BaseAddress plus a path template, attaches every
 * credential the providers return, and sends the request. It then wraps the response, logs it,
 * raises the matching event, and calls BeginRateLimit on all the tokens when the status is 429. On
 * any exception it logs, raises the error event and rethrows. The shared instance state is
 * HttpClient, ApiKeyProvider, BasicTokenProvider, Events, Logger, LoggerFactory and
 * _jsonSerializerOptions.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Specialized;
using Microsoft.Extensions.Logging;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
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
        /// Gets the contents and metadata of a file or submodule in a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when the server response is not expected</exception>
        public async Task<IRepoGetContentsApiResponse> RepoGetContentsAsync(string owner, string repo, string filepath, Option<string> varRef = default, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still pass whatever path had been
            // built so far to the error hook, even when validation or token retrieval throws
            // before the path is complete.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation runs inside the try, so an ArgumentNullException for a bad argument
                // is logged and raises the error event before it propagates to the caller.
                ValidateRepoGetContents(owner, repo, filepath, varRef);
                // The request message is disposed when the method returns or throws, after the
                // response wrapper has already been built from it.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base address whose path is only "/" takes the template as is; any other
                    // base path is prefixed. For example, a base path of /api/v1 yields
                    // /api/v1/repos/{owner}/{repo}/contents/{filepath}.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/contents/{filepath}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/contents/{filepath}";
                    // The UriBuilder.Path setter escapes the template braces, so each placeholder
                    // has to be matched in its %7B...%7D form. Each value is percent-encoded with
                    // Uri.EscapeDataString before it is substituted.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bfilepath%7D", Uri.EscapeDataString(filepath.ToString()));

                    // Starts from an empty collection whose ToString produces a URL-encoded query
                    // string. The credential steps below add their parameters to this same
                    // collection.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // The ref parameter is added only when the Option is set. Validation has
                    // already rejected an Option that is set but holds null.
                    if (varRef.IsSet)
                        parseQueryStringLocalVar["ref"] = ClientUtils.ParameterToString(varRef.Value, "o");

                    // The query is written once now so the URI carries ref before any query
                    // credential is applied.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Every token used for this request is collected here so that each one can be
                    // told about a 429 response afterwards.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Three header credentials are fetched by name first, then three query
                    // credentials, then the basic credential. Each await honours the cancellation
                    // token, and a cancellation lands in the catch block.
                    ApiKeyToken tokenApiKeyHeaderXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyHeaderXMIVAZAOTP);
                    tokenApiKeyHeaderXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyHeaderAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyHeaderAuthorization);
                    tokenApiKeyHeaderAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyHeaderSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyHeaderSudo);
                    tokenApiKeyHeaderSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyQueryaccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyQueryaccessToken);
                    tokenApiKeyQueryaccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // The query is rebuilt after each UseInQuery so that anything the token added
                    // to the shared collection reaches the URI.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyQuerysudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyQuerysudo);
                    tokenApiKeyQuerysudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyQuerytoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyQuerytoken);
                    tokenApiKeyQuerytoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is assigned only after all query credentials are applied. The
                    // basic token that follows writes a header and does not change the URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // The Accept header is added only when SelectHeaderAccept returns a non-null
                    // value for the single JSON media type offered.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(
                            new MediaTypeWithQualityHeaderValue(acceptLocalVar)
                        );

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Captured immediately before sending; the response wrapper receives it, and
                    // the logging hook subtracts it from DownloadedAt.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read as a string whatever the status code. No status check
                        // happens here, so a 404 or 500 is returned as a response object rather
                        // than thrown.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the path template, not the resolved path, together
                        // with the shared serializer options used to read the content.
                        RepoGetContentsApiResponse apiResponseLocalVar = new RepoGetContentsApiResponse(LoggerFactory.CreateLogger<RepoGetContentsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/contents/{filepath}", requestedAtLocalVar, _jsonSerializerOptions);
                        // The logging hook runs before subscribers are notified through Events, so
                        // the log line comes first.
                        AfterRepoGetContentsDefaultImplementation(apiResponseLocalVar, owner, repo, filepath, varRef);

                        Events.ExecuteOnRepoGetContents(apiResponseLocalVar);

                        // On 429, BeginRateLimit is called on all seven collected tokens: six API
                        // keys plus the basic token.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (var token in tokenBaseLocalVars)
                                token.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Receives the path template and the partly or fully built path, then the error
                // event fires. The bare throw rethrows with the original stack trace, for
                // validation errors, cancellation and transport failures alike.
                OnErrorRepoGetContentsDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/contents/{filepath}", uriBuilderLocalVar.Path, owner, repo, filepath, varRef);
                Events.ExecuteOnErrorRepoGetContents(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates parameters before sending a request to the server
        /// </summary>
        private void ValidateRepoGetContentsList(string owner, string repo, Option<string> varRef)
        {
            // Only null is rejected; empty strings for owner or repo pass and go into the URI as
            // empty segments.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // An unset Option passes; only an Option explicitly set to null is rejected.
            if (varRef.IsSet && varRef.Value == null)
                throw new ArgumentNullException(nameof(varRef));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterRepoGetContentsListDefaultImplementation(IRepoGetContentsListApiResponse apiResponseLocalVar, string owner, string repo, Option<string> varRef)
        {
            // Elapsed time is DownloadedAt minus RequestedAt in fractional seconds, so a 250 ms
            // round trip gives 0.25.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while sending the request to the server
        /// </summary>
        private void OnErrorRepoGetContentsListDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<string> varRef)
        {
            // Logged at Error level with the exception attached. The calling method rethrows
            // afterwards, so logging here does not end the failure.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Gets the metadata and contents (if a file) of an entry in a repository, or a list of entries if a dir
        /// </summary>
        /// <exception cref="ApiException">Thrown when the server response is not expected</exception>
        public async Task<IRepoGetContentsListApiResponse?> RepoGetContentsListOrDefaultAsync(string owner, string repo, Option<string> varRef = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // The inner call has already logged and raised the error event before any
                // exception reaches this wrapper.
                return await RepoGetContentsListAsync(owner, repo, varRef, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception becomes null, including argument errors and cancellation. A
                // non-success status code is not an exception, so it still returns a response
                // object rather than null.
                return null;
            }
        }

        /// <summary>
        /// Gets the metadata and contents (if a file) of an entry in a repository, or a list of entries if a dir
        /// </summary>
        /// <exception cref="ApiException">Thrown when the server response is not expected</exception>
        public async Task<IRepoGetContentsListApiResponse> RepoGetContentsListAsync(string owner, string repo, Option<string> varRef = default, CancellationToken cancellationToken = default)
        {
            // Same pipeline as the single-path contents request, except the template has no
            // filepath segment and validation needs only owner and repo.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoGetContentsList(owner, repo, varRef);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With a base path of /api/v1 this gives
                    // /api/v1/repos/{owner}/{repo}/contents; only the owner and repo placeholders
                    // are substituted below.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/contents" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/contents";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    if (varRef.IsSet)
                        parseQueryStringLocalVar["ref"] = ClientUtils.ParameterToString(varRef.Value, "o");

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenApiKeyHeaderXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyHeaderXMIVAZAOTP);
                    tokenApiKeyHeaderXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyHeaderAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyHeaderAuthorization);
                    tokenApiKeyHeaderAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyHeaderSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyHeaderSudo);
                    tokenApiKeyHeaderSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyQueryaccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyQueryaccessToken);
                    tokenApiKeyQueryaccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Rebuilt after each query credential for the same reason as in the
                    // single-path request: the token writes into the shared collection, not into
                    // the builder.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyQuerysudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyQuerysudo);
                    tokenApiKeyQuerysudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyQuerytoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyQuerytoken);
                    tokenApiKeyQuerytoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(
                            new MediaTypeWithQualityHeaderValue(acceptLocalVar)
                        );

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The template passed here is the contents route without a filepath, and
                        // it is also what the error hook receives on failure.
                        RepoGetContentsListApiResponse apiResponseLocalVar = new RepoGetContentsListApiResponse(LoggerFactory.CreateLogger<RepoGetContentsListApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/contents", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoGetContentsListDefaultImplementation(apiResponseLocalVar, owner, repo, varRef);

                        Events.ExecuteOnRepoGetContentsList(apiResponseLocalVar);

                        // All seven tokens gathered above are notified on 429, exactly as in the
                        // single-path request.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (var token in tokenBaseLocalVars)
                                token.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Receives the path as far as it had been built; if validation failed, that is
                // still the builder's initial path.
                OnErrorRepoGetContentsListDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/contents", uriBuilderLocalVar.Path, owner, repo, varRef);
                Events.ExecuteOnErrorRepoGetContentsList(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates parameters before sending a request to the server
        /// </summary>
        private void ValidateRepoGetEditorConfig(string owner, string repo, string filepath, Option<string> varRef)
        {
            // Unlike the listing check, filepath is required as well. All three strings are
            // checked for null only, and a set ref must not be null.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (filepath == null)
                throw new ArgumentNullException(nameof(filepath));

            if (varRef.IsSet && varRef.Value == null)
                throw new ArgumentNullException(nameof(varRef));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterRepoGetEditorConfigDefaultImplementation(IRepoGetEditorConfigApiResponse apiResponseLocalVar, string owner, string repo, string filepath, Option<string> varRef)
        {
            // Computes the same elapsed-seconds value as the other response hooks, for example 1.5
            // for a response that arrived one and a half seconds after sending.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while sending the request to the server
        /// </summary>
        private void OnErrorRepoGetEditorConfigDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string filepath, Option<string> varRef)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get the EditorConfig definitions of a file in a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when the server response is not expected</exception>
        public async Task<IRepoGetEditorConfigApiResponse?> RepoGetEditorConfigOrDefaultAsync(string owner, string repo, string filepath, Option<string> varRef = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Delegates to the throwing variant, which has already logged and raised its error
                // event before this wrapper sees any exception.
                return await RepoGetEditorConfigAsync(owner, repo, filepath, varRef, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Callers cannot tell from the null which failure occurred; they need the error
                // event or the log for that.
                return null;
            }
        }

        /// <summary>
        /// Get the EditorConfig definitions of a file in a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when the server response is not expected</exception>
        public async Task<IRepoGetEditorConfigApiResponse> RepoGetEditorConfigAsync(string owner, string repo, string filepath, Option<string> varRef = default, CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoGetEditorConfig(owner, repo, filepath, varRef);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The editorconfig route takes the same three path placeholders as the
                    // single-path contents route, substituted in the same owner, repo, filepath
                    // order.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/editorconfig/{filepath}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/editorconfig/{filepath}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bfilepath%7D", Uri.EscapeDataString(filepath.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    if (varRef.IsSet)
                        parseQueryStringLocalVar["ref"] = ClientUtils.ParameterToString(varRef.Value, "o");

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenApiKeyHeaderXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyHeaderXMIVAZAOTP);
                    tokenApiKeyHeaderXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyHeaderAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyHeaderAuthorization);
                    tokenApiKeyHeaderAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyHeaderSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyHeaderSudo);
                    tokenApiKeyHeaderSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyQueryaccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyQueryaccessToken);
                    tokenApiKeyQueryaccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Query rebuilt so that the access_token parameter, if the token writes one,
                    // appears before the next query credential is applied.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyQuerysudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyQuerysudo);
                    tokenApiKeyQuerysudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyQuerytoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyQuerytoken);
                    tokenApiKeyQuerytoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Assigned after the last query credential, so the final URI holds ref plus
                    // any query credentials.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // Unlike the two contents requests, no Accept header is selected before the
                    // method is set, so the request carries only the credential headers.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken just before SendAsync, so the logged elapsed time covers sending and
                    // reading the body.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The editorconfig template goes into the wrapper, and the wrapper reads
                        // the content with the shared serializer options.
                        RepoGetEditorConfigApiResponse apiResponseLocalVar = new RepoGetEditorConfigApiResponse(LoggerFactory.CreateLogger<RepoGetEditorConfigApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/editorconfig/{filepath}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterRepoGetEditorConfigDefaultImplementation(apiResponseLocalVar, owner, repo, filepath, varRef);

                        Events.ExecuteOnRepoGetEditorConfig(apiResponseLocalVar);

                        // On 429 all seven tokens used by this request are notified, as in the
                        // other two senders.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (var token in tokenBaseLocalVars)
                                token.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // Error hook first, then the event, then rethrow; subscribers to the error event
                // therefore see the exception after it has been logged.
                OnErrorRepoGetEditorConfigDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/editorconfig/{filepath}", uriBuilderLocalVar.Path, owner, repo, filepath, varRef);
                Events.ExecuteOnErrorRepoGetEditorConfig(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates parameters before sending a request to the server
        /// </summary>
        private void ValidateRepoGetFileContents(string owner, string repo, string body, Option<string> varRef)
        {
            // All of owner, repo and body must be non-null; ref is optional but must not be null
            // when set.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // A null body throws here, so a request for file contents needs a body object even
            // when it is empty.
            if (body == null)
                throw new ArgumentNullException(nameof(body));

            if (varRef.IsSet && varRef.Value == null)
                throw new ArgumentNullException(nameof(varRef));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterRepoGetFileContentsDefaultImplementation(IRepoGetFileContentsApiResponse apiResponseLocalVar, string owner, string repo, string body, Option<string> varRef)
        {
            // Uses the same elapsed-seconds calculation as the other response hooks.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while sending the request to the server
        /// </summary>
        private void OnErrorRepoGetFileContentsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string body, Option<string> varRef)
        {
            // Logs the exception at Error level with a fixed message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Gets the metadata and contents of requested files Uses automatically HTTP GET if the &#x60;body&#x60; is empty or &#x60;null&#x60;, else will uses HTTP POST which allows for a larger request size.
        /// </summary>
        /// <exception cref="ApiException">Thrown when the server response is not expected</exception>
        public async Task<IRepoGetFileContentsApiResponse?> RepoGetFileContentsOrDefaultAsync(string owner, string repo, string body, Option<string> varRef = default, CancellationToken cancellationToken = default)
        {
            try
            {
                // Passes every argument through unchanged; any exception from the call is
                // swallowed below.
                return await RepoGetFileContentsAsync(owner, repo, body, varRef, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception, including a null-argument error from validation, becomes a null
                // result for the caller.
                return null;
            }
        }
    }
}
