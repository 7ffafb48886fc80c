/*
 * Sends GET requests to organization endpoints of a REST service: listing the user's organizations
 * with optional paging, and fetching one hook, one label or a runner registration token. The
 * OrDefault wrapper for teams is also defined here. Each operation method builds its URI from
 * HttpClient.BaseAddress and a path template, substitutes escaped path values, and gathers
 * credentials from ApiKeyProvider and BasicTokenProvider into headers or the query string. It then
 * sends the request, wraps the response, runs the default After logging hook and the Events
 * callback, and on status 429 tells every credential it used to begin rate limiting. Failures go
 * through the OnError logging hook and the Events error callback and are rethrown. The OrDefault
 * wrappers turn any exception into null. All methods share the class's HttpClient, token
 * providers, Logger, LoggerFactory, Events and _jsonSerializerOptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// OrganizationApi - Sender of HTTP requests that relate to the Organization tag.  This class should be injected using the <see cref="IOrganizationApi"/> interface.
    /// </summary>
    public sealed partial class OrganizationApi : IOrganizationApi
    {
        /// <summary>
        /// List the current user&#39;s organizations
        /// </summary>
        /// <exception cref="ApiException">Thrown when the HTTP status code is not Success.</exception>
        /// <exception cref="AggregateException">Thrown when the request is configured to throw on non-success status codes.</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation. (optional)</param>
        /// <returns>Task&lt;IOrgGetAllApiResponse&gt;</returns>
        public async System.Threading.Tasks.Task<IOrgGetAllApiResponse> OrgGetAllAsync(Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is created outside the try so the catch block can still read its Path.
            // If the failure comes before the path is assigned, the builder's default path "/" is
            // what reaches the error hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            // Everything that can fail, from building the URI to reading the body, sits inside
            // this try, so every failure is logged and reported before being rethrown.
            try
            {
                // The request message is disposed when this block exits, whether the send succeeds
                // or throws. The response wrapper is built inside the block, while the message is
                // still live.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only host, port, scheme and path are taken from BaseAddress, and the query
                    // is rebuilt from the collection below. If BaseAddress is null, this line
                    // throws and control passes to the catch.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs" : $"{HttpClient.BaseAddress.AbsolutePath}/orgs";

                    // ParseQueryString on an empty string yields an empty writable collection
                    // whose ToString emits URL-encoded name=value pairs joined by "&". A plain
                    // NameValueCollection's ToString would not produce a query string.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // IsSet separates "not supplied" from a supplied value. An unset page adds no
                    // parameter at all, rather than sending a default.
                    if (page.IsSet)
                    {
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    }

                    // Same rule as page: limit appears in the query only when the caller set it,
                    // and the two are independent.
                    if (limit.IsSet)
                    {
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
                    }

                    // UriBuilder.Query stores a string, not a live view of the collection. That is
                    // why the query is reassigned here and again after every query credential
                    // below.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Every credential fetched for this request is collected here, so that a 429
                    // answer can reach each of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Three API keys are applied as headers (X-MIVAZA-OTP, Authorization, Sudo)
                    // and three as query parameters (access_token, sudo, token). Each is awaited
                    // from ApiKeyProvider with the caller's cancellation token and added to the
                    // list before it is applied.
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTPLocalVar);
                    apiKeyTokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorizationLocalVar);
                    apiKeyTokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    // "Sudo" here and lower-case "sudo" below are fetched as separate keys. The
                    // first is applied as a header, the second as a query parameter.
                    ApiKeyToken apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                    apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenaccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenaccess_tokenLocalVar);
                    // UseInQuery is handed the builder and the collection together. The assignment
                    // that follows copies whatever it placed in the collection back into the
                    // builder, so the builder's query reflects every parameter added so far.
                    apiKeyTokenaccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The second query credential follows the same fetch, record, apply and
                    // re-sync sequence as the one above.
                    ApiKeyToken apiKeyTokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudoLocalVar);
                    apiKeyTokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // "token" is the last query credential. Once its re-sync runs, the query is
                    // complete and can be fixed into RequestUri.
                    ApiKeyToken apiKeyTokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentokenLocalVar);
                    apiKeyTokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is taken from the builder only after the last query re-sync.
                    // Setting it earlier would send the request without the query credentials and,
                    // for this endpoint, without page and limit.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential comes from a separate provider and is applied through
                    // UseInHeader. It joins the same token list, so it is also told to begin rate
                    // limiting on a 429.
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // The null check means no Accept header is added if SelectHeaderAccept returns
                    // null. The only type offered for this endpoint is application/json.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new[] { "application/json" });
                    if (acceptLocalVar != null) httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The UTC send time is passed to the wrapper. The After hook logs DownloadedAt
                    // minus RequestedAt in seconds: for a reply that lands 250 ms later, that is
                    // 0.25.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block ends, so the body is read into a
                    // string first and the wrapper receives that string along with the message.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read whatever the status code, so error responses reach the
                        // wrapper with their content too.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper gets the unfilled template "/orgs" as its path argument, not
                        // the built URI with its query. It also gets its own logger from
                        // LoggerFactory and the shared JSON options.
                        OrganizationApi.OrgGetAllApiResponse apiResponseLocalVar = new OrganizationApi.OrgGetAllApiResponse(LoggerFactoryExtensions.CreateLogger<OrganizationApi.OrgGetAllApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs", requestedAtLocalVar, _jsonSerializerOptions);

                        // The default After hook runs before Events, so the timing line is logged
                        // before any subscriber sees the response.
                        AfterOrgGetAllDefaultImplementation(apiResponseLocalVar, page, limit);

                        // Subscribers receive the same wrapper object that is returned to the
                        // caller.
                        Events.ExecuteOnOrgGetAll(apiResponseLocalVar);

                        // Only 429 triggers rate limiting. Any other status, successful or not, is
                        // returned as a normal response with nothing thrown here.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            // Every collected token is told to begin its rate limit: header, query
                            // and basic alike, not just one of them.
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                // BeginRateLimit is called once per token per 429 response. The
                                // response is still returned normally afterwards.
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // Returning here leaves both using blocks, which dispose the response and
                        // request messages. The wrapper already holds the body as a string.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Validation, credential lookup, URI building, sending and reading all land here.
                // The hook gets the template plus whatever path the builder held at the moment of
                // failure.
                OnErrorOrgGetAllDefaultImplementation(e, "/orgs", uriBuilderLocalVar.Path, page, limit);
                // Events hears about the error after the log entry has been written.
                Events.ExecuteOnErrorOrgGetAll(e);
                // A bare throw rethrows with the original stack trace, so callers of this method
                // always see the exception.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="org"></param>
        /// <returns></returns>
        private void ValidateOrgGetHook(string org)
        {
            // Only null is rejected. An empty org passes and is substituted as an empty segment,
            // giving a path like "/orgs//hooks/42".
            if (org == null)
                throw new ArgumentNullException(nameof(org));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="org"></param>
        /// <param name="id"></param>
        private void AfterOrgGetHookDefaultImplementation(IOrgGetHookApiResponse apiResponseLocalVar, string org, long id)
        {
            // With suppressDefaultLog false, the information line is written for each response
            // passed to this hook.
            bool suppressDefaultLog = false;
            // Logging message templates match placeholders to arguments by position, not by their
            // numbers. The three holes therefore take the duration, the status code and the
            // wrapper's Path, in that order, with the duration left-aligned in nine characters.
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="org"></param>
		/// <param name="id"></param>
        private void OnErrorOrgGetHookDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, long id)
        {
            // Called only from the catch in OrgGetHookAsync, before Events is notified and the
            // exception is rethrown.
            bool suppressDefaultLog = false;
            // The message text is fixed. The detail comes from the exception object passed
            // alongside it.
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Gets a hook
        /// </summary>
        /// <exception cref="ApiException">Thrown when the HTTP status code is not Success.</exception>
        /// <exception cref="AggregateException">Thrown when the request is configured to throw on non-success status codes.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation. (optional)</param>
        /// <returns>Task of Option&lt;IOrgGetHookApiResponse&gt;</returns>
        public async System.Threading.Tasks.Task<IOrgGetHookApiResponse?> OrgGetHookOrDefaultAsync(string org, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // The wrapper adds no logic of its own beyond mapping failure to null.
            try
            {
                // Delegating to OrgGetHookAsync means validation, logging, Events and rate-limit
                // handling happen exactly as for a direct call before any exception reaches this
                // catch.
                return await OrgGetHookAsync(org, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception becomes null, including ArgumentNullException for a null org and
                // cancellation from the token. The failure has already been logged and passed to
                // Events, but the caller cannot tell from the null which step failed.
                return null;
            }
        }

        /// <summary>
        /// Gets a hook
        /// </summary>
        /// <exception cref="ApiException">Thrown when the HTTP status code is not Success.</exception>
        /// <exception cref="AggregateException">Thrown when the request is configured to throw on non-success status codes.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation. (optional)</param>
        /// <returns>Task&lt;IOrgGetHookApiResponse&gt;</returns>
        public async System.Threading.Tasks.Task<IOrgGetHookApiResponse> OrgGetHookAsync(string org, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // As in OrgGetAllAsync, the builder lives outside the try so the catch can report the
            // path built so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs inside the try, so a null org is logged and reported to Events
                // like any other failure before it propagates.
                ValidateOrgGetHook(org);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The interpolated branch doubles its braces so the literal placeholders {org}
                    // and {id} survive, matching the template used when the base path is "/".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/hooks/{id}" : $"{HttpClient.BaseAddress.AbsolutePath}/orgs/{{org}}/hooks/{{id}}";
                    // Assigning the template to UriBuilder.Path percent-escapes the braces, which
                    // is why the placeholder is searched for as "%7Borg%7D". The org value is
                    // escaped with EscapeDataString, so a "/" in it is sent as %2F rather than as
                    // a separator. For org "acme" and id 42, the final path is
                    // "/orgs/acme/hooks/42".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    // Same escaped-placeholder replacement for the numeric id, which is
                    // substituted as its decimal digits.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    // This endpoint has no query parameters of its own, so the collection is
                    // filled only by the query credentials below.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Collects every credential used, for the 429 handling after the send.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Same six API keys, in the same order and with the same header or query
                    // placement, as in OrgGetAllAsync.
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTPLocalVar);
                    apiKeyTokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorizationLocalVar);
                    apiKeyTokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                    apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenaccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenaccess_tokenLocalVar);
                    // Each UseInQuery is followed by a re-sync of the builder's query string from
                    // the collection.
                    apiKeyTokenaccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudoLocalVar);
                    apiKeyTokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentokenLocalVar);
                    apiKeyTokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here, after the last query credential and after both path
                    // replacements.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential is applied to headers and recorded for rate limiting
                    // like the others.
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // Accept is requested as application/json, guarded against a null selection.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new[] { "application/json" });
                    if (acceptLocalVar != null) httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Start time for the elapsed-seconds figure in the After hook's log line.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is buffered as a string before the response is disposed at the
                        // end of this block.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the unfilled template "/orgs/{org}/hooks/{id}", so
                        // responses for different orgs and ids carry the same path label.
                        OrganizationApi.OrgGetHookApiResponse apiResponseLocalVar = new OrganizationApi.OrgGetHookApiResponse(LoggerFactoryExtensions.CreateLogger<OrganizationApi.OrgGetHookApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/hooks/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The default log line is written first, then Events is notified.
                        AfterOrgGetHookDefaultImplementation(apiResponseLocalVar, org, id);

                        Events.ExecuteOnOrgGetHook(apiResponseLocalVar);

                        // On 429, every token used in this request begins its rate limit. The
                        // response is still returned.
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
            catch(Exception e)
            {
                // Passes both the template and the path built so far, which may already contain
                // the substituted org and id, to the error hook.
                OnErrorOrgGetHookDefaultImplementation(e, "/orgs/{org}/hooks/{id}", uriBuilderLocalVar.Path, org, id);
                Events.ExecuteOnErrorOrgGetHook(e);
                // Rethrown unchanged, so OrgGetHookOrDefaultAsync can turn it into null while
                // direct callers see it.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="org"></param>
        /// <returns></returns>
        private void ValidateOrgGetLabel(string org)
        {
            // Null check only. An empty org is not rejected here and yields an empty path segment.
            if (org == null)
                throw new ArgumentNullException(nameof(org));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="org"></param>
        /// <param name="id"></param>
        private void AfterOrgGetLabelDefaultImplementation(IOrgGetLabelApiResponse apiResponseLocalVar, string org, long id)
        {
            // Default log for label responses, written for each response reaching this hook.
            bool suppressDefaultLog = false;
            // Placeholders bind by position, giving elapsed seconds, status code and wrapper path.
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="org"></param>
		/// <param name="id"></param>
        private void OnErrorOrgGetLabelDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, long id)
        {
            // Logs the label request failure with the exception attached, before Events is told
            // and the exception is rethrown.
            bool suppressDefaultLog = false;
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get a label
        /// </summary>
        /// <exception cref="ApiException">Thrown when the HTTP status code is not Success.</exception>
        /// <exception cref="AggregateException">Thrown when the request is configured to throw on non-success status codes.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the label to get</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation. (optional)</param>
        /// <returns>Task of Option&lt;IOrgGetLabelApiResponse&gt;</returns>
        public async System.Threading.Tasks.Task<IOrgGetLabelApiResponse?> OrgGetLabelOrDefaultAsync(string org, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Null-on-failure wrapper around OrgGetLabelAsync.
            try
            {
                // All of OrgGetLabelAsync's validation, logging, events and rate-limit handling
                // run before any exception is caught here.
                return await OrgGetLabelAsync(org, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception, including cancellation and a null org, is swallowed and
                // reported to the caller as null.
                return null;
            }
        }

        /// <summary>
        /// Get a label
        /// </summary>
        /// <exception cref="ApiException">Thrown when the HTTP status code is not Success.</exception>
        /// <exception cref="AggregateException">Thrown when the request is configured to throw on non-success status codes.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the label to get</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation. (optional)</param>
        /// <returns>Task&lt;IOrgGetLabelApiResponse&gt;</returns>
        public async System.Threading.Tasks.Task<IOrgGetLabelApiResponse> OrgGetLabelAsync(string org, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the error hook can log the path reached before a failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation failures go through the same catch, logging and Events path as send
                // failures.
                ValidateOrgGetLabel(org);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Label template, with doubled braces in the interpolated branch so {org} and
                    // {id} remain literal until replaced below.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/labels/{id}" : $"{HttpClient.BaseAddress.AbsolutePath}/orgs/{{org}}/labels/{{id}}";
                    // The placeholder is matched in the escaped form the UriBuilder.Path setter
                    // produces. The org name is data-escaped before insertion.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    // For id 7 and org "acme", the path ends as "/orgs/acme/labels/7".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    // Starts empty; only the query credentials add to it for this endpoint.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Credential sequence identical to the hook request: three header keys, three
                    // query keys with a re-sync after each, then the basic credential.
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTPLocalVar);
                    apiKeyTokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorizationLocalVar);
                    apiKeyTokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                    apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenaccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenaccess_tokenLocalVar);
                    apiKeyTokenaccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudoLocalVar);
                    apiKeyTokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentokenLocalVar);
                    apiKeyTokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Must follow the final query re-sync, or the query credentials would be
                    // missing from the sent URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // JSON is the only media type offered, and the header is skipped if selection
                    // returns null.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new[] { "application/json" });
                    if (acceptLocalVar != null) httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The path argument is the label template, not the filled path.
                        OrganizationApi.OrgGetLabelApiResponse apiResponseLocalVar = new OrganizationApi.OrgGetLabelApiResponse(LoggerFactoryExtensions.CreateLogger<OrganizationApi.OrgGetLabelApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/labels/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterOrgGetLabelDefaultImplementation(apiResponseLocalVar, org, id);

                        Events.ExecuteOnOrgGetLabel(apiResponseLocalVar);

                        // A 429 puts every credential in tokenBaseLocalVars into rate limiting.
                        // Other statuses pass through untouched.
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
            catch(Exception e)
            {
                // The error hook receives the label template and the partially or fully built
                // path.
                OnErrorOrgGetLabelDefaultImplementation(e, "/orgs/{org}/labels/{id}", uriBuilderLocalVar.Path, org, id);
                Events.ExecuteOnErrorOrgGetLabel(e);
                // Bare rethrow preserves the stack. OrgGetLabelOrDefaultAsync maps it to null.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="org"></param>
        /// <returns></returns>
        private void ValidateOrgGetRunnerRegistrationToken(string org)
        {
            // Rejects only a null org. Any non-null string, empty included, proceeds to path
            // substitution.
            if (org == null)
                throw new ArgumentNullException(nameof(org));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="org"></param>
        private void AfterOrgGetRunnerRegistrationTokenDefaultImplementation(IOrgGetRunnerRegistrationTokenApiResponse apiResponseLocalVar, string org)
        {
            // Writes the information line for each registration-token response handed to this
            // hook.
            bool suppressDefaultLog = false;
            // Elapsed time is DownloadedAt minus RequestedAt in seconds: 1.2 for a reply received
            // 1.2 seconds after sending.
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="org"></param>
        private void OnErrorOrgGetRunnerRegistrationTokenDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org)
        {
            // Fixed error message with the exception attached. It runs before Events is told and
            // the exception is rethrown.
            bool suppressDefaultLog = false;
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Returns a token to register organization runners
        /// </summary>
        /// <exception cref="ApiException">Thrown when the HTTP status code is not Success.</exception>
        /// <exception cref="AggregateException">Thrown when the request is configured to throw on non-success status codes.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation. (optional)</param>
        /// <returns>Task of Option&lt;IOrgGetRunnerRegistrationTokenApiResponse&gt;</returns>
        public async System.Threading.Tasks.Task<IOrgGetRunnerRegistrationTokenApiResponse?> OrgGetRunnerRegistrationTokenOrDefaultAsync(string org, System.Threading.CancellationToken cancellationToken = default)
        {
            // Null-on-failure wrapper around OrgGetRunnerRegistrationTokenAsync.
            try
            {
                // Logging and Events notification for a failure happen inside the awaited call,
                // before this catch runs.
                return await OrgGetRunnerRegistrationTokenAsync(org, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception yields null, so a null result does not say whether validation, the
                // network or cancellation failed.
                return null;
            }
        }

        /// <summary>
        /// Returns a token to register organization runners
        /// </summary>
        /// <exception cref="ApiException">Thrown when the HTTP status code is not Success.</exception>
        /// <exception cref="AggregateException">Thrown when the request is configured to throw on non-success status codes.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation. (optional)</param>
        /// <returns>Task&lt;IOrgGetRunnerRegistrationTokenApiResponse&gt;</returns>
        public async System.Threading.Tasks.Task<IOrgGetRunnerRegistrationTokenApiResponse> OrgGetRunnerRegistrationTokenAsync(string org, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared before the try so its Path is readable in the catch.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null org throws here and is routed through the catch like any other failure.
                ValidateOrgGetRunnerRegistrationToken(org);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Only {org} appears in this template. With base path "/api/v1" and org
                    // "acme", the result is
                    // "/api/v1/orgs/acme/actions/runners/registration-token".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/actions/runners/registration-token" : $"{HttpClient.BaseAddress.AbsolutePath}/orgs/{{org}}/actions/runners/registration-token";
                    // Replaces the escaped "{org}" placeholder with the data-escaped organization
                    // name.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));

                    // No endpoint query parameters; the query credentials below are the only
                    // entries.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Same fetch, record and apply sequence for the six API keys as in the other
                    // requests, with query re-syncs after each query key.
                    ApiKeyToken apiKeyTokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTPLocalVar);
                    apiKeyTokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenAuthorizationLocalVar);
                    apiKeyTokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenSudoLocalVar);
                    apiKeyTokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken apiKeyTokenaccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokenaccess_tokenLocalVar);
                    apiKeyTokenaccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudoLocalVar);
                    apiKeyTokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken apiKeyTokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentokenLocalVar);
                    apiKeyTokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixes the URI after the last query credential has been copied into the
                    // builder.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // Basic credential applied as a header and tracked for rate limiting.
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // Unlike the hook and label requests, no Accept header is added before the
                    // method is set for this endpoint.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Send time recorded for the elapsed-time log line.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is buffered before the response is disposed.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wrapper built with the registration-token template as its path argument.
                        OrganizationApi.OrgGetRunnerRegistrationTokenApiResponse apiResponseLocalVar = new OrganizationApi.OrgGetRunnerRegistrationTokenApiResponse(LoggerFactoryExtensions.CreateLogger<OrganizationApi.OrgGetRunnerRegistrationTokenApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/actions/runners/registration-token", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterOrgGetRunnerRegistrationTokenDefaultImplementation(apiResponseLocalVar, org);

                        Events.ExecuteOnOrgGetRunnerRegistrationToken(apiResponseLocalVar);

                        // A 429 starts rate limiting on all seven credentials collected for this
                        // request.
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
            catch(Exception e)
            {
                // Logs the failure with the template and the path built so far, then notifies
                // Events and rethrows.
                OnErrorOrgGetRunnerRegistrationTokenDefaultImplementation(e, "/orgs/{org}/actions/runners/registration-token", uriBuilderLocalVar.Path, org);
                Events.ExecuteOnErrorOrgGetRunnerRegistrationToken(e);
                throw;
            }
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="id"></param>
        private void AfterOrgGetTeamDefaultImplementation(IOrgGetTeamApiResponse apiResponseLocalVar, long id)
        {
            // Team responses get the same default information line: elapsed seconds, status code
            // and path.
            bool suppressDefaultLog = false;
            // The duration column is padded to nine characters, left-aligned, by the {0,-9}
            // alignment.
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server error response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="id"></param>
        private void OnErrorOrgGetTeamDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id)
        {
            // Logs a team request failure with the exception attached.
            bool suppressDefaultLog = false;
            // The message does not vary with the id. The exception carries the detail.
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Gets a team
        /// </summary>
        /// <exception cref="ApiException">Thrown when the HTTP status code is not Success.</exception>
        /// <exception cref="AggregateException">Thrown when the request is configured to throw on non-success status codes.</exception>
        /// <param name="id">id of the team to get</param>
        /// <param name="cancellationToken">A cancellation token that can be used by other objects or threads to receive notice of cancellation. (optional)</param>
        /// <returns>Task of Option&lt;IOrgGetTeamApiResponse&gt;</returns>
        public async System.Threading.Tasks.Task<IOrgGetTeamApiResponse?> OrgGetTeamOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Null-on-failure wrapper around OrgGetTeamAsync, taking only the team id.
            try
            {
                // Awaits OrgGetTeamAsync with the caller's id and cancellation token and returns
                // its response unchanged on success.
                return await OrgGetTeamAsync(id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception from OrgGetTeamAsync, including cancellation, is swallowed and
                // reported to the caller as null.
                return null;
            }
        }
    }
}
