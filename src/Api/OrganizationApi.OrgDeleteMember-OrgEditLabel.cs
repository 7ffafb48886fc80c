/*
 * Sends organization-level requests over the shared HttpClient: removing a member, deleting a
 * team, and editing an organization or one of its hooks, along with the parameter check and
 * response logging used when editing a label. Each request method first checks its arguments, then
 * builds the URI from the client's base address and an escaped route template. It attaches
 * credentials from ApiKeyProvider and BasicTokenProvider as headers or query parameters, sends the
 * request, and wraps the raw response with its route template and send time. After a response
 * arrives, a logging helper runs, then the matching Events method, and on HTTP 429 every token
 * used on that request is put into rate limiting. Failures are logged, passed to the error event
 * and rethrown, and the OrDefault wrappers turn any such exception into a null result.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using System.Text.Json;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class OrganizationApi : IOrganizationApi, IApi
    {
        /// <summary>
        /// Delete a member from an organization
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgDeleteMemberApiResponse</returns>
        public async Task<IOrgDeleteMemberApiResponse> OrgDeleteMemberAsync(string org, string username, System.Threading.CancellationToken cancellationToken = default)
        {


            // Declared outside the try so the catch block can log whatever path had been built at
            // the moment of failure, even when the failure happens partway through building it.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Runs before anything else, so a null org or username throws
                // ArgumentNullException before any token is fetched; that exception still passes
                // through the error logging and event in the catch block.
                ValidateOrgDeleteMember(org, username);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Scheme, host and port are copied from HttpClient.BaseAddress, so BaseAddress
                    // must be set; if it is null, these lines throw inside the try and the call
                    // takes the error path.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/members/{username}" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/members/{username}";
                    // UriBuilder escapes the braces when Path is assigned, which is why the
                    // placeholder is searched for as %7Borg%7D rather than {org}. For org "acme"
                    // the path becomes /orgs/acme/members/%7Busername%7D, and the next line fills
                    // the username the same way.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));

                    // Parsing an empty string yields an empty, writable query collection, which
                    // the query-based tokens below fill with their parameters.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Gathers every credential used on this request, so all of them can be put
                    // into rate limiting together if the server answers 429.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                    // The first three keys go into request headers. Each lookup is awaited with
                    // the caller's cancellation token, so cancelling here aborts the call before
                    // anything is sent.
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar1);

                    tokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar2);

                    tokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar3);

                    tokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar4);

                    // Query-based tokens write into the shared collection, and the builder's Query
                    // is rebuilt from it after each one, so it always holds every parameter added
                    // so far. After access_token and sudo, for example, the query carries both
                    // pairs before token is added.
                    tokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar5);

                    tokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar6);

                    tokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Assigned only after the last query token, so the request URI carries every
                    // query parameter; the header-based basic token added afterwards does not
                    // change the URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic-auth credential comes last and goes into a header, after the URI
                    // is fixed.
                    Mivaza.Net.Client.BasicToken tokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar7);

                    tokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                    // The verb is set just before sending; this call attaches no body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");




                    // Captured immediately before sending. The response keeps it as RequestedAt,
                    // and the after-hook logs DownloadedAt minus RequestedAt as the elapsed
                    // seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block ends, which is why the body is read
                    // into a string before the wrapper is built.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The wrapper gets the route template with its placeholders rather than
                        // the filled path, together with the request, the response, the body text,
                        // the send time and the shared serializer options.
                        OrganizationApi.OrgDeleteMemberApiResponse apiResponseLocalVar = new OrganizationApi.OrgDeleteMemberApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgDeleteMemberApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/members/{username}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging helper runs before the Events method, so the log entry is
                        // written even if the event handling throws; an exception from either one
                        // goes to the catch block.
                        AfterOrgDeleteMemberDefaultImplementation(apiResponseLocalVar, org, username);

                        Events.ExecuteOnOrgDeleteMember(apiResponseLocalVar);

                        // Any status other than 429, error codes included, is returned without
                        // throwing, so callers must check the status themselves.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // Each token gathered for this request, header and query alike, is
                            // told to begin its rate limit.
                            foreach (var item in tokenBaseLocalVars)
                            {
                                item.BeginRateLimit();
                            }
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the route template together with the path built so far, then passes the
                // exception to the error event, then rethrows it with its original stack trace, so
                // callers still see the failure.
                OnErrorOrgDeleteMemberDefaultImplementation(e, "/orgs/{org}/members/{username}", uriBuilderLocalVar.Path, org, username);
                Events.ExecuteOnErrorOrgDeleteMember(e);
                throw;
            }
        }

        /// <summary>
        /// Called after each team-delete response. It ignores the id and passes the elapsed seconds
        /// (DownloadedAt minus RequestedAt), the status code and the path to the logger at
        /// information level.
        /// </summary>
        private void AfterOrgDeleteTeamDefaultImplementation(IOrgDeleteTeamApiResponse apiResponseLocalVar, long id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="id">ID of the team to delete</param>
        private void OnErrorOrgDeleteTeamDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id)
        {
            // Logs only the exception and a fixed message; the route, path and id arguments are
            // accepted but not used.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }


        /// <summary>
        /// Delete a team
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="id"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of IOrgDeleteTeamApiResponse?</returns>
        public async Task<IOrgDeleteTeamApiResponse?> OrgDeleteTeamOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Any exception from the request, including cancellation and argument errors,
                // becomes a null result. The inner method has already logged it and passed it to
                // the error event before it reaches this point.
                return await OrgDeleteTeamAsync(id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Delete a team
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">ID of the team to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgDeleteTeamApiResponse</returns>
        public async Task<IOrgDeleteTeamApiResponse> OrgDeleteTeamAsync(long id, System.Threading.CancellationToken cancellationToken = default)
        {

            // Follows the same steps as member removal but has no validation step; the id is a
            // long, so there is no null to reject.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/teams/{id}" : HttpClient.BaseAddress.AbsolutePath + "/teams/{id}";
                    // For id 42 on a bare base address, the escaped placeholder %7Bid%7D is
                    // replaced and the path becomes /teams/42.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                    // Credentials are attached in the same order and places as for member removal:
                    // three headers, then three query parameters, each followed by a rebuild of
                    // the builder's Query, then basic auth.
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar1);

                    tokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar2);

                    tokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar3);

                    tokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar4);

                    tokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar5);

                    tokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar6);

                    tokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Set after the last query token so the URI includes all of them.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    Mivaza.Net.Client.BasicToken tokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar7);

                    tokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                    // DELETE with no body, as for member removal.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");




                    // Send time stored on the response as RequestedAt, which the after-hook uses
                    // for timing.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The route template "/teams/{id}" is stored, not the filled path.
                        OrganizationApi.OrgDeleteTeamApiResponse apiResponseLocalVar = new OrganizationApi.OrgDeleteTeamApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgDeleteTeamApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/teams/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging comes first, then the Events method; an exception from either
                        // goes to the catch block.
                        AfterOrgDeleteTeamDefaultImplementation(apiResponseLocalVar, id);

                        Events.ExecuteOnOrgDeleteTeam(apiResponseLocalVar);

                        // On 429 every gathered token begins rate limiting; any other status is
                        // returned without throwing.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (var item in tokenBaseLocalVars)
                            {
                                item.BeginRateLimit();
                            }
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the template and the path built so far, passes the exception to the error
                // event, and rethrows.
                OnErrorOrgDeleteTeamDefaultImplementation(e, "/teams/{id}", uriBuilderLocalVar.Path, id);
                Events.ExecuteOnErrorOrgDeleteTeam(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="org"></param>
        /// <param name="body"></param>
        private void ValidateOrgEdit(string org, EditOrgOption body)
        {
            // Both arguments are required, and either one being null throws ArgumentNullException
            // naming that parameter. The body has no Option wrapper here, unlike the hook edit.
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            if (body == null)
                throw new ArgumentNullException(nameof(body));

        }

        /// <summary>
        /// Called after each organization-edit response. It ignores org and body and passes the
        /// elapsed seconds, the status code and the path to the logger.
        /// </summary>
        private void AfterOrgEditDefaultImplementation(IOrgEditApiResponse apiResponseLocalVar, string org, EditOrgOption body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="org">name of the organization</param>
        /// <param name="body"></param>
        private void OnErrorOrgEditDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, EditOrgOption body)
        {
            // Logs only the exception and a fixed message; the remaining arguments are unused.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }


        /// <summary>
        /// Edit an organization
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of IOrgEditApiResponse?</returns>
        public async Task<IOrgEditApiResponse?> OrgEditOrDefaultAsync(string org, EditOrgOption body, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Turns any exception into null, after the inner method has already logged it and
                // passed it to the error event.
                return await OrgEditAsync(org, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Edit an organization
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgEditApiResponse</returns>
        public async Task<IOrgEditApiResponse> OrgEditAsync(string org, EditOrgOption body, System.Threading.CancellationToken cancellationToken = default)
        {


            // Declared before the try so the error path can log the partly built path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Body and org must both be non-null before the request is built; a failure here
                // is logged and rethrown like any other.
                ValidateOrgEdit(org, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}";
                    // For org "acme" on a bare base address, the path becomes /orgs/acme.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // The cast to object lets the Stream pattern match compile whatever the static
                    // type of body is. A Stream value would be sent as-is; anything else is
                    // serialized to JSON text with the shared serializer options.
                    httpRequestMessageLocalVar.Content = (body as object) is System.IO.Stream stream
                        ? new StreamContent(stream)
                        : new StringContent(System.Text.Json.JsonSerializer.Serialize(body, _jsonSerializerOptions));
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                    // Same credential sequence as the other calls: three headers, three query
                    // parameters with a Query rebuild after each, then basic auth.
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar1);

                    tokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar2);

                    tokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar3);

                    tokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar4);

                    tokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar5);

                    tokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar6);

                    tokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixed after every query token has been added.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    Mivaza.Net.Client.BasicToken tokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar7);

                    tokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                    // Content-Type is replaced only when a type was selected and a body exists,
                    // overriding the text/plain type that StringContent sets by default.
                    // Validation has already rejected a null body, so a body is always present
                    // here.
                    string contentTypeLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderContentType(new String[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);
                    // The Accept header is added only when the selection returns a value.
                    string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new String[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // PATCH carries the serialized changes in the body attached above.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");




                    // Send time stored as RequestedAt for the elapsed-time log.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read into a string while the response is still open, before
                        // the using block disposes it.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The wrapper keeps the route template "/orgs/{org}", the send time and
                        // the shared serializer options.
                        OrganizationApi.OrgEditApiResponse apiResponseLocalVar = new OrganizationApi.OrgEditApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgEditApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before the Events method; an exception from either goes to
                        // the catch block.
                        AfterOrgEditDefaultImplementation(apiResponseLocalVar, org, body);

                        Events.ExecuteOnOrgEdit(apiResponseLocalVar);

                        // Only 429 triggers rate limiting, applied to every token gathered for
                        // this request.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (var item in tokenBaseLocalVars)
                            {
                                item.BeginRateLimit();
                            }
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the template and the path built so far, passes the exception to the error
                // event, and rethrows.
                OnErrorOrgEditDefaultImplementation(e, "/orgs/{org}", uriBuilderLocalVar.Path, org, body);
                Events.ExecuteOnErrorOrgEdit(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="org"></param>
        /// <param name="body"></param>
        private void ValidateOrgEditHook(string org, Option<EditHookOption?> body)
        {
            // Org is required. Body is optional: an unset Option passes, but one that is set with
            // a null value throws ArgumentNullException.
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));

        }

        /// <summary>
        /// Called after each hook-edit response. It ignores org, id and body and passes the elapsed
        /// seconds, the status code and the path to the logger.
        /// </summary>
        private void AfterOrgEditHookDefaultImplementation(IOrgEditHookApiResponse apiResponseLocalVar, string org, long id, Option<EditHookOption?> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the hook</param>
        /// <param name="body"></param>
        private void OnErrorOrgEditHookDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, long id, Option<EditHookOption?> body)
        {
            // Logs only the exception and a fixed message; the path and parameter arguments are
            // unused.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }


        /// <summary>
        /// Update a hook
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the hook</param>
        /// <param name="body"> (optional, default to null)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> of IOrgEditHookApiResponse?</returns>
        public async Task<IOrgEditHookApiResponse?> OrgEditHookOrDefaultAsync(string org, long id, Option<EditHookOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Any exception becomes null; logging and the error event have already run inside
                // OrgEditHookAsync.
                return await OrgEditHookAsync(org, id, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }


        /// <summary>
        /// Update a hook
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the hook</param>
        /// <param name="body"> (optional, default to null)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgEditHookApiResponse</returns>
        public async Task<IOrgEditHookApiResponse> OrgEditHookAsync(string org, long id, Option<EditHookOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {


            // Declared before the try so the catch block can log the partly built path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Rejects a null org, and a body that is set but null, before any credential
                // lookup.
                ValidateOrgEditHook(org, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Two placeholders are filled in turn. For org "acme" and id 7 on a bare base
                    // address, the path ends as /orgs/acme/hooks/7.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/hooks/{id}" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/hooks/{id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // A body is attached only when the Option is set. When it is unset, Content
                    // stays null, the Content-Type step below is skipped by its null check, and
                    // the PATCH is sent with no body.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream
                            ? new StreamContent(stream)
                            : new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                    // Same credential sequence as the other calls: three headers, three query
                    // parameters with a Query rebuild after each, then basic auth.
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar1);

                    tokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar2);

                    tokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar3);

                    tokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar4);

                    tokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar5);

                    tokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    Mivaza.Net.Client.ApiKeyToken tokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar6);

                    tokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixed after the last query token so every parameter is included.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    Mivaza.Net.Client.BasicToken tokenLocalVar7 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenLocalVar7);

                    tokenLocalVar7.UseInHeader(httpRequestMessageLocalVar, "");

                    string contentTypeLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderContentType(new String[] { "application/json" });
                    // Skipped when no body was attached, because only content can carry a
                    // Content-Type header.
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);
                    // Accept asks for JSON whether or not a body is sent.
                    string acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(new String[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // PATCH is sent even when the body is empty.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");




                    // Send time stored as RequestedAt for the elapsed-time log.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The wrapper keeps the route template "/orgs/{org}/hooks/{id}" rather
                        // than the filled path.
                        OrganizationApi.OrgEditHookApiResponse apiResponseLocalVar = new OrganizationApi.OrgEditHookApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgEditHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/hooks/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before the Events method; an exception from either goes to
                        // the catch block.
                        AfterOrgEditHookDefaultImplementation(apiResponseLocalVar, org, id, body);

                        Events.ExecuteOnOrgEditHook(apiResponseLocalVar);

                        // On 429 each gathered token begins rate limiting; other statuses are
                        // returned without throwing.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (var item in tokenBaseLocalVars)
                            {
                                item.BeginRateLimit();
                            }
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the template and the path built so far, passes the exception to the error
                // event, and rethrows to the caller.
                OnErrorOrgEditHookDefaultImplementation(e, "/orgs/{org}/hooks/{id}", uriBuilderLocalVar.Path, org, id, body);
                Events.ExecuteOnErrorOrgEditHook(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="org"></param>
        /// <param name="body"></param>
        private void ValidateOrgEditLabel(string org, Option<EditLabelOption?> body)
        {
            // Same rule as for hooks: org must be non-null, and body may be left unset but, if
            // set, must not hold null.
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));

        }

        /// <summary>
        /// Called after a label-edit response. It ignores org, id and body and passes the elapsed
        /// seconds (DownloadedAt minus RequestedAt), the status code and the path to the logger at
        /// information level.
        /// </summary>
        private void AfterOrgEditLabelDefaultImplementation(IOrgEditLabelApiResponse apiResponseLocalVar, string org, long id, Option<EditLabelOption?> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }
    }
}
