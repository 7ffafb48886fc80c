/*
 * Builds and sends authenticated HTTP calls for organization endpoints: uploading an avatar,
 * blocking a user, checking whether a user is blocked and listing blocked users, plus the
 * validation and logging helpers for unblocking. Each async method first validates its arguments.
 * It then composes the URI from the HttpClient base address and a path template, attaches every
 * key token from ApiKeyProvider and a basic token, sends the request, and wraps the raw reply in a
 * per-endpoint response object. That object is logged and passed to the shared Events hub, and a
 * 429 status puts every token used into rate-limit mode. Failures are logged, reported through
 * Events and rethrown, while each OrDefault variant turns any exception into a null result.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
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

using Mivaza.Net.Model;
using Mivaza.Net.Client;
using System.Runtime.CompilerServices;

using Microsoft.Extensions.Logging;

using Polly;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class OrganizationApi : IOrganizationApi
    {
        /// <summary>
        /// Updates the Avatar of a Organization
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgUpdateAvatarApiResponse</returns>
        public async Task<IOrgUpdateAvatarApiResponse> OrgUpdateAvatarAsync(string org, Option<UpdateUserAvatarOption> body = default, CancellationToken cancellationToken = default)
        {
            // The builder is created outside the try so the catch block can still report the path
            // built so far; if validation throws, it still holds the builder's default path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Any exception from validation lands in the catch block below, where it is
                // logged, raised as an error event and rethrown before any token is fetched or
                // anything is sent.
                ValidateOrgUpdateAvatar(org, body);
                // The request message is disposed when this block ends, and disposing it also
                // disposes whatever content was assigned to it.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {

                    // Only host, port and scheme are copied from the base address; its path is
                    // combined separately below, and any query on the base address is not carried
                    // over because Query is rebuilt only from the collection.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
            
                    // When the base path is just "/", the template is used as is; otherwise it is
                    // appended, so a base path "/api/v1" yields "/api/v1/orgs/{org}/avatar".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/avatar" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/avatar";
            
                    // Assigning Path escapes the braces, so the placeholder sits in the path as
                    // "%7Borg%7D" and that escaped form is what gets replaced; org "acme" gives
                    // "/orgs/acme/avatar", and data-escaping keeps a "/" inside the name from
                    // adding a path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));

                    // Starts an empty query collection whose ToString yields a URL-encoded query;
                    // this endpoint adds no parameters of its own, so only the query-placed tokens
                    // below write into it.
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    if (body.IsSet)
                    {
                        // A body value that is a Stream is sent as raw stream content; any other
                        // value is serialized to JSON with the shared serializer options. When the
                        // body is not set the request carries no content, and the content type
                        // below is then skipped.
                        httpRequestMessageLocalVar.Content = (object)body.Value is Stream streamLocalVar ? new StreamContent(streamLocalVar) : new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }
            
                    // Every token attached to this request is collected here so that a 429 reply
                    // can put each of them into rate-limit mode afterwards.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    
                    // Header tokens are fetched and attached one at a time; each lookup is awaited
                    // with the caller's cancellation token, so cancelling can stop the call before
                    // anything is sent.
                    ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                    tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
            
                    ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorization);
                    tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
            
                    ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudo);
                    tokenSudo.UseInHeader(httpRequestMessageLocalVar);
            
                    ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    // Query-placed tokens write into the shared collection, and Query is rebuilt
                    // from it after each one, so the builder always reflects every value added so
                    // far.
                    tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                    // Lowercase "sudo" is a separate key from the header key "Sudo" above; this
                    // one is fetched and placed in the query string.
                    ApiKeyToken tokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQuery);
                    tokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                    ApiKeyToken tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken);
                    tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                    // The URI is fixed only after the last query token has been applied; setting
                    // it earlier would send the request without those query values.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
            
                    // The basic token is looked up with an empty key and goes into a header, so it
                    // can be attached after the URI has been fixed.
                    BasicToken tokenBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicToken);
                    tokenBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // The shared helper picks the content type from the two listed media types,
                    // and it is applied only when both a choice and a body exist.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(
                        new string[] {
                            "application/json",
                            "text/plain"
                        }
                    );

                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content is not null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);
                    }

                    // Avatar uploads use POST with the body built above.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Captured just before sending; together with the response's download time it
                    // gives the elapsed seconds that the after-hook logs.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    // The response is disposed when this block exits, so its body is read fully
                    // into a string first and the response object keeps that string rather than
                    // the live stream.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The path given is the template, not the filled-in path, so logs and
                        // events identify the endpoint rather than the particular organization.
                        OrganizationApi.OrgUpdateAvatarApiResponse apiResponseLocalVar = new OrganizationApi.OrgUpdateAvatarApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgUpdateAvatarApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, path: "/orgs/{org}/avatar", requestedAt: requestedAtLocalVar, jsonSerializerOptions: _jsonSerializerOptions);

                        // The log entry is written before the event is raised, so it exists even
                        // if an event handler throws; such a throw then goes through the catch
                        // block below like any other failure.
                        AfterOrgUpdateAvatarDefaultImplementation(apiResponseLocalVar, org, body);

                        Events.ExecuteOnOrgUpdateAvatar(apiResponseLocalVar);

                        // A 429 reply is still returned to the caller rather than thrown; it only
                        // makes each collected token begin its rate limit, which affects later
                        // requests using those tokens.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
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
                // Logs the exception with the path template, the path built so far and the
                // arguments, then raises the error event; the bare throw keeps the original stack
                // trace for the caller.
                OnErrorOrgUpdateAvatarDefaultImplementation(e, "/orgs/{org}/avatar", uriBuilderLocalVar.Path, org, body);
                Events.ExecuteOnErrorOrgUpdateAvatar(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateOrganizationBlockUser(string org, string username, Option<string> note)
        {
            // Only null is rejected here; empty strings pass and are placed into the path as
            // given.
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            if (username == null)
                throw new ArgumentNullException(nameof(username));

            // A note that is set must carry a non-null value; an unset note passes and is simply
            // left out of the query.
            if (note.IsSet && note.Value == null)
                throw new ArgumentNullException(nameof(note));
        }

        /// <summary>
        /// Logs the server response
        /// </summary>
        private void AfterOrganizationBlockUserDefaultImplementation(IOrganizationBlockUserApiResponse apiResponseLocalVar, string org, string username, Option<string> note)
        {
            // Message template placeholders are bound by their order of appearance, so the elapsed
            // seconds, left-aligned to nine characters, the status code and the path fill the
            // three slots in that order.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception of a failed request
        /// </summary>
        private void OnErrorOrganizationBlockUserDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string username, Option<string> note)
        {
            // Only the exception and a fixed message are logged; the path and argument parameters
            // are accepted but not written out.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Block a user from the organization
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="note"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrganizationBlockUserApiResponse</returns>
        public async Task<IOrganizationBlockUserApiResponse> OrganizationBlockUserOrDefaultAsync(string org, string username, Option<string> note = default, CancellationToken cancellationToken = default)
        {
            // Any exception from the full call, including validation errors and cancellation, is
            // swallowed and null is returned; by then the inner method has already logged it and
            // raised the error event.
            try
            {
                return await OrganizationBlockUserAsync(org, username, note, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Block a user from the organization
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="note"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrganizationBlockUserApiResponse</returns>
        public async Task<IOrganizationBlockUserApiResponse> OrganizationBlockUserAsync(string org, string username, Option<string> note = default, CancellationToken cancellationToken = default)
        {
            // Declared before the try so the catch block can report the partially built path,
            // including the default path when validation fails.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Rejects a null org, username or set-but-null note before any network work,
                // routing the failure through the catch block.
                ValidateOrganizationBlockUser(org, username, note);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {

                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
            
                    // With a root base path, org "acme" and username "bob" the two replacements
                    // below produce "/orgs/acme/blocks/bob"; a base path "/api/v1" is prefixed to
                    // that.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/blocks/{username}" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/blocks/{username}";
            
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
            
                    // The username placeholder is replaced separately, in its escaped form
                    // "%7Busername%7D", after the org placeholder.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));

                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // The note goes into the query only when set, so note "spam" gives "note=spam"
                    // before any token values are appended.
                    if (note.IsSet)
                    {
                        parseQueryStringLocalVar["note"] = ClientUtils.ParameterToString(note.Value);
                    }

                    // The query is written once before the tokens so the note is present even when
                    // no query token adds a value.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Collects every token used here so a 429 reply can rate-limit all of them
                    // together.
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
            
                    ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    // Each query token adds to the same collection that already holds the note,
                    // and the refreshed query keeps both.
                    tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                    ApiKeyToken tokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQuery);
                    tokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                    ApiKeyToken tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken);
                    tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                    // Fixed after the last query refresh so the note and every query token end up
                    // in the sent URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
            
                    BasicToken tokenBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicToken);
                    tokenBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // Blocking uses PUT on the same path that the check method reads with GET; no
                    // body or Accept header is set.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The template path is recorded, so every block call is logged under one
                        // endpoint name regardless of org or user.
                        OrganizationApi.OrganizationBlockUserApiResponse apiResponseLocalVar = new OrganizationApi.OrganizationBlockUserApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrganizationBlockUserApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, path: "/orgs/{org}/blocks/{username}", requestedAt: requestedAtLocalVar, jsonSerializerOptions: _jsonSerializerOptions);

                        // Logs timing, status and path first; the event below sees the same
                        // response object.
                        AfterOrganizationBlockUserDefaultImplementation(apiResponseLocalVar, org, username, note);

                        Events.ExecuteOnOrganizationBlockUser(apiResponseLocalVar);

                        // Rate limiting is triggered by the status code alone; the response is
                        // still returned normally.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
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
                // Reports the failure with template and built path, raises the error event, then
                // rethrows unchanged.
                OnErrorOrganizationBlockUserDefaultImplementation(e, "/orgs/{org}/blocks/{username}", uriBuilderLocalVar.Path, org, username, note);
                Events.ExecuteOnErrorOrganizationBlockUser(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateOrganizationCheckUserBlock(string org, string username)
        {
            // Only null arguments are rejected; any other string, empty included, goes into the
            // path after escaping.
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            if (username == null)
                throw new ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Logs the server response
        /// </summary>
        private void AfterOrganizationCheckUserBlockDefaultImplementation(IOrganizationCheckUserBlockApiResponse apiResponseLocalVar, string org, string username)
        {
            // Same positional binding as the other after-hooks: seconds, status code, then path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception of a failed request
        /// </summary>
        private void OnErrorOrganizationCheckUserBlockDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string username)
        {
            // The exception is logged with a fixed message; the remaining parameters are not used
            // in the output.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Checks if a user is blocked by the organization
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrganizationCheckUserBlockApiResponse</returns>
        public async Task<IOrganizationCheckUserBlockApiResponse> OrganizationCheckUserBlockOrDefaultAsync(string org, string username, CancellationToken cancellationToken = default)
        {
            // Wraps the check call so that any failure yields null instead of an exception, after
            // logging and the error event have already happened inside.
            try
            {
                return await OrganizationCheckUserBlockAsync(org, username, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Checks if a user is blocked by the organization
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrganizationCheckUserBlockApiResponse</returns>
        public async Task<IOrganizationCheckUserBlockApiResponse> OrganizationCheckUserBlockAsync(string org, string username, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the error hook can read the path even when the failure comes
            // before the path is built.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateOrganizationCheckUserBlock(org, username);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {

                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
            
                    // Same template as the block call; only the HTTP method below distinguishes
                    // checking from blocking.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/blocks/{username}" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/blocks/{username}";
            
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
            
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));

                    // This endpoint has no query parameters of its own, so the builder's query
                    // stays empty until the first token refresh below.
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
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
            
                    ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    // After this token writes into the collection, Query is rebuilt so the builder
                    // carries the value.
                    tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                    ApiKeyToken tokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQuery);
                    tokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                    ApiKeyToken tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken);
                    tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                    // Must follow the final query refresh, otherwise the query tokens would be
                    // missing from the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
            
                    BasicToken tokenBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicToken);
                    tokenBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // A GET without content or an Accept header; the outcome is carried by the
                    // status code and body wrapped in the response object.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The body is already read into a string, so the response object stays
                        // usable after the HTTP response is disposed.
                        OrganizationApi.OrganizationCheckUserBlockApiResponse apiResponseLocalVar = new OrganizationApi.OrganizationCheckUserBlockApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrganizationCheckUserBlockApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, path: "/orgs/{org}/blocks/{username}", requestedAt: requestedAtLocalVar, jsonSerializerOptions: _jsonSerializerOptions);

                        AfterOrganizationCheckUserBlockDefaultImplementation(apiResponseLocalVar, org, username);

                        Events.ExecuteOnOrganizationCheckUserBlock(apiResponseLocalVar);

                        // A 429 reply rate-limits every token collected above, including the basic
                        // token.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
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
                // Logs through the error hook and raises the error event before rethrowing, so the
                // OrDefault wrapper only has to swallow the exception.
                OnErrorOrganizationCheckUserBlockDefaultImplementation(e, "/orgs/{org}/blocks/{username}", uriBuilderLocalVar.Path, org, username);
                Events.ExecuteOnErrorOrganizationCheckUserBlock(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateOrganizationListBlocks(string org)
        {
            // Only org is checked; page and limit are not validated, so any int, including zero or
            // negative values, is sent as given.
            if (org == null)
                throw new ArgumentNullException(nameof(org));
        }

        /// <summary>
        /// Logs the server response
        /// </summary>
        private void AfterOrganizationListBlocksDefaultImplementation(IOrganizationListBlocksApiResponse apiResponseLocalVar, string org, Option<int> page, Option<int> limit)
        {
            // Page and limit are accepted but not logged; only timing, status and path are
            // written.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception of a failed request
        /// </summary>
        private void OnErrorOrganizationListBlocksDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Option<int> page, Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List users blocked by the organization
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results (optional, default to 50)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrganizationListBlocksApiResponse</returns>
        public async Task<IOrganizationListBlocksApiResponse> OrganizationListBlocksOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Returns null for any failure of the list call, so callers cannot tell a bad argument
            // from a network error or cancellation.
            try
            {
                return await OrganizationListBlocksAsync(org, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// List users blocked by the organization
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results (optional, default to 50)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrganizationListBlocksApiResponse</returns>
        public async Task<IOrganizationListBlocksApiResponse> OrganizationListBlocksAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Declared before the try so the catch block can pass the path built so far to the
            // error hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateOrganizationListBlocks(org);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {

                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
            
                    // A root base path leaves "/orgs/{org}/blocks" unchanged; any other base path
                    // is placed in front of it.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/blocks" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/blocks";
            
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));

                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                    // Each paging value is added only when set, so page 2 with limit 10 gives
                    // "page=2&limit=10", and unset values are omitted from the URI entirely.
                    if (page.IsSet)
                    {
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value);
                    }

                    if (limit.IsSet)
                    {
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value);
                    }

                    // Written before the tokens so the paging values are present even if no query
                    // token adds anything.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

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
            
                    ApiKeyToken tokenAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccessToken);
                    // The token writes into the same collection as the paging values, and the
                    // refreshed query keeps all of them.
                    tokenAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                    ApiKeyToken tokenSudoQuery = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQuery);
                    tokenSudoQuery.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                    ApiKeyToken tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenToken);
                    tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                    // Fixed only after every query token so that paging values and tokens all
                    // reach the sent URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
            
                    BasicToken tokenBasicToken = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicToken);
                    tokenBasicToken.UseInHeader(httpRequestMessageLocalVar, "");

                    // The helper picks the Accept type from the single JSON entry, and the header
                    // is added only when it returns a value.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(
                        new string[]
                        {
                            "application/json"
                        });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add( new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }
            
                    // Listing uses GET; unlike the check call it asks for JSON through the Accept
                    // header set above.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string rawContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The raw JSON string is handed to the response object together with the
                        // shared serializer options, so any parsing of the list relies on that
                        // object.
                        OrganizationApi.OrganizationListBlocksApiResponse apiResponseLocalVar = new OrganizationApi.OrganizationListBlocksApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrganizationListBlocksApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, rawContentLocalVar, path: "/orgs/{org}/blocks", requestedAt: requestedAtLocalVar, jsonSerializerOptions: _jsonSerializerOptions);

                        AfterOrganizationListBlocksDefaultImplementation(apiResponseLocalVar, org, page, limit);

                        Events.ExecuteOnOrganizationListBlocks(apiResponseLocalVar);

                        // Even on 429 the response is returned; each token used is told to begin
                        // its rate limit.
                        if (httpResponseMessageLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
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
                // Reports the template, built path and paging arguments to the error hook, raises
                // the error event and rethrows.
                OnErrorOrganizationListBlocksDefaultImplementation(e, "/orgs/{org}/blocks", uriBuilderLocalVar.Path, org, page, limit);
                Events.ExecuteOnErrorOrganizationListBlocks(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateOrganizationUnblockUser(string org, string username)
        {
            // Rejects a null org or username; empty strings are not checked here.
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            if (username == null)
                throw new ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Logs the server response
        /// </summary>
        private void AfterOrganizationUnblockUserDefaultImplementation(IOrganizationUnblockUserApiResponse apiResponseLocalVar, string org, string username)
        {
            // Logs elapsed seconds, status code and path, bound to the placeholders by position,
            // for an unblock reply.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }
    }
}
