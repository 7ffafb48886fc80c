/*
 * Builds and sends authenticated GET requests for four organization and team endpoints, and wraps
 * each reply in a response object specific to that endpoint. Each sending method checks any
 * required string arguments and builds the URI from HttpClient.BaseAddress plus a route template,
 * with path values escaped and optional query values added. It then adds credentials from
 * ApiKeyProvider and BasicTokenProvider as headers or query entries. After the reply arrives it
 * reads the whole body, builds the response, logs the timing through an After helper, raises the
 * matching Events callback and, on HTTP 429, flags every token it used. Failures are logged,
 * reported through Events and rethrown, while the OrDefault wrappers turn any exception into null.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Collections.Specialized;
using System.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class OrganizationApi : IOrganizationApi, IApi
    {
        /// <summary>
        /// List an organization&#39;s repos
        /// </summary>
        /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (ignored if used with &#x60;page&#x60;) (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListReposApiResponse</returns>
        public async System.Threading.Tasks.Task<IOrgListReposApiResponse> OrgListReposAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // The builder is declared outside the try block so the catch handler can still pass
            // its Path to the error hook, even when the failure happens before any path was set.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            // Everything from argument validation through sending and wrapping the reply sits
            // inside this try, so validation errors, token lookup failures, network errors and
            // cancellation all reach the same error hooks.
            try
            {
                // Runs before any request object or token is created, so a null org fails fast
                // with ArgumentNullException and no credentials are fetched.
                ValidateOrgListRepos(org);

                // The request message is disposed when this block exits, which happens only after
                // the response has been read and wrapped.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Host, port and scheme are copied one by one from the client's base address,
                    // so the base address must be absolute; the base path is handled separately
                    // below.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    uriBuilderLocalVar.Path = (HttpClient.BaseAddress.AbsolutePath == "/") ? "/orgs/{org}/repos" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/repos";
                    // Setting UriBuilder.Path escapes the braces, so the placeholder is stored as
                    // %7Borg%7D and must be matched in that escaped form. With org "acme", the
                    // path /api/v1/orgs/%7Borg%7D/repos becomes /api/v1/orgs/acme/repos.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));

                    // ParseQueryString on an empty string gives an empty, writable collection
                    // whose ToString produces a URL-encoded key=value&key=value string, which is
                    // then used as the query.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Option values add a query entry only when the caller set them, so an unset
                    // page is left out instead of being sent as 0.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value);

                    // Both page and limit can be sent together; the API description says limit is
                    // ignored alongside page, but this code does not enforce that.
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value);

                    // The query is written to the builder now, and written again after each token
                    // that may add query entries, because the builder keeps a string snapshot and
                    // not the collection itself.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Collects every token attached to this request so that all of them can be
                    // flagged together if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Each API key is fetched by its scheme name, awaited in turn, recorded for
                    // rate limiting, and then applied to the request. These first three are
                    // applied through UseInHeader.
                    ApiKeyToken ApiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenX_MIVAZA_OTP);
                    ApiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken ApiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenAuthorization);
                    ApiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken ApiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenSudo);
                    ApiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    // These three keys go through UseInQuery, which is given the shared query
                    // collection, so the query string is rebuilt right after each one.
                    ApiKeyToken ApiKeyTokenAccess_Token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenAccess_Token);
                    ApiKeyTokenAccess_Token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // "sudo" here and "Sudo" above are separate lookups, one applied to the query
                    // and one to the headers.
                    ApiKeyToken ApiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokensudo);
                    ApiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken ApiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokentoken);
                    ApiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is set only after the last token that can change the query, so
                    // every query credential is part of the final URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic-auth token is fetched with an empty key and applied to the headers
                    // only, so it can come after RequestUri is fixed.
                    BasicToken BasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(BasicToken);
                    BasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    string[] accepts = new string[] { "application/json" };

                    // ClientUtils.SelectHeaderAccept picks the Accept value from the content types
                    // this endpoint accepts, here only application/json.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(accepts);

                    // A null selection leaves the Accept header off instead of adding an empty
                    // value.
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The UTC time is captured just before sending, so the logged duration covers
                    // the network round trip and reading the body.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // ConfigureAwait(false) lets the method continue on any thread instead of the
                    // caller's context, and the response is disposed once it has been wrapped.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is buffered as a string first, so the response object
                        // holds its content without needing the stream after the response message
                        // is disposed.
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response gets the route template instead of the concrete path, along
                        // with the shared serializer options it uses to read the raw content.
                        OrganizationApi.OrgListReposApiResponse apiResponseLocalVar = new OrganizationApi.OrgListReposApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgListReposApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/orgs/{org}/repos", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging hook runs before the event, so a timing entry is written
                        // even if an event handler throws.
                        AfterOrgListReposDefaultImplementation(apiResponseLocalVar, org, page, limit);

                        // Subscribers are notified for every status code, including failures,
                        // because the response is passed on without any status check.
                        Events.ExecuteOnOrgListRepos(apiResponseLocalVar);

                        // A 429 reply is still returned to the caller as a normal response, but
                        // first each token used for this request gets BeginRateLimit.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook gets both the route template and whatever path the builder held
                // when the failure happened.
                OnErrorOrgListReposDefaultImplementation(e, "/orgs/{org}/repos", uriBuilderLocalVar.Path, org, page, limit);
                Events.ExecuteOnErrorOrgListRepos(e);
                // A bare throw rethrows the original exception with its stack trace, after logging
                // and the error event have run.
                throw;
            }
        }

        /// <summary>
        /// Logs the elapsed seconds between RequestedAt and DownloadedAt, left-aligned to nine
        /// characters, together with the status code and path; the id, date, page and limit
        /// arguments are accepted but not logged.
        /// </summary>
        private void AfterOrgListTeamActivityFeedsDefaultImplementation(IOrgListTeamActivityFeedsApiResponse apiResponseLocalVar, long id, Option<DateTime> date, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception with a fixed message; the path and argument values passed in are not
        /// added to the log entry.
        /// </summary>
        private void OnErrorOrgListTeamActivityFeedsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id, Option<DateTime> date, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List a team&#39;s activity feeds
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="date">the date of the activities to be found (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (ignored if used with &#x60;page&#x60;) (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamActivityFeedsApiResponse</returns>
        public async Task<IOrgListTeamActivityFeedsApiResponse> OrgListTeamActivityFeedsOrDefaultAsync(long id, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Delegates to the throwing variant and awaits it inside the try, so faults raised
            // while the task runs are caught here too.
            try
            {
                return await OrgListTeamActivityFeedsAsync(id, date, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Every exception, including cancellation and argument errors, becomes a null
                // result, so callers must check for null; the exception has already been logged
                // and reported by the inner method.
                return null;
            }
        }
        /// <summary>
        /// List a team&#39;s activity feeds
        /// </summary>
        /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the team</param>
        /// <param name="date">the date of the activities to be found (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (ignored if used with &#x60;page&#x60;) (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamActivityFeedsApiResponse</returns>
        public async System.Threading.Tasks.Task<IOrgListTeamActivityFeedsApiResponse> OrgListTeamActivityFeedsAsync(long id, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Declared before the try so the catch block can report the path built so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // This endpoint has no validation step because its only path value is a long,
                // which cannot be null.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // Same base-path joining as the repository listing: a base path of "/" is
                    // dropped to avoid "//teams".
                    uriBuilderLocalVar.Path = (HttpClient.BaseAddress.AbsolutePath == "/") ? "/teams/{id}/activities/feeds" : HttpClient.BaseAddress.AbsolutePath + "/teams/{id}/activities/feeds";
                    // The id is turned into text and escaped; for id 42 the escaped placeholder
                    // %7Bid%7D becomes 42, giving /teams/42/activities/feeds.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // The date is formatted by ClientUtils.ParameterToString and added as the date
                    // query entry only when the caller supplied one.
                    if (date.IsSet)
                        parseQueryStringLocalVar["date"] = ClientUtils.ParameterToString(date.Value);

                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value);

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value);

                    // The caller's query is written first, and token query entries added below are
                    // merged into the same collection, so both end up in one query string.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken ApiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenX_MIVAZA_OTP);
                    ApiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken ApiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenAuthorization);
                    ApiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken ApiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenSudo);
                    ApiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken ApiKeyTokenAccess_Token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenAccess_Token);
                    // The query is rebuilt after each UseInQuery call so that no query credential
                    // is missing from the snapshot used for RequestUri.
                    ApiKeyTokenAccess_Token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken ApiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokensudo);
                    ApiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken ApiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokentoken);
                    ApiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here; header-only credentials and the Accept header added
                    // afterwards do not affect it.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken BasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(BasicToken);
                    BasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    string[] accepts = new string[] { "application/json" };

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(accepts);

                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Sending and reading the body are both cancellable through the caller's
                    // token, and cancellation surfaces as an exception in the catch below.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response is labelled with the /teams/{id}/activities/feeds template
                        // and the request start time for its own timing and path values.
                        OrganizationApi.OrgListTeamActivityFeedsApiResponse apiResponseLocalVar = new OrganizationApi.OrgListTeamActivityFeedsApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgListTeamActivityFeedsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/teams/{id}/activities/feeds", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterOrgListTeamActivityFeedsDefaultImplementation(apiResponseLocalVar, id, date, page, limit);

                        Events.ExecuteOnOrgListTeamActivityFeeds(apiResponseLocalVar);

                        // On 429 every token collected above is flagged, not only the one that may
                        // have caused the limit.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Logs through the team-feed error hook, fires the matching error event, then
                // rethrows unchanged.
                OnErrorOrgListTeamActivityFeedsDefaultImplementation(e, "/teams/{id}/activities/feeds", uriBuilderLocalVar.Path, id, date, page, limit);
                Events.ExecuteOnErrorOrgListTeamActivityFeeds(e);
                throw;
            }
        }

        /// <summary>
        /// Only the username needs a null check; the team id is a value type.
        /// </summary>
        private void ValidateOrgListTeamMember(string username)
        {
            // Throwing here, inside the caller's try block, sends the ArgumentNullException
            // through the usual error logging and events before it reaches the caller.
            if (username == null)
                throw new ArgumentNullException(nameof(username));
        }

        private void AfterOrgListTeamMemberDefaultImplementation(IOrgListTeamMemberApiResponse apiResponseLocalVar, long id, string username)
        {
            // Uses the same log format as the other After hooks, so entries from every endpoint
            // line up as seconds, status and path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called from the catch block with the exception; the identifiers passed in are not
        /// written to the log.
        /// </summary>
        private void OnErrorOrgListTeamMemberDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id, string username)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Check if a user is a member of a team
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamMemberApiResponse</returns>
        public async Task<IOrgListTeamMemberApiResponse> OrgListTeamMemberOrDefaultAsync(long id, string username, CancellationToken cancellationToken = default)
        {
            // Awaiting here turns a faulted inner task into an exception that the catch below can
            // swallow.
            try
            {
                return await OrgListTeamMemberAsync(id, username, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Null is returned for both invalid input and transport errors, so a null result
                // cannot tell the two apart.
                return null;
            }
        }
        /// <summary>
        /// Check if a user is a member of a team
        /// </summary>
        /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the team</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamMemberApiResponse</returns>
        public async System.Threading.Tasks.Task<IOrgListTeamMemberApiResponse> OrgListTeamMemberAsync(long id, string username, CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the error hook; if validation throws, its Path is still the
            // builder's default.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs before the request is built, so no provider lookups happen for a null
                // username.
                ValidateOrgListTeamMember(username);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // This route has two placeholders, and both are filled in below, each by
                    // matching its brace-escaped form.
                    uriBuilderLocalVar.Path = (HttpClient.BaseAddress.AbsolutePath == "/") ? "/teams/{id}/members/{username}" : HttpClient.BaseAddress.AbsolutePath + "/teams/{id}/members/{username}";
                    // The id is replaced first; the order does not matter because the placeholder
                    // names differ.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));
                    // The username is escaped with Uri.EscapeDataString, so a name containing / or
                    // ? stays one path segment instead of changing the route.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));

                    // This endpoint has no query parameters of its own, so the collection starts
                    // empty and only token query entries can fill it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Unlike the listing methods, no query is written before the tokens; the query
                    // is first set when the first query token has been applied.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken ApiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenX_MIVAZA_OTP);
                    ApiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken ApiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenAuthorization);
                    ApiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken ApiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenSudo);
                    ApiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken ApiKeyTokenAccess_Token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenAccess_Token);
                    // UseInQuery may add to the shared collection, and the next line copies the
                    // result into the builder.
                    ApiKeyTokenAccess_Token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken ApiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokensudo);
                    ApiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken ApiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokentoken);
                    ApiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Credentials are the only possible query content here, so with no query
                    // tokens the URI has an empty query.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken BasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(BasicToken);
                    BasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    string[] accepts = new string[] { "application/json" };

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(accepts);

                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The /teams/{id}/members/{username} template is passed along with the
                        // buffered body and the serializer options.
                        OrganizationApi.OrgListTeamMemberApiResponse apiResponseLocalVar = new OrganizationApi.OrgListTeamMemberApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgListTeamMemberApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/teams/{id}/members/{username}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterOrgListTeamMemberDefaultImplementation(apiResponseLocalVar, id, username);

                        Events.ExecuteOnOrgListTeamMember(apiResponseLocalVar);

                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Both the id and username go to the error hook, which then logs only the
                // exception and a fixed message.
                OnErrorOrgListTeamMemberDefaultImplementation(e, "/teams/{id}/members/{username}", uriBuilderLocalVar.Path, id, username);
                Events.ExecuteOnErrorOrgListTeamMember(e);
                throw;
            }
        }

        /// <summary>
        /// Logs duration, status and path for team-member listing; the id and paging values are not
        /// logged.
        /// </summary>
        private void AfterOrgListTeamMembersDefaultImplementation(IOrgListTeamMembersApiResponse apiResponseLocalVar, long id, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Receives the route template and the partial path but writes only the exception with a
        /// fixed message.
        /// </summary>
        private void OnErrorOrgListTeamMembersDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List a team&#39;s members
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (ignored if used with &#x60;page&#x60;) (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamMembersApiResponse</returns>
        public async Task<IOrgListTeamMembersApiResponse> OrgListTeamMembersOrDefaultAsync(long id, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Passes paging through unchanged, so unset options stay unset in the inner call.
            try
            {
                return await OrgListTeamMembersAsync(id, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Swallows the exception and returns null once the inner method has logged it and
                // raised its error event.
                return null;
            }
        }
        /// <summary>
        /// List a team&#39;s members
        /// </summary>
        /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the team</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (ignored if used with &#x60;page&#x60;) (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamMembersApiResponse</returns>
        public async System.Threading.Tasks.Task<IOrgListTeamMembersApiResponse> OrgListTeamMembersAsync(long id, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // The builder stays readable in the catch block, which passes its Path to the error
            // hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;

                    // Joins the base path with /teams/{id}/members, for example
                    // /api/v1/teams/7/members once the id 7 is put in below.
                    uriBuilderLocalVar.Path = (HttpClient.BaseAddress.AbsolutePath == "/") ? "/teams/{id}/members" : HttpClient.BaseAddress.AbsolutePath + "/teams/{id}/members";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value);

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value);

                    // With page 2 and limit 10 the query becomes page=2&limit=10, before any token
                    // entries are merged in.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken ApiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenX_MIVAZA_OTP);
                    ApiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken ApiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenAuthorization);
                    ApiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken ApiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenSudo);
                    ApiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken ApiKeyTokenAccess_Token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokenAccess_Token);
                    ApiKeyTokenAccess_Token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken ApiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokensudo);
                    ApiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken ApiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(ApiKeyTokentoken);
                    ApiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The final URI combines the escaped path with paging and token query entries,
                    // because every UseInQuery call above was followed by a query refresh.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken BasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);;
                    tokenBaseLocalVars.Add(BasicToken);
                    BasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    string[] accepts = new string[] { "application/json" };

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(accepts);

                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper keeps the request, the response and the raw body text, and
                        // is labelled with the /teams/{id}/members template.
                        OrganizationApi.OrgListTeamMembersApiResponse apiResponseLocalVar = new OrganizationApi.OrgListTeamMembersApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgListTeamMembersApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, "/teams/{id}/members", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterOrgListTeamMembersDefaultImplementation(apiResponseLocalVar, id, page, limit);

                        Events.ExecuteOnOrgListTeamMembers(apiResponseLocalVar);

                        // A 429 reply is flagged on all tokens but still returned rather than
                        // thrown.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Error handling matches the other endpoints: log, raise the specific error event,
                // rethrow.
                OnErrorOrgListTeamMembersDefaultImplementation(e, "/teams/{id}/members", uriBuilderLocalVar.Path, id, page, limit);
                Events.ExecuteOnErrorOrgListTeamMembers(e);
                throw;
            }
        }

        /// <summary>
        /// Both strings are checked before any request work, org first, so when both are null the
        /// error names org.
        /// </summary>
        private void ValidateOrgListTeamRepo(string org, string repo)
        {
            // A null org throws ArgumentNullException with the parameter name, for the caller's
            // error handling to log and report.
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            // The repo name is checked the same way; empty strings pass, since only null is
            // rejected.
            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Timing log for the team repository check: elapsed seconds, status code and path; the id,
        /// org and repo arguments are not written.
        /// </summary>
        private void AfterOrgListTeamRepoDefaultImplementation(IOrgListTeamRepoApiResponse apiResponseLocalVar, long id, string org, string repo)
        {
            // The elapsed value is the difference between the response's DownloadedAt and
            // RequestedAt in seconds, padded to nine characters so the columns line up with the
            // other After hooks.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }
    }
}
