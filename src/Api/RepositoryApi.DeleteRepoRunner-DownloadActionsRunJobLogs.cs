/*
 * Sends repository Actions requests through the shared HttpClient: deleting a runner, a secret or
 * a variable, and downloading a job's logs, plus the argument check and response logging for an
 * artifact download. Each Async method checks its arguments, builds the URL from the client's base
 * address and a path template, attaches credentials from ApiKeyProvider and BasicTokenProvider,
 * sends the request, and wraps the reply in a response object tied to that endpoint. After
 * sending, it runs a default logging hook and then raises an event on Events. A 429 reply puts
 * every token used for that request into rate-limit mode. Failures are logged, raised as an error
 * event and rethrown, while the OrDefaultAsync wrappers turn any exception into a null result.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;
using Microsoft.Extensions.Logging;
using System.ComponentModel.DataAnnotations;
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
        /// Delete a repository runner
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="runnerId">ID of the runner to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task&lt;IDeleteRepoRunnerApiResponse&gt;</returns>
        public async System.Threading.Tasks.Task<IDeleteRepoRunnerApiResponse> DeleteRepoRunnerAsync(string owner, string repo, string runnerId, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared before the try so the catch block can still report whatever path had been
            // built when the failure happened.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            // Argument validation runs inside this try too, so a validation exception also reaches
            // the error hook and the error event before it is rethrown.
            try
            {
                // Runs before any URL or credential work, so bad arguments fail without a network
                // call.
                ValidateDeleteRepoRunner(owner, repo, runnerId);

                // The request message is disposed when this block exits, which is after the
                // response wrapper has been built and returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // build the URL Host
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;

                    // build the URL Port
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;

                    // build the URL Scheme
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;

                    // build the URL path
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/actions/runners/{runner_id}"
                        : this.HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/runners/{runner_id}";

                    // Assigning Path escapes the braces, so the placeholders are matched in their
                    // percent-encoded form. Each value passes through EscapeDataString, so for
                    // example an owner of "my org" is inserted as "my%20org".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString((owner).ToString()));
                    // The repo value gets the same escaping, so a slash inside it is encoded and
                    // cannot add a path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString((repo).ToString()));
                    // The runner id is a string here, so any text is accepted as the identifier
                    // and escaped like the other values.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brunner_id%7D", System.Uri.EscapeDataString((runnerId).ToString()));

                    // The collection of query parameters for the URL
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Collects every token attached to this request so that the 429 handling below
                    // can put each one into rate-limit mode.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // The first three keys are attached as request headers. Each provider call
                    // receives the cancellation token, so cancelling can stop the method before
                    // anything is sent.
                    var apiKeyTokenLocalVariableX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableX_MIVAZA_OTP);
                    apiKeyTokenLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVariableAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAuthorization);
                    apiKeyTokenLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVariableSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo);
                    apiKeyTokenLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);

                    // From this key on, the tokens go into the query string instead of the
                    // headers. UseInQuery is given the builder and the shared query collection.
                    var apiKeyTokenLocalVariableAccess_token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAccess_token);
                    apiKeyTokenLocalVariableAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Query is rebuilt from the collection after each query token, so the builder
                    // always reflects every query key added so far.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVariableSudoQuery = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudoQuery);
                    apiKeyTokenLocalVariableSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVariableToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableToken);
                    apiKeyTokenLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here, after all query tokens. The basic token below is
                    // applied with UseInHeader and is not given the query collection.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // Basic credentials are fetched last, and they also join the token list, so a
                    // 429 rate-limits them as well.
                    var basicTokenBasicAuthentication = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasicAuthentication);
                    basicTokenBasicAuthentication.UseInHeader(httpRequestMessageLocalVar, "");

                    // The DELETE request is sent with no content set on it.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Taken just before sending. The after hook subtracts this time from the
                    // response's DownloadedAt and logs the elapsed seconds.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // The response message is disposed when this block exits, so its body is read
                    // into a string first and that string is passed to the wrapper.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read for every status code, because nothing before this
                        // point checks whether the call succeeded.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the path template rather than the filled-in path,
                        // together with the request, the response, the body text, the start time
                        // and the serializer options.
                        DeleteRepoRunnerApiResponse apiResponseLocalVar = new DeleteRepoRunnerApiResponse(LoggerFactory.CreateLogger<DeleteRepoRunnerApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/runners/{runner_id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The default hook runs before the event, so its log line is written
                        // before any subscriber sees the response.
                        AfterDeleteRepoRunnerDefaultImplementation(apiResponseLocalVar, owner, repo, runnerId);

                        // The event is raised for every reply that reaches this point, whatever
                        // its status code.
                        Events.ExecuteOnDeleteRepoRunner(apiResponseLocalVar);

                        // Only 429 starts rate limiting. Any other error status is returned to the
                        // caller as it is.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                // Every token from this request is flagged, including the basic
                                // token and the query-string keys.
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // The response is returned even on a 429, so callers must check StatusCode
                        // themselves.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Receives both the template and the path built so far. If validation failed, the
                // path is still the empty builder's default.
                OnErrorDeleteRepoRunnerDefaultImplementation(e, "/repos/{owner}/{repo}/actions/runners/{runner_id}", uriBuilderLocalVar.Path, owner, repo, runnerId);
                // Subscribers are notified after the default hook has logged the exception.
                Events.ExecuteOnErrorDeleteRepoRunner(e);
                // A bare throw keeps the original stack trace, so callers see where the failure
                // really happened.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="secretname"></param>
        /// <returns></returns>
        private void ValidateDeleteRepoSecret(string owner, string repo, string secretname)
        {
            // Only null is rejected. An empty string passes and leaves an empty segment in the
            // request path.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // The secret name is checked last, so when several arguments are null the exception
            // names the first one in parameter order.
            if (secretname == null)
                throw new ArgumentNullException(nameof(secretname));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="secretname"></param>
        /// <returns></returns>
        private void AfterDeleteRepoSecretDefaultImplementation(IDeleteRepoSecretApiResponse apiResponseLocalVar, string owner, string repo, string secretname)
        {
            // Logs the elapsed seconds left-aligned in nine characters, then the status code, then
            // the response path. The owner, repo and secret name are accepted but not written to
            // the log.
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
        /// <param name="secretname"></param>
        /// <returns></returns>
        private void OnErrorDeleteRepoSecretDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string secretname)
        {
            // Logs only the exception and a fixed message; the template, path and argument values
            // passed in do not appear in the entry. Rethrowing is left to the caller.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a repository secret
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make an API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="secretname">name of the secret</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDeleteRepoSecretApiResponse</returns>
        public async System.Threading.Tasks.Task<IDeleteRepoSecretApiResponse?> DeleteRepoSecretOrDefaultAsync(string owner, string repo, string secretname, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Delegates the whole call, so logging, events and rate limiting all happen before
                // any exception is swallowed here.
                return await DeleteRepoSecretAsync(owner, repo, secretname, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Any exception yields null, including ArgumentNullException from validation and
                // OperationCanceledException from cancellation. A null result therefore cannot
                // tell a bad argument from a network failure.
                return default;
            }
        }

        /// <summary>
        /// Delete a repository secret
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="secretname">name of the secret</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDeleteRepoSecretApiResponse</returns>
        public async System.Threading.Tasks.Task<IDeleteRepoSecretApiResponse> DeleteRepoSecretAsync(string owner, string repo, string secretname, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the error hook can receive the path that was reached before
            // the exception.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null owner, repo or secret name throws here, before the request message is
                // created.
                ValidateDeleteRepoSecret(owner, repo, secretname);

                // The request is disposed once the response has been wrapped, so the wrapper must
                // not depend on reading from it later.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // build the URL Host
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;

                    // build the URL Port
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;

                    // build the URL Scheme
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;

                    // build the URL path
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/actions/secrets/{secretname}"
                        : this.HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/secrets/{secretname}";

                    // With a base address whose path is "/api/v1", the template becomes
                    // "/api/v1/repos/{owner}/{repo}/actions/secrets/{secretname}" before the
                    // placeholders are filled in. With a root base address, the template is used
                    // as it is.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString((owner).ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString((repo).ToString()));
                    // A secret name such as "A/B" is inserted as "A%2FB", so it stays a single
                    // segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bsecretname%7D", System.Uri.EscapeDataString((secretname).ToString()));

                    // The collection of query parameters for the URL
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Every credential added below is also stored here, so all of them can be
                    // flagged if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // Header keys are applied straight to the request message and do not touch the
                    // URI builder.
                    var apiKeyTokenLocalVariableX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableX_MIVAZA_OTP);
                    apiKeyTokenLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVariableAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAuthorization);
                    apiKeyTokenLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVariableSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo);
                    apiKeyTokenLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);

                    // This is the first key placed in the query string instead of a header.
                    var apiKeyTokenLocalVariableAccess_token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAccess_token);
                    apiKeyTokenLocalVariableAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Rewriting Query after each query token keeps the builder and the collection
                    // in step.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVariableSudoQuery = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudoQuery);
                    apiKeyTokenLocalVariableSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVariableToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableToken);
                    apiKeyTokenLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set only after the last query token, so the final URI carries every query
                    // key.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is gathered after the URI is fixed, because it is applied
                    // only through UseInHeader.
                    var basicTokenBasicAuthentication = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasicAuthentication);
                    basicTokenBasicAuthentication.UseInHeader(httpRequestMessageLocalVar, "");

                    // A DELETE request is sent without content, and no Accept header is set for
                    // this endpoint.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Recorded immediately before the send, so the logged duration includes
                    // network time and the body read.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // SendAsync uses the same cancellation token, so cancelling during the send
                    // throws into the catch below.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read as text whatever the status, so an error payload still
                        // reaches the wrapper.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper gets the path template, which keeps that value the same
                        // whatever the owner, repo or secret name.
                        DeleteRepoSecretApiResponse apiResponseLocalVar = new DeleteRepoSecretApiResponse(LoggerFactory.CreateLogger<DeleteRepoSecretApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/secrets/{secretname}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The default logging runs first, then the event below.
                        AfterDeleteRepoSecretDefaultImplementation(apiResponseLocalVar, owner, repo, secretname);

                        // Handlers receive the wrapped response before the rate-limit check and
                        // before the caller does.
                        Events.ExecuteOnDeleteRepoSecret(apiResponseLocalVar);

                        // A 429 does not throw. The response still goes back to the caller after
                        // the tokens are flagged.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                // Each token from the list is flagged, including the ones placed
                                // in headers and the ones placed in the query string.
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // The returned wrapper holds the body as a string, because the response
                        // message is disposed when this block exits.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Passes the template and the path reached so far, so the log can show how far URL
                // building got before the error.
                OnErrorDeleteRepoSecretDefaultImplementation(e, "/repos/{owner}/{repo}/actions/secrets/{secretname}", uriBuilderLocalVar.Path, owner, repo, secretname);
                // The error event follows the default log, in the same order as on the success
                // path.
                Events.ExecuteOnErrorDeleteRepoSecret(e);
                // The exception propagates unchanged. Only the OrDefaultAsync wrapper converts it
                // into null.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="variablename"></param>
        /// <returns></returns>
        private void ValidateDeleteRepoVariable(string owner, string repo, string variablename)
        {
            // Only null is rejected here. Empty or whitespace names pass through and are inserted
            // into the path as they are.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // The variable name is checked in the same way as the owner and repo, by null alone.
            if (variablename == null)
                throw new ArgumentNullException(nameof(variablename));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="variablename"></param>
        /// <returns></returns>
        private void AfterDeleteRepoVariableDefaultImplementation(IDeleteRepoVariableApiResponse apiResponseLocalVar, string owner, string repo, string variablename)
        {
            // Logs the elapsed seconds, status code and path. The variable name is available but
            // is not part of the log entry.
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
        /// <param name="variablename"></param>
        /// <returns></returns>
        private void OnErrorDeleteRepoVariableDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string variablename)
        {
            // Logs only the exception with a fixed message. The template, path and arguments
            // passed in go unused here.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a repository-level variable
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make an API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDeleteRepoVariableApiResponse</returns>
        public async System.Threading.Tasks.Task<IDeleteRepoVariableApiResponse?> DeleteRepoVariableOrDefaultAsync(string owner, string repo, string variablename, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Calls the full method, so the hooks and events still run before any exception is
                // caught here.
                return await DeleteRepoVariableAsync(owner, repo, variablename, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Returns null for every failure, including a null argument or a cancelled
                // request.
                return default;
            }
        }

        /// <summary>
        /// Delete a repository-level variable
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make an API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDeleteRepoVariableApiResponse</returns>
        public async System.Threading.Tasks.Task<IDeleteRepoVariableApiResponse> DeleteRepoVariableAsync(string owner, string repo, string variablename, System.Threading.CancellationToken cancellationToken = default)
        {
            // The catch block reads this builder's Path, so it must exist even if validation
            // throws.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs before the base address is read, so a null argument fails
                // without touching the client.
                ValidateDeleteRepoVariable(owner, repo, variablename);

                // The request message lives only for this block and is disposed after the response
                // wrapper is returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // build the URL Host
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;

                    // build the URL Port
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;

                    // build the URL Scheme
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;

                    // build the URL path
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/actions/variables/{variablename}"
                        : this.HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/variables/{variablename}";

                    // Placeholders are matched in escaped form because setting Path has already
                    // encoded their braces.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString((owner).ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString((repo).ToString()));
                    // The variable name is escaped with EscapeDataString, so reserved characters
                    // such as "?" or "#" stay part of the path.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bvariablename%7D", System.Uri.EscapeDataString((variablename).ToString()));

                    // The collection of query parameters for the URL
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Tracks every credential attached to this request so that each can be flagged
                    // on a 429 reply.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // The first three keys go into headers, the next three into the query string,
                    // and the basic token last.
                    var apiKeyTokenLocalVariableX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableX_MIVAZA_OTP);
                    apiKeyTokenLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVariableAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAuthorization);
                    apiKeyTokenLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVariableSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo);
                    apiKeyTokenLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);

                    // This key is added to the query through the shared collection rather than as
                    // a header.
                    var apiKeyTokenLocalVariableAccess_token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAccess_token);
                    apiKeyTokenLocalVariableAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Query is reassigned after each query token, so no earlier query key is lost
                    // when the URI is taken.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVariableSudoQuery = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudoQuery);
                    apiKeyTokenLocalVariableSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVariableToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableToken);
                    apiKeyTokenLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is captured here and is not rebuilt after this line.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token also joins the token list, so it is rate-limited on a 429
                    // like the others.
                    var basicTokenBasicAuthentication = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasicAuthentication);
                    basicTokenBasicAuthentication.UseInHeader(httpRequestMessageLocalVar, "");

                    // Among the requests in this file, only this one sets an Accept header,
                    // offering JSON as the only media type.
                    var httpAcceptMediaType = ClientUtils.SelectHeaderAccept(new[]
                    {
                        "application/json"
                    });
                    // When the selection yields null, the request is sent without an Accept header
                    // instead of failing.
                    if (httpAcceptMediaType != null)
                    {
                        // The chosen media type is added to the Accept collection of this request
                        // only.
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(httpAcceptMediaType));
                    }

                    // The method is set after all headers and the URI, just before the send.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // The start time is taken here so the after hook can compute the elapsed
                    // seconds from it.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // Cancellation or a transport failure during the send goes to the catch block
                    // below.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read into a string before the response message is disposed
                        // at the end of this block.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the template path, the raw body text and the
                        // serializer options.
                        DeleteRepoVariableApiResponse apiResponseLocalVar = new DeleteRepoVariableApiResponse(LoggerFactory.CreateLogger<DeleteRepoVariableApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/variables/{variablename}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The default after hook writes a timing and status log line before the
                        // event is raised.
                        AfterDeleteRepoVariableDefaultImplementation(apiResponseLocalVar, owner, repo, variablename);

                        // Raised for each reply that reaches this point, including error statuses.
                        Events.ExecuteOnDeleteRepoVariable(apiResponseLocalVar);

                        // The token list is walked only when the status is exactly 429.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                // Every token used in this request is put into rate-limit mode,
                                // not just the one that failed.
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // The wrapper is returned whatever the status, so callers decide how to
                        // handle non-success codes.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The path reported here is whatever the builder held when the exception was
                // thrown.
                OnErrorDeleteRepoVariableDefaultImplementation(e, "/repos/{owner}/{repo}/actions/variables/{variablename}", uriBuilderLocalVar.Path, owner, repo, variablename);
                // Notifies subscribers after the default error log has been written.
                Events.ExecuteOnErrorDeleteRepoVariable(e);
                // Rethrows with the original stack trace, after the logging and the event.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void ValidateDownloadActionsRunJobLogs(string owner, string repo)
        {
            // Only owner and repo are checked, because the job id is an int and cannot be null.
            // Any int value, including zero or a negative number, is sent as it is.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            // The repo is checked after the owner, so a call with both null reports the owner.
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="jobId"></param>
        /// <returns></returns>
        private void AfterDownloadActionsRunJobLogsDefaultImplementation(IDownloadActionsRunJobLogsApiResponse apiResponseLocalVar, string owner, string repo, int jobId)
        {
            // Logs the elapsed seconds, status code and path. The job id is passed in but is not
            // logged.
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
        /// <param name="jobId"></param>
        /// <returns></returns>
        private void OnErrorDownloadActionsRunJobLogsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, int jobId)
        {
            // Writes the exception with a fixed message. The job id and path passed in are not
            // included.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Downloads the job's logs. The link expires after 1 minute. Can be used by the runner to query the logs. This link can be accessed without authorization.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make an API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="jobId">id of the job</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDownloadActionsRunJobLogsApiResponse</returns>
        public async System.Threading.Tasks.Task<IDownloadActionsRunJobLogsApiResponse?> DownloadActionsRunJobLogsOrDefaultAsync(string owner, string repo, int jobId, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Delegates to the full method, so logging, events and rate limiting happen before
                // any failure is swallowed.
                return await DownloadActionsRunJobLogsAsync(owner, repo, jobId, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Every exception becomes null, so callers cannot tell a failed download from a
                // cancelled one.
                return default;
            }
        }

        /// <summary>
        /// Downloads the job's logs. The link expires after 1 minute. Can be used by the runner to query the logs. This link can be accessed without authorization.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make an API call</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="jobId">id of the job</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDownloadActionsRunJobLogsApiResponse&gt;</returns>
        public async System.Threading.Tasks.Task<IDownloadActionsRunJobLogsApiResponse> DownloadActionsRunJobLogsAsync(string owner, string repo, int jobId, System.Threading.CancellationToken cancellationToken = default)
        {
            // Built outside the try so the error hook can read its Path even after an early
            // failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation covers only owner and repo; the job id needs no check.
                ValidateDownloadActionsRunJobLogs(owner, repo);

                // The request is disposed after the response has been read and wrapped.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // build the URL Host
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;

                    // build the URL Port
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;

                    // build the URL Scheme
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;

                    // build the URL path
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/actions/jobs/{job_id}/logs"
                        : this.HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/jobs/{job_id}/logs";

                    // Owner and repo are escaped and replace the encoded placeholders in the path
                    // that Path has stored.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString((owner).ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString((repo).ToString()));
                    // The job id is turned into text with ToString, so 42 yields
                    // ".../actions/jobs/42/logs" after substitution.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bjob_id%7D", System.Uri.EscapeDataString((jobId).ToString()));

                    // The collection of query parameters for the URL
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Each credential added below is remembered so that all of them can be flagged
                    // on a 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // The header keys come first. Each one receives the cancellation token passed
                    // to this method.
                    var apiKeyTokenLocalVariableX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableX_MIVAZA_OTP);
                    apiKeyTokenLocalVariableX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVariableAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAuthorization);
                    apiKeyTokenLocalVariableAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenLocalVariableSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudo);
                    apiKeyTokenLocalVariableSudo.UseInHeader(httpRequestMessageLocalVar);

                    // The query-string keys start here and write into the shared collection.
                    var apiKeyTokenLocalVariableAccess_token = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableAccess_token);
                    apiKeyTokenLocalVariableAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Query is rebuilt after each query key so that the URI taken below includes
                    // all of them.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVariableSudoQuery = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableSudoQuery);
                    apiKeyTokenLocalVariableSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenLocalVariableToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVariableToken);
                    apiKeyTokenLocalVariableToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixed after the last query token, before the header-only basic token is
                    // added.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is added last and also joins the token list.
                    var basicTokenBasicAuthentication = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasicAuthentication);
                    basicTokenBasicAuthentication.UseInHeader(httpRequestMessageLocalVar, "");

                    // GET request, sent without an Accept header.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken just before sending, for the after hook's duration log.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // The response is disposed at the end of this block, after its body has been
                    // copied into a string.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole log body is read into memory as a single string before it is
                        // wrapped.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper gets the logs path template, the body text and the time of
                        // the request.
                        DownloadActionsRunJobLogsApiResponse apiResponseLocalVar = new DownloadActionsRunJobLogsApiResponse(LoggerFactory.CreateLogger<DownloadActionsRunJobLogsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/jobs/{job_id}/logs", requestedAtLocalVar, _jsonSerializerOptions);

                        // The default after hook writes the timing and status line before the
                        // event is raised.
                        AfterDownloadActionsRunJobLogsDefaultImplementation(apiResponseLocalVar, owner, repo, jobId);

                        // Handlers see the wrapped logs response before the caller receives it.
                        Events.ExecuteOnDownloadActionsRunJobLogs(apiResponseLocalVar);

                        // Only a 429 triggers rate limiting; other failure statuses are returned
                        // to the caller.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                // Every token attached to this download is flagged, including the
                                // basic token.
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // Returned whatever its status, so callers must check the status before
                        // using the body.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports the template and the path reached before the failure, then the error
                // event is raised and the exception is rethrown.
                OnErrorDownloadActionsRunJobLogsDefaultImplementation(e, "/repos/{owner}/{repo}/actions/jobs/{job_id}/logs", uriBuilderLocalVar.Path, owner, repo, jobId);
                Events.ExecuteOnErrorDownloadActionsRunJobLogs(e);
                // The original exception and its stack trace reach the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="artifactId"></param>
        /// <returns></returns>
        private void ValidateDownloadArtifact(string owner, string repo, string artifactId)
        {
            // The owner is checked first, so it is the one named in the exception when several
            // arguments are null.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // The artifact id is a string here, unlike the int job id, so it needs its own null
            // check.
            if (artifactId == null)
                throw new ArgumentNullException(nameof(artifactId));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="artifactId"></param>
        /// <returns></returns>
        private void AfterDownloadArtifactDefaultImplementation(IDownloadArtifactApiResponse apiResponseLocalVar, string owner, string repo, string artifactId)
        {
            // Logs the elapsed seconds, status code and path. The artifact id and other arguments
            // are not included.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }
    }
}
