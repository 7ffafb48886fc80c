/*
 * Sends HTTP requests to user-scoped endpoints: deleting a secret or a variable, fetching one
 * runner or the runner list, plus a settings wrapper that returns null on failure. Each request
 * method first validates its path argument, if it has one. It then builds the URI from
 * HttpClient.BaseAddress and attaches API keys from ApiKeyProvider to headers and the query
 * string, plus a basic token from BasicTokenProvider. After sending, it wraps the reply in an
 * endpoint-specific response object, logs it and raises the matching Events hook. On a 429 reply
 * it puts every token it used into rate-limit state. Failures are logged, passed to the error
 * event and rethrown, while the OrDefault variants turn any exception into null. All methods share
 * the class's HttpClient, token providers, LoggerFactory, Logger, Events and
 * _jsonSerializerOptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Text.Json.Serialization;
using System.Text.Json;
using System.Threading.Tasks;
using System.Collections.Specialized;
using System.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using System.Net.Mime;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class UserApi : IUserApi, IApi
    {
        /// <summary>
        /// Delete a secret in a user's scope
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="secretname">Name of the secret</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IDeleteUserSecretApiResponse</returns>

        public async Task<IDeleteUserSecretApiResponse> DeleteUserSecretAsync(string secretname, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is created outside the try so the catch block can still pass whatever
            // path it holds to the error logger, even when an exception comes before the path is
            // set.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs before any token is fetched or any request is built, so a
                // rejected argument goes straight to the catch below, where it is logged, raised
                // as an error event and rethrown.
                ValidateDeleteUserSecret(secretname);

                // The request message is disposed when this block exits, which happens after the
                // response wrapper has been built and returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
          // Only host, port and scheme are copied from BaseAddress. The path is built on the next
          // lines, and the query string is filled only by the token steps below, never from the
          // base address.
          uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
          uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
          uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
           uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/actions/secrets/{secretname}" : HttpClient.BaseAddress.AbsolutePath + "/user/actions/secrets/{secretname}";
           // Setting UriBuilder.Path escapes the braces, so the placeholder is stored as
           // %7Bsecretname%7D and must be searched for in that form. It is replaced by the
           // data-escaped name, so MY_KEY gives /api/v1/user/actions/secrets/MY_KEY, and a space
           // or slash in a name is percent-encoded rather than changing the path.
           uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bsecretname%7D", Uri.EscapeDataString(secretname.ToString()));

                    // Starts an empty query collection that the query-string tokens below add to;
                    // its ToString output becomes the URI query.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
          // Every token fetched for this request is kept here, so all of them can be put into
          // rate-limit state if the server answers 429.
          List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

  // Three API keys are applied as headers, in order: the OTP key, Authorization and Sudo. Each one
  // is awaited with the caller's cancellation token, so a cancellation here ends in the catch
  // block.
  ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
  tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

  ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
  tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

  ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenSudoLocalVar);
  tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);


  // The next three keys go into the query string. After each UseInQuery call, the builder's Query
  // is reassigned from the shared collection, so the URI always holds every query token added so
  // far.
  ApiKeyToken tokenaccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenaccess_tokenLocalVar);
  tokenaccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
  uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

  ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokensudoLocalVar);
  tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
  uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

  ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokentokenLocalVar);
  tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
  uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

   // RequestUri is set only after the last query token has been written to the builder. Moving
   // this line earlier would send the request without those query parameters.
   httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;


  // The basic token only adds a header, so it can be applied after RequestUri is fixed. It is
  // still added to the list, so it gets rate-limited along with the API keys.
  BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(basicTokenLocalVar);
  basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


                    // DELETE carries no body; the secret is identified only by the last path
                    // segment.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // The start time is taken just before sending. The After method logs
                    // DownloadedAt minus this value as the duration of the call.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read as a string first. The wrapper then receives this
                        // text, the raw request and response, the unexpanded path template, the
                        // start time and the serializer options.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        DeleteUserSecretApiResponse apiResponseLocalVar = new DeleteUserSecretApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<DeleteUserSecretApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/actions/secrets/{secretname}", requestedAtLocalVar, _jsonSerializerOptions);
                                // The built-in logging runs before the Events hook, so subscribers
                                // see a response that has already been logged.
                                AfterDeleteUserSecretDefaultImplementation(apiResponseLocalVar, secretname);
                        Events.ExecuteOnDeleteUserSecret(apiResponseLocalVar);
                        // Only status 429 triggers rate limiting here. Other non-success codes are
                        // not thrown; they come back to the caller as a normal response object.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                // Every token in the list, whether header, query or basic, is told
                                // to begin its rate limit.
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Receives the path template and the path built so far along with the exception.
                OnErrorDeleteUserSecretDefaultImplementation(e, "/user/actions/secrets/{secretname}", uriBuilderLocalVar.Path, secretname);
                // Subscribers to the error event are called after the default logging and before
                // the exception leaves the method.
                Events.ExecuteOnErrorDeleteUserSecret(e);
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="variablename">Name of the variable</param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateDeleteUserVariable(string variablename)
        {
            // Only null is rejected. An empty name passes and produces a path ending in
            // /user/actions/variables/ with an empty last segment.
            if (variablename == null)
                throw new ArgumentNullException(nameof(variablename));

        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="variablename">Name of the variable</param>
        private void AfterDeleteUserVariableDefaultImplementation(IDeleteUserVariableApiResponse apiResponseLocalVar, string variablename)
        {
            // Logs the elapsed seconds, taken as DownloadedAt minus RequestedAt, with the status
            // code and the response path as arguments.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="variablename">Name of the variable</param>
        private void OnErrorDeleteUserVariableDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string variablename)
        {
            // Writes the exception at error level with a fixed message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a variable in a user&#x27;s scope
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="variablename">Name of the variable</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IDeleteUserVariableApiResponse</returns>
        public async Task<IDeleteUserVariableApiResponse> DeleteUserVariableOrDefaultAsync(string variablename, System.Threading.CancellationToken cancellationToken = default)
        {

            // Any exception from DeleteUserVariableAsync is caught here, including validation
            // failures, transport errors and cancellation. A 429 or other error status is not an
            // exception, so it still comes back as a response object.
            try
            {
                return await DeleteUserVariableAsync(variablename, cancellationToken).ConfigureAwait(false);
            }
            catch
            {
                // A null result therefore means the call threw, not that the server sent an empty
                // body. By this point the inner method has already logged the error and raised its
                // error event.
                return null;
            }
        }

        /// <summary>
        /// Delete a variable in a user&#x27;s scope
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="variablename">Name of the variable</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IDeleteUserVariableApiResponse</returns>

        public async Task<IDeleteUserVariableApiResponse> DeleteUserVariableAsync(string variablename, System.Threading.CancellationToken cancellationToken = default)
        {
            // Follows the same sequence as DeleteUserSecretAsync: validate, build the URI, attach
            // the six API keys and the basic token, send DELETE, wrap, log, raise events and
            // handle 429.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null variablename throws here and reaches the catch block before any token
                // provider is called.
                ValidateDeleteUserVariable(variablename);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
          uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
          uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
          uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
           uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/actions/variables/{variablename}" : HttpClient.BaseAddress.AbsolutePath + "/user/actions/variables/{variablename}";
           // The escaped form %7Bvariablename%7D is matched because the Path setter has already
           // escaped the braces. The name is data-escaped, so it always stays a single path
           // segment.
           uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bvariablename%7D", Uri.EscapeDataString(variablename.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
          // This list is rebuilt for each call, so a 429 only affects the tokens used by this
          // request.
          List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

  ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
  tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

  ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
  tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

  ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenSudoLocalVar);
  tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);


  ApiKeyToken tokenaccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenaccess_tokenLocalVar);
  tokenaccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
  uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

  ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokensudoLocalVar);
  tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
  uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

  ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokentokenLocalVar);
  tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
  uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

   // The URI is complete here; only headers are added after this point.
   httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;


  BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(basicTokenLocalVar);
  basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // The timestamp is taken after all token lookups, so the logged duration
                    // excludes the time spent waiting on the providers.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the template with {variablename} unexpanded; the
                        // concrete name is passed separately to the After method.
                        DeleteUserVariableApiResponse apiResponseLocalVar = new DeleteUserVariableApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<DeleteUserVariableApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/actions/variables/{variablename}", requestedAtLocalVar, _jsonSerializerOptions);
                                AfterDeleteUserVariableDefaultImplementation(apiResponseLocalVar, variablename);
                        Events.ExecuteOnDeleteUserVariable(apiResponseLocalVar);
                        // As with secrets, a 429 marks every token rather than only the one that
                        // was rejected.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Gets the template, the path built so far and the original variable name for
                // error handling.
                OnErrorDeleteUserVariableDefaultImplementation(e, "/user/actions/variables/{variablename}", uriBuilderLocalVar.Path, variablename);
                Events.ExecuteOnErrorDeleteUserVariable(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="runnerId">id of the runner</param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateGetUserRunner(string runnerId)
        {
            // Only a null runnerId is rejected. Any other string, including a non-numeric one,
            // passes and is placed in the path unchanged apart from escaping.
            if (runnerId == null)
                throw new ArgumentNullException(nameof(runnerId));

        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="runnerId">id of the runner</param>
        private void AfterGetUserRunnerDefaultImplementation(IGetUserRunnerApiResponse apiResponseLocalVar, string runnerId)
        {
            // Logs duration, status and path in the same way as the other After methods; runnerId
            // is available but not logged.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="runnerId">id of the runner</param>
        private void OnErrorGetUserRunnerDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string runnerId)
        {
            // Logs the exception at error level with the same fixed message used by every endpoint
            // in this class.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get an user&#x27;s runner
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IGetUserRunnerApiResponse</returns>
        public async Task<IGetUserRunnerApiResponse> GetUserRunnerOrDefaultAsync(string runnerId, System.Threading.CancellationToken cancellationToken = default)
        {

            // Wraps GetUserRunnerAsync so that callers who prefer a null check to exception
            // handling get null on any failure.
            try
            {
                return await GetUserRunnerAsync(runnerId, cancellationToken).ConfigureAwait(false);
            }
            catch
            {
                // Cancellation is also turned into null here, so a caller cannot tell a cancelled
                // call from a failed one by the result alone.
                return null;
            }
        }

        /// <summary>
        /// Get an user&#x27;s runner
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IGetUserRunnerApiResponse</returns>

        public async Task<IGetUserRunnerApiResponse> GetUserRunnerAsync(string runnerId, System.Threading.CancellationToken cancellationToken = default)
        {
            // Same request pipeline as the delete methods, but using GET.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs before the request message exists, so a null runnerId never creates a
                // request.
                ValidateGetUserRunner(runnerId);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
          uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
          uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
          uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
           // The path placeholder is named runner_id while the parameter is runnerId; the
           // replacement on the next line must use the placeholder's spelling.
           uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/actions/runners/{runner_id}" : HttpClient.BaseAddress.AbsolutePath + "/user/actions/runners/{runner_id}";
           // Matches %7Brunner_id%7D, the escaped form the Path setter produced, and inserts the
           // data-escaped runnerId.
           uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brunner_id%7D", Uri.EscapeDataString(runnerId.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
          List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

  ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
  tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

  ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
  tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

  ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenSudoLocalVar);
  tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);


  ApiKeyToken tokenaccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenaccess_tokenLocalVar);
  // Query tokens are written to the same collection in order, so the final query string lists
  // access_token, sudo and token entries in that sequence, as far as each token adds one.
  tokenaccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
  uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

  ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokensudoLocalVar);
  tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
  uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

  ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokentokenLocalVar);
  tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
  uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

   httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;


  BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(basicTokenLocalVar);
  basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


                    // GET reads the runner; the response wrapper receives the body text and
                    // serializer options for later use.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read fully even for error statuses, so the wrapper always
                        // has the server's text.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The template /user/actions/runners/{runner_id} is passed as the path,
                        // not the expanded URI.
                        GetUserRunnerApiResponse apiResponseLocalVar = new GetUserRunnerApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<GetUserRunnerApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/actions/runners/{runner_id}", requestedAtLocalVar, _jsonSerializerOptions);
                                AfterGetUserRunnerDefaultImplementation(apiResponseLocalVar, runnerId);
                        // Raised after default logging, for success and error statuses alike;
                        // exceptions go to ExecuteOnErrorGetUserRunner instead.
                        Events.ExecuteOnGetUserRunner(apiResponseLocalVar);
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Passes the template, the path built so far and runnerId for error handling.
                OnErrorGetUserRunnerDefaultImplementation(e, "/user/actions/runners/{runner_id}", uriBuilderLocalVar.Path, runnerId);
                Events.ExecuteOnErrorGetUserRunner(e);
                throw;
            }
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        private void AfterGetUserRunnersDefaultImplementation(IGetUserRunnersApiResponse apiResponseLocalVar)
        {
            // Same duration, status and path log as the other endpoints; this endpoint has no
            // parameters to pass.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        private void OnErrorGetUserRunnersDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            // Logs the exception at error level with the shared fixed message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get user-level runners
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IGetUserRunnersApiResponse</returns>
        public async Task<IGetUserRunnersApiResponse> GetUserRunnersOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default)
        {

            // Turns every exception from GetUserRunnersAsync into a null result.
            try
            {
                return await GetUserRunnersAsync(cancellationToken).ConfigureAwait(false);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Get user-level runners
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IGetUserRunnersApiResponse</returns>

        public async Task<IGetUserRunnersApiResponse> GetUserRunnersAsync(System.Threading.CancellationToken cancellationToken = default)
        {
            // This list endpoint takes no path argument, so there is no validation step and no
            // placeholder to replace.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // The try starts directly with the request, so the first possible failures are
                // reading BaseAddress and the token provider calls.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
          uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
          uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
          uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
           uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/actions/runners" : HttpClient.BaseAddress.AbsolutePath + "/user/actions/runners";

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
          List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

  ApiKeyToken tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
  tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);

  ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
  tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);

  ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenSudoLocalVar);
  tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);


  ApiKeyToken tokenaccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokenaccess_tokenLocalVar);
  tokenaccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
  // Reassigned after each query token, as in the other methods, so none of the parameters added
  // earlier are lost.
  uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

  ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokensudoLocalVar);
  tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
  uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

  ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(tokentokenLocalVar);
  tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
  uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

   // Set after the last query token; the basic token that follows only touches headers.
   httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;


  BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
  tokenBaseLocalVars.Add(basicTokenLocalVar);
  basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


                    // GET with no body and no query parameters other than the ones the tokens add.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper is built with the fixed path /user/actions/runners and the
                        // shared serializer options.
                        GetUserRunnersApiResponse apiResponseLocalVar = new GetUserRunnersApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<GetUserRunnersApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/actions/runners", requestedAtLocalVar, _jsonSerializerOptions);
                                AfterGetUserRunnersDefaultImplementation(apiResponseLocalVar);
                        Events.ExecuteOnGetUserRunners(apiResponseLocalVar);
                        // A 429 here also rate-limits all seven tokens from this call, the six API
                        // keys plus the basic token.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(var tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Only the template and the built path are available for error handling, since the
                // endpoint has no arguments.
                OnErrorGetUserRunnersDefaultImplementation(e, "/user/actions/runners", uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorGetUserRunners(e);
                throw;
            }
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        private void AfterGetUserSettingsDefaultImplementation(IGetUserSettingsApiResponse apiResponseLocalVar)
        {
            // Logs duration, status and path for the settings response in the same way as the
            // other After methods.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        private void OnErrorGetUserSettingsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            // Logs the settings request failure at error level with the shared fixed message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get user settings
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task of IGetUserSettingsApiResponse</returns>
        public async Task<IGetUserSettingsApiResponse> GetUserSettingsOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default)
        {

            // Delegates to GetUserSettingsAsync and turns any exception it throws, including
            // cancellation, into null.
            try
            {
                return await GetUserSettingsAsync(cancellationToken).ConfigureAwait(false);
            }
            catch
            {
                // A null result means the settings call threw; a non-success status still comes
                // back as a response object.
                return null;
            }
        }
    }
}
