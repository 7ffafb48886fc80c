/*
 * Sends authenticated GET requests for the current user's key by ID, followers, followed users and
 * GPG keys, and wraps each reply in a typed response object. Each request method takes the same
 * path: it builds the URI from the HttpClient base address, fills optional page and limit query
 * values, and fetches seven tokens that it applies to headers or the query string. It then sends
 * the request, logs the timing through the matching After hook, raises the matching event, and
 * marks every token rate limited on HTTP 429. Failures are logged, raised as error events and
 * rethrown. Each OrDefault wrapper turns any exception into a null result.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Microsoft.Extensions.Logging;


namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class UserApi : IUserApi
    {
        /// <summary>
        /// Retrieves the public key of a specific key belonging to the current user.
        /// </summary>
        /// <param name="id">The ID of the key to retrieve.</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserCurrentGetKeyApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IUserCurrentGetKeyApiResponse> UserCurrentGetKeyAsync(long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still pass its Path to the error
            // hook; if the failure comes before the path is set, the hook receives the builder's
            // default path.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            // Everything up to the return, including the After hook and the event, runs inside
            // this try, so an exception from those also reaches the error hook and is rethrown.
            try
            {
                // The request message is disposed when this block exits, whether the call returns
                // normally or throws.
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    // Only host, port and scheme are copied from the base address; its path is
                    // handled separately below and any query it carries is not copied.
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    // A root base path gives just the endpoint path, while a base path such as
                    // "/api/v1" gives "/api/v1/user/keys/{id}"; the "{id}" placeholder is filled
                    // in on the next line.
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/keys/{id}" : this.HttpClient.BaseAddress.AbsolutePath + "/user/keys/{id}";
                    // Setting UriBuilder.Path escapes the braces, so the placeholder is searched
                    // for in its escaped form; id 42 turns "/user/keys/%7Bid%7D" into
                    // "/user/keys/42", and the value is escaped as a data segment first.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));
                    // Starts an empty query collection; its ToString produces a URL-encoded
                    // "name=value&..." string, which the query tokens below write into.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Collects every token fetched for this request so that all of them can be
                    // marked rate limited if the server answers 429.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();
                    // Each provider call is awaited in turn and honours the cancellation token;
                    // the token is listed before it is applied to the request.
                    Mivaza.Net.Client.ApiKeyToken tokenX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                        tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    }

                    // Header tokens are applied directly to the request message and do not depend
                    // on the URI, so their order relative to the query tokens does not matter.
                    Mivaza.Net.Client.ApiKeyToken tokenAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenAuthorization);
                        tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenSudo);
                        tokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    }

                    // Query tokens get the request, the builder and the shared collection; the
                    // Query is rebuilt from the collection right after, which is how whatever the
                    // token adds reaches the URI.
                    Mivaza.Net.Client.ApiKeyToken tokenAccessToken = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenAccessToken);
                        tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    // "Sudo" above is applied as a header and "sudo" here as a query value; they
                    // are fetched under separate names.
                    Mivaza.Net.Client.ApiKeyToken tokenSudo1 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenSudo1);
                        tokenSudo1.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    // The final query token; any query value written after the next line would not
                    // reach the request.
                    Mivaza.Net.Client.ApiKeyToken tokenToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenToken);
                        tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    // UriBuilder.Uri produces a new Uri from the builder's current state, so this
                    // must come after the last query token and before sending.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is fetched with an empty name and applied as a header, so it
                    // can follow the URI assignment.
                    Mivaza.Net.Client.BasicToken tokenBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenBasic);
                        tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    string[] acceptLocalVars = new string[] {
                        "application/json"
                    };
                    // SelectHeaderAccept may return null, in which case no Accept header is added
                    // at all.
                    string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // A GET with no content; no body or Content-Type is set.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    // Taken immediately before sending, so the timing logged by the After hook
                    // covers the network call and the body read.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // A non-success status does not throw here; it is returned inside the response
                    // object, and only 429 gets extra handling below.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string before the response object is
                        // built, because the response message is disposed when this using block
                        // exits.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response receives the unfilled path template rather than the
                        // concrete path, along with the send time and the shared JSON options.
                        UserCurrentGetKeyApiResponse apiResponseLocalVar = new UserCurrentGetKeyApiResponse(this.LoggerFactory.CreateLogger<UserCurrentGetKeyApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/keys/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The After hook runs before the event, so the log entry is written even
                        // if an event handler throws.
                        this.AfterUserCurrentGetKeyDefaultImplementation(apiResponseLocalVar, id);

                        Events.ExecuteOnUserCurrentGetKey(apiResponseLocalVar);

                        // 429 is the only status inspected; with seven tokens in the list, each
                        // one gets BeginRateLimit, including any that were applied only to the
                        // query.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        // The response is returned even for a 429; callers must check its status
                        // themselves.
                        return apiResponseLocalVar;
                    }

                }
            }
            catch(Exception e)
            {
                // Receives both the template path and the concrete builder path, plus the original
                // arguments.
                OnErrorUserCurrentGetKeyDefaultImplementation(e, "/user/keys/{id}", uriBuilderLocalVar.Path, id);
                Events.ExecuteOnErrorUserCurrentGetKey(e);
                // A bare throw rethrows the same exception with its original stack after logging
                // and the error event.
                throw;
            }
        }

        /// <summary>
        /// Logs elapsed seconds as DownloadedAt minus RequestedAt, together with the status code
        /// and path; a reply downloaded 0.25 seconds after the request gives 0.25 in the first
        /// field.
        /// </summary>
        private void AfterUserCurrentListFollowersDefaultImplementation(IUserCurrentListFollowersApiResponse apiResponseLocalVar, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", ((apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds), apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception with a fixed message; the path and paging arguments are accepted but
        /// not written to the log.
        /// </summary>
        private void OnErrorUserCurrentListFollowersDefaultImplementation(System.Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
        {
            this.Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the current user&#x27;s followers
        /// </summary>
        /// <param name="page">Page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">Page size of results (optional, default to 0)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserCurrentListFollowersApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IUserCurrentListFollowersApiResponse> UserCurrentListFollowersOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Calls the throwing version and maps any exception, including cancellation, to null;
            // the inner method has already logged it and raised its error event.
            try
            {
                return await UserCurrentListFollowersAsync(page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // A null result means the request failed in some way; an HTTP error reply still
                // comes back as a non-null response.
                return null;
            }
        }

        /// <summary>
        /// List the current user&#x27;s followers
        /// </summary>
        /// <param name="page">Page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">Page size of results (optional, default to 0)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserCurrentListFollowersApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IUserCurrentListFollowersApiResponse> UserCurrentListFollowersAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Built before the try so the catch can report how far the path got.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    // Same base-path joining as the key request; a base path of "/api" gives
                    // "/api/user/followers".
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/followers" : this.HttpClient.BaseAddress.AbsolutePath + "/user/followers";

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Option.IsSet separates an omitted argument from an explicit value, so page 0
                    // passed in is still sent while an omitted page sends nothing; page 2 with no
                    // limit gives the query "page=2".
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = Mivaza.Net.Client.ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = Mivaza.Net.Client.ClientUtils.ParameterToString(limit.Value, "o");

                    // Written into the builder now so that the query tokens below extend a query
                    // that already holds the paging values.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();
                    // Same token sequence as the key request: three header tokens, three query
                    // tokens, then the basic token.
                    Mivaza.Net.Client.ApiKeyToken tokenX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                        tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenAuthorization);
                        tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenSudo);
                        tokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenAccessToken = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenAccessToken);
                        // The paging values and the token share one collection, so a token writing
                        // "page" or "limit" would overwrite the value set above.
                        tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenSudo1 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenSudo1);
                        tokenSudo1.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenToken);
                        tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    // Fixes the final URI, with paging and query tokens, before the basic header
                    // token is added.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    Mivaza.Net.Client.BasicToken tokenBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenBasic);
                        tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    string[] acceptLocalVars = new string[] {
                        "application/json"
                    };
                    string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    // Send time for the response object and the elapsed time the After hook logs.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response stores "/user/followers" as its path, so the log line shows
                        // the template rather than a path with a query string.
                        UserCurrentListFollowersApiResponse apiResponseLocalVar = new UserCurrentListFollowersApiResponse(this.LoggerFactory.CreateLogger<UserCurrentListFollowersApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/followers", requestedAtLocalVar, _jsonSerializerOptions);

                        // The paging arguments are passed through so that a replacement hook can
                        // see them; the default hook logs only timing, status and path.
                        this.AfterUserCurrentListFollowersDefaultImplementation(apiResponseLocalVar, page, limit);

                        Events.ExecuteOnUserCurrentListFollowers(apiResponseLocalVar);

                        // Any token used on this call, header or query, is put into rate limiting
                        // when the server replies 429.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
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
                // Runs for any exception in the try, whether from building the URI, fetching
                // tokens, sending, reading the body or the hooks and events.
                OnErrorUserCurrentListFollowersDefaultImplementation(e, "/user/followers", uriBuilderLocalVar.Path, page, limit);
                Events.ExecuteOnErrorUserCurrentListFollowers(e);
                throw;
            }
        }

        /// <summary>
        /// Computes elapsed seconds from the response's two timestamps in the same way as the other
        /// After hooks.
        /// </summary>
        private void AfterUserCurrentListFollowingDefaultImplementation(IUserCurrentListFollowingApiResponse apiResponseLocalVar, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", ((apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds), apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// The arguments are passed in but only the exception is logged.
        /// </summary>
        private void OnErrorUserCurrentListFollowingDefaultImplementation(System.Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
        {
            this.Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the current user&#x27;s followed users
        /// </summary>
        /// <param name="page">Page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">Page size of results (optional, default to 0)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserCurrentListFollowingApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IUserCurrentListFollowingApiResponse> UserCurrentListFollowingOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Swallows every exception type, so cancellation also yields null rather than an
            // OperationCanceledException.
            try
            {
                return await UserCurrentListFollowingAsync(page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// List the current user&#x27;s followed users
        /// </summary>
        /// <param name="page">Page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">Page size of results (optional, default to 0)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserCurrentListFollowingApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IUserCurrentListFollowingApiResponse> UserCurrentListFollowingAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try for use in the error hook.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    // The endpoint path is appended after the base path; a root base path gives
                    // just "/user/following".
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/following" : this.HttpClient.BaseAddress.AbsolutePath + "/user/following";

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // An omitted page adds nothing to the query, leaving the server's own default
                    // in effect.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = Mivaza.Net.Client.ClientUtils.ParameterToString(page.Value, "o");

                    // limit follows the same rule; limit set to 10 with page unset gives
                    // "limit=10".
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = Mivaza.Net.Client.ClientUtils.ParameterToString(limit.Value, "o");

                    // Applied before the tokens so that UseInQuery sees the paging values already
                    // in the builder.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The list holds all seven tokens of this call for the 429 handling below.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();
                    Mivaza.Net.Client.ApiKeyToken tokenX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                        tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenAuthorization);
                        tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenSudo);
                        tokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenAccessToken = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenAccessToken);
                        // The collection is converted again after each query token so the builder
                        // always holds every value added so far.
                        tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenSudo1 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenSudo1);
                        tokenSudo1.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenToken);
                        tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    // The URI is captured here; later changes to the builder do not affect the
                    // request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    Mivaza.Net.Client.BasicToken tokenBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenBasic);
                        tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    string[] acceptLocalVars = new string[] {
                        "application/json"
                    };
                    string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    // Set just before SendAsync so that token and URI work are not counted in the
                    // logged time.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The body was read before this constructor call, so the response object
                        // has the full content even after the messages are disposed.
                        UserCurrentListFollowingApiResponse apiResponseLocalVar = new UserCurrentListFollowingApiResponse(this.LoggerFactory.CreateLogger<UserCurrentListFollowingApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/following", requestedAtLocalVar, _jsonSerializerOptions);

                        this.AfterUserCurrentListFollowingDefaultImplementation(apiResponseLocalVar, page, limit);

                        Events.ExecuteOnUserCurrentListFollowing(apiResponseLocalVar);

                        // Rate limiting is applied only after the hook and event have run.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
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
                // Logs and raises the error event, then the exception goes back to the caller
                // unchanged.
                OnErrorUserCurrentListFollowingDefaultImplementation(e, "/user/following", uriBuilderLocalVar.Path, page, limit);
                Events.ExecuteOnErrorUserCurrentListFollowing(e);
                throw;
            }
        }

        /// <summary>
        /// Default post-response logging for the GPG key listing, in the same format as the other
        /// list calls.
        /// </summary>
        private void AfterUserCurrentListGPGKeysDefaultImplementation(IUserCurrentListGPGKeysApiResponse apiResponseLocalVar, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", ((apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds), apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Fixed error message with the exception attached; the path and paging arguments are not
        /// logged.
        /// </summary>
        private void OnErrorUserCurrentListGPGKeysDefaultImplementation(System.Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
        {
            this.Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the current user&#x27;s GPG keys
        /// </summary>
        /// <param name="page">Page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">Page size of results (optional, default to 0)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserCurrentListGPGKeysApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IUserCurrentListGPGKeysApiResponse> UserCurrentListGPGKeysOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Null-returning wrapper; the logging and error event happen inside the inner call.
            try
            {
                return await UserCurrentListGPGKeysAsync(page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// List the current user&#x27;s GPG keys
        /// </summary>
        /// <param name="page">Page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">Page size of results (optional, default to 0)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserCurrentListGPGKeysApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IUserCurrentListGPGKeysApiResponse> UserCurrentListGPGKeysAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared before the try so its Path is available to the catch block.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/gpg_keys" : this.HttpClient.BaseAddress.AbsolutePath + "/user/gpg_keys";

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Only set options are written; the collection encodes them when converted to
                    // the query string.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = Mivaza.Net.Client.ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = Mivaza.Net.Client.ClientUtils.ParameterToString(limit.Value, "o");

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Holds every token applied to this request so each can be rate limited on
                    // 429.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();
                    Mivaza.Net.Client.ApiKeyToken tokenX_MIVAZA_OTP = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                        tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenAuthorization = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenAuthorization);
                        tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenSudo = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenSudo);
                        tokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenAccessToken = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenAccessToken);
                        tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenSudo1 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenSudo1);
                        tokenSudo1.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    Mivaza.Net.Client.ApiKeyToken tokenToken = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenToken);
                        tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }
                    // Taken after the last query token so that the paging values and token query
                    // values are all in the request URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    Mivaza.Net.Client.BasicToken tokenBasic = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    {
                        tokenBaseLocalVars.Add(tokenBasic);
                        tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    string[] acceptLocalVars = new string[] {
                        "application/json"
                    };
                    string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    // The difference between this time and the response's DownloadedAt is what the
                    // After hook logs.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Path template "/user/gpg_keys" and the shared serializer options go into
                        // the response for later parsing and logging.
                        UserCurrentListGPGKeysApiResponse apiResponseLocalVar = new UserCurrentListGPGKeysApiResponse(this.LoggerFactory.CreateLogger<UserCurrentListGPGKeysApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/gpg_keys", requestedAtLocalVar, _jsonSerializerOptions);

                        this.AfterUserCurrentListGPGKeysDefaultImplementation(apiResponseLocalVar, page, limit);

                        Events.ExecuteOnUserCurrentListGPGKeys(apiResponseLocalVar);

                        // A 429 reply puts all seven tokens into rate limiting and is still
                        // returned to the caller.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (Mivaza.Net.Client.TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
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
                // The builder path passed here includes any base-address prefix set earlier in the
                // try.
                OnErrorUserCurrentListGPGKeysDefaultImplementation(e, "/user/gpg_keys", uriBuilderLocalVar.Path, page, limit);
                Events.ExecuteOnErrorUserCurrentListGPGKeys(e);
                throw;
            }
        }

        /// <summary>
        /// An unset fingerprint passes; a fingerprint that is set but holds null throws
        /// ArgumentNullException, while an empty string passes.
        /// </summary>
        private void ValidateUserCurrentListKeys(Mivaza.Net.Client.Option<string> fingerprint)
        {
            if (fingerprint.IsSet && fingerprint.Value == null)
                throw new System.ArgumentNullException(nameof(fingerprint));
        }

        /// <summary>
        /// Same log format as the other After hooks; fingerprint and paging arguments are accepted
        /// but not logged.
        /// </summary>
        private void AfterUserCurrentListKeysDefaultImplementation(IUserCurrentListKeysApiResponse apiResponseLocalVar, Mivaza.Net.Client.Option<string> fingerprint, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", ((apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds), apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Only the exception and the fixed message reach the log.
        /// </summary>
        private void OnErrorUserCurrentListKeysDefaultImplementation(System.Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Mivaza.Net.Client.Option<string> fingerprint, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
        {
            this.Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List the current user&#x27;s keys
        /// </summary>
        /// <param name="fingerprint">Fingerprint of the key (optional)</param>
        /// <param name="page">Page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">Page size of results (optional, default to 0)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of <see cref="IUserCurrentListKeysApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IUserCurrentListKeysApiResponse> UserCurrentListKeysOrDefaultAsync(Mivaza.Net.Client.Option<string> fingerprint = default, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from the keys listing, including the ArgumentNullException from the
            // fingerprint check if that call raises it, comes back as null.
            try
            {
                return await UserCurrentListKeysAsync(fingerprint, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Callers cannot tell an argument error, a network failure or a cancellation apart
                // here; all of them give null.
                return null;
            }
        }
    }
}
