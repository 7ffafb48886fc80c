/*
 * Sends authenticated GET requests for a team looked up by numeric id, for a user's permissions in
 * an organization, and for organization membership and public-membership checks, and wraps the
 * list-secrets call so that it never throws. Each throwing method first null-checks its string
 * arguments. It then builds the URL from HttpClient.BaseAddress plus a route template and attaches
 * every credential from ApiKeyProvider and BasicTokenProvider to the headers or the query. After
 * sending, it wraps the response with the route template and the request time, runs the After hook
 * and fires the matching Events callback, and marks all the tokens it used when the status is 429.
 * A failure at any step goes through the OnError hook and the error event and is then rethrown.
 * The OrDefault variants call the throwing method and turn any exception into null.
 */
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using System.ComponentModel.DataAnnotations;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class OrganizationApi : IOrganizationApi, IApi
    {
        /// <param name="id"></param>
        /// <param name="cancellationToken">Cancellation token is there to stop this method from continuing to run should the calling system no longer require the results of it's processing.</param>
        /// <returns>A <see cref="IOrgGetTeamApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IOrgGetTeamApiResponse> OrgGetTeamAsync(long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // uriBuilder is declared outside the try so that the catch block can still pass
            // uriBuilder.Path to the error hook. If the failure happens before the path is
            // assigned, the hook gets whatever path the builder holds by default.
            var uriBuilder = new UriBuilder();
            try
            {

                // The request is disposed only when this block exits, after the response wrapper
                // has been built, the hooks have run and the result has been returned.
                using (var httpRequestMessage = new HttpRequestMessage())
                {
                    // Only the host, port, scheme and path come from BaseAddress. Query is later
                    // rebuilt from parseQueryString alone, so any query string on the base address
                    // does not reach the request.
                    uriBuilder.Host = HttpClient.BaseAddress.Host;
                    uriBuilder.Port = HttpClient.BaseAddress.Port;
                    uriBuilder.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilder.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/teams/{id}" : HttpClient.BaseAddress.AbsolutePath + "/teams/{id}";
                    // Assigning Path makes UriBuilder escape the braces, so the placeholder is
                    // matched in its escaped form "%7Bid%7D". For example, id 42 turns
                    // "/teams/%7Bid%7D" into "/teams/42". The id is a long, so there is no null
                    // check and no Validate call here.
                    uriBuilder.Path = uriBuilder.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));


                    // This starts an empty name-value collection that the query tokens add to. Its
                    // ToString produces URL-encoded "key=value&key=value" text.
                    var parseQueryString = HttpUtility.ParseQueryString(string.Empty);

                    // Every credential fetched below is collected here so that all of them can be
                    // rate-limited together if the server answers 429.
                    var tokenBaseLocalVars = new List<TokenBase>();
                    // The header credentials are applied in the order X-MIVAZA-OTP, Authorization,
                    // Sudo. Each GetAsync receives the caller's cancellation token, so the call
                    // can be cancelled before anything is sent.
                    var tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                    tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessage);

                    var tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessage);

                    var tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessage);

                    // After each UseInQuery, Query is reassigned from the whole collection, so the
                    // builder always carries every parameter added so far. The lower-case "sudo"
                    // below is requested as a separate key from the "Sudo" header.
                    var tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    tokenAccessToken.UseInQuery(httpRequestMessage, uriBuilder, parseQueryString);
                    uriBuilder.Query = parseQueryString.ToString();
                    var tokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQuery);
                    tokenSudoQuery.UseInQuery(httpRequestMessage, uriBuilder, parseQueryString);
                    uriBuilder.Query = parseQueryString.ToString();
                    var tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken);
                    tokenToken.UseInQuery(httpRequestMessage, uriBuilder, parseQueryString);
                    uriBuilder.Query = parseQueryString.ToString();
                    // RequestUri is copied from the builder only after the last query token has
                    // been applied. A query token added after this line would not reach the
                    // server.
                    httpRequestMessage.RequestUri = uriBuilder.Uri;

                    // The basic token is fetched with an empty key and applied as a header with an
                    // empty argument. It can come after RequestUri because it only touches
                    // headers, and it is still added to the rate-limit list.
                    var tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    tokenBasic.UseInHeader(httpRequestMessage, "");
                    // SelectHeaderAccept receives the only media type this call accepts, and an
                    // Accept header is added only when it returns a non-null value.
                    var acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessage.Method = new HttpMethod("GET");
                    // The time is taken immediately before sending. The After hook subtracts it
                    // from the response's DownloadedAt to log the round trip in seconds.
                    var requestedAtLocalVar = DateTime.UtcNow;
                    // SendAsync does not throw for non-success status codes, so a 404 or 500 still
                    // arrives here as a normal response. Network failures and cancellation throw
                    // into the catch block.
                    using (var httpResponseMessage = await HttpClient.SendAsync(httpRequestMessage, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into one string whatever the status code is, so
                        // error bodies are also available to the wrapper.
                        string responseContent = await httpResponseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the route template rather than the filled-in path,
                        // together with the request time and the class's shared serializer
                        // options.
                        var apiResponseLocalVar = new OrgGetTeamApiResponse(LoggerFactory.CreateLogger<OrgGetTeamApiResponse>(), httpRequestMessage, httpResponseMessage, responseContent, "/teams/{id}", requestedAtLocalVar, this._jsonSerializerOptions);
                        // The After hook logs before the Events callback runs. If an event
                        // subscriber throws, the exception lands in the catch below and the caller
                        // gets the exception instead of this response.
                        AfterOrgGetTeamDefaultImplementation(apiResponseLocalVar, id);

                        Events.ExecuteOnOrgGetTeam(apiResponseLocalVar);
                        // On HTTP 429, BeginRateLimit is called on every token used for this
                        // request, header and query tokens alike. The response is still returned
                        // normally rather than thrown.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenLocalVar in tokenBaseLocalVars)
                                tokenLocalVar.BeginRateLimit();
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The hook gets both the route template and the path the builder held at the time
                // of the failure. The error event fires next, and the bare throw keeps the
                // original stack trace.
                OnErrorOrgGetTeamDefaultImplementation(e, "/teams/{id}", uriBuilder.Path, id);
                Events.ExecuteOnErrorOrgGetTeam(e);
                throw;
            }
        }

        /// <summary>
        /// Only null is rejected; empty strings pass. An empty username, for example, produces
        /// "/users//orgs/acme/permissions".
        /// </summary>
        private void ValidateOrgGetUserPermissions(string username, string org)
        {
            if (username == null)
                throw new ArgumentNullException(paramName: nameof(username));

            if (org == null)
                throw new ArgumentNullException(paramName: nameof(org));
        }

        /// <summary>
        /// Writes one information line per completed call, holding the seconds between RequestedAt
        /// and DownloadedAt, the status code and the response's Path.
        /// </summary>
        private void AfterOrgGetUserPermissionsDefaultImplementation(IOrgGetUserPermissionsApiResponse apiResponseLocalVar, string username, string org)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }
        /// <summary>
        /// Called from the catch block of OrgGetUserPermissionsAsync before the error event and the
        /// rethrow. It logs the exception at error level with a fixed message.
        /// </summary>
        private void OnErrorOrgGetUserPermissionsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username, string org)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }
        /// <summary>
        /// Any exception becomes null here, including a null argument, cancellation, transport
        /// errors and exceptions thrown by event subscribers. The inner method has already logged
        /// it and fired the error event.
        /// </summary>
        public async System.Threading.Tasks.Task<IOrgGetUserPermissionsApiResponse> OrgGetUserPermissionsOrDefaultAsync(string username, string org, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                return await OrgGetUserPermissionsAsync(username, org, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // A null result does not tell cancellation apart from failure. A non-null result
                // may still carry a non-success status such as 404 or 429.
                return null;
            }
        }
        /// <param name="username">username of the user</param>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken">Cancellation token is there to stop this method from continuing to run should the calling system no longer require the results of it's processing.</param>
        /// <returns>A <see cref="IOrgGetUserPermissionsApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IOrgGetUserPermissionsApiResponse> OrgGetUserPermissionsAsync(string username, string org, System.Threading.CancellationToken cancellationToken = default)
        {
            // Follows the same construction and send sequence as OrgGetTeamAsync, with two path
            // placeholders and argument validation added.
            var uriBuilder = new UriBuilder();
            try
            {
                // Validation runs inside the try, so an ArgumentNullException is also logged and
                // raised through the error event before it propagates.
                ValidateOrgGetUserPermissions(username, org);

                using (var httpRequestMessage = new HttpRequestMessage())
                {
                    uriBuilder.Host = HttpClient.BaseAddress.Host;
                    uriBuilder.Port = HttpClient.BaseAddress.Port;
                    uriBuilder.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilder.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/users/{username}/orgs/{org}/permissions" : HttpClient.BaseAddress.AbsolutePath + "/users/{username}/orgs/{org}/permissions";
                    // Uri.EscapeDataString also escapes "/", so username "a/b" becomes "a%2Fb" and
                    // stays a single path segment. "a b" becomes "a%20b".
                    uriBuilder.Path = uriBuilder.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));
                    uriBuilder.Path = uriBuilder.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));


                    var parseQueryString = HttpUtility.ParseQueryString(string.Empty);

                    // The token list, the header and query credentials and the Query rebuild after
                    // each query token match OrgGetTeamAsync step for step.
                    var tokenBaseLocalVars = new List<TokenBase>();
                    var tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                    tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessage);

                    var tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessage);

                    var tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessage);

                    var tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    tokenAccessToken.UseInQuery(httpRequestMessage, uriBuilder, parseQueryString);
                    uriBuilder.Query = parseQueryString.ToString();
                    var tokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQuery);
                    tokenSudoQuery.UseInQuery(httpRequestMessage, uriBuilder, parseQueryString);
                    uriBuilder.Query = parseQueryString.ToString();
                    var tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken);
                    tokenToken.UseInQuery(httpRequestMessage, uriBuilder, parseQueryString);
                    uriBuilder.Query = parseQueryString.ToString();
                    // As before, the URI is fixed here, after the three query tokens and before
                    // the basic token header.
                    httpRequestMessage.RequestUri = uriBuilder.Uri;

                    var tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    tokenBasic.UseInHeader(httpRequestMessage, "");
                    // An Accept header is added here, but OrgIsMemberAsync and
                    // OrgIsPublicMemberAsync send none.
                    var acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessage.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessage.Method = new HttpMethod("GET");
                    var requestedAtLocalVar = DateTime.UtcNow;
                    // The request time is taken just above, and non-success statuses come back as
                    // responses rather than exceptions.
                    using (var httpResponseMessage = await HttpClient.SendAsync(httpRequestMessage, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContent = await httpResponseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The route template passed here must match the one given to the error
                        // hook below, so that success and failure logs name the same route.
                        var apiResponseLocalVar = new OrgGetUserPermissionsApiResponse(LoggerFactory.CreateLogger<OrgGetUserPermissionsApiResponse>(), httpRequestMessage, httpResponseMessage, responseContent, "/users/{username}/orgs/{org}/permissions", requestedAtLocalVar, this._jsonSerializerOptions);
                        AfterOrgGetUserPermissionsDefaultImplementation(apiResponseLocalVar, username, org);

                        Events.ExecuteOnOrgGetUserPermissions(apiResponseLocalVar);
                        // A 429 marks all six tokens collected above through BeginRateLimit.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenLocalVar in tokenBaseLocalVars)
                                tokenLocalVar.BeginRateLimit();
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The path may be the builder's default when validation failed, because validation
                // runs before the path is assigned.
                OnErrorOrgGetUserPermissionsDefaultImplementation(e, "/users/{username}/orgs/{org}/permissions", uriBuilder.Path, username, org);
                Events.ExecuteOnErrorOrgGetUserPermissions(e);
                throw;
            }
        }

        /// <summary>
        /// Checks org before username, so when both are null the exception names org.
        /// </summary>
        private void ValidateOrgIsMember(string org, string username)
        {
            if (org == null)
                throw new ArgumentNullException(paramName: nameof(org));

            if (username == null)
                throw new ArgumentNullException(paramName: nameof(username));
        }

        /// <summary>
        /// Logs the same elapsed time, status and path line as the other After hooks.
        /// </summary>
        private void AfterOrgIsMemberDefaultImplementation(IOrgIsMemberApiResponse apiResponseLocalVar, string org, string username)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }
        /// <summary>
        /// Logs at error level only. Rethrowing is left to the calling method's catch block.
        /// </summary>
        private void OnErrorOrgIsMemberDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string username)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }
        /// <summary>
        /// Swallows every exception from OrgIsMemberAsync and returns null. The status code of a
        /// non-null result still has to be checked by the caller.
        /// </summary>
        public async System.Threading.Tasks.Task<IOrgIsMemberApiResponse> OrgIsMemberOrDefaultAsync(string org, string username, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                return await OrgIsMemberAsync(org, username, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation token is there to stop this method from continuing to run should the calling system no longer require the results of it's processing.</param>
        /// <returns>A <see cref="IOrgIsMemberApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IOrgIsMemberApiResponse> OrgIsMemberAsync(string org, string username, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder stays reachable from the catch block, as in the other request methods.
            var uriBuilder = new UriBuilder();
            try
            {
                // A null org or username throws inside the try, so the error hook and event see it
                // too.
                ValidateOrgIsMember(org, username);

                using (var httpRequestMessage = new HttpRequestMessage())
                {
                    uriBuilder.Host = HttpClient.BaseAddress.Host;
                    uriBuilder.Port = HttpClient.BaseAddress.Port;
                    uriBuilder.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilder.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/members/{username}" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/members/{username}";
                    // The two placeholders are distinct strings, so the order of replacement does
                    // not matter. Org "acme" and username "bo" give "/orgs/acme/members/bo".
                    uriBuilder.Path = uriBuilder.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    uriBuilder.Path = uriBuilder.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));


                    var parseQueryString = HttpUtility.ParseQueryString(string.Empty);

                    var tokenBaseLocalVars = new List<TokenBase>();
                    var tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                    tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessage);

                    var tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessage);

                    var tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessage);

                    var tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    tokenAccessToken.UseInQuery(httpRequestMessage, uriBuilder, parseQueryString);
                    uriBuilder.Query = parseQueryString.ToString();
                    var tokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQuery);
                    tokenSudoQuery.UseInQuery(httpRequestMessage, uriBuilder, parseQueryString);
                    uriBuilder.Query = parseQueryString.ToString();
                    var tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken);
                    tokenToken.UseInQuery(httpRequestMessage, uriBuilder, parseQueryString);
                    uriBuilder.Query = parseQueryString.ToString();
                    httpRequestMessage.RequestUri = uriBuilder.Uri;

                    var tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    // Unlike OrgGetTeamAsync and OrgGetUserPermissionsAsync, this request goes out
                    // with no Accept header.
                    tokenBasic.UseInHeader(httpRequestMessage, "");
                    httpRequestMessage.Method = new HttpMethod("GET");
                    var requestedAtLocalVar = DateTime.UtcNow;
                    using (var httpResponseMessage = await HttpClient.SendAsync(httpRequestMessage, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContent = await httpResponseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wrapped the same way as the other responses, so the result is read from
                        // the status code the wrapper carries.
                        var apiResponseLocalVar = new OrgIsMemberApiResponse(LoggerFactory.CreateLogger<OrgIsMemberApiResponse>(), httpRequestMessage, httpResponseMessage, responseContent, "/orgs/{org}/members/{username}", requestedAtLocalVar, this._jsonSerializerOptions);
                        AfterOrgIsMemberDefaultImplementation(apiResponseLocalVar, org, username);

                        Events.ExecuteOnOrgIsMember(apiResponseLocalVar);
                        // Rate limiting on 429 covers every collected token, as in the other
                        // methods.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenLocalVar in tokenBaseLocalVars)
                                tokenLocalVar.BeginRateLimit();
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports the membership route template and the current builder path, then
                // rethrows unchanged.
                OnErrorOrgIsMemberDefaultImplementation(e, "/orgs/{org}/members/{username}", uriBuilder.Path, org, username);
                Events.ExecuteOnErrorOrgIsMember(e);
                throw;
            }
        }

        /// <summary>
        /// Same null rules as ValidateOrgIsMember, with org checked first.
        /// </summary>
        private void ValidateOrgIsPublicMember(string org, string username)
        {
            if (org == null)
                throw new ArgumentNullException(paramName: nameof(org));

            if (username == null)
                throw new ArgumentNullException(paramName: nameof(username));
        }

        /// <summary>
        /// Logs one information line per finished public-membership call.
        /// </summary>
        private void AfterOrgIsPublicMemberDefaultImplementation(IOrgIsPublicMemberApiResponse apiResponseLocalVar, string org, string username)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }
        /// <summary>
        /// Logs the exception only. The event and the rethrow follow in the caller's catch block.
        /// </summary>
        private void OnErrorOrgIsPublicMemberDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string username)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }
        /// <summary>
        /// Returns null on any exception from OrgIsPublicMemberAsync, including cancellation.
        /// </summary>
        public async System.Threading.Tasks.Task<IOrgIsPublicMemberApiResponse> OrgIsPublicMemberOrDefaultAsync(string org, string username, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                return await OrgIsPublicMemberAsync(org, username, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                return null;
            }
        }
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation token is there to stop this method from continuing to run should the calling system no longer require the results of it's processing.</param>
        /// <returns>A <see cref="IOrgIsPublicMemberApiResponse"/></returns>
        public async System.Threading.Tasks.Task<IOrgIsPublicMemberApiResponse> OrgIsPublicMemberAsync(string org, string username, System.Threading.CancellationToken cancellationToken = default)
        {
            // Same flow as OrgIsMemberAsync, differing only in the public_members route, the
            // wrapper type and the hooks.
            var uriBuilder = new UriBuilder();
            try
            {
                // Validation first, so no credential is fetched for a call that has a null
                // argument.
                ValidateOrgIsPublicMember(org, username);

                using (var httpRequestMessage = new HttpRequestMessage())
                {
                    uriBuilder.Host = HttpClient.BaseAddress.Host;
                    uriBuilder.Port = HttpClient.BaseAddress.Port;
                    uriBuilder.Scheme = HttpClient.BaseAddress.Scheme;
                    // An empty org is not rejected and gives "/orgs//public_members/bo".
                    uriBuilder.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/public_members/{username}" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/public_members/{username}";
                    uriBuilder.Path = uriBuilder.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    uriBuilder.Path = uriBuilder.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));


                    var parseQueryString = HttpUtility.ParseQueryString(string.Empty);

                    var tokenBaseLocalVars = new List<TokenBase>();
                    var tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                    tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessage);

                    var tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessage);

                    var tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessage);

                    var tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    tokenAccessToken.UseInQuery(httpRequestMessage, uriBuilder, parseQueryString);
                    uriBuilder.Query = parseQueryString.ToString();
                    var tokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQuery);
                    tokenSudoQuery.UseInQuery(httpRequestMessage, uriBuilder, parseQueryString);
                    uriBuilder.Query = parseQueryString.ToString();
                    var tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken);
                    tokenToken.UseInQuery(httpRequestMessage, uriBuilder, parseQueryString);
                    uriBuilder.Query = parseQueryString.ToString();
                    // The URI is fixed after the query credentials; the basic token that follows
                    // is header-only.
                    httpRequestMessage.RequestUri = uriBuilder.Uri;

                    var tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasic);
                    // No Accept header is set before the method is assigned, as in
                    // OrgIsMemberAsync.
                    tokenBasic.UseInHeader(httpRequestMessage, "");
                    httpRequestMessage.Method = new HttpMethod("GET");
                    var requestedAtLocalVar = DateTime.UtcNow;
                    using (var httpResponseMessage = await HttpClient.SendAsync(httpRequestMessage, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContent = await httpResponseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper gets the unfilled route template, the body text and the
                        // request time.
                        var apiResponseLocalVar = new OrgIsPublicMemberApiResponse(LoggerFactory.CreateLogger<OrgIsPublicMemberApiResponse>(), httpRequestMessage, httpResponseMessage, responseContent, "/orgs/{org}/public_members/{username}", requestedAtLocalVar, this._jsonSerializerOptions);
                        AfterOrgIsPublicMemberDefaultImplementation(apiResponseLocalVar, org, username);

                        Events.ExecuteOnOrgIsPublicMember(apiResponseLocalVar);
                        // A 429 response starts the rate limit on every collected token and is
                        // still returned.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenLocalVar in tokenBaseLocalVars)
                                tokenLocalVar.BeginRateLimit();
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The bare throw preserves the original exception after the hook and the error
                // event have seen it.
                OnErrorOrgIsPublicMemberDefaultImplementation(e, "/orgs/{org}/public_members/{username}", uriBuilder.Path, org, username);
                Events.ExecuteOnErrorOrgIsPublicMember(e);
                throw;
            }
        }

        /// <summary>
        /// Only org is checked. The paging options are not validated here.
        /// </summary>
        private void ValidateOrgListActionsSecrets(string org)
        {
            if (org == null)
                throw new ArgumentNullException(paramName: nameof(org));
        }

        /// <summary>
        /// Receives the page and limit options along with org, but logs only the time, status and
        /// path.
        /// </summary>
        private void AfterOrgListActionsSecretsDefaultImplementation(IOrgListActionsSecretsApiResponse apiResponseLocalVar, string org, Option<int> page, Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }
        /// <summary>
        /// Logs at error level with a fixed message, for use in the list call's catch path.
        /// </summary>
        private void OnErrorOrgListActionsSecretsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }
        /// <summary>
        /// Passes page and limit through unchanged, so their defaults reach the inner call as
        /// given.
        /// </summary>
        public async System.Threading.Tasks.Task<IOrgListActionsSecretsApiResponse> OrgListActionsSecretsOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Both the response's status code and a null result have to be checked, because
                // errors are only reported through null.
                return await OrgListActionsSecretsAsync(org, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // Any exception, including an ArgumentNullException for a null org, ends here as a
                // null result.
                return null;
            }
        }
    }
}
