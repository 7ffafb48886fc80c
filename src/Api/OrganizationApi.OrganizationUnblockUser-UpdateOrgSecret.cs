/*
 * Sends requests to four organization endpoints through one partial API class: unblocking a user
 * with DELETE, renaming with a POST body, and searching teams with a GET query; for updating a
 * secret it holds the validation, the logging hooks and a null-returning wrapper. Each Async
 * method validates its arguments, builds the URI from HttpClient.BaseAddress, attaches credentials
 * from ApiKeyProvider and BasicTokenProvider in a fixed order, sends, and wraps the result in a
 * typed response. It then runs the After hook and the public event, and starts rate limiting on
 * every token when the status is 429. Any failure passes through the OnError hook and event before
 * being rethrown; the OrDefault variants turn it into null.
 */
#nullable enable

#pragma warning disable CS0612
#pragma warning disable CS1634
#pragma warning disable CS8073
#pragma warning disable CA1822
#pragma warning disable CA1861
#pragma warning disable SYSLIB0014

using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class OrganizationApi : IOrganizationApi
    {
        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        private void OnErrorOrganizationUnblockUserDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string username)
        {
            // The flag starts false, so the error is logged unless a partial implementation of
            // OnErrorOrganizationUnblockUser sets it to true. If no other part of the class
            // implements that hook, the call does nothing and the default error log always runs.
            bool suppressDefaultLog = false;
            // The hook receives both the path template and the path the builder held at failure
            // time, along with the original arguments, so it can report the request in either
            // form.
            OnErrorOrganizationUnblockUser(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, org, username);
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Processes the server error
        /// </summary>
        partial void OnErrorOrganizationUnblockUser(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string username);

        /// <summary>
        /// Unblock a user from the organization
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="IOrganizationUnblockUserApiResponse"/></returns>
        public async Task<IOrganizationUnblockUserApiResponse?> OrganizationUnblockUserOrDefaultAsync(string org, string username, CancellationToken cancellationToken = default)
        {
            // Every exception type is caught here, including cancellation and argument errors. The
            // error hook, default log and error event have already run inside
            // OrganizationUnblockUserAsync before it rethrew, so this wrapper only changes how the
            // caller sees the failure.
            try
            {
                return await OrganizationUnblockUserAsync(org, username, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null result stands for any failure; the caller gets no exception detail
                // through this method.
                return null;
            }
        }

        /// <summary>
        /// Unblock a user from the organization
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IOrganizationUnblockUserApiResponse}"/></returns>
        public async Task<IOrganizationUnblockUserApiResponse> OrganizationUnblockUserAsync(string org, string username, CancellationToken cancellationToken = default)
        {
            // The builder is created before the try so the catch block can pass its Path to the
            // error hooks. If the failure happens before the path is assigned, that Path is still
            // the builder's default "/" rather than the endpoint path.
            var uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs before any request object or credential lookup, so an exception thrown here
                // goes straight to the catch block with no HTTP traffic.
                ValidateOrganizationUnblockUser(org, username);

                // The request message is disposed when this block ends, which is after the
                // response wrapper has been built and returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Scheme, host and port are copied from HttpClient.BaseAddress. The
                    // null-forgiving operator only silences the compiler warning: a client without
                    // a BaseAddress throws NullReferenceException here, and that exception is
                    // routed through the error hooks like any other.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/orgs/{org}/blocks/{username}" : HttpClient.BaseAddress!.AbsolutePath + "/orgs/{org}/blocks/{username}";
                    // Assigning Path makes UriBuilder percent-escape the braces, so the
                    // placeholders are searched for as %7Borg%7D and %7Busername%7D. Each one is
                    // replaced by the data-escaped argument; for example, an org of "my team" is
                    // inserted as "my%20team".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", Uri.EscapeDataString(username.ToString()));

                    // Starts an empty query collection. The query-string tokens below add their
                    // parameters to it, and its string form is copied back into the builder after
                    // each one.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Every token attached to this request is collected here, so that all of them
                    // can be put into rate limiting if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // Header tokens are fetched and applied one at a time in a fixed order. Each
                    // GetAsync observes the cancellation token, so a cancellation here aborts
                    // before anything is sent.
                    ApiKeyToken tokenApiKeyX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyX_MIVAZA_OTP);
                    tokenApiKeyX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAuthorization);
                    tokenApiKeyAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeySudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudo);
                    tokenApiKeySudo.UseInHeader(httpRequestMessageLocalVar);
                    // The next three keys go into the query string instead of headers. UseInQuery
                    // receives both the collection and the builder, and the Query assignment after
                    // each call keeps the builder in step with the collection.
                    ApiKeyToken tokenApiKeyAccesstoken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccesstoken);
                    tokenApiKeyAccesstoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeySudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudo2);
                    tokenApiKeySudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken);
                    tokenApiKeyToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is set only after the last query token. The Uri is read from the
                    // builder at this moment, so any query change made later would not reach the
                    // request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // Basic credentials go into a header, so fetching them after RequestUri is
                    // fixed does not affect the URI. They are still added to the list so that a
                    // 429 also starts their rate limit.
                    BasicToken tokenBasicBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicBasic);
                    tokenBasicBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // The request is sent as DELETE with no content, and neither a Content-Type
                    // nor an Accept header is set for it.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // The UTC timestamp is taken just before sending. The default success log
                    // reports the seconds between this time and the response's DownloadedAt.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // SendAsync honours the cancellation token. Transport failures and
                    // cancellation both end up in the catch block below, and the response is
                    // disposed when this block exits.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read fully as a string while the response is still
                        // undisposed, and that string is passed to the wrapper along with both
                        // messages.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the path template rather than the expanded path,
                        // together with the send time, its own logger and the shared JSON options.
                        var organizationUnblockUserApiResponseLocalVar = new OrganizationUnblockUserApiResponse(LoggerFactory.CreateLogger<OrganizationUnblockUserApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/blocks/{username}", requestedAtLocalVar, _jsonSerializerOptions);

                        // After the wrapper is built, three steps follow in order: the After hook
                        // with its default log, then the public event, then the rate-limit check.
                        // All three run for every status code, not only for success.
                        AfterOrganizationUnblockUserDefaultImplementation(organizationUnblockUserApiResponseLocalVar, org, username);

                        Events.ExecuteOnOrganizationUnblockUser(organizationUnblockUserApiResponseLocalVar);

                        // A 429 status calls BeginRateLimit on each token collected above,
                        // including the basic token. The response is still returned normally
                        // rather than thrown.
                        if (organizationUnblockUserApiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();
                        }

                        return organizationUnblockUserApiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // On failure the hook gets the template and the builder's current path, then the
                // error event fires. The bare throw rethrows the original exception with its stack
                // trace intact.
                OnErrorOrganizationUnblockUserDefaultImplementation(exceptionLocalVar, "/orgs/{org}/blocks/{username}", uriBuilderLocalVar.Path, org, username);
                Events.ExecuteOnErrorOrganizationUnblockUser(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateRenameOrg(string org, Model.RenameOrgOption body)
        {
            // A null org or body is rejected before any request is built; beyond the null checks,
            // the contents are not inspected.
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            if (body == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="org">name of the organization</param>
        private void AfterRenameOrgDefaultImplementation(IRenameOrgApiResponse apiResponseLocalVar, string org, Model.RenameOrgOption body)
        {
            // This uses the same suppress-flag pattern as the error hooks: a partial
            // AfterRenameOrg that sets the flag to true replaces the default information log,
            // which shows the elapsed seconds padded to nine characters, the status code, and the
            // path.
            bool suppressDefaultLog = false;
            AfterRenameOrg(ref suppressDefaultLog, apiResponseLocalVar, org, body);
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        partial void AfterRenameOrg(ref bool suppressDefaultLog, IRenameOrgApiResponse apiResponseLocalVar, string org, Model.RenameOrgOption body);

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="org">name of the organization</param>
        private void OnErrorRenameOrgDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Model.RenameOrgOption body)
        {
            // The error log is suppressible in the same way through OnErrorRenameOrg; with no
            // implementation of that hook, every failure is logged with its exception.
            bool suppressDefaultLog = false;
            OnErrorRenameOrg(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, org, body);
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Processes the server error
        /// </summary>
        partial void OnErrorRenameOrg(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Model.RenameOrgOption body);

        /// <summary>
        /// Rename an organization
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="IRenameOrgApiResponse"/></returns>
        public async Task<IRenameOrgApiResponse?> RenameOrgOrDefaultAsync(string org, Model.RenameOrgOption body, CancellationToken cancellationToken = default)
        {
            // Any exception from RenameOrgAsync, including a null-argument error from validation,
            // is caught here and becomes null after the error hooks and event have already run.
            try
            {
                return await RenameOrgAsync(org, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Rename an organization
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IRenameOrgApiResponse}"/></returns>
        public async Task<IRenameOrgApiResponse> RenameOrgAsync(string org, Model.RenameOrgOption body, CancellationToken cancellationToken = default)
        {
            // As in the unblock call, the builder sits outside the try so the catch block can
            // still report its Path.
            var uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateRenameOrg(org, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/orgs/{org}/rename" : HttpClient.BaseAddress!.AbsolutePath + "/orgs/{org}/rename";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // A body that is itself a Stream is sent as raw stream content without
                    // serialization. Any other body is serialized with the shared JSON options
                    // into StringContent.
                    httpRequestMessageLocalVar.Content = (body as object) is Stream stream 
                      ? new StreamContent(stream) 
                      : new StringContent(JsonSerializer.Serialize(body, _jsonSerializerOptions));

                    // Credentials are attached in the same order as for unblocking: three header
                    // keys, three query keys, then basic authentication.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    ApiKeyToken tokenApiKeyX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyX_MIVAZA_OTP);
                    tokenApiKeyX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAuthorization);
                    tokenApiKeyAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeySudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudo);
                    tokenApiKeySudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyAccesstoken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccesstoken);
                    tokenApiKeyAccesstoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeySudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudo2);
                    tokenApiKeySudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken);
                    tokenApiKeyToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here, after all query tokens; the body was attached earlier
                    // and does not depend on the URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicBasic);
                    tokenBasicBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // These are the candidate media types for the request body;
                    // ClientUtils.SelectHeaderContentType picks one of them or returns null.
                    string[] contentTypes = new string[] {
                        "application/json",
                        "text/plain"
                    };

                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(contentTypes);

                    // Content-Type is overwritten only when a type was selected and content
                    // exists. With a null selection, the content keeps the type it was created
                    // with.
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    // The request goes out as POST, carrying the serialized or streamed body and
                    // no Accept header.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper records the template /orgs/{org}/rename rather than the
                        // expanded path, along with the send time and the shared JSON options.
                        var renameOrgApiResponseLocalVar = new RenameOrgApiResponse(LoggerFactory.CreateLogger<RenameOrgApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/rename", requestedAtLocalVar, _jsonSerializerOptions);

                        // The After hook and default log run first, then the public event, then
                        // the 429 check. This holds whatever status the server returned.
                        AfterRenameOrgDefaultImplementation(renameOrgApiResponseLocalVar, org, body);

                        Events.ExecuteOnRenameOrg(renameOrgApiResponseLocalVar);

                        // On 429 every token used for this request, header, query and basic alike,
                        // begins rate limiting; the response is still returned to the caller.
                        if (renameOrgApiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();
                        }

                        return renameOrgApiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // The error hook receives the body as well as the paths; afterwards the error
                // event fires and the original exception is rethrown.
                OnErrorRenameOrgDefaultImplementation(exceptionLocalVar, "/orgs/{org}/rename", uriBuilderLocalVar.Path, org, body);
                Events.ExecuteOnErrorRenameOrg(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateTeamSearch(string org, Option<string> q)
        {
            // org is required, while q is wrapped in Option so the caller can leave it unset.
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            // Only a q that is set but holds null is rejected; an unset q passes. includeDesc,
            // page and limit are value types, so they need no null check.
            if (q.IsSet && q.Value == null)
                throw new ArgumentNullException(nameof(q));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="q">keywords (optional)</param>
        /// <param name="includeDesc">include search within team description (defaults to true) (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        private void AfterTeamSearchDefaultImplementation(ITeamSearchApiResponse apiResponseLocalVar, string org, Option<string> q, Option<bool> includeDesc, Option<int> page, Option<int> limit)
        {
            // A partial AfterTeamSearch receives all four optional parameters as Options, so it
            // can tell which ones the caller actually supplied.
            bool suppressDefaultLog = false;
            AfterTeamSearch(ref suppressDefaultLog, apiResponseLocalVar, org, q, includeDesc, page, limit);
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        partial void AfterTeamSearch(ref bool suppressDefaultLog, ITeamSearchApiResponse apiResponseLocalVar, string org, Option<string> q, Option<bool> includeDesc, Option<int> page, Option<int> limit);

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="q">keywords (optional)</param>
        /// <param name="includeDesc">include search within team description (defaults to true) (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        private void OnErrorTeamSearchDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Option<string> q, Option<bool> includeDesc, Option<int> page, Option<int> limit)
        {
            // The error hook gets the same Option values, letting it log which search parameters
            // were set when the request failed.
            bool suppressDefaultLog = false;
            OnErrorTeamSearch(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, org, q, includeDesc, page, limit);
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Processes the server error
        /// </summary>
        partial void OnErrorTeamSearch(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Option<string> q, Option<bool> includeDesc, Option<int> page, Option<int> limit);

        /// <summary>
        /// Search for teams within an organization.
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="q">keywords (optional)</param>
        /// <param name="includeDesc">include search within team description (defaults to true) (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="ITeamSearchApiResponse"/></returns>
        public async Task<ITeamSearchApiResponse?> TeamSearchOrDefaultAsync(string org, Option<string> q = default, Option<bool> includeDesc = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // Any exception, including a null-argument error for org or a set-but-null q, is
            // turned into null after the error hooks and event have run inside TeamSearchAsync.
            try
            {
                return await TeamSearchAsync(org, q, includeDesc, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Search for teams within an organization.
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="q">keywords (optional)</param>
        /// <param name="includeDesc">include search within team description (defaults to true) (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{ITeamSearchApiResponse}"/></returns>
        public async Task<ITeamSearchApiResponse> TeamSearchAsync(string org, Option<string> q = default, Option<bool> includeDesc = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
        {
            // The builder is created outside the try so that a failure at any later step can still
            // report its Path.
            var uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs first, so an unset q never reaches the null check and a set null
                // q never reaches the URI code.
                ValidateTeamSearch(org, q);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress!.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress!.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress!.AbsolutePath == "/" ? "/orgs/{org}/teams/search" : HttpClient.BaseAddress!.AbsolutePath + "/orgs/{org}/teams/search";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Each optional value is added only when set. If only q and page are supplied,
                    // the query holds just the q and page keys, and include_desc and limit are
                    // left out entirely.
                    if (q.IsSet)
                        parseQueryStringLocalVar["q"] = ClientUtils.ParameterToString(q.Value, "o");

                    if (includeDesc.IsSet)
                        parseQueryStringLocalVar["include_desc"] = ClientUtils.ParameterToString(includeDesc.Value, "o");

                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");

                    // The search parameters are written to the builder once here. The token steps
                    // below then add to the same collection instead of starting a new one.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The credential sequence matches the other calls, so any query-string
                    // credentials appear after the search keys in the same collection.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    ApiKeyToken tokenApiKeyX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyX_MIVAZA_OTP);
                    tokenApiKeyX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAuthorization);
                    tokenApiKeyAuthorization.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeySudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudo);
                    tokenApiKeySudo.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyAccesstoken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyAccesstoken);
                    tokenApiKeyAccesstoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeySudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeySudo2);
                    tokenApiKeySudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyToken);
                    tokenApiKeyToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI now contains both the search parameters and any query credentials;
                    // nothing after this line changes the query.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicBasic);
                    tokenBasicBasic.UseInHeader(httpRequestMessageLocalVar, "");

                    // This is the only call here that sets an Accept header, listing JSON as the
                    // sole acceptable type.
                    string[] acceptLocalVars = new string[] {
                        "application/json"
                    };

                    // The header is added only when ClientUtils.SelectHeaderAccept returns a
                    // value; on null the request goes out with no Accept header.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // The request goes out as GET with no content, so no Content-Type is chosen.
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper records the template /orgs/{org}/teams/search, not the query
                        // string or the expanded org.
                        var teamSearchApiResponseLocalVar = new TeamSearchApiResponse(LoggerFactory.CreateLogger<TeamSearchApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/teams/search", requestedAtLocalVar, _jsonSerializerOptions);

                        // The After hook receives the original Option arguments, not the query
                        // string built from them.
                        AfterTeamSearchDefaultImplementation(teamSearchApiResponseLocalVar, org, q, includeDesc, page, limit);

                        Events.ExecuteOnTeamSearch(teamSearchApiResponseLocalVar);

                        // On 429 each token in the list begins rate limiting, and the response is
                        // still returned rather than thrown.
                        if (teamSearchApiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach(TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();
                        }

                        return teamSearchApiResponseLocalVar;
                    }
                }
            }
            catch(Exception exceptionLocalVar)
            {
                // The error hook receives every search argument along with both path forms, then
                // the error event fires and the exception is rethrown unchanged.
                OnErrorTeamSearchDefaultImplementation(exceptionLocalVar, "/orgs/{org}/teams/search", uriBuilderLocalVar.Path, org, q, includeDesc, page, limit);
                Events.ExecuteOnErrorTeamSearch(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        private void ValidateUpdateOrgSecret(string org, string secretname, Option<Model.CreateOrUpdateSecretOption> body)
        {
            // Both org and secretname are required and are rejected when null.
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            if (secretname == null)
                throw new ArgumentNullException(nameof(secretname));

            // The body is optional: an unset body passes, while a body that is set but holds null
            // throws ArgumentNullException.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="secretname">name of the secret</param>
        private void AfterUpdateOrgSecretDefaultImplementation(IUpdateOrgSecretApiResponse apiResponseLocalVar, string org, string secretname, Option<Model.CreateOrUpdateSecretOption> body)
        {
            // The same suppressible information log is used for secret updates, controlled by a
            // partial AfterUpdateOrgSecret setting the flag.
            bool suppressDefaultLog = false;
            AfterUpdateOrgSecret(ref suppressDefaultLog, apiResponseLocalVar, org, secretname, body);
            if (!suppressDefaultLog)
                Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        partial void AfterUpdateOrgSecret(ref bool suppressDefaultLog, IUpdateOrgSecretApiResponse apiResponseLocalVar, string org, string secretname, Option<Model.CreateOrUpdateSecretOption> body);

        /// <summary>
        /// Processes the server error
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="secretname">name of the secret</param>
        private void OnErrorUpdateOrgSecretDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string secretname, Option<Model.CreateOrUpdateSecretOption> body)
        {
            // A partial OnErrorUpdateOrgSecret can suppress the error log; without one, every
            // failure is logged with its exception.
            bool suppressDefaultLog = false;
            OnErrorUpdateOrgSecret(ref suppressDefaultLog, exceptionLocalVar, pathFormatLocalVar, pathLocalVar, org, secretname, body);
            if (!suppressDefaultLog)
                Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Processes the server error
        /// </summary>
        partial void OnErrorUpdateOrgSecret(ref bool suppressDefaultLog, Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string secretname, Option<Model.CreateOrUpdateSecretOption> body);

        /// <summary>
        /// update or create secret
        /// </summary>
        /// <exception cref="ApiException">A server-side error occurred.</exception>
        /// <param name="org">name of organization</param>
        /// <param name="secretname">name of the secret</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="IUpdateOrgSecretApiResponse"/></returns>
        public async Task<IUpdateOrgSecretApiResponse?> UpdateOrgSecretOrDefaultAsync(string org, string secretname, Option<Model.CreateOrUpdateSecretOption> body = default, CancellationToken cancellationToken = default)
        {
            // This delegates to UpdateOrgSecretAsync and converts any exception it throws,
            // including argument and cancellation errors, into a null result.
            try
            {
                return await UpdateOrgSecretAsync(org, secretname, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Null stands for any failure; the exception itself is dropped here.
                return null;
            }
        }
    }
}
