/*
 * Deletes or fetches the current user's GPG keys and keys, and removes stars from repositories,
 * over the shared HttpClient, then wraps each reply in a typed response object. Each request
 * method builds its URI from HttpClient.BaseAddress plus an endpoint template, then adds
 * credentials from ApiKeyProvider and BasicTokenProvider to headers and the query string. It sends
 * the request, reads the body, logs through a private After hook and raises the matching Events
 * callback, and flags every token it used when the server answers 429. A failure goes to the
 * OnError hook and the error event and is then rethrown. The OrDefault wrappers turn any exception
 * into a null result.
 */
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Encodings;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.DependencyInjection;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class UserApi : IUserApi, IApi
    {
        /// <inheritdoc />

        public async Task<IUserCurrentDeleteGPGKeyApiResponse> UserCurrentDeleteGPGKeyAsync(long id, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can pass its Path to the error hook; if
            // a step throws before the path is set, the hook gets the builder's default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {

                    // Host, port and scheme come from BaseAddress, so the client must have a
                    // BaseAddress; if it is null, the exception is caught below, logged, raised as
                    // an event and rethrown.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/gpg_keys/{id}" : HttpClient.BaseAddress.AbsolutePath + "/user/gpg_keys/{id}";

                    // The UriBuilder.Path setter percent-encodes the braces, so the placeholder is
                    // matched in its escaped form %7Bid%7D. With id 42,
                    // "/api/v1/user/gpg_keys/%7Bid%7D" becomes "/api/v1/user/gpg_keys/42".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));                    
                    // ParseQueryString on an empty string yields an empty, writable collection
                    // whose ToString URL-encodes its pairs; every query-string token below adds to
                    // this one collection.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // Every credential attached to the request is recorded here, so that a 429
                    // reply can call BeginRateLimit on each of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header credentials are fetched and applied in a fixed order (X-MIVAZA-OTP,
                    // Authorization, Sudo), and each provider call observes the cancellation
                    // token.
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccess_token);
                    // UseInQuery adds to the shared collection, and the next line re-serialises
                    // the whole collection into Query. The builder therefore always holds every
                    // query token added so far, for example "access_token=a" and then
                    // "access_token=a&sudo=b".
                    apiKeyTokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The lowercase "sudo" key goes into the query string, separate from the
                    // "Sudo" header added above.
                    ApiKeyToken apiKeyTokenSudo_0 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo_0);
                    apiKeyTokenSudo_0.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken);
                    apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is assigned only after the last query token has been added, so
                    // the sent URI carries all of them; moving this line earlier would drop those
                    // parameters.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic credential touches only a header, so it can come after the URI is
                    // fixed, and it is still tracked for rate limiting.
                    BasicToken basicTokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasic);
                    basicTokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Taken right before sending, so the elapsed time logged later excludes the
                    // awaited token lookups.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block ends, so everything the result
                    // needs is read inside it.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {

                        // The whole body is buffered as a string before the response object is
                        // built, for error statuses as well as success.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The path template is passed rather than the concrete path, so logs and
                        // handlers see the endpoint shape and not the individual id.
                        UserCurrentDeleteGPGKeyApiResponse apiResponseLocalVar = new UserCurrentDeleteGPGKeyApiResponse(LoggerFactory.CreateLogger<UserCurrentDeleteGPGKeyApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/gpg_keys/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterUserCurrentDeleteGPGKeyDefaultImplementation(apiResponseLocalVar, id);

                        // Event subscribers run before the rate-limit check, so they receive the
                        // response before any token is flagged.
                        Events.ExecuteOnUserCurrentDeleteGPGKey(apiResponseLocalVar);

                        // On HTTP 429, every credential used for this request is flagged,
                        // including ones sent only in the query string or the basic header.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
            catch(Exception e)
            {
                // The error hook receives both the template and whatever concrete path the builder
                // held when the failure happened.
                OnErrorUserCurrentDeleteGPGKeyDefaultImplementation(e, "/user/gpg_keys/{id}", uriBuilderLocalVar.Path, id);
                Events.ExecuteOnErrorUserCurrentDeleteGPGKey(e);
                // A bare throw rethrows the exception with its original stack trace after logging
                // and event handlers have run.
                throw;
            }
        }
        /// <summary>
        /// Logs at information level the seconds between RequestedAt and DownloadedAt, then the
        /// status code and the path; a 0.25 s round trip that returns 204 logs roughly "0.25      |
        /// NoContent | ...". The id is not used.
        /// </summary>
        private void AfterUserCurrentDeleteKeyDefaultImplementation(IUserCurrentDeleteKeyApiResponse apiResponseLocalVar, long id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path );
        }

        /// <summary>
        /// Logs a fixed message with the exception attached; the path and id arguments are not
        /// included in the log entry.
        /// </summary>
        private void OnErrorUserCurrentDeleteKeyDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc />

        public async Task<IUserCurrentDeleteKeyApiResponse> UserCurrentDeleteKeyOrDefaultAsync(long id, CancellationToken cancellationToken = default)
        {
            // The wrapped call has already run its own error hook and error event before
            // rethrowing, so those side effects still happen when this returns null.
            try
            {
                return await UserCurrentDeleteKeyAsync(id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception, including cancellation and argument errors, becomes a null
                // result, so callers cannot tell a failure from any other null and must check for
                // null.
                return null;
            }
        }

        /// <inheritdoc />

        public async Task<IUserCurrentDeleteKeyApiResponse> UserCurrentDeleteKeyAsync(long id, CancellationToken cancellationToken = default)
        {
            // Same flow as the GPG key delete, but it targets "/user/keys/{id}" and reports
            // through the DeleteKey hooks and events.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {

                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/keys/{id}" : HttpClient.BaseAddress.AbsolutePath + "/user/keys/{id}";

                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));                    
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccess_token);
                    // Query tokens are appended in the order access_token, sudo, token, and Query
                    // is rebuilt after each one so none is lost.
                    apiKeyTokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenSudo_0 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo_0);
                    apiKeyTokenSudo_0.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken);
                    apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // All query tokens are in place before the URI is taken from the builder.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken basicTokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasic);
                    basicTokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // No Accept header is set for this DELETE; the body is still read and wrapped
                    // whatever its content.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {

                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        UserCurrentDeleteKeyApiResponse apiResponseLocalVar = new UserCurrentDeleteKeyApiResponse(LoggerFactory.CreateLogger<UserCurrentDeleteKeyApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/keys/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                        // The After hook runs before Events, so the information log line is
                        // written before any subscriber sees the response.
                        AfterUserCurrentDeleteKeyDefaultImplementation(apiResponseLocalVar, id);

                        Events.ExecuteOnUserCurrentDeleteKey(apiResponseLocalVar);

                        // A 429 reply flags every token listed above; other statuses leave the
                        // tokens untouched.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
            catch(Exception e)
            {
                // Failures are reported under the "/user/keys/{id}" template along with the id,
                // then rethrown below.
                OnErrorUserCurrentDeleteKeyDefaultImplementation(e, "/user/keys/{id}", uriBuilderLocalVar.Path, id);
                Events.ExecuteOnErrorUserCurrentDeleteKey(e);
                throw;
            }
        }
        /// <summary>
        /// Only null is rejected; empty strings pass and are substituted into the path as empty
        /// segments.
        /// </summary>
        private void ValidateUserCurrentDeleteStar(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }
        /// <summary>
        /// Logs the same elapsed-seconds, status and path line as the other After hooks; owner and
        /// repo are not used.
        /// </summary>
        private void AfterUserCurrentDeleteStarDefaultImplementation(IUserCurrentDeleteStarApiResponse apiResponseLocalVar, string owner, string repo)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path );
        }

        /// <summary>
        /// Logs a fixed message and the exception; owner and repo are not written to the log.
        /// </summary>
        private void OnErrorUserCurrentDeleteStarDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc />

        public async Task<IUserCurrentDeleteStarApiResponse> UserCurrentDeleteStarOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            try
            {
                // Validation errors raised inside the wrapped call are also swallowed here and
                // returned as null.
                return await UserCurrentDeleteStarAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <inheritdoc />

        public async Task<IUserCurrentDeleteStarApiResponse> UserCurrentDeleteStarAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs inside the try, so a null owner or repo also reaches the error
                // hook and error event before the ArgumentNullException is rethrown. The builder
                // still holds its default path at that point.
                ValidateUserCurrentDeleteStar(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {

                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Two placeholders are filled below, each matched in its percent-encoded form
                    // after the Path setter escapes the braces.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/starred/{owner}/{repo}" : HttpClient.BaseAddress.AbsolutePath + "/user/starred/{owner}/{repo}";

                    // Each value is escaped on its own, so a "/" in owner or repo becomes %2F and
                    // stays inside one path segment; an owner of "a b" becomes "a%20b".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));                    
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccess_token);
                    apiKeyTokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenSudo_0 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo_0);
                    apiKeyTokenSudo_0.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken);
                    apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken basicTokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasic);
                    basicTokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // Sent as DELETE with no Accept header and no body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {

                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The two-placeholder template, not the filled path, is recorded on the
                        // response.
                        UserCurrentDeleteStarApiResponse apiResponseLocalVar = new UserCurrentDeleteStarApiResponse(LoggerFactory.CreateLogger<UserCurrentDeleteStarApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/starred/{owner}/{repo}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterUserCurrentDeleteStarDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnUserCurrentDeleteStar(apiResponseLocalVar);

                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
            catch(Exception e)
            {
                // Owner and repo are passed to the error hook; they may be null when validation
                // was the cause.
                OnErrorUserCurrentDeleteStarDefaultImplementation(e, "/user/starred/{owner}/{repo}", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorUserCurrentDeleteStar(e);
                throw;
            }
        }
        /// <summary>
        /// Writes the standard timing line for a GPG key fetch; the id is not used.
        /// </summary>
        private void AfterUserCurrentGetGPGKeyDefaultImplementation(IUserCurrentGetGPGKeyApiResponse apiResponseLocalVar, long id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path );
        }

        /// <summary>
        /// Logs only the fixed message and the exception.
        /// </summary>
        private void OnErrorUserCurrentGetGPGKeyDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc />

        public async Task<IUserCurrentGetGPGKeyApiResponse> UserCurrentGetGPGKeyOrDefaultAsync(long id, CancellationToken cancellationToken = default)
        {
            try
            {
                // Returns the wrapped call's response for any status code; null appears only when
                // an exception escaped.
                return await UserCurrentGetGPGKeyAsync(id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <inheritdoc />

        public async Task<IUserCurrentGetGPGKeyApiResponse> UserCurrentGetGPGKeyAsync(long id, CancellationToken cancellationToken = default)
        {
            // Same URI and credential steps as the GPG key delete, but it sends a GET that asks
            // for JSON.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {

                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Uses the same template as the GPG key delete; only the method and the Accept
                    // header differ.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/gpg_keys/{id}" : HttpClient.BaseAddress.AbsolutePath + "/user/gpg_keys/{id}";

                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));                    
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccess_token);
                    apiKeyTokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenSudo_0 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo_0);
                    apiKeyTokenSudo_0.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // The query collection now holds up to three credential pairs, serialised
                    // together into the builder.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken);
                    apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken basicTokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasic);
                    basicTokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // The helper picks from the single offered type "application/json"; if it
                    // returns null, no Accept header is sent.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[]{ "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // GET is set after the headers, and the Accept header above is the only
                    // content negotiation for this request.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {

                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The JSON serializer options are handed to the response object so it can
                        // read the buffered body with the client's settings.
                        UserCurrentGetGPGKeyApiResponse apiResponseLocalVar = new UserCurrentGetGPGKeyApiResponse(LoggerFactory.CreateLogger<UserCurrentGetGPGKeyApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/gpg_keys/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterUserCurrentGetGPGKeyDefaultImplementation(apiResponseLocalVar, id);

                        Events.ExecuteOnUserCurrentGetGPGKey(apiResponseLocalVar);

                        // As in the other methods, a 429 flags every credential this request used.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
            catch(Exception e)
            {
                // Reports the failure under the GPG key template with the requested id, then the
                // error event fires and the exception is rethrown.
                OnErrorUserCurrentGetGPGKeyDefaultImplementation(e, "/user/gpg_keys/{id}", uriBuilderLocalVar.Path, id);
                Events.ExecuteOnErrorUserCurrentGetGPGKey(e);
                throw;
            }
        }
        /// <summary>
        /// Logs the elapsed seconds, status code and path for a key fetch; the id is not used.
        /// </summary>
        private void AfterUserCurrentGetKeyDefaultImplementation(IUserCurrentGetKeyApiResponse apiResponseLocalVar, long id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path );
        }

        /// <summary>
        /// Logs the fixed error message with the exception; the template, path and id are not used.
        /// </summary>
        private void OnErrorUserCurrentGetKeyDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc />

        public async Task<IUserCurrentGetKeyApiResponse> UserCurrentGetKeyOrDefaultAsync(long id, CancellationToken cancellationToken = default)
        {
            try
            {
                // The OrDefault pattern again: a response for any status code, or null when the
                // call throws for any reason.
                return await UserCurrentGetKeyAsync(id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

    }
}
