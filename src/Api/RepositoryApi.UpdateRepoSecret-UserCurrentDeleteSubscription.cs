/*
 * Sends repository requests to the server set in HttpClient.BaseAddress. They are a PUT that
 * replaces an Actions secret, a PUT that updates an Actions variable, a GET asking whether the
 * current user watches a repository, and a wrapper that returns null when unwatching fails. Each
 * request method validates its arguments, builds the URL from the base address and an escaped
 * route, and attaches an optional body and every credential in a fixed order. It then sends the
 * request and wraps the reply in a typed response. A reply is logged, raised through Events, and a
 * 429 status starts rate limiting on every token used, while an exception is logged, raised as an
 * error event and rethrown, which the OrDefault variants turn into null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;
using Polly;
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
        /// Updates an existing secret in a repository.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="secretname">Name of the secret</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUpdateRepoSecretApiResponse</returns>
        public async System.Threading.Tasks.Task<IUpdateRepoSecretApiResponse> UpdateRepoSecretAsync(string owner, string repo, string secretname, Option<CreateOrUpdateSecretOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared before the try so the catch block can still report uriBuilderLocalVar.Path.
            // If validation throws first, the builder still holds its initial path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs inside the try, so any exception it throws also passes through
                // the error logging and Events.ExecuteOnErrorUpdateRepoSecret below before it is
                // rethrown.
                ValidateUpdateRepoSecret(owner, repo, secretname, body);

                // Disposing the request when this block ends also disposes its Content. A Stream
                // passed as the body is wrapped in StreamContent, so it is disposed with the
                // request once the call finishes.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only scheme, host and port are taken from BaseAddress here. The base path is
                    // joined to the route below, and any query on the base address is not carried
                    // over, because Query is later rebuilt only from the token collection.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // When the base address has a path, it becomes a prefix. A base whose
                    // AbsolutePath is /api/v1 gives
                    // /api/v1/repos/{owner}/{repo}/actions/secrets/{secretname}. The doubled
                    // braces in the interpolated string yield literal single braces, which act as
                    // placeholders.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? $"/repos/{{owner}}/{{repo}}/actions/secrets/{{secretname}}" : HttpClient.BaseAddress.AbsolutePath + $"/repos/{{owner}}/{{repo}}/actions/secrets/{{secretname}}";
                    // The Path setter stores the braces escaped, so each placeholder is matched as
                    // %7Bname%7D. Values go through Uri.EscapeDataString, so an owner of "my org"
                    // becomes my%20org and a slash becomes %2F instead of a new path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bsecretname%7D", Uri.EscapeDataString(secretname.ToString()));

                    // Query Params
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // to determine the Content-Type header
                    if (body.IsSet)
                    {
                        // A body is attached only when the Option is set. A Stream is sent as raw
                        // bytes through StreamContent, and any other value is serialized to a JSON
                        // string with the class's shared _jsonSerializerOptions.
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream ? new StreamContent(stream) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    // Collects every token fetched below, because the 429 handling after the reply
                    // needs the full set that went into this request.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // Header credentials come first: X-MIVAZA-OTP, Authorization and Sudo, each
                    // fetched from ApiKeyProvider by name and awaited in turn. Cancelling the
                    // token during any of these fetches stops the call before anything is sent.
                    var apiKeyTokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTPLocalVar);
                    apiKeyTokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenAuthorizationLocalVar);
                    apiKeyTokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                    apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    // Query credentials follow. After each UseInQuery, the shared collection is
                    // written back to uriBuilderLocalVar.Query, so the builder always holds every
                    // parameter added so far. The lowercase "sudo" key below is a separate lookup
                    // from the header "Sudo".
                    var apiKeyTokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenAccess_tokenLocalVar);
                    apiKeyTokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var apiKeyTokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokensudoLocalVar);
                    apiKeyTokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var apiKeyTokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokentokenLocalVar);
                    apiKeyTokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The request URI is taken only after the last query token is written.
                    // UriBuilder.Uri returns a new Uri, so later changes to the builder would not
                    // reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic credential is fetched with an empty name and placed in a header,
                    // so it can be applied after the URI is fixed. It still joins
                    // tokenBaseLocalVars for rate limiting.
                    var credentialBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(credentialBasicLocalVar);
                    credentialBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


                    // The media type chosen from the single "application/json" option is applied
                    // only when a body was attached. A PUT with an unset body goes out with no
                    // Content-Type.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");

                    // Captured in UTC just before sending. The typed response receives it, and the
                    // after-handler subtracts RequestedAt from DownloadedAt to log the elapsed
                    // seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // HttpClient.SendAsync does not throw for a non-success status by itself, so a
                    // 404 or 500 reply reaches the code below and is returned as a response.
                    // Transport failures and cancellation land in the catch block.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string while the response message is still
                        // open. The message is disposed when this using block ends, and the typed
                        // response is built with this string.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The unexpanded route template is passed alongside the request, response,
                        // body text, send time and shared serializer options.
                        UpdateRepoSecretApiResponse apiResponseLocalVar = new UpdateRepoSecretApiResponse(LoggerFactory.CreateLogger<UpdateRepoSecretApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/secrets/{secretname}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before the event handlers. An exception thrown by either
                        // one leaves the block and is handled by the catch below, so the caller
                        // gets an exception instead of this response.
                        AfterUpdateRepoSecretDefaultImplementation(apiResponseLocalVar, owner, repo, secretname, body);

                        Events.ExecuteOnUpdateRepoSecret(apiResponseLocalVar);

                        // On 429 every token that took part in the request is paused.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            // A 429 reply is not turned into an exception. After the tokens are
                            // marked, it is still returned below like any other status.
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exceptionLocalVar)
            {
                // Both the route template and the path built so far are reported. When the failure
                // happened before the path was set, the second value is the builder's initial
                // path.
                OnErrorUpdateRepoSecretDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/actions/secrets/{secretname}", uriBuilderLocalVar.Path, owner, repo, secretname, body);

                Events.ExecuteOnErrorUpdateRepoSecret(exceptionLocalVar);

                // A bare throw keeps the original exception object and stack trace, so the
                // OrDefault wrappers and other callers see the real error type.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="variablename"></param>
        /// <param name="body"> (optional)</param>
        /// <returns></returns>
        private void ValidateUpdateRepoVariable(string owner, string repo, string variablename, Option<UpdateVariableOption> body)
        {
            // Only null is rejected. An empty string passes and yields an empty path segment, so
            // an owner of "" produces a path beginning /repos//.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (variablename == null)
                throw new ArgumentNullException(nameof(variablename));

            // An unset Option skips this check, so omitting the body is allowed. A set Option
            // holding null throws ArgumentNullException named body.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }



        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="variablename"></param>
        /// <param name="body"> (optional)</param>
        private void AfterUpdateRepoVariableDefaultImplementation(IUpdateRepoVariableApiResponse apiResponseLocalVar, string owner, string repo, string variablename, Option<UpdateVariableOption> body)
        {
            // Logs at information level the seconds between RequestedAt and DownloadedAt, the
            // status code and the path. A reply downloaded 1.5 seconds after the send time logs
            // 1.5 in the first position.
            Logger.LogInformation("{0,-9} | {1} | {3}",
                (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,
                apiResponseLocalVar.StatusCode,
                apiResponseLocalVar.Path);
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
        /// <param name="body"> (optional)</param>
        private void OnErrorUpdateRepoVariableDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string variablename, Option<UpdateVariableOption> body)
        {
            // Logs the exception at error level with a fixed message. The route template, path and
            // request arguments passed in do not appear in the entry.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }
        /// <summary>
        /// Update an existing variable in a repository.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="variablename">Name of the variable</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUpdateRepoVariableApiResponse</returns>
        public async System.Threading.Tasks.Task<IUpdateRepoVariableApiResponse> UpdateRepoVariableOrDefaultAsync(string owner, string repo, string variablename, Option<UpdateVariableOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from UpdateRepoVariableAsync becomes a null result, including
            // ArgumentNullException from validation and OperationCanceledException from
            // cancellation. The error log and error event have already run by the time null is
            // returned.
            try
            {
                return await UpdateRepoVariableAsync(owner, repo, variablename, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A reply with an error status, including 429, is returned by
                // UpdateRepoVariableAsync rather than thrown, so it arrives here as a response and
                // not as null.
                return null;
            }
        }

        /// <summary>
        /// Update an existing variable in a repository.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="variablename">Name of the variable</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUpdateRepoVariableApiResponse</returns>
        public async System.Threading.Tasks.Task<IUpdateRepoVariableApiResponse> UpdateRepoVariableAsync(string owner, string repo, string variablename, Option<UpdateVariableOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the same reason as in UpdateRepoSecretAsync: the catch
            // block reports its Path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // An ArgumentNullException from here goes through the catch below, so it is logged
                // and raised through Events.ExecuteOnErrorUpdateRepoVariable before it is
                // rethrown.
                ValidateUpdateRepoVariable(owner, repo, variablename, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // Same base-path rule as the secret route. A root base address gives
                    // /repos/{owner}/{repo}/actions/variables/{variablename}, and a base path of
                    // /api/v1 is prefixed to that.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? $"/repos/{{owner}}/{{repo}}/actions/variables/{{variablename}}" : HttpClient.BaseAddress.AbsolutePath + $"/repos/{{owner}}/{{repo}}/actions/variables/{{variablename}}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The variable name is escaped like the other segments, so a name containing a
                    // slash stays one segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bvariablename%7D", Uri.EscapeDataString(variablename.ToString()));

                    // Query Params
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // to determine the Content-Type header
                    if (body.IsSet)
                    {
                        // Validation has already thrown for a set Option holding null, so
                        // body.Value is non-null here. An UpdateVariableOption is serialized to
                        // JSON, and only a Stream value would bypass serialization.
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream ? new StreamContent(stream) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    // Credentials are applied in the same order as for the secret update: three
                    // header tokens, then three query tokens with Query rewritten after each, then
                    // RequestUri, then the basic header credential.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    var apiKeyTokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTPLocalVar);
                    apiKeyTokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenAuthorizationLocalVar);
                    apiKeyTokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                    apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenAccess_tokenLocalVar);
                    apiKeyTokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var apiKeyTokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokensudoLocalVar);
                    apiKeyTokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var apiKeyTokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokentokenLocalVar);
                    apiKeyTokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Must stay after the last Query assignment above, because the request keeps
                    // the Uri produced at this point.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    var credentialBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(credentialBasicLocalVar);
                    credentialBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


                    // Two candidate media types are offered, and whichever
                    // ClientUtils.SelectHeaderContentType returns is applied only when a body
                    // exists and the selection is non-null.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json", "text/plain" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");

                    // Taken just before sending so the logged duration covers only the network
                    // exchange and the body read, not token fetching.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read fully before the using block disposes the response
                        // message.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        UpdateRepoVariableApiResponse apiResponseLocalVar = new UpdateRepoVariableApiResponse(LoggerFactory.CreateLogger<UpdateRepoVariableApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/variables/{variablename}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging happens before Events.ExecuteOnUpdateRepoVariable, so an
                        // exception from a handler comes after the reply has already been logged.
                        AfterUpdateRepoVariableDefaultImplementation(apiResponseLocalVar, owner, repo, variablename, body);

                        Events.ExecuteOnUpdateRepoVariable(apiResponseLocalVar);

                        // Same rule as the secret update: every token in tokenBaseLocalVars begins
                        // rate limiting on a 429, and the response is still returned.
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
            catch (Exception exceptionLocalVar)
            {
                // The variable route template and the path built so far are passed, so a failure
                // during URL building reports the partial path.
                OnErrorUpdateRepoVariableDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/actions/variables/{variablename}", uriBuilderLocalVar.Path, owner, repo, variablename, body);

                Events.ExecuteOnErrorUpdateRepoVariable(exceptionLocalVar);

                // Rethrows the original exception, which UpdateRepoVariableOrDefaultAsync converts
                // to null.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void ValidateUserCurrentCheckSubscription(string owner, string repo)
        {
            // Only null is rejected. This GET carries no body, so there is nothing else to check.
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
        private void AfterUserCurrentCheckSubscriptionDefaultImplementation(IUserCurrentCheckSubscriptionApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Logs elapsed seconds, status code and path, like the other after-handlers in this
            // file.
            Logger.LogInformation("{0,-9} | {1} | {3}",
                (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,
                apiResponseLocalVar.StatusCode,
                apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        private void OnErrorUserCurrentCheckSubscriptionDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // Only the exception and a fixed message are logged. The owner and repo values are not
            // included.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }
        /// <summary>
        ///  Check if the current user is watching a repo
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserCurrentCheckSubscriptionApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserCurrentCheckSubscriptionApiResponse> UserCurrentCheckSubscriptionOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Converts every exception from UserCurrentCheckSubscriptionAsync into null, so a null
            // result cannot tell a validation failure from a network error or cancellation.
            try
            {
                // Replies of any status, such as 404, come back as a response object rather than
                // null, since the inner method does not throw for them.
                return await UserCurrentCheckSubscriptionAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Check if the current user is watching a repo
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserCurrentCheckSubscriptionApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserCurrentCheckSubscriptionApiResponse> UserCurrentCheckSubscriptionAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Outside the try so the catch can report the path reached before a failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // A null owner or repo throws here and takes the catch path, logging and raising
                // the error event before the rethrow.
                ValidateUserCurrentCheckSubscription(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // The subscription route has two placeholders. A root base address gives
                    // /repos/{owner}/{repo}/subscription before substitution.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? $"/repos/{{owner}}/{{repo}}/subscription" : HttpClient.BaseAddress.AbsolutePath + $"/repos/{{owner}}/{{repo}}/subscription";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // Query Params
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // The same six API keys and the basic credential are gathered as in the PUT
                    // methods, so a 429 here also starts rate limiting on all of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    var apiKeyTokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTPLocalVar);
                    apiKeyTokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenAuthorizationLocalVar);
                    apiKeyTokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                    apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var apiKeyTokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokenAccess_tokenLocalVar);
                    apiKeyTokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var apiKeyTokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokensudoLocalVar);
                    apiKeyTokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var apiKeyTokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(apiKeyTokentokenLocalVar);
                    apiKeyTokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Set after the final Query write, since later builder changes would not reach
                    // the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    var credentialBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false); tokenBaseLocalVars.Add(credentialBasicLocalVar);
                    credentialBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


                    // Unlike the PUT methods, no body or Content-Type is set. Instead an Accept
                    // header is added from the two offered types, and only when the selection is
                    // non-null.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json", "text/html" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // GET sends no content, so parseQueryStringLocalVar, filled by the query
                    // tokens, is the only source of the URL's query.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // UTC send time for the elapsed-seconds log in the after-handler.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read in full before the response message is disposed at the end of this
                        // block.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The subscription route template is passed with the request, response and
                        // body text to build the typed result.
                        UserCurrentCheckSubscriptionApiResponse apiResponseLocalVar = new UserCurrentCheckSubscriptionApiResponse(LoggerFactory.CreateLogger<UserCurrentCheckSubscriptionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/subscription", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterUserCurrentCheckSubscriptionDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnUserCurrentCheckSubscription(apiResponseLocalVar);

                        // A 429 reply starts rate limiting on every token gathered for this
                        // request and is still returned.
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
            catch (Exception exceptionLocalVar)
            {
                // Receives the path built so far, or the builder's initial path if validation
                // failed first.
                OnErrorUserCurrentCheckSubscriptionDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/subscription", uriBuilderLocalVar.Path, owner, repo);

                Events.ExecuteOnErrorUserCurrentCheckSubscription(exceptionLocalVar);

                // Rethrows the same exception, which UserCurrentCheckSubscriptionOrDefaultAsync
                // turns into null.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <returns></returns>
        private void ValidateUserCurrentDeleteSubscription(string owner, string repo)
        {
            // Only null is rejected. Empty strings pass through unchanged.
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
        private void AfterUserCurrentDeleteSubscriptionDefaultImplementation(IUserCurrentDeleteSubscriptionApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Logs the seconds between RequestedAt and DownloadedAt, the status code and the path
            // at information level.
            Logger.LogInformation("{0,-9} | {1} | {3}",
                (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,
                apiResponseLocalVar.StatusCode,
                apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        private void OnErrorUserCurrentDeleteSubscriptionDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // Logs the exception at error level with a fixed message. The path and arguments
            // passed in are not part of the entry.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }
        /// <summary>
        ///  Unwatch a repo
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserCurrentDeleteSubscriptionApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserCurrentDeleteSubscriptionApiResponse> UserCurrentDeleteSubscriptionOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from UserCurrentDeleteSubscriptionAsync, including cancellation, is
            // swallowed here.
            try
            {
                return await UserCurrentDeleteSubscriptionAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null result means the call threw. It gives no hint whether validation, the
                // network or cancellation caused it, so callers that need the reason should call
                // UserCurrentDeleteSubscriptionAsync directly.
                return null;
            }
        }
    }
}
