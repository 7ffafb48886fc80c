/*
 * Sends three user-scoped HTTP requests, a PUT that sets a secret, a PATCH of user settings and a
 * PUT that updates a variable, and all three are built the same way. Each one checks its
 * arguments, builds the URL from the HttpClient base address plus a route template, attaches an
 * optional stream or JSON body, and places six credentials from the API-key and basic-token
 * providers in headers or the query string. The reply is read into a typed response object, logged
 * by an After hook and raised through Events; on a 429 status every credential used is put into
 * rate limiting. Failures are logged by an OnError hook, raised as an error event and rethrown.
 * The OrDefault wrappers, including the one that calls UserAddEmailAsync, turn any exception into
 * a null result.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.Design;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Channels;
using System.Runtime.CompilerServices;

using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

using Mivaza.Net.Client;
using Mivaza.Net.Extensions;
using Mivaza.Net.Model;


namespace Mivaza.Net.Api
{
    public sealed partial class UserApi : IUserApi
    {
        /// <summary>
        /// Set a secret for your user It is not neccessary to add a secret for the user context for actions run on this users repositories. Secret&amp;Variable names are not allowed to be prefixed with MIVAZA_ and INPUT_.
        /// </summary>
        /// <param name="secretname">Name of the secret (must be upper-case) under MIVAZA conventions the name must not start with MIVAZA_ or a number</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUpdateUserSecretApiResponse</returns>
        public async System.Threading.Tasks.Task<IUpdateUserSecretApiResponse> UpdateUserSecretAsync(string secretname, Option<CreateOrUpdateSecretOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Created outside the try so the catch block can still report its Path. If validation
            // throws before the route is assigned, the builder still holds its default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
    
            // Everything from validation to reading the reply runs inside this try. Argument
            // errors, provider failures, network errors, cancellation and exceptions from event
            // handlers all reach the same logging and error event, and are then rethrown.
            try
            {
                                             
                // Runs before any request object is built or credential fetched, so invalid
                // arguments never trigger a token lookup or a network call.
                ValidateUpdateUserSecret(secretname, body);
                
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {        
                    // Only scheme, host, port and path are copied from the base address. The query
                    // is later rebuilt solely from the token collection, so any query on the base
                    // address is not carried over.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A non-root base path is kept as a prefix. For a base path of /api/v1 the
                    // result is /api/v1/user/actions/secrets/{secretname}; for a root base it is
                    // the template alone.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/actions/secrets/{secretname}" : HttpClient.BaseAddress.AbsolutePath + "/user/actions/secrets/{secretname}";
    
                    // Assigning the template to Path percent-encodes its braces, so the
                    // placeholder is searched for as %7Bsecretname%7D. The name is passed through
                    // EscapeDataString so reserved characters in it are encoded before they enter
                    // the path.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bsecretname%7D", Uri.EscapeDataString(secretname.ToString()));

                    // Starts as an empty collection. Query-mode tokens add their parameters to it,
                    // and its ToString renders them as an encoded query string.
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    
                    // An unset body leaves Content null, so no body is sent and the content-type
                    // step below is skipped. When the body is set, a value that is a Stream is
                    // streamed as it is; any other value is serialized to JSON with the shared
                    // serializer options.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object as Stream != null)
                        ? httpRequestMessageLocalVar.Content = new StreamContent(body.Value as object as Stream)
                        : httpRequestMessageLocalVar.Content = new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
    

                    // Holds every credential placed on this request, so that a 429 reply can put
                    // each of them into rate limiting.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Credentials are fetched in a fixed order, each awaited with the caller's
                    // cancellation token. A cancellation or provider failure here aborts the call
                    // before anything is sent.
                    var apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    // This key, like the OTP key above and the Sudo key below, goes into a request
                    // header through UseInHeader.
                    var apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    // From here on, keys are written to the query string. UseInQuery receives both
                    // the builder and the collection so it can add its parameter.
                    var apiKeyTokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccessToken);
                    apiKeyTokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    // The query is re-rendered after each query-mode token, so the builder always
                    // reflects every parameter added so far.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoQuery);
                    apiKeyTokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken);
                    apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    // This is the final render of the query, holding whatever access_token, sudo
                    // and token parameters were added. It must come before RequestUri is set,
                    // because later query changes would not reach the request.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is fetched with an empty key and written as a header. It
                    // therefore does not depend on the URI and can be attached after RequestUri is
                    // fixed.
                    var tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

    
                    // Only application/json is offered for the secret body. The header is set only
                    // when there is content, because a request without a body has no content
                    // headers.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);
    
                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");
    
                    // Captured just before sending, so the logged duration covers both the send
                    // and the read of the reply.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    
                    // SendAsync does not throw on error status codes; those become ordinary
                    // response objects. Only transport errors, cancellation or failures in the
                    // steps below reach the catch.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read as text before the response is disposed, so the
                        // content is still available once the using block ends.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
    
                        // Receives the unfilled route template rather than the concrete path,
                        // together with the request, the response, the body text and the send
                        // time.
                        UpdateUserSecretApiResponse apiResponseLocalVar = new UpdateUserSecretApiResponse(LoggerFactory.CreateLogger<UpdateUserSecretApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/actions/secrets/{secretname}", requestedAtLocalVar, _jsonSerializerOptions);
                        
                        // Default logging runs before the event is raised. If an event handler
                        // throws, the catch below logs that exception and rethrows it, and the
                        // caller gets no response object.
                        AfterUpdateUserSecretDefaultImplementation(apiResponseLocalVar, secretname, body);

                        Events.ExecuteOnUpdateUserSecret(apiResponseLocalVar);

                        // A 429 status marks every credential gathered above, not only one of
                        // them; the response is still returned normally afterward.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // Returned for every status, success or not, so callers must check the
                        // status on the object.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Receives both the route template and whatever path the builder held when the
                // failure happened. If validation failed, that path is the builder's default, not
                // the route.
                OnErrorUpdateUserSecretDefaultImplementation(e, "/user/actions/secrets/{secretname}", uriBuilderLocalVar.Path, secretname, body);
                Events.ExecuteOnErrorUpdateUserSecret(e);
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

			    /// <summary>
			    /// Rejects a body that is set but holds null, throwing ArgumentNullException. An
			    /// unset body passes, because settings can be sent without content.
			    /// </summary>
			    private void ValidateUpdateUserSettings(Option<UserSettingsOptions> body)
        {
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterUpdateUserSettingsDefaultImplementation(IUpdateUserSettingsApiResponse apiResponseLocalVar, Option<UserSettingsOptions> body)
        {
            // Left at false, so the information line below is written after every completed
            // settings request.
            bool suppressDefaultLog = false;

            // Logs the elapsed seconds from RequestedAt to DownloadedAt, with the status code and
            // path. For example, a reply that finishes 250 ms after sending logs 0.25.
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);        }

        /// <summary>
        /// Logs an error that occurred while sending the request
        /// </summary>
        private void OnErrorUpdateUserSettingsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<UserSettingsOptions> body)
        {
            // With this left false, every failed settings request produces an error log entry.
            bool suppressDefaultLog = false;

            // The exception is attached to the entry, but the message is generic; the paths and
            // body passed in are not written.
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");        }

        /// <summary>
        /// Updates your user settings
        /// </summary>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUpdateUserSettingsApiResponse</returns>
        public async System.Threading.Tasks.Task<IUpdateUserSettingsApiResponse> UpdateUserSettingsOrDefaultAsync(Option<UserSettingsOptions> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from UpdateUserSettingsAsync becomes a null result, including argument
            // errors and cancellation. The inner method has already logged the failure and raised
            // the error event before its rethrow reaches here.
            try
            {
                return await UpdateUserSettingsAsync(body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null means the call ended in an exception. A server error status still yields a
                // non-null response object.
                return null;
            }
        }



        /// <summary>
        /// Updates your user settings
        /// </summary>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUpdateUserSettingsApiResponse</returns>
        public async System.Threading.Tasks.Task<IUpdateUserSettingsApiResponse> UpdateUserSettingsAsync(Option<UserSettingsOptions> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Follows the same build, send and report sequence as the secret request, with three
            // differences: no path parameter, a PATCH method and an Accept header.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
    
            try
            {
                            
                // Only the body is checked, because this route has no path parameter.
                ValidateUpdateUserSettings(body);
                
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {        
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // This route has no placeholder, so no replacement step follows the path
                    // assignment.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/settings" : HttpClient.BaseAddress.AbsolutePath + "/user/settings";

                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    
                    // Same body rule as the secret request: unset means no content and no
                    // content-type header; a Stream is sent as it is; anything else is sent as
                    // JSON.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object as Stream != null)
                        ? httpRequestMessageLocalVar.Content = new StreamContent(body.Value as object as Stream)
                        : httpRequestMessageLocalVar.Content = new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
    

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    var apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccessToken);
                    apiKeyTokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoQuery);
                    apiKeyTokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken);
                    apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    var tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

    
                    // Two content types are offered here, and the choice between them is left to
                    // SelectHeaderContentType. The header is applied only when a body exists.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json", "text/plain" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);
    
                    // Unlike the secret and variable requests, this one adds an Accept header when
                    // the selector returns a value.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
    
                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");
    
                    // Taken just before sending, so the logged duration includes the send and the
                    // full read of the reply.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
    
                        UpdateUserSettingsApiResponse apiResponseLocalVar = new UpdateUserSettingsApiResponse(LoggerFactory.CreateLogger<UpdateUserSettingsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/settings", requestedAtLocalVar, _jsonSerializerOptions);
                        
                        AfterUpdateUserSettingsDefaultImplementation(apiResponseLocalVar, body);

                        Events.ExecuteOnUpdateUserSettings(apiResponseLocalVar);

                        // A rate-limited settings call marks all six credentials, which also
                        // affects later requests that use the same providers, if they share the
                        // tokens.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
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
                // There is no path parameter here, so only the body is passed along with the
                // template and the built path.
                OnErrorUpdateUserSettingsDefaultImplementation(e, "/user/settings", uriBuilderLocalVar.Path, body);
                Events.ExecuteOnErrorUpdateUserSettings(e);
                throw;
            }
        }

			    /// <summary>
			    /// Requires a variable name, because the request method calls ToString on it to
			    /// fill the route. A body that is set but holds null is also rejected; an unset
			    /// body is allowed.
			    /// </summary>
			    private void ValidateUpdateUserVariable(string variablename, Option<UpdateVariableOption> body)
        {
            if (variablename == null)
                throw new ArgumentNullException(nameof(variablename));

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterUpdateUserVariableDefaultImplementation(IUpdateUserVariableApiResponse apiResponseLocalVar, string variablename, Option<UpdateVariableOption> body)
        {
            // Left at false, so each completed variable update writes one information line.
            bool suppressDefaultLog = false;

            // Writes the elapsed seconds, status code and path, the same layout the other After
            // hooks use.
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);        }

        /// <summary>
        /// Logs an error that occurred while sending the request
        /// </summary>
        private void OnErrorUpdateUserVariableDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string variablename, Option<UpdateVariableOption> body)
        {
            // With this left false, every failed variable update is logged as an error.
            bool suppressDefaultLog = false;

            // The exception goes into the log entry; the variable name and body given to this hook
            // are not written.
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");        }

        /// <summary>
        /// Update an existing variable
        /// </summary>
        /// <param name="variablename">name of the variable</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUpdateUserVariableApiResponse</returns>
        public async System.Threading.Tasks.Task<IUpdateUserVariableApiResponse> UpdateUserVariableOrDefaultAsync(string variablename, Option<UpdateVariableOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Same null-on-failure wrapper as for settings; logging and the error event have
            // already run inside UpdateUserVariableAsync.
            try
            {
                return await UpdateUserVariableAsync(variablename, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A non-null result means the server answered, whatever the status; null means an
                // exception was thrown.
                return null;
            }
        }



        /// <summary>
        /// Update an existing variable
        /// </summary>
        /// <param name="variablename">name of the variable</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUpdateUserVariableApiResponse</returns>
        public async System.Threading.Tasks.Task<IUpdateUserVariableApiResponse> UpdateUserVariableAsync(string variablename, Option<UpdateVariableOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Mirrors the secret request in every step, including the absence of an Accept header;
            // only the route, the placeholder and the body type differ.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
    
            try
            {
                                             
                // Ensures variablename is non-null before it is dereferenced to fill the route
                // below.
                ValidateUpdateUserVariable(variablename, body);
                
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {        
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A root base address gives /user/actions/variables/{variablename}; any other
                    // base path is placed in front of it.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/actions/variables/{variablename}" : HttpClient.BaseAddress.AbsolutePath + "/user/actions/variables/{variablename}";
    
                    // The placeholder is matched in its percent-encoded form, because the Path
                    // setter above encoded its braces.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bvariablename%7D", Uri.EscapeDataString(variablename.ToString()));

                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    
                    // An unset body leaves the request with no content; a set body is streamed if
                    // it is a Stream and otherwise serialized to JSON.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object as Stream != null)
                        ? httpRequestMessageLocalVar.Content = new StreamContent(body.Value as object as Stream)
                        : httpRequestMessageLocalVar.Content = new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
    

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    var apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    // The same three query keys follow, each re-rendering the query after it is
                    // added, so that the final URI carries all of them.
                    var apiKeyTokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccessToken);
                    apiKeyTokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoQuery);
                    apiKeyTokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyTokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken);
                    apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    var tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

    
                    // Only application/json is offered, and it is applied only when a body was
                    // attached.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);
    
                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");
    
                    // Recorded before sending, for the elapsed-time figure in the After hook.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
    
                        // Built from the reply text that has already been read, with the unfilled
                        // variables route passed as its path.
                        UpdateUserVariableApiResponse apiResponseLocalVar = new UpdateUserVariableApiResponse(LoggerFactory.CreateLogger<UpdateUserVariableApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/actions/variables/{variablename}", requestedAtLocalVar, _jsonSerializerOptions);
                        
                        AfterUpdateUserVariableDefaultImplementation(apiResponseLocalVar, variablename, body);

                        Events.ExecuteOnUpdateUserVariable(apiResponseLocalVar);

                        // On 429, every credential used for this variable update is put into rate
                        // limiting before the response is returned.
                        if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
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
                // The variable name and body are passed to the error hook together with the route
                // template and the path built so far.
                OnErrorUpdateUserVariableDefaultImplementation(e, "/user/actions/variables/{variablename}", uriBuilderLocalVar.Path, variablename, body);
                Events.ExecuteOnErrorUpdateUserVariable(e);
                throw;
            }
        }

			    /// <summary>
			    /// Only an explicitly set null body is rejected; an unset body passes, and then
			    /// UserAddEmailAsync sends no content.
			    /// </summary>
			    private void ValidateUserAddEmail(Option<CreateEmailOption> body)
        {
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        private void AfterUserAddEmailDefaultImplementation(IUserAddEmailApiResponse apiResponseLocalVar, Option<CreateEmailOption> body)
        {
            // Left at false, so each completed email-adding request is logged.
            bool suppressDefaultLog = false;

            // Logs the seconds between sending and finishing the download, followed by the status
            // code and path.
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);        }

        /// <summary>
        /// Logs an error that occurred while sending the request
        /// </summary>
        private void OnErrorUserAddEmailDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<CreateEmailOption> body)
        {
            // With this left false, every failure of the email-adding request produces an error
            // entry.
            bool suppressDefaultLog = false;

            // Only the exception and a fixed message are logged; the body passed in is ignored.
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");        }

        /// <summary>
        /// Add email addresses
        /// </summary>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUserAddEmailApiResponse</returns>
        public async System.Threading.Tasks.Task<IUserAddEmailApiResponse> UserAddEmailOrDefaultAsync(Option<CreateEmailOption> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Wraps UserAddEmailAsync so that any exception, including cancellation, becomes null
            // instead of propagating to the caller.
            try
            {
                return await UserAddEmailAsync(body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The exception is dropped here, so callers cannot tell one failure from another;
                // only a null check shows that the call failed.
                return null;
            }
        }
					}
}
