/*
 * Sends authenticated HTTP calls to organization runner, action-variable and team endpoints, and
 * every full call follows the same pipeline: validate arguments, build the URI from the HttpClient
 * base address and a path template, attach credentials from the API-key and basic token providers
 * as headers or query values, send, wrap the raw response with its request time, log it, raise an
 * event, and flag every attached credential for rate limiting on a 429. Any exception along the
 * way is logged, raised as an error event and rethrown. The OrDefault methods wrap a full call and
 * turn any exception into a null result. All calls share the class's HttpClient, token providers,
 * logger factory, events object and JSON serializer options.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints.
    /// </summary>
    public sealed partial class OrganizationApi : IOrganizationApi, IApi
    {
        /// <summary>
        /// List an organization&#x27;s action runners
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <exception cref="System.OperationCanceledException">Thrown when the request is cancelled.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the <see cref="IGetOrgRunnersApiResponse"/>.</returns>
        public async System.Threading.Tasks.Task<IGetOrgRunnersApiResponse> GetOrgRunnersAsync(string org, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still pass the builder's path to the
            // error hook; if validation fails first, the builder still holds its initial path
            // rather than the endpoint.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            // Validation, credential lookup, sending, response wrapping, logging and event
            // dispatch all run inside this try, so an exception from any of them takes the same
            // log, error-event and rethrow path.
            try
            {
                // Throws ArgumentNullException for a null org before any credential is requested
                // or any request is built; an empty string passes.
                this.ValidateGetOrgRunners(org);

                // The request message is disposed when this block exits, which happens after the
                // response wrapper has been built from it and returned.
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    // Only host, port and scheme are copied from the base address; its path is
                    // merged separately below, and any query on it is not carried over.
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    // A root base path is not prefixed, which avoids a leading "//"; otherwise the
                    // template is appended, so base path "/api/v1" gives
                    // "/api/v1/orgs/{org}/actions/runners".
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/actions/runners" : this.HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/actions/runners";
                    // Setting UriBuilder.Path percent-encodes the braces, so the placeholder is
                    // matched in its encoded form; the value is data-escaped first, so "a b"
                    // becomes "a%20b" and a slash becomes "%2F" instead of adding a path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", System.Uri.EscapeDataString(org.ToString()));

                    // An empty parsed collection whose ToString emits a URL-encoded query string;
                    // query credentials are written into it and it is re-serialized into the
                    // builder after each write.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(System.String.Empty);
                    // Gathers every credential attached to this request so that all of them can be
                    // flagged together if the server answers 429.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                    // Each provider call is awaited in turn with the caller's token, so a
                    // cancellation or failure while fetching any credential stops the call before
                    // anything is sent and lands in the catch block.
                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY0 = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY0);
                    // Header credentials change only the request headers, not the URI being built.
                    tokenAPIKEY0.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY1 = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY1);
                    tokenAPIKEY1.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY2 = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY2);
                    tokenAPIKEY2.UseInHeader(httpRequestMessageLocalVar);

                    // The next three credentials travel in the query string instead of in headers.
                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY3 = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY3);
                    // UseInQuery gets the builder and the shared collection; a value it adds
                    // reaches the URI through the Query assignment on the next line.
                    tokenAPIKEY3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // The collection keeps earlier entries, so each reassignment replaces Query
                    // with the whole collection serialized so far.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // This key differs only in case from the header key above, and the provider is
                    // asked for each one separately.
                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY4 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY4);
                    tokenAPIKEY4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY5 = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY5);
                    tokenAPIKEY5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The URI is fixed only here, after the last query credential, so every query
                    // value written above is part of the address that is sent.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // Attached after RequestUri is set, because it only adds a header and needs
                    // nothing from the URI.
                    Mivaza.Net.Client.BasicToken tokenBASIC = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBASIC);
                    tokenBASIC.UseInHeader(httpRequestMessageLocalVar, "");

                    
                    // No content is attached; the request is a bare GET.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    // Taken just before sending and in UTC; the post-response log subtracts it
                    // from the wrapper's DownloadedAt to report elapsed seconds.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // SendAsync honours the cancellation token; a cancelled or failed send throws
                    // into the catch block, and the response is disposed when this block exits.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read fully into a string before the wrapper is built, so the
                        // wrapper holds the content as text even after the response message is
                        // disposed on return.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper gets the unexpanded path template rather than the concrete
                        // path, together with the request time and the shared serializer options.
                        GetOrgRunnersApiResponse apiResponseLocalVar = new GetOrgRunnersApiResponse(LoggerFactory.CreateLogger<GetOrgRunnersApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/actions/runners", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before the event, so the timing line is already written
                        // when listeners see the response.
                        this.AfterGetOrgRunnersDefaultImplementation(apiResponseLocalVar, org);

                        // Raised for every response whatever its status; an exception thrown by a
                        // listener is caught below, logged as a request error and rethrown.
                        Events.ExecuteOnGetOrgRunners(apiResponseLocalVar);

                        // A 429 is not turned into an exception here; the tokens are flagged and
                        // the response is still returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // Header, query and basic credentials used on this request are all
                            // flagged alike.
                            tokenBaseLocalVars.ForEach(x => x.BeginRateLimit());
                        }

                        // Any status, 4xx and 5xx included, reaches the caller as a response
                        // object; only a thrown exception takes the error path.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(System.Exception e)
            {
                // Receives the template and the path built so far, which can be partly filled or
                // still initial depending on where the failure happened.
                this.OnErrorGetOrgRunnersDefaultImplementation(e, "/orgs/{org}/actions/runners", uriBuilderLocalVar.Path, org);
                Events.ExecuteOnErrorGetOrgRunners(e);
                // A bare throw keeps the original exception and stack trace for the caller.
                throw;
            }
        }

        /// <summary>
        /// Checks org before variablename, so a call with both null reports org; only null is
        /// rejected.
        /// </summary>
        private void ValidateGetOrgVariable(string org, string variablename)
        {
            if (org == null)
               throw new System.ArgumentNullException("org");

            if (variablename == null)
               throw new System.ArgumentNullException("variablename");
        }

        /// <summary>
        /// Post-response hook; org and variablename are accepted but not written to the log line.
        /// </summary>
        private void AfterGetOrgVariableDefaultImplementation(Mivaza.Net.Api.IGetOrgVariableApiResponse apiResponseLocalVar, string org, string variablename)
        {
            // Writes elapsed seconds left-aligned in a nine-character field, then the status code
            // and the response path; a 250 ms gap shows as 0.25.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook; only the exception and a fixed message are recorded, while the template,
        /// concrete path and arguments are passed but unused.
        /// </summary>
        private void OnErrorGetOrgVariableDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string variablename)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Return an action variable of an organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the <see cref="IGetOrgVariableApiResponse"/> if successful, otherwise null.</returns>
        public async System.Threading.Tasks.Task<IGetOrgVariableApiResponse> GetOrgVariableOrDefaultAsync(string org, string variablename, System.Threading.CancellationToken cancellationToken = default)
        {
            // The await sits inside the try, so exceptions thrown asynchronously by the full call
            // are caught here rather than escaping through the returned task.
            try
            {
                return await this.GetOrgVariableAsync(org, variablename, cancellationToken).ConfigureAwait(false);
            }
            catch(System.Exception)
            {
                // Any exception, cancellation and ArgumentNullException included, becomes null;
                // the full call has already logged it and raised its error event before
                // rethrowing.
                return null;
            }
        }

        /// <summary>
        /// Return an action variable of an organization
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <exception cref="System.OperationCanceledException">Thrown when the request is cancelled.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the <see cref="IGetOrgVariableApiResponse"/>.</returns>
        public async System.Threading.Tasks.Task<IGetOrgVariableApiResponse> GetOrgVariableAsync(string org, string variablename, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try, as in the runners call, for use by the error hook.
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                // Both org and variablename are checked before any network or provider work
                // begins.
                this.ValidateGetOrgVariable(org, variablename);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    // This template has two placeholders, and each is replaced on its own line
                    // below.
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/actions/variables/{variablename}" : this.HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/actions/variables/{variablename}";
                    // The org placeholder is replaced first; both values are data-escaped before
                    // substitution.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", System.Uri.EscapeDataString(org.ToString()));
                    // With org "acme" and variablename "MY VAR" under a root base, the path
                    // becomes "/orgs/acme/actions/variables/MY%20VAR".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bvariablename%7D", System.Uri.EscapeDataString(variablename.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(System.String.Empty);
                    // Holds every credential added below, for flagging on a 429.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY0 = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY0);
                    tokenAPIKEY0.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY1 = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY1);
                    tokenAPIKEY1.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY2 = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY2);
                    tokenAPIKEY2.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY3 = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY3);
                    // Query credentials follow the header ones; each write is followed by
                    // re-serializing the collection into Query.
                    tokenAPIKEY3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY4 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY4);
                    tokenAPIKEY4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY5 = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY5);
                    tokenAPIKEY5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Set after the last query credential so all of them are in the sent URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    Mivaza.Net.Client.BasicToken tokenBASIC = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBASIC);
                    // The basic credential goes into a header only, after the URI is fixed.
                    tokenBASIC.UseInHeader(httpRequestMessageLocalVar, "");

                    // JSON is the only media type offered for the response.
                    string[] accepts = new String[] {
                        "application/json"
                    };
                    // The helper chooses a value from the list; when it returns null, no Accept
                    // header is added and the server picks the format.
                    String acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(accepts);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // A GET with no content, like the runners call.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    // Start time for the elapsed seconds logged after the response arrives.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read into a string before the wrapper is built and before the response
                        // message is disposed.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper is given the two-placeholder template, not the expanded
                        // path.
                        GetOrgVariableApiResponse apiResponseLocalVar = new GetOrgVariableApiResponse(LoggerFactory.CreateLogger<GetOrgVariableApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/actions/variables/{variablename}", requestedAtLocalVar, _jsonSerializerOptions);

                        // Passes both arguments to the hook, which logs only timing, status and
                        // path.
                        this.AfterGetOrgVariableDefaultImplementation(apiResponseLocalVar, org, variablename);

                        // Listeners run after logging; an exception from one goes to the catch
                        // below.
                        Events.ExecuteOnGetOrgVariable(apiResponseLocalVar);

                        // A 429 flags every credential in the list but still returns the response
                        // normally.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            tokenBaseLocalVars.ForEach(x => x.BeginRateLimit());
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(System.Exception e)
            {
                // Passes the template, the path built so far and both arguments to the error hook.
                this.OnErrorGetOrgVariableDefaultImplementation(e, "/orgs/{org}/actions/variables/{variablename}", uriBuilderLocalVar.Path, org, variablename);
                Events.ExecuteOnErrorGetOrgVariable(e);
                throw;
            }
        }

        /// <summary>
        /// Only org is checked; page and limit are Option values and cannot be null.
        /// </summary>
        private void ValidateGetOrgVariablesList(string org)
        {
            if (org == null)
               throw new System.ArgumentNullException("org");
        }

        /// <summary>
        /// Post-response hook; page and limit are accepted but do not appear in the log line.
        /// </summary>
        private void AfterGetOrgVariablesListDefaultImplementation(Mivaza.Net.Api.IGetOrgVariablesListApiResponse apiResponseLocalVar, string org, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook; records only the exception and a fixed message.
        /// </summary>
        private void OnErrorGetOrgVariablesListDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Mivaza.Net.Client.Option<int> page, Mivaza.Net.Client.Option<int> limit)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get an organization&#x27;s actions variables
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the <see cref="IGetOrgVariablesListApiResponse"/> if successful, otherwise null.</returns>
        public async System.Threading.Tasks.Task<IGetOrgVariablesListApiResponse> GetOrgVariablesListOrDefaultAsync(string org, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Awaited inside the try so asynchronous failures are caught here and turned into
                // null.
                return await this.GetOrgVariablesListAsync(org, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch(System.Exception)
            {
                // Swallows every exception, including cancellation and a null org, and returns
                // null.
                return null;
            }
        }

        /// <summary>
        /// Get an organization&#x27;s actions variables
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <exception cref="System.OperationCanceledException">Thrown when the request is cancelled.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="page">Page number of results to return (1-based) (optional)</param>
        /// <param name="limit">Page size of results (optional)</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the <see cref="IGetOrgVariablesListApiResponse"/>.</returns>
        public async System.Threading.Tasks.Task<IGetOrgVariablesListApiResponse> GetOrgVariablesListAsync(string org, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                // Throws for a null org before any query or credential work.
                this.ValidateGetOrgVariablesList(org);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    // Same root-path rule as the other calls; base path "/api" gives
                    // "/api/orgs/{org}/actions/variables".
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/actions/variables" : this.HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/actions/variables";
                    // Only the org placeholder exists in this template.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", System.Uri.EscapeDataString(org.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(System.String.Empty);
                    // A default Option is unset, so an omitted page adds no "page" key at all
                    // instead of sending zero.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = Mivaza.Net.Client.ClientUtils.ParameterToString(page.Value);

                    // With page 2 and limit 50 both set, the collection serializes as
                    // "page=2&limit=50" before any credential is added.
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = Mivaza.Net.Client.ClientUtils.ParameterToString(limit.Value);

                    // Written now so paging is in the URI even when no query credential adds
                    // anything; later Query assignments re-serialize the same collection, so page
                    // and limit stay.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Created after the paging values; it holds only credentials, not query
                    // parameters.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY0 = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY0);
                    tokenAPIKEY0.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY1 = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY1);
                    tokenAPIKEY1.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY2 = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY2);
                    tokenAPIKEY2.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY3 = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY3);
                    tokenAPIKEY3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // Each Query assignment carries page and limit along with the credential
                    // values added so far.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY4 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY4);
                    tokenAPIKEY4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY5 = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY5);
                    tokenAPIKEY5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Fixed after the last query credential, so paging and every query credential
                    // are in the sent URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    Mivaza.Net.Client.BasicToken tokenBASIC = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBASIC);
                    tokenBASIC.UseInHeader(httpRequestMessageLocalVar, "");

                    string[] accepts = new String[] {
                        "application/json"
                    };
                    // A null result leaves the request without an Accept header.
                    String acceptLocalVar = Mivaza.Net.Client.ClientUtils.SelectHeaderAccept(accepts);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // A bare GET with paging carried only in the query string.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("GET");

                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the unexpanded template, the request time and the
                        // shared serializer options.
                        GetOrgVariablesListApiResponse apiResponseLocalVar = new GetOrgVariablesListApiResponse(LoggerFactory.CreateLogger<GetOrgVariablesListApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/actions/variables", requestedAtLocalVar, _jsonSerializerOptions);

                        // page and limit are passed to the hook, which does not log them.
                        this.AfterGetOrgVariablesListDefaultImplementation(apiResponseLocalVar, org, page, limit);

                        Events.ExecuteOnGetOrgVariablesList(apiResponseLocalVar);

                        // A 429 flags every credential used, header, query and basic alike.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            tokenBaseLocalVars.ForEach(x => x.BeginRateLimit());
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(System.Exception e)
            {
                // Paging values are passed to the error hook along with the template and the path
                // built so far.
                this.OnErrorGetOrgVariablesListDefaultImplementation(e, "/orgs/{org}/actions/variables", uriBuilderLocalVar.Path, org, page, limit);
                Events.ExecuteOnErrorGetOrgVariablesList(e);
                throw;
            }
        }

        /// <summary>
        /// Only username can be null; id is a long, so any value, zero or negative included,
        /// passes.
        /// </summary>
        private void ValidateOrgAddTeamMember(string username)
        {
            if (username == null)
               throw new System.ArgumentNullException("username");
        }

        /// <summary>
        /// Post-response hook for the add-member call; id and username are not logged.
        /// </summary>
        private void AfterOrgAddTeamMemberDefaultImplementation(Mivaza.Net.Api.IOrgAddTeamMemberApiResponse apiResponseLocalVar, long id, string username)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook; the arguments are passed but only the exception is recorded.
        /// </summary>
        private void OnErrorOrgAddTeamMemberDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id, string username)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Add a user to a team
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="username">username of the user to add</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the <see cref="IOrgAddTeamMemberApiResponse"/> if successful, otherwise null.</returns>
        public async System.Threading.Tasks.Task<IOrgAddTeamMemberApiResponse> OrgAddTeamMemberOrDefaultAsync(long id, string username, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Awaited inside the try so a failure of the PUT is caught and turned into null.
                return await this.OrgAddTeamMemberAsync(id, username, cancellationToken).ConfigureAwait(false);
            }
            catch(System.Exception)
            {
                // Every exception becomes null, after the full call has logged it and raised its
                // error event.
                return null;
            }
        }

        /// <summary>
        /// Add a user to a team
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <exception cref="System.OperationCanceledException">Thrown when the request is cancelled.</exception>
        /// <param name="id">id of the team</param>
        /// <param name="username">username of the user to add</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the <see cref="IOrgAddTeamMemberApiResponse"/>.</returns>
        public async System.Threading.Tasks.Task<IOrgAddTeamMemberApiResponse> OrgAddTeamMemberAsync(long id, string username, System.Threading.CancellationToken cancellationToken = default)
        {
            System.UriBuilder uriBuilderLocalVar = new System.UriBuilder();

            try
            {
                // Only username is validated; id needs no check as a value type.
                this.ValidateOrgAddTeamMember(username);

                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    // Unlike the other calls, this template has no org segment and is keyed by
                    // team id and username.
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress.AbsolutePath == "/" ? "/teams/{id}/members/{username}" : this.HttpClient.BaseAddress.AbsolutePath + "/teams/{id}/members/{username}";
                    // The long is converted to text before escaping; id 42 and username "user1"
                    // under a root base give "/teams/42/members/user1".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString(username.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(System.String.Empty);
                    // Credentials gathered here are flagged together on a 429.
                    List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY0 = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY0);
                    tokenAPIKEY0.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY1 = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY1);
                    tokenAPIKEY1.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY2 = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY2);
                    tokenAPIKEY2.UseInHeader(httpRequestMessageLocalVar);

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY3 = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY3);
                    tokenAPIKEY3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY4 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY4);
                    tokenAPIKEY4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    Mivaza.Net.Client.ApiKeyToken tokenAPIKEY5 = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAPIKEY5);
                    tokenAPIKEY5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The URI is fixed after the last query credential, as in the other calls.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    Mivaza.Net.Client.BasicToken tokenBASIC = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBASIC);
                    tokenBASIC.UseInHeader(httpRequestMessageLocalVar, "");

                    
                    // A PUT with no content; the team and user are identified only by the path.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("PUT");

                    // Start time for the elapsed seconds in the post-response log.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await this.HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Read fully before the wrapper is built, so the wrapper keeps the body
                        // text after disposal.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The template with {id} and {username} is stored on the wrapper, not the
                        // expanded path.
                        OrgAddTeamMemberApiResponse apiResponseLocalVar = new OrgAddTeamMemberApiResponse(LoggerFactory.CreateLogger<OrgAddTeamMemberApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/teams/{id}/members/{username}", requestedAtLocalVar, _jsonSerializerOptions);

                        this.AfterOrgAddTeamMemberDefaultImplementation(apiResponseLocalVar, id, username);

                        // Raised for any status; a listener exception goes to the catch below.
                        Events.ExecuteOnOrgAddTeamMember(apiResponseLocalVar);

                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // All credentials used on this PUT are flagged when the server answers
                            // 429.
                            tokenBaseLocalVars.ForEach(x => x.BeginRateLimit());
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(System.Exception e)
            {
                // Receives id and username along with the template and the path built so far.
                this.OnErrorOrgAddTeamMemberDefaultImplementation(e, "/teams/{id}/members/{username}", uriBuilderLocalVar.Path, id, username);
                Events.ExecuteOnErrorOrgAddTeamMember(e);
                throw;
            }
        }

        /// <summary>
        /// Checks org before repo, so a call with both null reports org; the team id is a long and
        /// is not checked.
        /// </summary>
        private void ValidateOrgAddTeamRepository(string org, string repo)
        {
            if (org == null)
               throw new System.ArgumentNullException("org");

            if (repo == null)
               throw new System.ArgumentNullException("repo");
        }

        /// <summary>
        /// Post-response hook for adding a repository; id, org and repo are passed but not logged.
        /// </summary>
        private void AfterOrgAddTeamRepositoryDefaultImplementation(Mivaza.Net.Api.IOrgAddTeamRepositoryApiResponse apiResponseLocalVar, long id, string org, string repo)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Error hook; records only the exception with a fixed message.
        /// </summary>
        private void OnErrorOrgAddTeamRepositoryDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id, string org, string repo)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Add a repository to a team
        /// </summary>
        /// <remarks>
        /// In the case that the repository does not belong to the organization of the team, the request will abort and return a NotFound response. In the case that the repository is not owned by the organization, but the organization has access to it (i.e. the team is allowed to access the repository via another team), the request will silently succeed but the repository will not be added to this team.
        /// </remarks>
        /// <param name="id">id of the team</param>
        /// <param name="org">name of the organization</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="cancellationToken"><see cref="CancellationToken"/></param>
        /// <returns>A task that represents the asynchronous operation. The task result contains the <see cref="IOrgAddTeamRepositoryApiResponse"/> if successful, otherwise null.</returns>
        public async System.Threading.Tasks.Task<IOrgAddTeamRepositoryApiResponse> OrgAddTeamRepositoryOrDefaultAsync(long id, string org, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Awaited inside the try so any failure of the full add-repository call becomes a
                // null result.
                return await this.OrgAddTeamRepositoryAsync(id, org, repo, cancellationToken).ConfigureAwait(false);
            }
            catch(System.Exception)
            {
                // Swallows every exception, including cancellation and null arguments, and returns
                // null.
                return null;
            }
        }
    }
}
