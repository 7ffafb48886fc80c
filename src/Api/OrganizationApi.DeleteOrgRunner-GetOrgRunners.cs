/*
 * Sends organization-level requests that delete an Actions runner, secret or variable, or fetch
 * one runner, along with null-returning wrappers around the throwing calls. Each request method
 * takes the same path: check its arguments, build the URL from the HttpClient base address and an
 * escaped path template, attach API-key tokens as headers and query pairs plus a token from the
 * basic provider, send, read the whole body as a string and wrap it in an operation-specific
 * response object. After that object is built, a private default hook passes timing and status to
 * the logger, then the matching Events callback fires, and a 429 reply puts every token used on
 * that request into rate limiting. On any exception the error hook logs it, the error event fires
 * and the exception is rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class OrganizationApi : IOrganizationApi
    {
        /// <summary>
        /// Deletes a runner for an organization
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of organization</param>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async Task<IDeleteOrgRunnerApiResponse> DeleteOrgRunnerAsync(string org, string runnerId, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still report the path built so far.
            // If the exception comes before the path is set, it still holds the value of a fresh
            // UriBuilder.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            // Validation, URL building, token lookup and sending all sit inside this try. Bad
            // input therefore goes through the same error logging and error event as a network
            // failure.
            try
            {
                // Called first so its checks run before the arguments are used in the path below.
                ValidateDeleteOrgRunner(org, runnerId);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Scheme, host and port are copied from HttpClient.BaseAddress, so the request
                    // always targets the client's configured server. A null BaseAddress makes
                    // these lines throw, and the catch below handles it.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // When the base address has a path such as /api/v1, the template is appended,
                    // giving /api/v1/orgs/{org}/actions/runners/{runner_id}. When the base path is
                    // just "/", the template is used alone so the result does not start with a
                    // doubled slash.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                                    ? "/orgs/{org}/actions/runners/{runner_id}"
                                    : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/actions/runners/{runner_id}";
                    // Setting UriBuilder.Path escapes the template braces to %7B and %7D, which is
                    // why the placeholders are searched for in escaped form. The value goes
                    // through EscapeDataString, which percent-encodes reserved characters, so a
                    // slash inside org stays within one segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brunner_id%7D", Uri.EscapeDataString(runnerId.ToString()));

                    // ParseQueryString on an empty string returns an empty, writable collection
                    // whose ToString produces a URL-encoded name=value&name=value string. The
                    // query-based tokens below add their pairs to it.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Every token fetched for this request is kept here so that a 429 reply can
                    // put all of them into rate limiting together.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // Each provider call is awaited in turn with the caller's cancellation token,
                    // so cancelling can stop the request before it is sent. The first three keys
                    // are applied as headers.
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar);
                    // From here the keys go into the query string. After each one, Query is
                    // rewritten from the whole collection, so each write carries all earlier pairs
                    // rather than replacing them.
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed only after the last query token is added. Anything put into
                    // the collection later would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // This token comes from a second provider and is applied as a header, so it
                    // can safely be added after the URI is fixed.
                    tokenBaseLocalVars.Add(await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar, "");

                    // These DELETE requests carry no body and, unlike the variable deletion below,
                    // set no Accept header.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Captured in UTC just before sending. The response object pairs it with its
                    // download time to give the elapsed seconds that the after-hook reports.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // SendAsync does not throw for status codes such as 404 or 500; those come
                    // back as a response. Transport failures and cancellation do throw, landing in
                    // the catch.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is buffered into a string before the response object is
                        // built. This read does not take the cancellation token.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object receives the unresolved path template rather than
                        // the filled-in path, along with the class's shared JSON serializer
                        // options.
                        DeleteOrgRunnerApiResponse apiResponseLocalVar = new DeleteOrgRunnerApiResponse(LoggerFactory.CreateLogger<DeleteOrgRunnerApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/actions/runners/{runner_id}", requestedAtLocalVar, _jsonSerializerOptions);
                        // Order matters: the default log hook runs first, then event subscribers,
                        // and only then the 429 check.
                        AfterDeleteOrgRunnerDefaultImplementation(apiResponseLocalVar, org, runnerId);
                        Events.ExecuteOnDeleteOrgRunner(apiResponseLocalVar);
                        // A 429 TooManyRequests reply is still returned normally. First, though,
                        // every token that took part in the request is told to begin its rate
                        // limit, including those sent in the query.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }
                        // The response is returned whatever its status code, so callers must
                        // inspect it to detect failure.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Receives both the path template and the path built so far, which is only partly
                // resolved if the exception came early.
                OnErrorDeleteOrgRunnerDefaultImplementation(e, "/orgs/{org}/actions/runners/{runner_id}", uriBuilderLocalVar.Path, org, runnerId);
                Events.ExecuteOnErrorDeleteOrgRunner(e);
                // Rethrows with the original stack trace after logging and the event, so callers,
                // including the OrDefault wrappers, still see the failure.
                throw;
            }
        }

        /// <summary>
        /// Only null is rejected. An empty org or secret name passes and produces an empty path
        /// segment, as in /orgs//actions/secrets/x.
        /// </summary>
        private void ValidateDeleteOrgSecret(string org, string secretname)
        {
            // Runs inside the caller's try, so this exception is logged and raised through the
            // error event before it reaches the caller.
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            if (secretname == null)
                throw new ArgumentNullException(nameof(secretname));

        }


        /// <summary>
        /// Called once the response object exists and before the event fires. It hands the logger
        /// the download time minus the request time in seconds, the status code and the path.
        /// </summary>
        private void AfterDeleteOrgSecretDefaultImplementation(IDeleteOrgSecretApiResponse apiResponseLocalVar, string org, string secretname)
        {
            // DownloadedAt comes from the response object and RequestedAt is the value captured
            // just before sending.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// The template, resolved path and arguments are passed in, but the message written is
        /// fixed text together with the exception.
        /// </summary>
        private void OnErrorDeleteOrgSecretDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string secretname)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a secret in an organization 
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of organization</param>
        /// <param name="secretname">name of the secret</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async Task<IDeleteOrgSecretApiResponse?> DeleteOrgSecretOrDefaultAsync(string org, string secretname, CancellationToken cancellationToken = default)
        {
            // Wraps DeleteOrgSecretAsync so that any exception, including a null argument or
            // cancellation, becomes a null result.
            try
            {
                return await DeleteOrgSecretAsync(org, secretname, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null means the call threw; a reply with an error status is still a non-null
                // response. The inner method has already logged the exception and fired the error
                // event before it is swallowed here.
                return null;
            }
        }
        /// <summary>
        /// Delete a secret in an organization 
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of organization</param>
        /// <param name="secretname">name of the secret</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async Task<IDeleteOrgSecretApiResponse> DeleteOrgSecretAsync(string org, string secretname, CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the same reason as in the runner deletion: the catch reads
            // its path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateDeleteOrgSecret(org, secretname);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                                    ? "/orgs/{org}/actions/secrets/{secretname}"
                                    : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/actions/secrets/{secretname}";
                    // The placeholders match only in escaped form because the Path setter has
                    // turned the braces into %7B and %7D.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bsecretname%7D", Uri.EscapeDataString(secretname.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Tokens are applied in the same order as in the runner deletion: headers,
                    // then query pairs, then the basic-provider header. The list again feeds the
                    // 429 handling.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar);
                    // After each query token, Query is rewritten from the full collection so
                    // earlier pairs are kept.
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set after the last query token, so all query pairs are included.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // Applied as a header, so adding it after the URI is fixed does not lose it.
                    tokenBaseLocalVars.Add(await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar, "");

                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Start time for the elapsed seconds logged by
                    // AfterDeleteOrgSecretDefaultImplementation.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Only transport errors and cancellation throw here; error statuses come back
                    // as a response.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Built from the full body string and the path template, not the resolved
                        // path.
                        DeleteOrgSecretApiResponse apiResponseLocalVar = new DeleteOrgSecretApiResponse(LoggerFactory.CreateLogger<DeleteOrgSecretApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/actions/secrets/{secretname}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterDeleteOrgSecretDefaultImplementation(apiResponseLocalVar, org, secretname);
                        Events.ExecuteOnDeleteOrgSecret(apiResponseLocalVar);
                        // On 429 every token collected above, from both providers, begins its rate
                        // limit before the response is returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBase in tokenBaseLocalVars)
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
                // Error logging runs first, then the error event, then the rethrow below.
                OnErrorDeleteOrgSecretDefaultImplementation(e, "/orgs/{org}/actions/secrets/{secretname}", uriBuilderLocalVar.Path, org, secretname);
                Events.ExecuteOnErrorDeleteOrgSecret(e);
                // Preserves the original stack trace for callers.
                throw;
            }
        }

        /// <summary>
        /// Same null-only checks; an empty variable name is allowed through.
        /// </summary>
        private void ValidateDeleteOrgVariable(string org, string variablename)
        {
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            if (variablename == null)
                throw new ArgumentNullException(nameof(variablename));

        }


        /// <summary>
        /// Reports elapsed seconds, status code and path after the response object is built.
        /// </summary>
        private void AfterDeleteOrgVariableDefaultImplementation(IDeleteOrgVariableApiResponse apiResponseLocalVar, string org, string variablename)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Writes the exception with a fixed message; the path arguments do not appear in that
        /// message.
        /// </summary>
        private void OnErrorDeleteOrgVariableDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string variablename)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a variable in an organization
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of organization</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async Task<IDeleteOrgVariableApiResponse?> DeleteOrgVariableOrDefaultAsync(string org, string variablename, CancellationToken cancellationToken = default)
        {
            // Any exception from DeleteOrgVariableAsync, including argument and cancellation
            // errors, becomes a null return.
            try
            {
                return await DeleteOrgVariableAsync(org, variablename, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The inner method has already logged and raised its error event by the time null
                // is returned.
                return null;
            }
        }
        /// <summary>
        /// Delete a variable in an organization
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of organization</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async Task<IDeleteOrgVariableApiResponse> DeleteOrgVariableAsync(string org, string variablename, CancellationToken cancellationToken = default)
        {
            // Readable from the catch, so the error hook can see how far the path was built.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Throws ArgumentNullException for a null org or variablename; the catch below
                // still logs it and fires the error event.
                ValidateDeleteOrgVariable(org, variablename);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The variable path sits under /actions/variables/ and goes through the same
                    // base-path joining as the other calls.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                                    ? "/orgs/{org}/actions/variables/{variablename}"
                                    : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/actions/variables/{variablename}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bvariablename%7D", Uri.EscapeDataString(variablename.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar);
                    // Query tokens each add pairs to the shared collection, and Query is refreshed
                    // after every one.
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic-provider token is added after the URI is fixed because it only
                    // writes a header.
                    tokenBaseLocalVars.Add(await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar, "");

                    // This is the only request here that declares an accepted media type, listing
                    // JSON as the one candidate.
                    string[] acceptLocalVars = new string[] {
                        "application/json"
                    };

                    // The selection helper picks the header value from the candidates.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);

                    // A null selection adds no Accept header, leaving the format to the server.
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    // DELETE with no request body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object gets the buffered body, the path template, the
                        // request time and the shared serializer options.
                        DeleteOrgVariableApiResponse apiResponseLocalVar = new DeleteOrgVariableApiResponse(LoggerFactory.CreateLogger<DeleteOrgVariableApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/actions/variables/{variablename}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterDeleteOrgVariableDefaultImplementation(apiResponseLocalVar, org, variablename);
                        Events.ExecuteOnDeleteOrgVariable(apiResponseLocalVar);
                        // A 429 reply sends every collected token into rate limiting; the response
                        // is still returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBase in tokenBaseLocalVars)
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
                // Logs through the default error hook, then fires the event; the exception is
                // rethrown afterwards.
                OnErrorDeleteOrgVariableDefaultImplementation(e, "/orgs/{org}/actions/variables/{variablename}", uriBuilderLocalVar.Path, org, variablename);
                Events.ExecuteOnErrorDeleteOrgVariable(e);
                throw;
            }
        }

        /// <summary>
        /// Rejects a null org or runnerId before the path is built.
        /// </summary>
        private void ValidateGetOrgRunner(string org, string runnerId)
        {
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            if (runnerId == null)
                throw new ArgumentNullException(nameof(runnerId));

        }


        /// <summary>
        /// Reports elapsed seconds, status code and path for the single-runner fetch.
        /// </summary>
        private void AfterGetOrgRunnerDefaultImplementation(IGetOrgRunnerApiResponse apiResponseLocalVar, string org, string runnerId)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Writes the exception at error level with fixed text.
        /// </summary>
        private void OnErrorGetOrgRunnerDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string runnerId)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get an organization&#39;s Actions runner 
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of organization</param>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async Task<IGetOrgRunnerApiResponse?> GetOrgRunnerOrDefaultAsync(string org, string runnerId, CancellationToken cancellationToken = default)
        {
            // Converts any exception from GetOrgRunnerAsync into a null result.
            try
            {
                return await GetOrgRunnerAsync(org, runnerId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A non-null result can still carry an error status such as 404; only a thrown
                // exception gives null.
                return null;
            }
        }
        /// <summary>
        /// Get an organization&#39;s Actions runner 
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of organization</param>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async Task<IGetOrgRunnerApiResponse> GetOrgRunnerAsync(string org, string runnerId, CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the catch block's path report.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateGetOrgRunner(org, runnerId);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Uses the same runner path template as DeleteOrgRunnerAsync; only the HTTP
                    // method differs.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                                    ? "/orgs/{org}/actions/runners/{runner_id}"
                                    : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/actions/runners/{runner_id}";
                    // runnerId is a string and is escaped like org, so any text, not only digits,
                    // is accepted here.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brunner_id%7D", Uri.EscapeDataString(runnerId.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar);
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar);
                    // Query-based tokens start here; each is followed by rewriting Query from the
                    // whole collection.
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    tokenBaseLocalVars.Add(await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic-provider token goes into a header, so adding it after the URI is
                    // fixed still reaches the request.
                    tokenBaseLocalVars.Add(await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false));
                    tokenBaseLocalVars.Last().UseInHeader(httpRequestMessageLocalVar, "");

                    // GET with no Accept header set on the request.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // A missing runner returns as a response with an error status rather than an
                    // exception.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object parses the buffered body using the shared serializer
                        // options it is given.
                        GetOrgRunnerApiResponse apiResponseLocalVar = new GetOrgRunnerApiResponse(LoggerFactory.CreateLogger<GetOrgRunnerApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/actions/runners/{runner_id}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterGetOrgRunnerDefaultImplementation(apiResponseLocalVar, org, runnerId);
                        Events.ExecuteOnGetOrgRunner(apiResponseLocalVar);
                        // On 429 every token in the list begins its rate limit.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBase in tokenBaseLocalVars)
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
                // The error hook receives the template and the partly or fully built path.
                OnErrorGetOrgRunnerDefaultImplementation(e, "/orgs/{org}/actions/runners/{runner_id}", uriBuilderLocalVar.Path, org, runnerId);
                Events.ExecuteOnErrorGetOrgRunner(e);
                throw;
            }
        }

        /// <summary>
        /// Only org is required for the runner listing, and only null is rejected.
        /// </summary>
        private void ValidateGetOrgRunners(string org)
        {
            if (org == null)
                throw new ArgumentNullException(nameof(org));

        }


        /// <summary>
        /// Reports elapsed seconds, status code and path for the runner listing.
        /// </summary>
        private void AfterGetOrgRunnersDefaultImplementation(IGetOrgRunnersApiResponse apiResponseLocalVar, string org)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Writes the exception with fixed text at error level.
        /// </summary>
        private void OnErrorGetOrgRunnersDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns all Actions runners available in an organization
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async Task<IGetOrgRunnersApiResponse?> GetOrgRunnersOrDefaultAsync(string org, CancellationToken cancellationToken = default)
        {
            // Any exception, including cancellation, becomes a null result instead of propagating.
            try
            {
                // GetOrgRunnersAsync does the actual request, logging and event work.
                return await GetOrgRunnersAsync(org, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null signals a thrown exception, not an error status code.
                return null;
            }
        }
    }
}
