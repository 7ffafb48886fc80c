/*
 * Sends authenticated GET requests for four organization listing routes (an org's actions secrets,
 * its activity feeds, its webhooks, and the current user's organizations) and wraps each reply in
 * a typed response object. Each request method first validates its arguments. It then builds the
 * URI from the HttpClient base address plus a route template with the org name escaped into it,
 * adds the optional page, limit and date values to the query, and asks ApiKeyProvider and
 * BasicTokenProvider for credentials that go into headers or the query string. After the send, a
 * logging hook and a public event run, and a 429 status sends BeginRateLimit to every token used
 * on that call. Failures are logged, raised as an error event and rethrown, while the OrDefault
 * variants catch them and return null.
 */
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using System.Net.Http;
using System.Text.Json;
using Microsoft.Extensions.Options;
using Mivaza.Net.Extensions;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class OrganizationApi : IOrganizationApi, IApi
    {
        /// <summary>
        /// Get an org's actions secrets
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of organization</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>ApiResponse of Task&lt;SecretList&gt;</returns>
        public async System.Threading.Tasks.Task<IOrgListActionsSecretsApiResponse> OrgListActionsSecretsAsync(string org, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is created before the try block so the catch handler can still read its
            // Path. If validation throws first, the path passed to the error hook is whatever the
            // fresh builder holds, not the org route.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Rejects a null org before any network work. The ArgumentNullException is caught
                // below, so it is logged and raised as an error event before it reaches the
                // caller.
                ValidateOrgListActionsSecrets(org);

                // The request message is disposed when this block ends, which happens after the
                // response object has been built and returned from inside it.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Scheme, host and port are copied one by one from HttpClient.BaseAddress, so
                    // a base address must be configured. A null base address throws here and goes
                    // through the error path below.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/actions/secrets" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/actions/secrets";
                    // Setting UriBuilder.Path percent-encodes the braces, which is why the
                    // placeholder is searched for as %7Borg%7D. The org name is data-escaped, so a
                    // value like my team/x becomes my%20team%2Fx and stays a single path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", System.Uri.EscapeDataString(org.ToString()));

                    // Parsing an empty string yields an empty, writable collection whose ToString
                    // produces a URL-encoded query such as page=2&limit=20. This is how the
                    // optional values reach the URI.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // An Option left at its default is not set, so page is omitted from the query
                    // rather than sent as zero. The same holds for limit below.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
                    // The query is written into the builder now, so the builder already carries
                    // page and limit before any query credential is handled.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Every token fetched below is collected here so that all of them can be told
                    // to begin rate limiting if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();


                    {
                        // The three header credentials are fetched by name in a fixed order and
                        // each is attached through UseInHeader. The caller's cancellation token is
                        // passed to the provider, so cancellation can stop the call before
                        // anything is sent.
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        // Query credentials receive the builder and the shared collection.
                        // Re-serialising the collection into Query right afterwards keeps the
                        // builder in step with anything UseInQuery put into the collection, and
                        // the next token then starts from that result.
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        // The lower-case sudo name is a separate provider key from the Sudo header
                        // credential fetched above, and this one is applied to the query.
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    // RequestUri is taken only after the last query credential, so every query
                    // value is already in the URI. The basic token that follows only touches
                    // headers, so it can come after this point.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // The basic credential is requested with an empty name and attached as a
                        // header with an empty argument. It joins the same list, so a 429
                        // rate-limits it too.
                        BasicToken tokenLocal = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar, "");
                    }


                    // An Accept header is added only when SelectHeaderAccept returns a value, so a
                    // null result sends the request without one.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));


                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The timestamp is taken in UTC just before sending. The response object keeps
                    // it, and the after-hook logs the seconds between it and DownloadedAt.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    // Passing the cancellation token lets the caller abort the send. Cancellation
                    // surfaces as an exception and goes through the catch below.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read fully into a string before the response is wrapped, so
                        // the wrapper works from text. The response message itself is disposed
                        // when this block exits.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the route template rather than the escaped path,
                        // along with the start time and the shared JSON serializer options.
                        OrgListActionsSecretsApiResponse apiResponseLocalVar = new OrgListActionsSecretsApiResponse(LoggerFactory.CreateLogger<OrgListActionsSecretsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/actions/secrets", requestedAtLocalVar, _jsonSerializerOptions);

                        // The default after-hook runs before the public event, so the timing log
                        // is already written if an event handler throws. Such an exception then
                        // goes to the catch block.
                        AfterOrgListActionsSecretsDefaultImplementation(apiResponseLocalVar, org, page, limit);

                        Events.ExecuteOnOrgListActionsSecrets(apiResponseLocalVar);

                        // A 429 does not throw. Each token used on this call gets BeginRateLimit,
                        // and the response is still returned to the caller.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including the validation error, cancellation or a missing base
                // address, is logged through the default error hook, raised as an error event, and
                // then rethrown with a bare throw so the caller sees the original stack trace.
                OnErrorOrgListActionsSecretsDefaultImplementation(e, "/orgs/{org}/actions/secrets", uriBuilderLocalVar.Path, org, page, limit);
                Events.ExecuteOnErrorOrgListActionsSecrets(e);
                throw;
            }
        }
        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="org"></param>
        /// <returns></returns>
        private void ValidateOrgListActivityFeeds(string org)
        {
            // Only null is rejected. An empty org name passes and produces the path
            // /orgs//activities/feeds.
            if (org == null)
                throw new ArgumentNullException(nameof(org));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="org"></param>
        /// <param name="date"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void AfterOrgListActivityFeedsDefaultImplementation(IOrgListActivityFeedsApiResponse apiResponseLocalVar, string org, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default)
        {
            // Logs the elapsed seconds between RequestedAt and DownloadedAt together with the
            // status code. For example, a request sent at 10:00:00.000 and downloaded at
            // 10:00:00.250 logs 0.25.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="org"></param>
        /// <param name="date"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void OnErrorOrgListActivityFeedsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default)
        {
            // Only logs and never swallows the exception. The calling method raises the error
            // event and rethrows after this hook returns.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }


        /// <summary>
        /// List an organization&#39;s activity feeds
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="date">the date of the activities to be found (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;Activity&gt;</returns>
        public async System.Threading.Tasks.Task<IOrgListActivityFeedsApiResponse?> OrgListActivityFeedsOrDefaultAsync(string org, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Awaiting inside the try means an exception thrown anywhere in the full call,
            // including after the send, is caught here.
            try
            {
                // The inner method has already logged the failure and raised its error event
                // before rethrowing, so callers of this variant still trigger those side effects.
                return await OrgListActivityFeedsAsync(org, date, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any failure becomes null, including a null org, cancellation or a transport
                // error. A 429 or other error status is not an exception here, so it still comes
                // back as a response object.
                return null;
            }
        }

        /// <summary>
        /// List an organization&#39;s activity feeds
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="date">the date of the activities to be found (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;Activity&gt;</returns>
        public async System.Threading.Tasks.Task<IOrgListActivityFeedsApiResponse> OrgListActivityFeedsAsync(string org, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the error hook can report the builder's path even when
            // validation fails.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null org throws here and is routed through the catch below like any other
                // failure.
                ValidateOrgListActivityFeeds(org);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The same base-path rule applies as for the other routes: a root base uses
                    // /orgs/{org}/activities/feeds directly, and any other base path is put in
                    // front of it.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/activities/feeds" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/activities/feeds";
                    // The escaped-brace placeholder is replaced with the data-escaped org, so
                    // characters such as a slash or a space cannot split or break the path.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", System.Uri.EscapeDataString(org.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // The date is added only when set, converted by ClientUtils.ParameterToString
                    // with the same format argument as the integer values. The collection then
                    // URL-encodes it when the query is written.
                    if (date.IsSet)
                        parseQueryStringLocalVar["date"] = ClientUtils.ParameterToString(date.Value, "o");
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Holds every credential used by this call so that a 429 reply can mark all of
                    // them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();


                    {
                        // Header credentials are applied in the same order as in the other request
                        // methods, so the request headers match across these routes.
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        // After each query credential, the collection is written back into the
                        // builder so the final URI contains every value added so far.
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    // The URI is fixed here, after all query credentials have been applied and
                    // before the header-only basic credential.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // The basic credential is fetched with an empty name, like in the other
                        // methods, and applied only to headers.
                        BasicToken tokenLocal = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar, "");
                    }


                    // A null result from SelectHeaderAccept leaves the request without an Accept
                    // header instead of failing.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));


                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Captured immediately before SendAsync, so the logged duration covers the
                    // send and the wait for the response.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    // The response is disposed when this block ends, after its body has been
                    // copied into the wrapper.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper receives the raw text, both messages, the route template,
                        // the start time and the shared serializer options.
                        OrgListActivityFeedsApiResponse apiResponseLocalVar = new OrgListActivityFeedsApiResponse(LoggerFactory.CreateLogger<OrgListActivityFeedsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/activities/feeds", requestedAtLocalVar, _jsonSerializerOptions);

                        // The date, page and limit values are passed on as received, so a hook can
                        // see which options were set.
                        AfterOrgListActivityFeedsDefaultImplementation(apiResponseLocalVar, org, date, page, limit);

                        Events.ExecuteOnOrgListActivityFeeds(apiResponseLocalVar);

                        // A 429 status rate-limits every token collected above, but the call still
                        // returns normally.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The error hook gets both the route template and the builder's current path, then
                // the event fires and the original exception is rethrown.
                OnErrorOrgListActivityFeedsDefaultImplementation(e, "/orgs/{org}/activities/feeds", uriBuilderLocalVar.Path, org, date, page, limit);
                Events.ExecuteOnErrorOrgListActivityFeeds(e);
                throw;
            }
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void AfterOrgListCurrentUserOrgsDefaultImplementation(IOrgListCurrentUserOrgsApiResponse apiResponseLocalVar, Option<int> page = default, Option<int> limit = default)
        {
            // Writes the same timing and status log line as the other after-hooks. The page and
            // limit values are not part of the message.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void OnErrorOrgListCurrentUserOrgsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<int> page = default, Option<int> limit = default)
        {
            // Logs the exception with a fixed message. Rethrowing is left to the calling method.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }


        /// <summary>
        /// Show the user&#39;s organization permissions settings towards every org in a list.  The structure of each object is the same as returned by  [GetOrgPermissions](#organization/getOrgPermissions). 
        /// </summary>
        /// <remarks>
        /// Only lists organizations of which the user is a member or which allow public membership.
        /// </remarks>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results (optional, default to 50)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;OrganizationPermissions&gt;</returns>
        public async System.Threading.Tasks.Task<IOrgListCurrentUserOrgsApiResponse?> OrgListCurrentUserOrgsOrDefaultAsync(Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Forwards page, limit and the cancellation token unchanged to the throwing
                // variant.
                return await OrgListCurrentUserOrgsAsync(page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception becomes null, so the caller cannot tell a cancellation from a
                // network failure through this method.
                return null;
            }
        }

        /// <summary>
        /// Show the user&#39;s organization permissions settings towards every org in a list.  The structure of each object is the same as returned by  [GetOrgPermissions](#organization/getOrgPermissions). 
        /// </summary>
        /// <remarks>
        /// Only lists organizations of which the user is a member or which allow public membership.
        /// </remarks>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results (optional, default to 50)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;OrganizationPermissions&gt;</returns>
        public async System.Threading.Tasks.Task<IOrgListCurrentUserOrgsApiResponse> OrgListCurrentUserOrgsAsync(Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch can pass its Path to the error hook.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            // There is no validation step here because this route takes no required arguments.
            try
            {

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The route has no placeholder, so no substitution follows. With a base path
                    // of /api the result is /api/user/orgs.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/orgs" : HttpClient.BaseAddress.AbsolutePath + "/user/orgs";

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // Page and limit are sent only when set, so with neither set the query holds
                    // only whatever the credentials add.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // All credentials used on this call are gathered here so that a 429 reply can
                    // rate-limit each of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();


                    {
                        // Credentials are fetched one at a time, and each await passes the
                        // cancellation token, so cancelling stops before the next credential is
                        // requested.
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        // The collection is reassigned to Query after each query credential, so
                        // the URI built later includes every value that was added.
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }


                    // From here on, builder changes no longer reach the request, which is why all
                    // query credentials come before this line.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // The header-only basic credential is added after the URI is fixed and
                        // still counts toward rate limiting.
                        BasicToken tokenLocal = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar, "");
                    }


                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));


                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The UTC start time is stored in the response, and its DownloadedAt is later
                    // compared with it in the log.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Wraps the reply for the fixed /user/orgs route, with the body already
                        // read into a string.
                        OrgListCurrentUserOrgsApiResponse apiResponseLocalVar = new OrgListCurrentUserOrgsApiResponse(LoggerFactory.CreateLogger<OrgListCurrentUserOrgsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/orgs", requestedAtLocalVar, _jsonSerializerOptions);

                        // The after-hook runs first, then the public event, then the 429 check. A
                        // throwing event handler skips the rate-limit step and lands in the catch.
                        AfterOrgListCurrentUserOrgsDefaultImplementation(apiResponseLocalVar, page, limit);

                        Events.ExecuteOnOrgListCurrentUserOrgs(apiResponseLocalVar);

                        // Only status 429 triggers rate limiting. Other error statuses are
                        // returned without any change to the tokens.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Because this route has no org, the error hook receives only the paths, page and
                // limit before the error event fires and the exception is rethrown.
                OnErrorOrgListCurrentUserOrgsDefaultImplementation(e, "/user/orgs", uriBuilderLocalVar.Path, page, limit);
                Events.ExecuteOnErrorOrgListCurrentUserOrgs(e);
                throw;
            }
        }
        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="org"></param>
        /// <returns></returns>
        private void ValidateOrgListHooks(string org)
        {
            // Throws ArgumentNullException naming org when it is null. An empty string passes
            // unchanged.
            if (org == null)
                throw new ArgumentNullException(nameof(org));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="org"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void AfterOrgListHooksDefaultImplementation(IOrgListHooksApiResponse apiResponseLocalVar, string org, Option<int> page = default, Option<int> limit = default)
        {
            // Logs elapsed seconds and status for the hooks route. For example, a reply received
            // 1.5 seconds after sending logs 1.5.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="org"></param>
        /// <param name="page"></param>
        /// <param name="limit"></param>
        private void OnErrorOrgListHooksDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, Option<int> page = default, Option<int> limit = default)
        {
            // Records the failure at error level. The exception continues to the caller through
            // the rethrow in the request method.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }


        /// <summary>
        /// List an organization&#39;s webhooks  
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;Hook&gt;</returns>
        public async System.Threading.Tasks.Task<IOrgListHooksApiResponse?> OrgListHooksOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                // Delegates to OrgListHooksAsync, so validation, logging and events all happen
                // there before any exception reaches this catch.
                return await OrgListHooksAsync(org, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception is turned into null. A successful send with any status code
                // still returns the response object.
                return null;
            }
        }

        /// <summary>
        /// List an organization&#39;s webhooks  
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of List&lt;Hook&gt;</returns>
        public async System.Threading.Tasks.Task<IOrgListHooksApiResponse> OrgListHooksAsync(string org, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Created before the try so the error hook can always read a path, even when
            // validation fails first.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // A null org stops the call here, before any credential is fetched or any request
                // is sent.
                ValidateOrgListHooks(org);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The hooks route is appended to any non-root base path, so a base of /api
                    // gives /api/orgs/{org}/hooks.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/hooks" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/hooks";
                    // UriBuilder has already encoded the braces, so the placeholder is matched as
                    // %7Borg%7D and replaced with the escaped org name, for example acme becomes
                    // /orgs/acme/hooks.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", System.Uri.EscapeDataString(org.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // Page is written only when set. The limit check below follows the same rule.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value, "o");
                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value, "o");
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Every credential is added to this list so that a 429 reply can mark each one
                    // with BeginRateLimit.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();


                    {
                        // The X-MIVAZA-OTP header credential is fetched first. Each header
                        // credential is attached to the request message directly.
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar);
                    }

                    {
                        // The access_token credential is applied through the query, and the
                        // collection is written back so the builder reflects it.
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        // The lower-case sudo key is applied to the query, separately from the
                        // Sudo header credential.
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    {
                        // The token credential is the last query value. After writing the
                        // collection back, the builder holds the complete query.
                        ApiKeyToken tokenLocal = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    // The final URI is taken only now, so every query credential is part of the
                    // request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    {
                        // The basic credential is applied to the headers and added to the
                        // rate-limit list like the others.
                        BasicToken tokenLocal = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocal);
                        tokenLocal.UseInHeader(httpRequestMessageLocalVar, "");
                    }


                    // The only media type offered is application/json, and it is added to Accept
                    // only when SelectHeaderAccept returns a non-null value.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));


                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Marks the start time that the after-hook subtracts from DownloadedAt.
                    var requestedAtLocalVar = DateTime.UtcNow;

                    // Cancellation or a transport failure during the send throws into the catch
                    // below. Completed replies with any status continue here.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The hooks response is built from the body text and the route template,
                        // using the shared JSON options.
                        OrgListHooksApiResponse apiResponseLocalVar = new OrgListHooksApiResponse(LoggerFactory.CreateLogger<OrgListHooksApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/hooks", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logs timing before the public event so the log line exists even if an
                        // event handler fails.
                        AfterOrgListHooksDefaultImplementation(apiResponseLocalVar, org, page, limit);

                        Events.ExecuteOnOrgListHooks(apiResponseLocalVar);

                        // A 429 puts every credential used on this call into rate limiting, and
                        // the response is returned either way.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBase in tokenBaseLocalVars)
                                tokenBase.BeginRateLimit();
                        }
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Reports the template and the builder's current path to the error hook, raises
                // the error event, and rethrows the original exception.
                OnErrorOrgListHooksDefaultImplementation(e, "/orgs/{org}/hooks", uriBuilderLocalVar.Path, org, page, limit);
                Events.ExecuteOnErrorOrgListHooks(e);
                throw;
            }
        }
        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="org"></param>
        /// <returns></returns>
        private void ValidateOrgListLabels(string org)
        {
            // Only a null org is rejected, with an ArgumentNullException that names the parameter.
            // An empty string is accepted.
            if (org == null)
                throw new ArgumentNullException(nameof(org));
        }
    }
}
