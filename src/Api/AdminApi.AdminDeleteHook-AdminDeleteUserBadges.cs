/*
 * Sends DELETE requests to an HTTP admin API to remove a hook, an unadopted repository, a user or
 * a user's badges, and wraps each reply in a typed response object; helpers and a null-returning
 * wrapper for deleting a user's public key follow. Each send method builds its URI from
 * HttpClient.BaseAddress plus a route template and attaches credentials from ApiKeyProvider and
 * BasicTokenProvider as headers and query parameters. It then stamps the request time, sends the
 * request, and runs the After… logging hook followed by the matching Events callback. A 429 reply
 * makes every token used on that request begin a rate limit. Exceptions pass through the OnError…
 * hook and the Events error callback and are rethrown, while the …OrDefaultAsync wrappers turn any
 * exception into null.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Http;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class AdminApi : IAdminApi
    {
        /// <summary>
        /// Delete a hook in system
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the hook to delete</param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<IAdminDeleteHookApiResponse> AdminDeleteHookAsync(long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can hand the partly built path to the
            // error hook. If the failure comes before the path is assigned, a fresh UriBuilder
            // reports its default path "/".
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();
            try
            {
                // The using disposes the request, and with it any content attached, once the
                // method returns or an exception escapes.
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    // Scheme, host and port are copied from HttpClient.BaseAddress. If BaseAddress
                    // is null, a NullReferenceException is thrown here and handled by the catch
                    // below like any other failure.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/hooks/{id}" : HttpClient.BaseAddress.AbsolutePath + "/admin/hooks/{id}";
                    // The code matches the placeholder in its percent-encoded form, %7Bid%7D,
                    // because that is how the Path setter stores the braces. For example, id 42
                    // turns /admin/hooks/{id} into /admin/hooks/42.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));
                    // Starts as an empty collection whose ToString yields URL-encoded key=value
                    // pairs. This endpoint has no query parameters of its own, so only the query
                    // tokens below are handed this collection.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // Records each token applied to this request so that a 429 reply can start a
                    // rate limit on all of them.
                    System.Collections.Generic.List<TokenBase> tokenBaseLocalVars = new System.Collections.Generic.List<TokenBase>();

                    // Six API keys are fetched in a fixed order, each with the caller's
                    // cancellation token. Each key is added to the list before it is applied, so a
                    // 429 reaches it even if applying a later key fails.
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                    apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                    apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    // "Sudo" is requested here for a header and "sudo" is requested further down
                    // for the query, so the provider is asked for both names separately.
                    ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudo);
                    apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAccess_token);
                    // Query tokens receive the request, the builder and the shared collection; the
                    // next line then rebuilds the builder's query from that collection.
                    apiKeyTokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Rebuilding after each query token keeps the builder's query in step with
                    // everything the collection holds so far.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoQuery);
                    apiKeyTokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken);
                    apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // UriBuilder.Uri produces a new Uri, so the query must be complete before this
                    // line. Changes made to the builder afterwards would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic token comes from a separate provider and is looked up with an
                    // empty name. Its UseInHeader takes no builder, so it can be applied after the
                    // URI is fixed.
                    BasicToken basicTokenBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasicToken);
                    basicTokenBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // Constructing the method from the string "DELETE" gives the same verb as
                    // HttpMethod.Delete.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("DELETE");

                    // Taken in UTC just before sending. The response object pairs this time with
                    // its download time, and the After… hook logs the difference.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // The response is disposed when this block exits, which is why the body is
                    // read into a string inside it.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Reads the entire body into memory before the typed response is built; a
                        // reply with no body gives an empty string.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response receives the route template rather than the filled-in path,
                        // along with the shared JSON serializer options and a logger created for
                        // its own type.
                        AdminDeleteHookApiResponse apiResponseLocalVar = new AdminDeleteHookApiResponse(LoggerFactory.CreateLogger<AdminDeleteHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/hooks/{id}", requestedAtLocalVar, _jsonSerializerOptions);
                        // The logging hook runs before the public event. An exception thrown by
                        // either one is handled by the catch below and reaches the caller.
                        AfterAdminDeleteHookDefaultImplementation(apiResponseLocalVar, id);
                        Events.ExecuteOnAdminDeleteHook(apiResponseLocalVar);

                        // Only 429 gets special handling. Any other status, including server
                        // errors, is returned as an ordinary response without an exception from
                        // this method.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                // Every token in the list is told to begin a rate limit, including
                                // the basic token and the query tokens.
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // Leaving the using blocks on return disposes both the request and the
                        // response messages.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception ex)
            {
                // The hook receives the route template and whatever path the builder held at the
                // moment of failure. The default error hooks in this class log only the exception
                // with a fixed message.
                OnErrorAdminDeleteHookDefaultImplementation(ex, "/admin/hooks/{id}", uriBuilderLocalVar.Path, id);
                Events.ExecuteOnErrorAdminDeleteHook(ex);
                // A bare throw keeps the original stack trace, so cancellation, transport and
                // validation errors reach the caller with their original type.
                throw;
            }
        }

        /// <summary>
        /// Called inside the sender's try, so a null argument is logged and raised through the
        /// error event before being rethrown. Only null is rejected; an empty string passes and
        /// produces an empty path segment.
        /// </summary>
        private void ValidateAdminDeleteUnadoptedRepository(string owner, string repo)
        {
            if (owner == null)
                throw new System.ArgumentNullException(nameof(owner));
            if (repo == null)
                throw new System.ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Runs once per completed send, whatever the status code, before the public event fires.
        /// </summary>
        private void AfterAdminDeleteUnadoptedRepositoryDefaultImplementation(IAdminDeleteUnadoptedRepositoryApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // The first value is elapsed seconds from RequestedAt to DownloadedAt; for example,
            // 0.250 s apart logs 0.25, left-aligned in nine characters.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called from the catch block with the template and the builder's current path; the caller
        /// rethrows after this hook and the error event.
        /// </summary>
        private void OnErrorAdminDeleteUnadoptedRepositoryDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // Logs at error level with the exception attached, so the stack trace appears in the
            // log.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete unadopted files
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <param name="owner">owner of the unadopted files to delete</param>
        /// <param name="repo">name of the unadopted files to delete</param>
        /// <param name="cancellationToken"></param>
        /// <returns>IAdminDeleteUnadoptedRepositoryApiResponse?</returns>
        public async Task<IAdminDeleteUnadoptedRepositoryApiResponse?> AdminDeleteUnadoptedRepositoryOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Delegates everything to AdminDeleteUnadoptedRepositoryAsync, so the URI,
            // credentials, hooks and events are identical.
            try
            {
                // A response with a non-success status still arrives here as a normal return
                // value, because the inner method throws only on exceptions.
                return await AdminDeleteUnadoptedRepositoryAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (System.Exception)
            {
                // Any exception, including ArgumentNullException from validation, cancellation or
                // a failing event handler, becomes null. The inner method has already logged it
                // and raised its error event before this point.
                return null;
            }
        }

        /// <summary>
        /// Delete unadopted files
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the unadopted files to delete</param>
        /// <param name="repo">name of the unadopted files to delete</param>
        /// <param name="cancellationToken"></param>
        /// <returns>Task of IAdminDeleteUnadoptedRepositoryApiResponse</returns>
        public async Task<IAdminDeleteUnadoptedRepositoryApiResponse> AdminDeleteUnadoptedRepositoryAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the error hook can report the path; when validation fails
            // first, the path reported is the default "/".
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();
            try
            {
                // Validation runs before the request is created, so a null owner or repo fails
                // before any provider is asked for a token.
                ValidateAdminDeleteUnadoptedRepository(owner, repo);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With a base path of "/", the result is /admin/unadopted/{owner}/{repo}, with
                    // braces stored encoded by the Path setter.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/unadopted/{owner}/{repo}" : HttpClient.BaseAddress.AbsolutePath + "/admin/unadopted/{owner}/{repo}";
                    // Each value passes through Uri.EscapeDataString before substitution; owner
                    // "alice" and repo "notes" give /admin/unadopted/alice/notes.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // A fresh list on each call means rate limits start only on tokens used by
                    // this request.
                    System.Collections.Generic.List<TokenBase> tokenBaseLocalVars = new System.Collections.Generic.List<TokenBase>();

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
                    // As with the hook deletion, the query is rebuilt after every query token so
                    // that no token's parameter is dropped.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoQuery);
                    apiKeyTokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken);
                    apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixes the final URI, so every query parameter must already be written to the
                    // builder.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken basicTokenBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasicToken);
                    // The empty string passed along with the request matches the empty name used
                    // to fetch this token.
                    basicTokenBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("DELETE");

                    // Measured after all awaits on the providers, so time spent fetching tokens is
                    // left out of the logged duration.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read inside the response's using block, while the content stream is
                        // still open.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The route template with placeholders, not the filled-in path, is what
                        // the response object receives here.
                        AdminDeleteUnadoptedRepositoryApiResponse apiResponseLocalVar = new AdminDeleteUnadoptedRepositoryApiResponse(LoggerFactory.CreateLogger<AdminDeleteUnadoptedRepositoryApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/unadopted/{owner}/{repo}", requestedAtLocalVar, _jsonSerializerOptions);
                        // The default hook ignores owner and repo and logs only timing, status and
                        // path.
                        AfterAdminDeleteUnadoptedRepositoryDefaultImplementation(apiResponseLocalVar, owner, repo);
                        Events.ExecuteOnAdminDeleteUnadoptedRepository(apiResponseLocalVar);

                        // On 429 the response is still returned after the rate limit is started,
                        // so the caller decides whether to retry.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
            catch (Exception ex)
            {
                // Passes the template and the builder's path; if validation failed, the builder
                // still holds its default "/".
                OnErrorAdminDeleteUnadoptedRepositoryDefaultImplementation(ex, "/admin/unadopted/{owner}/{repo}", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorAdminDeleteUnadoptedRepository(ex);
                // Rethrows after logging, so the …OrDefaultAsync wrapper above is the place where
                // this exception becomes null.
                throw;
            }
        }

        /// <summary>
        /// An empty username is not rejected and would request /admin/users/ with an empty final
        /// segment.
        /// </summary>
        private void ValidateAdminDeleteUser(string username)
        {
            if (username == null)
                throw new System.ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Receives purge exactly as the caller passed it, set or unset, alongside the finished
        /// response.
        /// </summary>
        private void AfterAdminDeleteUserDefaultImplementation(IAdminDeleteUserApiResponse apiResponseLocalVar, string username, Option<bool> purge)
        {
            // Logs the same fields as the other After… hooks, so purge does not appear in the log
            // line.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Runs before the error event and before the rethrow in AdminDeleteUserAsync.
        /// </summary>
        private void OnErrorAdminDeleteUserDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username, Option<bool> purge)
        {
            // Logs a fixed message with the exception; the path arguments are not placed in the
            // message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a user
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <param name="username">username of user to delete</param>
        /// <param name="purge">Option parameter: whether the user&#39;s repositories and packages should be deleted (defaults to false) (optional)</param>
        /// <param name="cancellationToken"></param>
        /// <returns>IAdminDeleteUserApiResponse?</returns>
        public async Task<IAdminDeleteUserApiResponse?> AdminDeleteUserOrDefaultAsync(string username, Option<bool> purge = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // purge defaults to an unset Option, which is passed through unchanged so the inner
            // call also omits it.
            try
            {
                // Awaited inside the try so that asynchronous failures, not just synchronous ones,
                // are caught.
                return await AdminDeleteUserAsync(username, purge, cancellationToken).ConfigureAwait(false);
            }
            catch (System.Exception)
            {
                // The caller cannot tell a failed call from any other exception; both give null.
                return null;
            }
        }

        /// <summary>
        /// Delete a user
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user to delete</param>
        /// <param name="purge">Option parameter: whether the user&#39;s repositories and packages should be deleted (defaults to false) (optional)</param>
        /// <param name="cancellationToken"></param>
        /// <returns>Task of IAdminDeleteUserApiResponse</returns>
        public async Task<IAdminDeleteUserApiResponse> AdminDeleteUserAsync(string username, Option<bool> purge = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Built before the try so the catch can read its path even after a validation failure.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();
            try
            {
                // Rejects a null username with ArgumentNullException before any network or
                // provider work.
                ValidateAdminDeleteUser(username);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/users/{username}" : HttpClient.BaseAddress.AbsolutePath + "/admin/users/{username}";
                    // For example, username "alice" makes the path /api/v1/admin/users/alice.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString(username.ToString()));
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // An unset Option leaves the purge key out of the query entirely; only an
                    // explicitly set true or false is sent.
                    if (purge.IsSet)
                        parseQueryStringLocalVar["purge"] = ClientUtils.ParameterToString(purge.Value, "o");

                    // Written here so purge is in the query from the start. The token steps below
                    // write into the same collection, so each rebuild contains purge and the token
                    // parameters together.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Created after the query is set up, but it still collects every token fetched
                    // for this request.
                    System.Collections.Generic.List<TokenBase> tokenBaseLocalVars = new System.Collections.Generic.List<TokenBase>();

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
                    ApiKeyToken apiKeyTokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoQuery);
                    apiKeyTokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken);
                    apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // By this line the query holds purge, when set, plus whatever the query tokens
                    // added.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken basicTokenBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasicToken);
                    basicTokenBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // Sent as DELETE with no body; all inputs travel in the path and query.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("DELETE");

                    // RequestedAt for the response object and the duration in the log line come
                    // from this value.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // Cancellation can interrupt the send; the resulting exception goes through
                    // the error hook and is rethrown.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Stores "/admin/users/{username}" as the path format for the response
                        // object.
                        AdminDeleteUserApiResponse apiResponseLocalVar = new AdminDeleteUserApiResponse(LoggerFactory.CreateLogger<AdminDeleteUserApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/users/{username}", requestedAtLocalVar, _jsonSerializerOptions);
                        // purge is handed to the logging hook along with the response, but the log
                        // line does not include it.
                        AfterAdminDeleteUserDefaultImplementation(apiResponseLocalVar, username, purge);
                        Events.ExecuteOnAdminDeleteUser(apiResponseLocalVar);

                        // For any status other than 429, the tokens are left untouched.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // The typed response is returned after the hook and event have both seen
                        // it.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception ex)
            {
                // Includes purge so an error hook can see what was asked for; the default hook
                // only logs the exception.
                OnErrorAdminDeleteUserDefaultImplementation(ex, "/admin/users/{username}", uriBuilderLocalVar.Path, username, purge);
                Events.ExecuteOnErrorAdminDeleteUser(ex);
                // Preserves the exception type and stack trace for the caller or the OrDefault
                // wrapper.
                throw;
            }
        }

        /// <summary>
        /// Option separates a body that was not given from one given as null. An unset body is
        /// allowed, but a set body whose value is null throws ArgumentNullException.
        /// </summary>
        private void ValidateAdminDeleteUserBadges(string username, Option<UserBadgeOption?> body)
        {
            if (username == null)
                throw new System.ArgumentNullException(nameof(username));
            if (body.IsSet && body.Value == null)
                throw new System.ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Called with the body Option as passed, after the response has been read.
        /// </summary>
        private void AfterAdminDeleteUserBadgesDefaultImplementation(IAdminDeleteUserBadgesApiResponse apiResponseLocalVar, string username, Option<UserBadgeOption?> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called from the catch with the template, the current path and the body Option.
        /// </summary>
        private void OnErrorAdminDeleteUserBadgesDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username, Option<UserBadgeOption?> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Remove a badge from a user
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <param name="username">username of the user</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken"></param>
        /// <returns>IAdminDeleteUserBadgesApiResponse?</returns>
        public async Task<IAdminDeleteUserBadgesApiResponse?> AdminDeleteUserBadgesOrDefaultAsync(string username, Option<UserBadgeOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The body defaults to unset, so a call with only a username sends a DELETE with no
            // content.
            try
            {
                return await AdminDeleteUserBadgesAsync(username, body, cancellationToken).ConfigureAwait(false);
            }
            catch (System.Exception)
            {
                // Also returns null when validation rejects a body set to null, since that throws
                // inside the inner call.
                return null;
            }
        }

        /// <summary>
        /// Remove a badge from a user
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken"></param>
        /// <returns>Task of IAdminDeleteUserBadgesApiResponse</returns>
        public async Task<IAdminDeleteUserBadgesApiResponse> AdminDeleteUserBadgesAsync(string username, Option<UserBadgeOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Stays in scope for the catch, which reports its path if body validation or sending
            // fails.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();
            try
            {
                // Runs before any content is built, so a set body with a null value never reaches
                // the serializer.
                ValidateAdminDeleteUserBadges(username, body);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // For example, with a base of "/" and username "alice", the path becomes
                    // /admin/users/alice/badges after the next line.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/users/{username}/badges" : HttpClient.BaseAddress.AbsolutePath + "/admin/users/{username}/badges";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString(username.ToString()));
                    // The query for this endpoint carries only the token parameters; the body does
                    // not go into it.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // A set body whose runtime value is a Stream is sent as-is in a StreamContent.
                    // Any other value is serialized to JSON with the shared options, and an unset
                    // body attaches no content at all.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = ((object?)body.Value) is System.IO.Stream bodyStream
                            ? new System.Net.Http.StreamContent(bodyStream)
                            : new System.Net.Http.StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    // Tokens are gathered after the content is attached, but each still goes into
                    // this list for the 429 handling.
                    System.Collections.Generic.List<TokenBase> tokenBaseLocalVars = new System.Collections.Generic.List<TokenBase>();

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
                    ApiKeyToken apiKeyTokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoQuery);
                    apiKeyTokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenToken);
                    apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here; the body was already attached and is not affected.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    BasicToken basicTokenBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenBasicToken);
                    basicTokenBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // ClientUtils chooses one type from the two offered, application/json and
                    // text/plain.
                    string contentType = ClientUtils.SelectHeaderContentType(new string[] { "application/json", "text/plain" });
                    // The content type is set only when there is a body and a type was chosen.
                    // Without a body the request has no Content-Type; with a StringContent body,
                    // this replaces the text/plain default that StringContent sets.
                    if (contentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentType);
                    // This DELETE may carry a request body, which the code attaches only when the
                    // body Option is set.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("DELETE");

                    // The recorded time follows content creation, so serializing the body is not
                    // counted in the logged duration.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Built from the request, including its body content, and the response,
                        // with the badge route template.
                        AdminDeleteUserBadgesApiResponse apiResponseLocalVar = new AdminDeleteUserBadgesApiResponse(LoggerFactory.CreateLogger<AdminDeleteUserBadgesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/users/{username}/badges", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterAdminDeleteUserBadgesDefaultImplementation(apiResponseLocalVar, username, body);
                        Events.ExecuteOnAdminDeleteUserBadges(apiResponseLocalVar);

                        // A 429 starts rate limits on every token from this request, the same as
                        // in the other endpoints.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // The response is returned even when its status signals failure; only
                        // exceptions are routed to the error path.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception ex)
            {
                // Passes the body Option to the error hook so it can see what was sent; the
                // default hook logs only the exception.
                OnErrorAdminDeleteUserBadgesDefaultImplementation(ex, "/admin/users/{username}/badges", uriBuilderLocalVar.Path, username, body);
                Events.ExecuteOnErrorAdminDeleteUserBadges(ex);
                // Rethrows so callers receive the original exception after logging and the error
                // event.
                throw;
            }
        }

        /// <summary>
        /// Rejects only a null username; id is a long and needs no null check.
        /// </summary>
        private void ValidateAdminDeleteUserPublicKey(string username)
        {
            if (username == null)
                throw new System.ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Receives the username and key id along with the response, though the log line uses only
        /// timing, status and path.
        /// </summary>
        private void AfterAdminDeleteUserPublicKeyDefaultImplementation(IAdminDeleteUserPublicKeyApiResponse apiResponseLocalVar, string username, long id)
        {
            // Logs the same fields as the other After… hooks, in the same format.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook for the public key deletion; it receives the route template and the path
        /// built so far.
        /// </summary>
        private void OnErrorAdminDeleteUserPublicKeyDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username, long id)
        {
            // Logs at error level with the exception attached and a fixed message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a user&#39;s public key
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <param name="username">username of user</param>
        /// <param name="id">id of key to delete</param>
        /// <param name="cancellationToken"></param>
        /// <returns>IAdminDeleteUserPublicKeyApiResponse?</returns>
        public async Task<IAdminDeleteUserPublicKeyApiResponse?> AdminDeleteUserPublicKeyOrDefaultAsync(string username, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Wraps AdminDeleteUserPublicKeyAsync so that failures come back as null instead of
            // exceptions.
            try
            {
                // The username and key id are forwarded unchanged, with the same cancellation
                // token.
                return await AdminDeleteUserPublicKeyAsync(username, id, cancellationToken).ConfigureAwait(false);
            }
            catch (System.Exception)
            {
                // Any exception from the inner call, including cancellation, becomes null.
                return null;
            }
        }
    }
}
