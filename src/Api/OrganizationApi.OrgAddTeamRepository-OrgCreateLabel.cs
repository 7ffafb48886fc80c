/*
 * Sends HTTP requests for organization operations: adding a repository to a team, concealing a
 * member's public membership, creating an organization and creating an organization hook. Each
 * public call first validates its arguments. It then builds the URI from HttpClient.BaseAddress
 * plus a path template with escaped values, attaches every credential the key and basic-token
 * providers return, sends the request and wraps the reply in a typed response object. It logs that
 * response, raises the matching success event, and starts rate limiting on every token used when
 * the server answers 429. Failures are logged, raised as error events and rethrown; the OrDefault
 * wrappers turn any exception into null.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.ExceptionServices;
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
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class OrganizationApi : IOrganizationApi
    {
        /// <summary>
        /// Add or Update an existing team&#x27;s repository. Note: You can also specify team_id instead of org in the URL
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the team to add/update</param>
        /// <param name="org">organization that owns the repo to add</param>
        /// <param name="repo"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="IOrgAddTeamRepositoryApiResponse"/></returns>
        public async Task<IOrgAddTeamRepositoryApiResponse> OrgAddTeamRepositoryAsync(long id, string org, string repo, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still report its Path; if the
            // failure happens before the path is set, the catch sees the builder's initial path
            // instead of the filled one.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation runs inside the try, so an ArgumentNullException is also logged and
                // raised through the error event before being rethrown to the caller.
                ValidateOrgAddTeamRepository(org, repo);
                // The using block disposes the request once the response has been handled, and
                // also when any later step throws.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only host, port and scheme are copied from the base address; any query
                    // string on BaseAddress is not carried over, because the query is rebuilt
                    // below from the token collection.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/teams/{id}/repos/{org}/{repo}" : HttpClient.BaseAddress.AbsolutePath + "/teams/{id}/repos/{org}/{repo}";
                    // Setting UriBuilder.Path escapes the braces, so the stored template holds
                    // "%7Bid%7D" rather than "{id}", and that escaped form is what gets replaced;
                    // for id 42 the segment becomes "/teams/42/".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));
                    // EscapeDataString escapes reserved characters, so an org value of "a/b"
                    // becomes "a%2Fb" and stays inside a single path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    // Same escaping for the repository name; after this line the path holds no
                    // placeholders.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    // ParseQueryString on an empty string yields an empty collection whose
                    // ToString produces a URL-encoded query, so query tokens can add pairs and the
                    // result can be copied straight into the builder.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    // Collects every token attached to this request, so that a 429 reply can put
                    // each one of them into rate limiting.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    {
                        // Each header-style key token is fetched from the provider with the
                        // cancellation token and written into the request headers; the key name
                        // tells the provider which credential to return.
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        // Fetched and attached the same way as the previous key, into the request
                        // headers.
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        // The capitalized "Sudo" key goes into a header; its lowercase twin below
                        // goes into the query string instead.
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        // Query-style tokens add their pair to the shared collection rather than
                        // to headers, so the URI must be refreshed after each of them.
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    }

                    // Copies the encoded collection into the builder so the query string reflects
                    // every pair added so far.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    {
                        // Lowercase "sudo" key, placed in the query through the same collection.
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    }

                    // Reassigned again so the query now includes the pair this token added.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    {
                        // Last query-style token; the query string is complete after the next
                        // assignment.
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    }

                    // Final query assignment, made before RequestUri is read from the builder.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed from here on; the remaining credential and method steps
                    // only touch headers, so later query changes would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // Basic credentials are requested after the URI is set, since they go only
                        // into a header; the token is still added to the list so rate limiting
                        // covers it.
                        BasicToken tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    // PUT with no content and no Accept header, unlike the POST calls in this
                    // file, which send a JSON body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");

                    // Taken in UTC just before sending; the response object keeps it as
                    // RequestedAt, and the logging step subtracts it from DownloadedAt to get the
                    // elapsed time.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // The response is disposed when this block exits, so everything needed from it
                    // is read or wrapped inside the block.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read as text before the response object is built, so
                        // that object receives the raw content as a string.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The path passed here is the template with braces, not the filled path,
                        // so responses from different ids or repos share one path value for
                        // logging and events.
                        OrgAddTeamRepositoryApiResponse apiResponseLocalVar = new OrgAddTeamRepositoryApiResponse(LoggerFactory.CreateLogger<OrgAddTeamRepositoryApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/teams/{id}/repos/{org}/{repo}", requestedAtLocalVar, _jsonSerializerOptions);
                        // Default post-processing runs before subscribers are notified through
                        // Events.
                        AfterOrgAddTeamRepositoryDefaultImplementation(apiResponseLocalVar, id, org, repo);

                        // Subscribers receive the wrapped response whatever its status code; a 4xx
                        // or 5xx reply does not throw here.
                        Events.ExecuteOnOrgAddTeamRepository(apiResponseLocalVar);

                        // A 429 reply puts every token used for this request into rate limiting,
                        // including the basic token and any key that may not have caused the
                        // limit.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // The wrapped response is returned even for error status codes; only
                        // exceptions reach the catch block.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exception)
            {
                // Logs with both the template and the builder's current path, so a failure after
                // path building shows the actual escaped URL path.
                OnErrorOrgAddTeamRepositoryDefaultImplementation(exception, "/teams/{id}/repos/{org}/{repo}", uriBuilderLocalVar.Path, id, org, repo);
                Events.ExecuteOnErrorOrgAddTeamRepository(exception);
                // A bare throw rethrows the original exception with its stack trace after logging
                // and the error event.
                throw;
            }
        }

        /// <summary>
        /// Rejects only null arguments; empty strings pass and end up as empty path segments.
        /// </summary>
        private void ValidateOrgConcealMember(string org, string username)
        {
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            if (username == null)
                throw new ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="org"></param>
        /// <param name="username"></param>
        private void AfterOrgConcealMemberDefaultImplementation(IOrgConcealMemberApiResponse apiResponseLocalVar, string org, string username)
        {
            // Logs the elapsed seconds between request and download, the status code and the
            // response path at information level.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="org"></param>
        /// <param name="username"></param>
        private void OnErrorOrgConcealMemberDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string username)
        {
            // Logs the exception with a fixed message; the path and argument values passed in are
            // not included in the log entry.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Conceal a user&#x27;s membership Any user can conceal their own membership in an organization If user session is valid but doesn&#x27;t match username, then return a 403 forbidden error. Otherwise a ApiException is thrown
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <returns><see cref="IOrgConcealMemberApiResponse"?/>, null if fails to make API call</returns>
        public async Task<IOrgConcealMemberApiResponse?> OrgConcealMemberOrDefaultAsync(string org, string username, CancellationToken cancellationToken = default)
        {
            // Wraps OrgConcealMemberAsync; the inner call has already logged the failure and
            // raised the error event before this catch runs.
            try
            {
                return await OrgConcealMemberAsync(org, username, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Any exception, including ArgumentNullException from validation and
                // OperationCanceledException from cancellation, becomes null, so callers cannot
                // tell the causes apart.
                return null;
            }
        }

        /// <summary>
        /// Conceal a user&#x27;s membership Any user can conceal their own membership in an organization If user session is valid but doesn&#x27;t match username, then return a 403 forbidden error. Otherwise a ApiException is thrown
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="IOrgConcealMemberApiResponse"/></returns>
        public async Task<IOrgConcealMemberApiResponse> OrgConcealMemberAsync(string org, string username, CancellationToken cancellationToken = default)
        {
            // Kept outside the try for the same reason as in OrgAddTeamRepositoryAsync: the catch
            // reports its Path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Null org or username throws here and goes through the catch, so it is logged and
                // raised as an error event.
                ValidateOrgConcealMember(org, username);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/public_members/{username}" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/public_members/{username}";
                    // Replaces the escaped "{org}" placeholder; for org "team one" the segment
                    // becomes "team%20one".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    // The username is escaped the same way, so a slash in it cannot add a path
                    // segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));

                    // Empty query collection shared by the query-style tokens below.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);
                    // Gathers the tokens used, for the 429 handling at the end.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    {
                        // Header keys come first, in the same order as in the other calls.
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        // From here the tokens write into the query collection instead of headers.
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    }

                    // Builder query is refreshed after each query-style token so no pair is left
                    // out.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    {
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    }

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    {
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    }

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The request URI is frozen here with path and full query.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // Basic credentials only touch the Authorization-style header, so they can
                        // come after the URI is set.
                        BasicToken tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    // DELETE with no content; the response body is still read and wrapped the same
                    // way as for the other methods.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // UTC send time used later as RequestedAt for the elapsed-time log.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The template path, not the concrete one, is stored on the response.
                        OrgConcealMemberApiResponse apiResponseLocalVar = new OrgConcealMemberApiResponse(LoggerFactory.CreateLogger<OrgConcealMemberApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/public_members/{username}", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterOrgConcealMemberDefaultImplementation(apiResponseLocalVar, org, username);

                        Events.ExecuteOnOrgConcealMember(apiResponseLocalVar);

                        // On 429 every token collected above enters rate limiting.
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
            catch (Exception exception)
            {
                // Error log and event, then the original exception is rethrown.
                OnErrorOrgConcealMemberDefaultImplementation(exception, "/orgs/{org}/public_members/{username}", uriBuilderLocalVar.Path, org, username);
                Events.ExecuteOnErrorOrgConcealMember(exception);
                throw;
            }
        }

        /// <summary>
        /// The only check is for null; property values inside the option object are not inspected
        /// here.
        /// </summary>
        private void ValidateOrgCreate(CreateOrgOption organization)
        {
            if (organization == null)
                throw new ArgumentNullException(nameof(organization));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="organization"></param>
        private void AfterOrgCreateDefaultImplementation(IOrgCreateApiResponse apiResponseLocalVar, CreateOrgOption organization)
        {
            // Information log of elapsed seconds, status code and path for the create-organization
            // reply.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="organization"></param>
        private void OnErrorOrgCreateDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, CreateOrgOption organization)
        {
            // Error log with a fixed message; the organization argument is not written to it.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Create an organization
        /// </summary>
        /// <param name="organization"></param>
        /// <returns><see cref="IOrgCreateApiResponse"?/>, null if fails to make API call</returns>
        public async Task<IOrgCreateApiResponse?> OrgCreateOrDefaultAsync(CreateOrgOption organization, CancellationToken cancellationToken = default)
        {
            // Non-throwing wrapper: the logging and error event still happen inside
            // OrgCreateAsync.
            try
            {
                return await OrgCreateAsync(organization, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Null stands for every failure, including validation and cancellation.
                return null;
            }
        }

        /// <summary>
        /// Create an organization
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="organization"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="IOrgCreateApiResponse"/></returns>
        public async Task<IOrgCreateApiResponse> OrgCreateAsync(CreateOrgOption organization, CancellationToken cancellationToken = default)
        {
            // Outside the try so the catch can pass the builder's path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateOrgCreate(organization);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The path has no placeholders, so no Replace steps follow; with BaseAddress
                    // root it is just "/orgs".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs" : HttpClient.BaseAddress.AbsolutePath + "/orgs";

                    // Created before the content so the query-style tokens below have a collection
                    // to write into.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // A Stream value would be sent as raw bytes; anything else is serialized to
                    // JSON with the shared serializer options. StringContent defaults to a
                    // text/plain content type, which the content-type step below replaces.
                    httpRequestMessageLocalVar.Content = (organization as object) is System.IO.Stream stream
                        ? new StreamContent(stream)
                        : new StringContent(JsonSerializer.Serialize(organization, _jsonSerializerOptions));

                    // Token list for this request, filled in the same order as in the other calls.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    {
                        // Header credentials are attached before the query ones, and before the
                        // content headers are set.
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        // Query-style tokens write into the shared collection; the builder query
                        // is refreshed after each.
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    }

                    // The query is reassigned so it carries every pair added so far.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    {
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    }

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    {
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    }

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // URI fixed; only headers and method change after this point.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // Basic credentials go into a header and are tracked for rate limiting
                        // like the keys.
                        BasicToken tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    // Only JSON is offered as the request content type.
                    String[] _contentTypes = new String[] {
                        "application/json"
                    };
                    // The selector picks from the offered types; a null result leaves the content
                    // header unchanged.
                    String _contentType = Mivaza.Net.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
                    // Both checks are needed: a null selection keeps the existing type, and there
                    // is nothing to label when no content was set.
                    if (_contentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(_contentType);

                    // to determine the Accept header
                    String[] _accepts = new String[] {
                        "application/json"
                    };
                    // Accept is chosen from the single JSON entry; a null result adds no Accept
                    // header.
                    String _accept = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(_accepts);
                    if (_accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(_accept));

                    // POST, since this call creates a resource from the body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Timestamp just before sending, later compared with DownloadedAt.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read fully as a string before the response is wrapped and
                        // disposed.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The fixed path "/orgs" is stored as the response path.
                        OrgCreateApiResponse apiResponseLocalVar = new OrgCreateApiResponse(LoggerFactory.CreateLogger<OrgCreateApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterOrgCreateDefaultImplementation(apiResponseLocalVar, organization);

                        Events.ExecuteOnOrgCreate(apiResponseLocalVar);

                        // A 429 reply starts rate limiting on every credential gathered above.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // Returned for any status code; only exceptions take the error path.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception exception)
            {
                // Logs and raises the error event, then rethrows the original exception.
                OnErrorOrgCreateDefaultImplementation(exception, "/orgs", uriBuilderLocalVar.Path, organization);
                Events.ExecuteOnErrorOrgCreate(exception);
                throw;
            }
        }

        /// <summary>
        /// Both the organization name and the hook body must be non-null; empty names still pass.
        /// </summary>
        private void ValidateOrgCreateHook(string org, CreateHookOption body)
        {
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            if (body == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="org"></param>
        /// <param name="body"></param>
        private void AfterOrgCreateHookDefaultImplementation(IOrgCreateHookApiResponse apiResponseLocalVar, string org, CreateHookOption body)
        {
            // Information log of timing, status and path for the hook-creation reply.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="org"></param>
        /// <param name="body"></param>
        private void OnErrorOrgCreateHookDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, CreateHookOption body)
        {
            // Fixed-message error log; org and body are not included.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Create a hook
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="body"></param>
        /// <returns><see cref="IOrgCreateHookApiResponse"?/>, null if fails to make API call</returns>
        public async Task<IOrgCreateHookApiResponse?> OrgCreateHookOrDefaultAsync(string org, CreateHookOption body, CancellationToken cancellationToken = default)
        {
            // Delegates to OrgCreateHookAsync, which has already logged and raised events on
            // failure.
            try
            {
                return await OrgCreateHookAsync(org, body, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception)
            {
                // Every exception type collapses to null here.
                return null;
            }
        }

        /// <summary>
        /// Create a hook
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="IOrgCreateHookApiResponse"/></returns>
        public async Task<IOrgCreateHookApiResponse> OrgCreateHookAsync(string org, CreateHookOption body, CancellationToken cancellationToken = default)
        {
            // Declared before the try so its path is available to the catch.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Null org or body throws inside the try and is handled like any other failure.
                ValidateOrgCreateHook(org, body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/hooks" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/hooks";
                    // Replaces the escaped org placeholder; "my org" becomes "my%20org".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));

                    // Query collection for the query-style tokens.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // A Stream body is sent as is; otherwise the hook option is serialized to JSON
                    // with the shared options.
                    httpRequestMessageLocalVar.Content = (body as object) is System.IO.Stream stream
                        ? new StreamContent(stream)
                        : new StringContent(JsonSerializer.Serialize(body, _jsonSerializerOptions));

                    // Every token added below is kept here for the rate-limit step.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    {
                        // Header keys are attached first, in the same order as in the other calls.
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        // Query-style tokens start here and write into the collection.
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    }

                    // Builder query is refreshed after each query token.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    {
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    }

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    {
                        ApiKeyToken tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    }

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // URI is final from this point.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // Basic credentials go into a header only.
                        BasicToken tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    // JSON is the only content type offered for the hook body.
                    String[] _contentTypes = new String[] {
                        "application/json"
                    };
                    // The selection replaces the default text/plain content type only when both it
                    // and the content are non-null.
                    String _contentType = Mivaza.Net.Client.ClientUtils.SelectHeaderContentType(_contentTypes);
                    if (_contentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(_contentType);

                    // to determine the Accept header
                    String[] _accepts = new String[] {
                        "application/json"
                    };
                    // The Accept header is added only when a value is selected.
                    String _accept = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(_accepts);
                    if (_accept != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(_accept));

                    // POST creates the hook from the serialized body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // UTC send time stored as RequestedAt on the response.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The stored path is the template "/orgs/{org}/hooks", shared across
                        // organizations.
                        OrgCreateHookApiResponse apiResponseLocalVar = new OrgCreateHookApiResponse(LoggerFactory.CreateLogger<OrgCreateHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/hooks", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterOrgCreateHookDefaultImplementation(apiResponseLocalVar, org, body);

                        Events.ExecuteOnOrgCreateHook(apiResponseLocalVar);

                        // On 429 each collected token begins rate limiting.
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
            catch (Exception exception)
            {
                // Error path: log, raise the error event, rethrow.
                OnErrorOrgCreateHookDefaultImplementation(exception, "/orgs/{org}/hooks", uriBuilderLocalVar.Path, org, body);
                Events.ExecuteOnErrorOrgCreateHook(exception);
                throw;
            }
        }

        /// <summary>
        /// The body is wrapped in Option, so it may be left unset; an unset body passes, while a
        /// body that is set to null throws.
        /// </summary>
        private void ValidateOrgCreateLabel(string org, Option<CreateLabelOption> body)
        {
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }
    }
}
