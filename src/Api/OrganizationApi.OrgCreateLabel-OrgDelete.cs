/*
 * Sends organization requests over the shared HttpClient: create a label, get a runner
 * registration token, create a team, and delete an organization. For the first three, each *Async
 * method validates its arguments, builds the URI from HttpClient.BaseAddress plus a templated
 * path, and attaches six API-key credentials from ApiKeyProvider and one basic credential from
 * BasicTokenProvider. It then sends the request, wraps the reply in a typed response, logs it,
 * raises an Events callback, and flags every token it used when the server answers 429. Failures
 * are logged and raised as an error event, then rethrown. Each *OrDefaultAsync wrapper calls its
 * sibling and turns any exception into a null result.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Collections.Specialized;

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
        /// Runs after every label-creation response is built and before Events is notified. It
        /// computes the round trip as DownloadedAt minus RequestedAt in seconds and hands it, with
        /// the status code and path, to an information log entry; org and body are accepted but not
        /// used here.
        /// </summary>
        private void AfterOrgCreateLabelDefaultImplementation(IOrgCreateLabelApiResponse apiResponseLocalVar, string org, Option<CreateLabelOption> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Called from the catch block of OrgCreateLabelAsync before the error event and the
        /// rethrow. It receives the path template and the partly built path, but only logs the
        /// exception itself.
        /// </summary>
        private void OnErrorOrgCreateLabelDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Option<CreateLabelOption> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Create a label for an organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateLabelApiResponse</returns>
        public async Task<IOrgCreateLabelApiResponse> OrgCreateLabelOrDefaultAsync(string org, Option<CreateLabelOption> body = default, CancellationToken cancellationToken = default)
        {
            // Wrapper for callers that prefer a null result to an exception.
            try
            {
                // Any failure inside OrgCreateLabelAsync has already been logged and raised
                // through Events.ExecuteOnErrorOrgCreateLabel before it reaches this catch.
                return await OrgCreateLabelAsync(org, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception is swallowed, including cancellation and argument validation
                // failures, and the interface-typed result becomes null, so callers must
                // null-check rather than expect a response with an error status.
                return default;
            }
        }
        /// <summary>
        /// Create a label for an organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateLabelApiResponse</returns>
        public async Task<IOrgCreateLabelApiResponse> OrgCreateLabelAsync(string org, Option<CreateLabelOption> body = default, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still report
            // uriBuilderLocalVar.Path. The path is empty if validation throws before any path is
            // assigned.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation runs first, so bad arguments fail before any token is fetched or any
                // request is sent.
                ValidateOrgCreateLabel(org, body);

                // The request is disposed when this block ends, which is after the response has
                // been read and wrapped.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Scheme, host and port are copied from the HttpClient base address, so the
                    // built URI is absolute and does not depend on HttpClient resolving a relative
                    // one.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = ((HttpClient.BaseAddress.AbsolutePath == "/")
                    ? "/orgs/{org}/labels"
                    : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/labels");
                    // The UriBuilder Path setter percent-encodes the braces, so the placeholder is
                    // searched as %7Borg%7D. The org value is escaped with EscapeDataString: an
                    // org of "my team" yields "/orgs/my%20team/labels".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    // Starts an empty query collection. The query-style tokens below add their
                    // entries to it, and it is written back into the URI after each one.
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // An unset Option sends no body, so no content and no Content-Type. A set
                    // value that is a Stream is streamed as is; any other value is serialized to
                    // JSON with the shared serializer options.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream bodyStream
                        ? new StreamContent(bodyStream)
                        : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Collects every token applied to this request so that all of them can be told
                    // about a 429 later.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The first three keys are placed as request headers, in this order: the OTP
                    // header, Authorization, and Sudo.
                    ApiKeyToken tokenApiKeyLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar0);
                    tokenApiKeyLocalVar0.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeyLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar1);
                    tokenApiKeyLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);
                    tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    // The next three keys go into the query string. Query is reassigned after each
                    // one so that the URI always reflects every parameter added so far.
                    ApiKeyToken tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);
                    tokenApiKeyLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                    tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                    tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // RequestUri is set only after the last query token, so all three query
                    // parameters are part of the sent URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential is fetched with an empty key and applied as a header
                    // after the URI is fixed; it is added to the rate-limit list like the API
                    // keys.
                    BasicToken tokenBasicLocalVar0 = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar0);
                    tokenBasicLocalVar0.UseInHeader(httpRequestMessageLocalVar, string.Empty);

                    // StringContent defaults to a text/plain media type, so this later step is
                    // what labels a JSON body as application/json.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[]
                    {
                        "application/json"
                    });
                    // Only set when a body exists; a request without a body gets no Content-Type
                    // header.
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[]
                    {
                        "application/json"
                    });
                    // Accept is added only when the helper returns a media type.
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Captured just before sending. The response uses this time as RequestedAt,
                    // and it becomes the start of the logged duration.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read fully into a string before the response message is
                        // disposed at the end of this using block.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The unexpanded template, not the concrete URI, is passed as the path, so
                        // responses for different orgs share the same Path value.
                        OrgCreateLabelApiResponse apiResponseLocalVar = new OrgCreateLabelApiResponse(LoggerFactory.CreateLogger<OrgCreateLabelApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/labels", requestedAtLocalVar, _jsonSerializerOptions);
                        // Logging happens before the event, so log output precedes any
                        // subscriber's work for the same response.
                        AfterOrgCreateLabelDefaultImplementation(apiResponseLocalVar, org, body);

                        Events.ExecuteOnOrgCreateLabel(apiResponseLocalVar);

                        // A 429 response is returned normally, not thrown. The rate-limit signal
                        // is the only extra step taken for it.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // Every header, query and basic token from this request is flagged,
                            // even if only one of them caused the limit.
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // Non-success statuses other than 429 are returned as is; callers must
                        // inspect StatusCode.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Receives both the template and whatever path the builder holds at the time of
                // failure, which may be empty or still unexpanded.
                OnErrorOrgCreateLabelDefaultImplementation(e, "/orgs/{org}/labels", uriBuilderLocalVar.Path, org, body);
                Events.ExecuteOnErrorOrgCreateLabel(e);
                // A bare throw keeps the original stack trace. The OrDefault wrapper relies on
                // this method throwing instead of returning null.
                throw;
            }
        }

        /// <summary>
        /// Same duration and status logging as for labels; the org argument is unused here.
        /// </summary>
        private void AfterOrgCreateRunnerRegistrationTokenDefaultImplementation(IOrgCreateRunnerRegistrationTokenApiResponse apiResponseLocalVar, string org)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs only the exception; the template, the actual path and the org are passed in but
        /// ignored.
        /// </summary>
        private void OnErrorOrgCreateRunnerRegistrationTokenDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateOrgCreateRunnerRegistrationToken(string org)
        {
            // Only null is rejected. An empty org passes validation and produces
            // "/orgs//actions/runners/registration-token".
            if (org == null)
                throw new ArgumentNullException(nameof(org));
        }

        /// <summary>
        /// Get an organization&#x27;s actions runner registration token
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateRunnerRegistrationTokenApiResponse</returns>
        public async Task<IOrgCreateRunnerRegistrationTokenApiResponse> OrgCreateRunnerRegistrationTokenOrDefaultAsync(string org, CancellationToken cancellationToken = default)
        {
            // Same null-on-failure wrapper as for labels, around the runner registration token
            // call.
            try
            {
                return await OrgCreateRunnerRegistrationTokenAsync(org, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception, including ArgumentNullException for a null org, becomes a null
                // result.
                return default;
            }
        }
        /// <summary>
        /// Get an organization&#x27;s actions runner registration token
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateRunnerRegistrationTokenApiResponse</returns>
        public async Task<IOrgCreateRunnerRegistrationTokenApiResponse> OrgCreateRunnerRegistrationTokenAsync(string org, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch block can still read the path after a failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Runs before any network or token work.
                ValidateOrgCreateRunnerRegistrationToken(org);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = ((HttpClient.BaseAddress.AbsolutePath == "/")
                    ? "/orgs/{org}/actions/runners/registration-token"
                    : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/actions/runners/registration-token");
                    // Same brace-escaping placeholder substitution as for labels; "%7Borg%7D" must
                    // match how UriBuilder encodes "{org}".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    // This endpoint has no body, so only tokens populate the query collection.
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);


                    // This list must include each token applied below for the 429 handling to
                    // reach all of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Same credential sequence as for labels: three header keys, then three query
                    // keys, then the basic token.
                    ApiKeyToken tokenApiKeyLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar0);
                    tokenApiKeyLocalVar0.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeyLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar1);
                    tokenApiKeyLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);
                    tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    // Each query token is followed by rewriting Query from the collection;
                    // dropping one of these writes would leave that parameter out of the URI.
                    ApiKeyToken tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);
                    tokenApiKeyLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                    tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                    tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here, after all query keys and before the basic header.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicLocalVar0 = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar0);
                    tokenBasicLocalVar0.UseInHeader(httpRequestMessageLocalVar, string.Empty);

                    // Sent as POST with no content, no Content-Type and no Accept header, unlike
                    // the label and team calls.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Start time for the duration logged by
                    // AfterOrgCreateRunnerRegistrationTokenDefaultImplementation.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read as a string while the response is still open; the typed
                        // response parses from this text.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Built with its own typed logger from LoggerFactory and the shared
                        // serializer options.
                        OrgCreateRunnerRegistrationTokenApiResponse apiResponseLocalVar = new OrgCreateRunnerRegistrationTokenApiResponse(LoggerFactory.CreateLogger<OrgCreateRunnerRegistrationTokenApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/actions/runners/registration-token", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterOrgCreateRunnerRegistrationTokenDefaultImplementation(apiResponseLocalVar, org);

                        // Subscribers get the response after it has been logged and before the
                        // rate-limit check.
                        Events.ExecuteOnOrgCreateRunnerRegistrationToken(apiResponseLocalVar);

                        // A 429 still returns a response object; the tokens are only marked.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // Any status is returned, success or not.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports the template alongside whatever path was built before the failure.
                OnErrorOrgCreateRunnerRegistrationTokenDefaultImplementation(e, "/orgs/{org}/actions/runners/registration-token", uriBuilderLocalVar.Path, org);
                Events.ExecuteOnErrorOrgCreateRunnerRegistrationToken(e);
                // Rethrows so that OrgCreateRunnerRegistrationTokenOrDefaultAsync can convert the
                // failure into null.
                throw;
            }
        }

        /// <summary>
        /// Logs the team-creation round trip in the same way as the other endpoints; org and body
        /// are unused.
        /// </summary>
        private void AfterOrgCreateTeamDefaultImplementation(IOrgCreateTeamApiResponse apiResponseLocalVar, string org, Option<CreateTeamOption> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs only the exception; the extra arguments are unused.
        /// </summary>
        private void OnErrorOrgCreateTeamDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Option<CreateTeamOption> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateOrgCreateTeam(string org, Option<CreateTeamOption> body)
        {
            // An org of null is rejected before any request is built.
            if (org == null)
                throw new ArgumentNullException(nameof(org));

            // Leaving body unset is allowed and sends no content. Setting it explicitly to null is
            // rejected, which keeps a literal JSON null from being serialized and sent.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Create a team
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateTeamApiResponse</returns>
        public async Task<IOrgCreateTeamApiResponse> OrgCreateTeamOrDefaultAsync(string org, Option<CreateTeamOption> body = default, CancellationToken cancellationToken = default)
        {
            // Null-on-failure wrapper around OrgCreateTeamAsync.
            try
            {
                return await OrgCreateTeamAsync(org, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Returns null for any exception, including the ArgumentNullException thrown for a
                // set but null body.
                return default;
            }
        }
        /// <summary>
        /// Create a team
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="body"> (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateTeamApiResponse</returns>
        public async Task<IOrgCreateTeamApiResponse> OrgCreateTeamAsync(string org, Option<CreateTeamOption> body = default, CancellationToken cancellationToken = default)
        {
            // Visible to the catch block so that a partial path can be logged.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Both checks in ValidateOrgCreateTeam run before the URI or the content exist.
                ValidateOrgCreateTeam(org, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = ((HttpClient.BaseAddress.AbsolutePath == "/")
                    ? "/orgs/{org}/teams"
                    : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/teams");
                    // With a base path of "/" and org "acme", the result is "/orgs/acme/teams".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", Uri.EscapeDataString(org.ToString()));
                    NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Same body rule as for labels: a Stream is sent raw, anything else as JSON;
                    // validation has already excluded a set null.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream bodyStream
                        ? new StreamContent(bodyStream)
                        : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // Gathers the tokens used, for the 429 handling below.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header keys are applied first, followed by query keys and the basic token,
                    // in the same order as the other endpoints.
                    ApiKeyToken tokenApiKeyLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar0);
                    tokenApiKeyLocalVar0.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeyLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar1);
                    tokenApiKeyLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                    ApiKeyToken tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);
                    tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                    // The query collection accumulates across these three calls, and Query is
                    // refreshed after each.
                    ApiKeyToken tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);
                    tokenApiKeyLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                    tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                    tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Assigned once all query parameters are in place.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic credential is requested with an empty key and applied as a header.
                    BasicToken tokenBasicLocalVar0 = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar0);
                    tokenBasicLocalVar0.UseInHeader(httpRequestMessageLocalVar, string.Empty);

                    // The JSON media type replaces StringContent's default, but only when a body
                    // was attached.
                    string contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[]
                    {
                        "application/json"
                    });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                    // The response is requested as JSON when the helper returns a type.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[]
                    {
                        "application/json"
                    });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // Sent as POST to the teams collection of the organization.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Timestamp used as RequestedAt for the duration log.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Both the response and, around it, the request are disposed when this method
                    // returns.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The path passed is the template, so all teams responses report the same
                        // Path.
                        OrgCreateTeamApiResponse apiResponseLocalVar = new OrgCreateTeamApiResponse(LoggerFactory.CreateLogger<OrgCreateTeamApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/teams", requestedAtLocalVar, _jsonSerializerOptions);
                        AfterOrgCreateTeamDefaultImplementation(apiResponseLocalVar, org, body);

                        // Raised after logging and before the rate-limit check.
                        Events.ExecuteOnOrgCreateTeam(apiResponseLocalVar);

                        // On 429, every token that took part in this request is flagged.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        // Returned whatever the status; callers check StatusCode.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error hook runs first, then the event, then the rethrow.
                OnErrorOrgCreateTeamDefaultImplementation(e, "/orgs/{org}/teams", uriBuilderLocalVar.Path, org, body);
                Events.ExecuteOnErrorOrgCreateTeam(e);
                // Keeps the original stack; OrgCreateTeamOrDefaultAsync converts the failure into
                // null.
                throw;
            }
        }

        /// <summary>
        /// Logs the organization-deletion round trip using the response timestamps; the org
        /// argument is unused.
        /// </summary>
        private void AfterOrgDeleteDefaultImplementation(IOrgDeleteApiResponse apiResponseLocalVar, string org)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Only the exception is logged; the template, path and org are ignored.
        /// </summary>
        private void OnErrorOrgDeleteDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateOrgDelete(string org)
        {
            // Only null is rejected; an empty or whitespace org passes validation.
            if (org == null)
                throw new ArgumentNullException(nameof(org));
        }

        /// <summary>
        /// Delete an organization
        /// </summary>
        /// <param name="org">name of the organization to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgDeleteApiResponse</returns>
        public async Task<IOrgDeleteApiResponse> OrgDeleteOrDefaultAsync(string org, CancellationToken cancellationToken = default)
        {
            // Wrapper around OrgDeleteAsync that returns null instead of throwing.
            try
            {
                return await OrgDeleteAsync(org, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A failed deletion, whether from validation, transport or cancellation, yields
                // null, so null cannot distinguish an invalid org from a network error.
                return default;
            }
        }
    }
}
