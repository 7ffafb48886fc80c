/*
 * Sends four authenticated HTTP calls for the current user: a POST to /user/gpg_keys, a POST to
 * /user/keys, a PUT to /user/following/{username} and a PUT to /user/starred/{owner}/{repo}. Each
 * Async method validates its arguments and builds the URI from HttpClient.BaseAddress plus the
 * route. It attaches a JSON body when one is given, applies the credentials from ApiKeyProvider
 * and BasicTokenProvider, sends the request and wraps the reply in a typed response object. After
 * the send, the matching After...DefaultImplementation hook logs the timing, then the Events
 * callback fires, and a 429 reply puts every token used into rate limiting. On failure the OnError
 * hook logs, the error event fires and the exception is rethrown; each OrDefault wrapper turns any
 * exception into null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Security.Authentication;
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
    /// <inheritdoc cref="IUserApi"/>
    public sealed partial class UserApi : IUserApi
    {
        /// <inheritdoc cref="IUserApi.UserCurrentPostGPGKeyAsync"/>
        public async Task<IUserCurrentPostGPGKeyApiResponse?> UserCurrentPostGPGKeyOrDefaultAsync(Option<CreateGPGKeyOption?> form = default, CancellationToken cancellationToken = default)
        {
            // The catch takes every exception type, so a validation failure, a network error and a
            // cancellation all end as null; the caller cannot tell them apart from the result.
            try
            {
                return await UserCurrentPostGPGKeyAsync( form, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null means the call threw; the inner method does not throw on a non-success
                // status code, so an HTTP error still comes back as a response object.
                return null;
            }
        }

        /// <exception cref="System.Data.DataException">A server-side error occurred.</exception>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <returns></returns>
        public async Task<IUserCurrentPostGPGKeyApiResponse?> UserCurrentPostGPGKeyAsync(Option<CreateGPGKeyOption?> form = default, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can pass its Path to the error hook even
            // when the failure happens before the path is built.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs inside the try, so an invalid argument goes through the same
                // logging, error event and rethrow as a transport failure.
                ValidateUserCurrentPostGPGKey( form);

                // Disposing the request message at the end of this block also disposes its
                // content, including a StreamContent wrapping a stream the caller passed in.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only host, port and scheme are copied from BaseAddress; BaseAddress must be
                    // set, or the null-forgiving access throws a NullReferenceException, which is
                    // then logged and rethrown by the catch.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;

                    uriBuilderLocalVar.Path = (HttpClient.BaseAddress!.AbsolutePath == "/" ? "" : HttpClient.BaseAddress!.AbsolutePath) + "/user/gpg_keys";

                    // Starts an empty, mutable query collection; the query-string tokens below add
                    // to it, and it is copied into the builder after each one.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    if (form.IsSet)
                    {
                        // An unset Option sends no body. A value that is a Stream is passed
                        // through as StreamContent, and anything else is serialized to JSON with
                        // the shared _jsonSerializerOptions. StringContent starts out as
                        // text/plain, and the content type is replaced further down.
                        httpRequestMessageLocalVar.Content = ((form.Value as object) is Stream formStream) ? new StreamContent(formStream) : new StringContent(JsonSerializer.Serialize(form.Value, _jsonSerializerOptions));
                    }

                    // Collects every token applied to this request so that a 429 reply can start
                    // rate limiting on each of them at the end.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Each key is fetched asynchronously and honours the cancellation token; the
                    // header tokens are applied straight to the request, in this order.
                    ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                    tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_token);
                    // Query tokens write into the shared collection rather than the URI, which is
                    // why the collection is copied back into the builder after each one.
                    tokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Copy value from query string into uribuilder
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The lowercase "sudo" key is a separate lookup from the "Sudo" header key
                    // above; this one goes into the query string.
                    ApiKeyToken tokenSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo2);
                    tokenSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Copy value from query string into uribuilder
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Because the collection accumulates, the query after this step holds all
                    // three query parameters, e.g. "access_token=a&sudo=b&token=c" if each token
                    // adds one.
                    ApiKeyToken tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken);
                    tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Copy value from query string into uribuilder
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // The URI is fixed only after all query tokens have run; setting it earlier
                    // would send the request without their parameters.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is fetched with an empty name and only touches headers, so
                    // it can come after RequestUri is set.
                    BasicToken basicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicToken);
                    basicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // The content type is set only when a body exists; with the form unset there
                    // is no Content object to carry the header.
                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);
                    }

                    // JSON is requested as the reply format whether or not a body is sent.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Taken just before the send, so the logged duration covers the round trip and
                    // the reading of the body.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // With the default completion option, SendAsync buffers the whole response;
                    // the response message is disposed when this block ends, after the wrapper has
                    // been built.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read to a string first, and the wrapper receives both this
                        // text and the raw message.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The route template, not the expanded path, is passed as the path,
                        // together with the send time and the shared serializer options.
                        UserCurrentPostGPGKeyApiResponse apiResponseLocalVar = new UserCurrentPostGPGKeyApiResponse(LoggerFactory.CreateLogger<UserCurrentPostGPGKeyApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/gpg_keys", requestedAtLocalVar, _jsonSerializerOptions);
                        
                        // The logging hook runs before the public event; if either throws, the
                        // catch below logs the exception and rethrows it.
                        AfterUserCurrentPostGPGKeyDefaultImplementation(apiResponseLocalVar, form);

                        Events.ExecuteOnUserCurrentPostGPGKey(apiResponseLocalVar);

                        // On HTTP 429, every credential used for this call (header, query and
                        // basic) begins rate limiting; any other status code, errors included, is
                        // returned unchanged.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase token in tokenBaseLocalVars)
                            {
                                token.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Receives the route template and the path built so far; if the failure came
                // before the path was set, the path is whatever the new UriBuilder held.
                OnErrorUserCurrentPostGPGKeyDefaultImplementation(e, "/user/gpg_keys", uriBuilderLocalVar.Path, form);
                Events.ExecuteOnErrorUserCurrentPostGPGKey(e);
                // A bare throw keeps the original stack trace, so callers of this method see the
                // exception, unlike callers of the OrDefault wrapper.
                throw;
            }
        }

        /// <summary>
        /// Rejects only an Option that is set with a null value; an unset Option passes and leads
        /// to a request without a body.
        /// </summary>
        private void ValidateUserCurrentPostKey(Option<CreateKeyOption?> body)
        {
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="body"></param>
        private void AfterUserCurrentPostKeyDefaultImplementation(IUserCurrentPostKeyApiResponse apiResponseLocalVar, Option<CreateKeyOption?> body)
        {
            // Logs the elapsed seconds, left-aligned in nine columns, then the status code and the
            // path. The logging library matches placeholders to arguments by position, so "{3}"
            // takes the third argument, Path. For example, a reply downloaded 250 ms after the
            // request logs 0.25.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="body"></param>
        private void OnErrorUserCurrentPostKeyDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<CreateKeyOption?> body)
        {
            // Logs the exception with a fixed message; the route and body arguments are not
            // written.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc cref="IUserApi.UserCurrentPostKeyAsync"/>
        public async Task<IUserCurrentPostKeyApiResponse?> UserCurrentPostKeyOrDefaultAsync(Option<CreateKeyOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Same wrapper as for the GPG key call: any exception from the inner method becomes
            // null.
            try
            {
                return await UserCurrentPostKeyAsync( body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A server error status still produces a response object, so null here means an
                // exception was thrown.
                return null;
            }
        }

        /// <summary>
        /// Create a public key for the current user
        /// </summary>
        /// <exception cref="System.Data.DataException">A server-side error occurred.</exception>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <returns></returns>
        public async Task<IUserCurrentPostKeyApiResponse?> UserCurrentPostKeyAsync(Option<CreateKeyOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch can report Path even when validation fails first.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Rejects a set-but-null body before any credential is fetched, so an invalid call
                // makes no provider lookups.
                ValidateUserCurrentPostKey( body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;

                    uriBuilderLocalVar.Path = (HttpClient.BaseAddress!.AbsolutePath == "/" ? "" : HttpClient.BaseAddress!.AbsolutePath) + "/user/keys";

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    if (body.IsSet)
                    {
                        // A Stream body is sent as is; any other value is serialized to JSON, and
                        // an unset Option leaves Content null.
                        httpRequestMessageLocalVar.Content = ((body.Value as object) is Stream bodyStream) ? new StreamContent(bodyStream) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    // Every token added here is rate-limited together if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header credentials are applied in this order: X-MIVAZA-OTP, Authorization,
                    // Sudo.
                    ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                    tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_token);
                    // The query tokens share one collection, and the builder's query is rebuilt
                    // from it after each token.
                    tokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Copy value from query string into uribuilder
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo2);
                    tokenSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Copy value from query string into uribuilder
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken);
                    tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Copy value from query string into uribuilder
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // The URI is taken only after the last query token, so all three query
                    // parameters are included.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential changes only headers, so applying it after RequestUri
                    // is set is enough.
                    BasicToken basicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicToken);
                    basicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // The content type is skipped when no body was set, since there is no Content
                    // object for it.
                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);
                    }

                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    // Same POST sequence as the GPG key call; only the route, body type and hooks
                    // differ.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // This timestamp is the start of the duration the After hook logs.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper keeps the request, the response, the text read above and the
                        // route template.
                        UserCurrentPostKeyApiResponse apiResponseLocalVar = new UserCurrentPostKeyApiResponse(LoggerFactory.CreateLogger<UserCurrentPostKeyApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/keys", requestedAtLocalVar, _jsonSerializerOptions);
                        
                        // Logging comes before the public event; a throw from either is caught
                        // below and rethrown.
                        AfterUserCurrentPostKeyDefaultImplementation(apiResponseLocalVar, body);

                        Events.ExecuteOnUserCurrentPostKey(apiResponseLocalVar);

                        // A 429 reply starts rate limiting on all six tokens collected above, the
                        // basic token included.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase token in tokenBaseLocalVars)
                            {
                                token.BeginRateLimit();
                            }
                        }

                        // Returned for any status code; only exceptions reach the catch.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Logs with the route template and the built path, fires the error event, then
                // rethrows.
                OnErrorUserCurrentPostKeyDefaultImplementation(e, "/user/keys", uriBuilderLocalVar.Path, body);
                Events.ExecuteOnErrorUserCurrentPostKey(e);
                throw;
            }
        }

        /// <summary>
        /// Only null is rejected; an empty username passes and gives a path ending in
        /// "/user/following/".
        /// </summary>
        private void ValidateUserCurrentPutFollow(string username)
        {
            if (username == null)
                throw new ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="username"></param>
        private void AfterUserCurrentPutFollowDefaultImplementation(IUserCurrentPutFollowApiResponse apiResponseLocalVar, string username)
        {
            // Same log line as the other hooks: elapsed seconds, status code, then Path, with
            // "{3}" matched to the third argument by position.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="username"></param>
        private void OnErrorUserCurrentPutFollowDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username)
        {
            // Logs the exception with a fixed message; the username is not written.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc cref="IUserApi.UserCurrentPutFollowAsync"/>
        public async Task<IUserCurrentPutFollowApiResponse?> UserCurrentPutFollowOrDefaultAsync(string username, CancellationToken cancellationToken = default)
        {
            // Any exception, cancellation included, turns into a null result.
            try
            {
                return await UserCurrentPutFollowAsync(username, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A reply with an error status is still returned as a response object, not as
                // null.
                return null;
            }
        }

        /// <summary>
        /// Follow a user
        /// </summary>
        /// <exception cref="System.Data.DataException">A server-side error occurred.</exception>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <returns></returns>
        public async Task<IUserCurrentPutFollowApiResponse?> UserCurrentPutFollowAsync(string username, CancellationToken cancellationToken = default)
        {
            // Declared before the try so the error hook can read its Path after any failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null username throws inside the try, so it is logged and the error event fires
                // before the rethrow.
                ValidateUserCurrentPutFollow(username);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;

                    // Setting Path makes UriBuilder escape the template's braces, which is why the
                    // next line searches for "%7Busername%7D" rather than "{username}".
                    uriBuilderLocalVar.Path = (HttpClient.BaseAddress!.AbsolutePath == "/" ? "" : HttpClient.BaseAddress!.AbsolutePath) + "/user/following/{username}";
                    // The name is escaped as one data value: Uri.EscapeDataString turns "a b/c"
                    // into "a%20b%2Fc", so a slash in the name becomes %2F instead of a path
                    // separator.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // This PUT has no body, so no Content is created; the tokens below are applied
                    // exactly as in the POST methods.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header credentials come first, in the same order as for the other routes.
                    ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                    tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_token);
                    // Each query token writes into the collection, and the builder's query is
                    // rebuilt from it after each one.
                    tokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Copy value from query string into uribuilder
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo2);
                    tokenSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Copy value from query string into uribuilder
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken);
                    tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Copy value from query string into uribuilder
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // Set only after all three query tokens, so their parameters are part of the
                    // URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential goes only into a header, after the URI is fixed.
                    BasicToken basicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicToken);
                    basicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // No body, so no content type is set, and unlike the POST methods no Accept
                    // header is added.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");

                    // The send time used for the duration that the After hook logs.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // The response is buffered and disposed when this block ends.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The unexpanded template "/user/following/{username}" is passed as the
                        // path, not the escaped name.
                        UserCurrentPutFollowApiResponse apiResponseLocalVar = new UserCurrentPutFollowApiResponse(LoggerFactory.CreateLogger<UserCurrentPutFollowApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/following/{username}", requestedAtLocalVar, _jsonSerializerOptions);
                        
                        // Logging runs before the public event; a throw from either goes to the
                        // catch below.
                        AfterUserCurrentPutFollowDefaultImplementation(apiResponseLocalVar, username);

                        Events.ExecuteOnUserCurrentPutFollow(apiResponseLocalVar);

                        // On 429 every token collected for this call starts rate limiting; other
                        // statuses pass through.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase token in tokenBaseLocalVars)
                            {
                                token.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                OnErrorUserCurrentPutFollowDefaultImplementation(e, "/user/following/{username}", uriBuilderLocalVar.Path, username);
                Events.ExecuteOnErrorUserCurrentPutFollow(e);
                throw;
            }
        }

        /// <summary>
        /// Each argument is checked for null on its own, owner first, so the exception names the
        /// first null one; empty strings pass.
        /// </summary>
        private void ValidateUserCurrentPutStar(string owner, string repo)
        {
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
        private void AfterUserCurrentPutStarDefaultImplementation(IUserCurrentPutStarApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Logs elapsed seconds, status code and Path, matching "{3}" to the third argument by
            // position.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        private void OnErrorUserCurrentPutStarDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // Logs the exception with a fixed message; owner and repo are not written.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc cref="IUserApi.UserCurrentPutStarAsync"/>
        public async Task<IUserCurrentPutStarApiResponse?> UserCurrentPutStarOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // Any exception from the inner call, including a null argument, becomes null here.
            try
            {
                return await UserCurrentPutStarAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null stands for an exception; HTTP error statuses still arrive as response
                // objects.
                return null;
            }
        }

        /// <summary>
        /// Star the given repo
        /// </summary>
        /// <exception cref="System.Data.DataException">A server-side error occurred.</exception>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <returns></returns>
        public async Task<IUserCurrentPutStarApiResponse?> UserCurrentPutStarAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // Outside the try so the catch can report whatever Path was built.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs before the request message exists; a null owner or repo reaches the catch
                // with the builder's initial path.
                ValidateUserCurrentPutStar(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;

                    // Both template segments are escaped by UriBuilder here and replaced in the
                    // next two lines.
                    uriBuilderLocalVar.Path = (HttpClient.BaseAddress!.AbsolutePath == "/" ? "" : HttpClient.BaseAddress!.AbsolutePath) + "/user/starred/{owner}/{repo}";
                    // Owner is replaced first; e.g. owner "a b" and repo "x" give
                    // ".../user/starred/a%20b/x".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    // Each value is escaped on its own, so a slash in repo becomes %2F and cannot
                    // add a path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Collects all six tokens used below for a possible rate limit.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                    tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_token);
                    // The query tokens accumulate in one collection, and the builder's query is
                    // copied from it after each one.
                    tokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Copy value from query string into uribuilder
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo2);
                    tokenSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Copy value from query string into uribuilder
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken);
                    tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Copy value from query string into uribuilder
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();


                    // Fixed only after all query tokens have written their parameters.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicToken);
                    basicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // A bodiless PUT, with no content type and no Accept header.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // The whole response is read before the using block disposes it.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Stores the route template "/user/starred/{owner}/{repo}" rather than the
                        // expanded owner and repo.
                        UserCurrentPutStarApiResponse apiResponseLocalVar = new UserCurrentPutStarApiResponse(LoggerFactory.CreateLogger<UserCurrentPutStarApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/starred/{owner}/{repo}", requestedAtLocalVar, _jsonSerializerOptions);
                        
                        AfterUserCurrentPutStarDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnUserCurrentPutStar(apiResponseLocalVar);

                        // A 429 reply puts every token used for this call into rate limiting.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase token in tokenBaseLocalVars)
                            {
                                token.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The error hook gets the template, the path built so far and both arguments; it
                // then fires the error event.
                OnErrorUserCurrentPutStarDefaultImplementation(e, "/user/starred/{owner}/{repo}", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorUserCurrentPutStar(e);
                // The original exception is rethrown unchanged, so this method propagates what its
                // OrDefault wrapper turns into null.
                throw;
            }
        }

    }
}
