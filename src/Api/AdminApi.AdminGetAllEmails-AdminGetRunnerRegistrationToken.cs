/*
 * Sends authenticated GET requests to four admin endpoints: listing emails, listing organizations,
 * fetching one hook by id, and fetching a runner registration token. A validation check, logging
 * hooks and a null-returning wrapper are also here for listing hooks. Each request method builds
 * its URI from HttpClient.BaseAddress and adds the optional paging query. It then gathers six
 * API-key tokens and one basic token, applying them to headers or the query, and sends the
 * request. The reply is wrapped in a typed response object, passed through an After hook and an
 * event, and every token is rate-limited on HTTP 429. Failures go through an OnError hook and an
 * error event and are rethrown. The OrDefault wrappers turn any exception into null. HttpClient,
 * the token providers, Events, Logger, LoggerFactory and _jsonSerializerOptions are state shared
 * by every method.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;

namespace Mivaza.Net.Api
{
    public sealed partial class AdminApi : IAdminApi, IApi
    {
        /// <summary>
        /// List all emails
        /// </summary>
        /// <remarks>
        /// Lists all emails with their addresses
        /// </remarks>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IAdminGetAllEmailsApiResponse"/>&gt;</returns>
        public async Task<IAdminGetAllEmailsApiResponse> AdminGetAllEmailsAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // The builder is created before the try so the catch block can still pass its Path to
            // the error hook. If a failure happens before the path is assigned, the hook receives
            // the builder's default path rather than the admin route.
            UriBuilder uriBuilderLocalVar = new UriBuilder();            
            try
            {
                // The request message is disposed only when this block exits. That happens after
                // the response has been read and wrapped, so the message is still alive while the
                // wrapper is built.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Host, port and scheme are copied from the client's BaseAddress, so
                    // BaseAddress must be set. A null base address throws here, and the catch
                    // block reports it like any other failure.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;

                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;

                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                      ? "/admin/emails"
                      : HttpClient.BaseAddress.AbsolutePath + "/admin/emails";

                    // Parsing an empty string gives an empty, writable collection. Its ToString
                    // renders URL-encoded name=value pairs joined by ampersands. The same
                    // collection is later handed to the query-string tokens.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    // IsSet, not the value, decides whether a parameter is sent. A page explicitly
                    // set to 0 still appears in the query, while an unset page is left out
                    // entirely. With only page set, the query holds just the page entry.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value);

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value);
                    
                    // The paging query is rendered into the builder now, so it is present even if
                    // no token later writes to the collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Every token fetched for this request is collected here, so a 429 response
                    // can put each of them into rate limiting afterwards.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Each provider call is awaited and may throw or observe cancellation. Because
                    // these calls sit inside the try, their failures are logged, raised as error
                    // events and rethrown just like send failures.
                    ApiKeyToken apiKeyTokenLocalVaX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaX_MIVAZA_OTP);
                    // The first three tokens are applied as request headers under the keys
                    // X-MIVAZA-OTP, Authorization and Sudo. They change the message, not the URI,
                    // so their position relative to the RequestUri assignment does not matter.
                    apiKeyTokenLocalVaX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    // "Sudo" here and "sudo" below are two separate provider lookups. This one is
                    // applied as a header and the lowercase one as a query-string entry.
                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAccess_token);
                    // Query-string tokens receive the request, the builder and the shared
                    // collection. Right after each call the builder's query is re-rendered from
                    // that collection, so the URI reflects the collection as it stands at that
                    // point.
                    apiKeyTokenLocalVarAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The second query-string token follows the same pattern: fetch, record for
                    // rate limiting, apply, then re-render the query.
                    ApiKeyToken apiKeyTokenLocalVarSudo1 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo1);
                    apiKeyTokenLocalVarSudo1.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarToken);
                    apiKeyTokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is taken from the builder only after all three query-string
                    // tokens have run. Anything written to the collection after this line would
                    // not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token comes from a separate provider and is applied as a header,
                    // so it can safely follow the RequestUri assignment. It is still added to the
                    // list, so a 429 rate-limits it too.
                    BasicToken basicTokenLocalVarToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarToken);
                    basicTokenLocalVarToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // Only the JSON media type is offered. The Accept header is added just when
                    // SelectHeaderAccept returns a non-null choice.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] {"application/json"});

                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // The method is set last, after all headers and the URI are in place.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The UTC time is taken just before sending. The wrapper stores it as
                    // RequestedAt, and the After hook subtracts it from DownloadedAt to log
                    // elapsed seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The cancellation token passed here can abort the send with an exception,
                    // which flows to the catch block. The response message is disposed on leaving
                    // this block, after its body has already been read.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string before wrapping, so the wrapper
                        // receives the complete text together with the response message.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper gets the route template rather than the built URI, along
                        // with the logger, the request time and the shared serializer options.
                        AdminGetAllEmailsApiResponse apiResponseLocalVar = new AdminGetAllEmailsApiResponse(LoggerFactory.CreateLogger<AdminGetAllEmailsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/emails", requestedAtLocalVar, _jsonSerializerOptions);                        
                        // The After hook runs first, then the event, then the rate-limit check,
                        // and all three see the same wrapper. A non-success status does not throw
                        // here, so error replies are returned like any other.
                        AfterAdminGetAllEmailsDefaultImplementation(apiResponseLocalVar, page, limit);

                        Events.ExecuteOnAdminGetAllEmails(apiResponseLocalVar);

                        // On 429 Too Many Requests, every token used in this request is told to
                        // begin rate limiting, whether it was a header, query or basic token.
                        // Other status codes leave the tokens untouched.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // The error hook receives both the route template and the builder's current path.
                // After that the error event is raised.
                OnErrorAdminGetAllEmailsDefaultImplementation(exceptionLocalVar, "/admin/emails", uriBuilderLocalVar.Path, page, limit);
                Events.ExecuteOnErrorAdminGetAllEmails(exceptionLocalVar);
                // A bare throw rethrows the original exception with its stack trace, so callers of
                // this method always see the failure. Only the OrDefault wrappers turn failures
                // into null.
                throw;
            }
        }

        /// <summary>
        /// Executes after the request returns a valid response for AdminGetAllOrgs.
        /// </summary>
        /// <param name="apiResponseLocalVar">Raw response</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        private void AfterAdminGetAllOrgsDefaultImplementation(IAdminGetAllOrgsApiResponse apiResponseLocalVar, Option<int> page, Option<int> limit)
        {
            // Logs the round trip in seconds, left-aligned to nine characters, followed by the
            // status code and path. For example, a download finishing 250 ms after the request
            // logs 0.25.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <param name="exceptionLocalVar">Exception</param>
        /// <param name="pathFormatLocalVar">The route template corresponding to the exception</param>
        /// <param name="pathLocalVar">The formatted route corresponding to the exception</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        private void OnErrorAdminGetAllOrgsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<int> page, Option<int> limit)
        {
            // Logs the exception at error level with a fixed message. The calling method rethrows
            // afterwards, so this hook does not end the failure.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List all organizations
        /// </summary>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns><see cref="Task{TResult}"/> where TResult is <see cref="IAdminGetAllOrgsApiResponse"/>. Returns null if the request does not return a valid response.</returns>
        public async Task<IAdminGetAllOrgsApiResponse> AdminGetAllOrgsOrDefaultAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Any exception from the full call, including cancellation, is caught here. Callers of
            // this variant must check for null instead of catching exceptions.
            try
            {
                // The inner call has already run its error hook and error event before any
                // exception reaches this wrapper, so failures are still logged even though null is
                // returned.
                return await AdminGetAllOrgsAsync(page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The default of an interface-typed result is null.
                return default;
            }
        }

        /// <summary>
        /// List all organizations
        /// </summary>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IAdminGetAllOrgsApiResponse"/>&gt;</returns>
        public async Task<IAdminGetAllOrgsApiResponse> AdminGetAllOrgsAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // The steps match the email listing exactly, with /admin/orgs as the route and an
            // organizations response wrapper. The builder again sits outside the try for the error
            // hook's sake.
            UriBuilder uriBuilderLocalVar = new UriBuilder();            
            try
            {
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;

                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;

                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                      ? "/admin/orgs"
                      : HttpClient.BaseAddress.AbsolutePath + "/admin/orgs";

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    // An unset page or limit adds nothing to the query, so the server's own paging
                    // defaults apply.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value);

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value);
                    
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The token list feeds the 429 handling at the end of the method.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The same six API-key lookups follow in the same order: three header tokens,
                    // then three query-string tokens, each re-rendering the query afterwards.
                    ApiKeyToken apiKeyTokenLocalVaX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaX_MIVAZA_OTP);
                    apiKeyTokenLocalVaX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAccess_token);
                    apiKeyTokenLocalVarAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarSudo1 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo1);
                    apiKeyTokenLocalVarSudo1.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarToken);
                    apiKeyTokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here, after every query-string token and before the basic
                    // header token.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVarToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarToken);
                    basicTokenLocalVarToken.UseInHeader(httpRequestMessageLocalVar, "");

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] {"application/json"});

                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The timestamp is captured after all awaits on the providers, so provider
                    // time is not included in the logged duration.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // This wrapper is built from the same request, response, body and time as
                        // the email listing, but carries the /admin/orgs template.
                        AdminGetAllOrgsApiResponse apiResponseLocalVar = new AdminGetAllOrgsApiResponse(LoggerFactory.CreateLogger<AdminGetAllOrgsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/orgs", requestedAtLocalVar, _jsonSerializerOptions);                        
                        // The After hook for this route is the logging method defined above it.
                        AfterAdminGetAllOrgsDefaultImplementation(apiResponseLocalVar, page, limit);

                        Events.ExecuteOnAdminGetAllOrgs(apiResponseLocalVar);

                        // As with the email listing, a 429 marks every collected token, including
                        // the basic token.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // The error hook here logs the exception only, and the error event then receives
                // the same exception before it is rethrown.
                OnErrorAdminGetAllOrgsDefaultImplementation(exceptionLocalVar, "/admin/orgs", uriBuilderLocalVar.Path, page, limit);
                Events.ExecuteOnErrorAdminGetAllOrgs(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Executes after the request returns a valid response for AdminGetHook.
        /// </summary>
        /// <param name="apiResponseLocalVar">Raw response</param>
        /// <param name="id">id of the hook to get</param>
        private void AfterAdminGetHookDefaultImplementation(IAdminGetHookApiResponse apiResponseLocalVar, long id)
        {
            // Writes the same timing line as the other After hooks. The id is not part of the
            // message.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <param name="exceptionLocalVar">Exception</param>
        /// <param name="pathFormatLocalVar">The route template corresponding to the exception</param>
        /// <param name="pathLocalVar">The formatted route corresponding to the exception</param>
        /// <param name="id">id of the hook to get</param>
        private void OnErrorAdminGetHookDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id)
        {
            // Error-level log with the fixed message. Rethrowing is left to the calling method.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a hook
        /// </summary>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns><see cref="Task{TResult}"/> where TResult is <see cref="IAdminGetHookApiResponse"/>. Returns null if the request does not return a valid response.</returns>
        public async Task<IAdminGetHookApiResponse> AdminGetHookOrDefaultAsync(long id, CancellationToken cancellationToken = default)
        {
            // Wraps the hook lookup so any failure, including cancellation or a missing base
            // address, becomes a null result.
            try
            {
                return await AdminGetHookAsync(id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Returns null for the response interface, so callers cannot tell a failed send
                // from any other exception.
                return default;
            }
        }

        /// <summary>
        /// Get a hook
        /// </summary>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IAdminGetHookApiResponse"/>&gt;</returns>
        public async Task<IAdminGetHookApiResponse> AdminGetHookAsync(long id, CancellationToken cancellationToken = default)
        {
            // Builds the request like the listings, except that the route carries an id
            // placeholder and there are no paging parameters.
            UriBuilder uriBuilderLocalVar = new UriBuilder();            
            try
            {
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;

                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;

                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // The route is first assigned with its placeholder still in place, and the id
                    // is substituted in the next step.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                      ? "/admin/hooks/{id}"
                      : HttpClient.BaseAddress.AbsolutePath + "/admin/hooks/{id}";

                    // The Path setter stores the template with its braces percent-encoded, so the
                    // placeholder is searched for as %7Bid%7D. The id is escaped with
                    // EscapeDataString; for example, id 42 gives /admin/hooks/42.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    // This route has no query parameters of its own, so the collection starts
                    // empty and only the query-string tokens can add entries to it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    
                    // With no paging query rendered beforehand, the builder's query is first set
                    // after the access_token token runs.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVaX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaX_MIVAZA_OTP);
                    apiKeyTokenLocalVaX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAccess_token);
                    // The builder passed here already holds the filled-in id path, so the URI
                    // built later combines that path with whatever the tokens put in the query.
                    apiKeyTokenLocalVarAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarSudo1 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo1);
                    apiKeyTokenLocalVarSudo1.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarToken);
                    apiKeyTokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri now carries the concrete id, which is what the server sees, while
                    // the template is kept separately for the wrapper.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVarToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarToken);
                    basicTokenLocalVarToken.UseInHeader(httpRequestMessageLocalVar, "");

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] {"application/json"});

                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper is given the unfilled template /admin/hooks/{id}; the
                        // concrete id exists only in the request URI.
                        AdminGetHookApiResponse apiResponseLocalVar = new AdminGetHookApiResponse(LoggerFactory.CreateLogger<AdminGetHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/hooks/{id}", requestedAtLocalVar, _jsonSerializerOptions);                        
                        AfterAdminGetHookDefaultImplementation(apiResponseLocalVar, id);

                        Events.ExecuteOnAdminGetHook(apiResponseLocalVar);

                        // A 429 on a single-hook lookup marks the same tokens as the listing calls
                        // do.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // The error hook receives the template, the builder's path with the id filled in
                // (if the failure came after that step), and the raw id.
                OnErrorAdminGetHookDefaultImplementation(exceptionLocalVar, "/admin/hooks/{id}", uriBuilderLocalVar.Path, id);
                Events.ExecuteOnErrorAdminGetHook(exceptionLocalVar);
                throw;
            }
        }
  
        /// <summary>
        /// Executes after the request returns a valid response for AdminGetRunnerRegistrationToken.
        /// </summary>
        /// <param name="apiResponseLocalVar">Raw response</param>
        private void AfterAdminGetRunnerRegistrationTokenDefaultImplementation(IAdminGetRunnerRegistrationTokenApiResponse apiResponseLocalVar)
        {
            // Same timing log as the other After hooks; this route has no parameters to pass.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <param name="exceptionLocalVar">Exception</param>
        /// <param name="pathFormatLocalVar">The route template corresponding to the exception</param>
        /// <param name="pathLocalVar">The formatted route corresponding to the exception</param>
        private void OnErrorAdminGetRunnerRegistrationTokenDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            // Receives only the exception and the two paths, since this route takes no arguments.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get an global actions runner registration token
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns><see cref="Task{TResult}"/> where TResult is <see cref="IAdminGetRunnerRegistrationTokenApiResponse"/>. Returns null if the request does not return a valid response.</returns>
        public async Task<IAdminGetRunnerRegistrationTokenApiResponse> AdminGetRunnerRegistrationTokenOrDefaultAsync(CancellationToken cancellationToken = default)
        {
            // Delegates to the full call with just the cancellation token, and turns any thrown
            // exception into null.
            try
            {
                return await AdminGetRunnerRegistrationTokenAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null here stands for every kind of failure, since the inner call has already
                // logged and raised the specific exception.
                return default;
            }
        }

        /// <summary>
        /// Get an global actions runner registration token
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns><see cref="Task"/>&lt;<see cref="IAdminGetRunnerRegistrationTokenApiResponse"/>&gt;</returns>
        public async Task<IAdminGetRunnerRegistrationTokenApiResponse> AdminGetRunnerRegistrationTokenAsync(CancellationToken cancellationToken = default)
        {
            // Follows the same build, authenticate, send and wrap sequence for the fixed
            // registration-token route.
            UriBuilder uriBuilderLocalVar = new UriBuilder();            
            try
            {
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;

                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;

                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/"
                      ? "/admin/runners/registration-token"
                      : HttpClient.BaseAddress.AbsolutePath + "/admin/runners/registration-token";

                    // The route takes no query parameters, so only tokens can add query entries.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken apiKeyTokenLocalVaX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVaX_MIVAZA_OTP);
                    apiKeyTokenLocalVaX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                    apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                    apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken apiKeyTokenLocalVarAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarAccess_token);
                    apiKeyTokenLocalVarAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarSudo1 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo1);
                    apiKeyTokenLocalVarSudo1.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokenLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenLocalVarToken);
                    apiKeyTokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed after the three query-string tokens, as in the other
                    // methods.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVarToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVarToken);
                    basicTokenLocalVarToken.UseInHeader(httpRequestMessageLocalVar, "");
                    // Unlike the other three requests, no Accept header is added. The method is
                    // set straight after the basic token.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The timestamp is taken after the method is set, immediately before the send.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the fixed route as its path template, with no
                        // placeholder.
                        AdminGetRunnerRegistrationTokenApiResponse apiResponseLocalVar = new AdminGetRunnerRegistrationTokenApiResponse(LoggerFactory.CreateLogger<AdminGetRunnerRegistrationTokenApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/runners/registration-token", requestedAtLocalVar, _jsonSerializerOptions);                        
                        AfterAdminGetRunnerRegistrationTokenDefaultImplementation(apiResponseLocalVar);

                        Events.ExecuteOnAdminGetRunnerRegistrationToken(apiResponseLocalVar);

                        // Even for this token-fetching route, a 429 puts every credential token
                        // used into rate limiting.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                                tokenBaseLocalVar.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // The same route string serves as the template, and the builder's path serves as
                // the formatted path.
                OnErrorAdminGetRunnerRegistrationTokenDefaultImplementation(exceptionLocalVar, "/admin/runners/registration-token", uriBuilderLocalVar.Path);
                Events.ExecuteOnErrorAdminGetRunnerRegistrationToken(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateAdminListHooks(Option<string> type)
        {
            // Only an option that is set but holds null is rejected. An unset option passes, and a
            // set, non-null string such as "system" passes without its content being checked.
            if (type.IsSet && type.Value == null)
                throw new ArgumentNullException(nameof(type));
        }

        /// <summary>
        /// Executes after the request returns a valid response for AdminListHooks.
        /// </summary>
        /// <param name="apiResponseLocalVar">Raw response</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="type">system, default or webhook (optional)</param>
        private void AfterAdminListHooksDefaultImplementation(IAdminListHooksApiResponse apiResponseLocalVar, Option<int> page, Option<int> limit, Option<string> type)
        {
            // Timing log shared by all After hooks. The page, limit and type options do not appear
            // in the message.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <param name="exceptionLocalVar">Exception</param>
        /// <param name="pathFormatLocalVar">The route template corresponding to the exception</param>
        /// <param name="pathLocalVar">The formatted route corresponding to the exception</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="type">system, default or webhook (optional)</param>
        private void OnErrorAdminListHooksDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<int> page, Option<int> limit, Option<string> type)
        {
            // Error-level log with the fixed message, the same as the other error hooks.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List system&#39;s webhooks
        /// </summary>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="type">system, default or webhook (optional)</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns><see cref="Task{TResult}"/> where TResult is <see cref="IAdminListHooksApiResponse"/>. Returns null if the request does not return a valid response.</returns>
        public async Task<IAdminListHooksApiResponse> AdminListHooksOrDefaultAsync(Option<int> page = default, Option<int> limit = default, Option<string> type = default, CancellationToken cancellationToken = default)
        {
            // Passes page, limit, type and the cancellation token unchanged to
            // AdminListHooksAsync.
            try
            {
                return await AdminListHooksAsync(page, limit, type, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception from the listing call becomes null, so callers must treat null as
                // failure.
                return default;
            }
        }
    }
}
