/*
 * Sends authenticated HTTP DELETE requests to organization endpoints: the organization itself, its
 * avatar, one of its hooks and one of its labels. It also holds the validation, logging helpers
 * and null-returning wrapper for removing a member. Each Async method checks its arguments and
 * builds the URI from HttpClient.BaseAddress plus a path template. It then attaches keys from
 * ApiKeyProvider and BasicTokenProvider as headers or query parameters, sends the request and
 * wraps the response. After a response it calls a logging hook, raises the matching event, and
 * puts every token it used into rate limiting on HTTP 429. Failures pass through an error hook and
 * event and are rethrown, while each OrDefault wrapper turns any exception into null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;

#pragma warning disable 1591

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class OrganizationApi : IOrganizationApi, IApi
    {
        /// <summary>
        /// Delete an organization.
        /// </summary>
        /// <exception cref="global::Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="org">organization that is to be deleted</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<IOrgDeleteApiResponse> OrgDeleteAsync(string org, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is declared outside the try so the catch block can still report the path
            // it held when something failed. If the failure happens before the path is assigned,
            // the catch reports the builder's default path instead.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            // Everything from validation to wrapping the response sits inside this try, so any
            // exception along the way takes the same logging, event and rethrow path.
            try
            {
                // Validation runs inside the try, so an exception it throws is logged and raised
                // as an error event before it reaches the caller, just like a failed send.
                ValidateOrgDelete(org);
                // The request message is disposed when this block ends, which happens after the
                // response has been wrapped and returned.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Scheme, host and port are copied from HttpClient.BaseAddress, which must be
                    // set; a null base address throws here and takes the error path.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}";
                    // Assigning Path makes UriBuilder escape the braces, so the placeholder is
                    // stored as %7Borg%7D and must be matched in that escaped form. For example,
                    // org acme turns /orgs/%7Borg%7D into /orgs/acme, with the value passed
                    // through EscapeDataString first.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", System.Uri.EscapeDataString(org.ToString()));

                    // Starts an empty query collection that the query-placed tokens below add
                    // their parameters to; it is shared across all three of them.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Every token applied to this request is kept here so that all of them can be
                    // put into rate limiting if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The first three keys are fetched from ApiKeyProvider and set as request
                    // headers. Each await honours the cancellation token, and a provider failure
                    // lands in the catch block.
                    ApiKeyToken tokenApiKeyLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar);

                    tokenApiKeyLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);

                    tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);

                    tokenApiKeyLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                    // The next three keys go into the query instead of headers.
                    tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    // After each query token, Query is rebuilt from the whole shared collection,
                    // so parameters accumulate rather than overwrite one another.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                    tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar6);
                    tokenApiKeyLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The URI is fixed only after all query tokens have been added; moving this
                    // line earlier would send the request without those parameters.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is applied through UseInHeader after the URI is final and is
                    // also tracked for rate limiting like the API keys.
                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // The UTC time taken just before sending is passed to the response wrapper.
                    // The logging helpers subtract it from DownloadedAt to get the round-trip
                    // duration.
                    System.DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // HttpClient.SendAsync does not throw for error status codes, so a 404 or 500
                    // comes back here as an ordinary response and is returned to the caller. Only
                    // transport failures, cancellation and exceptions from the surrounding steps
                    // reach the catch.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read fully into a string before the using block disposes the
                        // response message, so the wrapper receives the content as text.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The wrapper receives the path template rather than the filled path,
                        // together with the request, response, body text, send time and the shared
                        // serializer options.
                        OrganizationApi.OrgDeleteApiResponse apiResponseLocalVar = new OrganizationApi.OrgDeleteApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgDeleteApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The order is the logging hook first, then subscribers through Events,
                        // then the rate-limit check. Handlers therefore see the response before
                        // any token is throttled.
                        AfterOrgDeleteDefaultImplementation(apiResponseLocalVar, org);

                        Events.ExecuteOnOrgDelete(apiResponseLocalVar);

                        // Only status 429 triggers throttling. The response is still returned, not
                        // thrown, so callers must inspect the status themselves.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // Header, query and basic tokens alike get BeginRateLimit, because the
                            // list holds all seven tokens collected above.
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
                // The error hook receives both the template and the path built so far, then
                // subscribers are notified. The bare throw rethrows the same exception with its
                // original stack trace.
                OnErrorOrgDeleteDefaultImplementation(e, "/orgs/{org}", uriBuilderLocalVar.Path, org);
                Events.ExecuteOnErrorOrgDelete(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="org"></param>
        /// <returns></returns>
        private void ValidateOrgDeleteAvatar(string org)
        {
            // Only null is rejected; an empty org passes and produces the path /orgs//avatar.
            if (org == null)
                throw new System.ArgumentNullException(nameof(org));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="org"></param>
        private void AfterOrgDeleteAvatarDefaultImplementation(IOrgDeleteAvatarApiResponse apiResponseLocalVar, string org)
        {
            // Logs the elapsed seconds between RequestedAt and DownloadedAt, along with the status
            // code and path. For example, a request sent at 10.00 s and downloaded at 10.25 s is
            // reported as 0.25.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="org"></param>
        private void OnErrorOrgDeleteAvatarDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org)
        {
            // Records the exception at error level with a fixed message. The caller rethrows right
            // after this, so an exception thrown here would replace the original one.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete the organization avatar.
        /// </summary>
        /// <exception cref="global::Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<IOrgDeleteAvatarApiResponse?> OrgDeleteAvatarOrDefaultAsync(string org, System.Threading.CancellationToken cancellationToken = default)
        {
            // The catch covers every exception, including a null-argument failure from validation
            // and cancellation, so null means no response was produced. Error statuses such as 404
            // still arrive as a non-null response.
            try
            {
                // OrgDeleteAvatarAsync has already logged the failure and raised its error event
                // before rethrowing, so swallowing it here loses nothing from those channels.
                return await OrgDeleteAvatarAsync(org, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Delete the organization avatar.
        /// </summary>
        /// <exception cref="global::Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<IOrgDeleteAvatarApiResponse> OrgDeleteAvatarAsync(string org, System.Threading.CancellationToken cancellationToken = default)
        {
            // Follows the same sequence as OrgDeleteAsync. It differs only in the path template,
            // the response wrapper type, and the validation, hooks and events it calls.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // ValidateOrgDeleteAvatar throws ArgumentNullException for a null org; since the
                // call is inside the try, that exception is also logged and raised as an error
                // event.
                ValidateOrgDeleteAvatar(org);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/avatar" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/avatar";
                    // The match must use the escaped placeholder %7Borg%7D, because setting Path
                    // escaped the braces in the template.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", System.Uri.EscapeDataString(org.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Collects all seven tokens so a 429 response can throttle every one of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenApiKeyLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar);

                    tokenApiKeyLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);

                    tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);

                    tokenApiKeyLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                    tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    // Query is reassigned after each query token so the final URI carries all
                    // three parameters.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                    tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar6);
                    tokenApiKeyLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Set only after the last query token, so the sent URI includes every query
                    // parameter.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    System.DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // A non-success status is not an exception here; it is wrapped and returned
                    // like any other response.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The template /orgs/{org}/avatar is stored instead of the filled path, so
                        // responses for different organizations share one path value.
                        OrganizationApi.OrgDeleteAvatarApiResponse apiResponseLocalVar = new OrganizationApi.OrgDeleteAvatarApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgDeleteAvatarApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/avatar", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterOrgDeleteAvatarDefaultImplementation(apiResponseLocalVar, org);

                        Events.ExecuteOnOrgDeleteAvatar(apiResponseLocalVar);

                        // On 429 every collected token enters rate limiting, and the response is
                        // still returned to the caller.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
                // Reports the template and the partly or fully built path, notifies error
                // subscribers, then rethrows unchanged.
                OnErrorOrgDeleteAvatarDefaultImplementation(e, "/orgs/{org}/avatar", uriBuilderLocalVar.Path, org);
                Events.ExecuteOnErrorOrgDeleteAvatar(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="org"></param>
        /// <returns></returns>
        private void ValidateOrgDeleteHook(string org)
        {
            // Only org is checked. The hook id is a long, so it cannot be null, and any value,
            // including 0 or a negative number, is sent as given.
            if (org == null)
                throw new System.ArgumentNullException(nameof(org));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="org"></param>
        /// <param name="id"></param>
        private void AfterOrgDeleteHookDefaultImplementation(IOrgDeleteHookApiResponse apiResponseLocalVar, string org, long id)
        {
            // Same duration, status and path logging as the other After helpers; the org and id
            // arguments are available to it but not part of the message.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="org"></param>
        /// <param name="id"></param>
        private void OnErrorOrgDeleteHookDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, long id)
        {
            // Logs at error level only; the rethrow in OrgDeleteHookAsync happens after this
            // returns.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a hook in an organization.
        /// </summary>
        /// <exception cref="global::Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the hook</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<IOrgDeleteHookApiResponse?> OrgDeleteHookOrDefaultAsync(string org, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Returns null for any exception, including a null org and cancellation; an error
            // status code still yields a response object.
            try
            {
                // The inner call has already run the error hook and event before the exception
                // arrives here.
                return await OrgDeleteHookAsync(org, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Delete a hook in an organization.
        /// </summary>
        /// <exception cref="global::Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the hook</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<IOrgDeleteHookApiResponse> OrgDeleteHookAsync(string org, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Same flow as OrgDeleteAsync, but with two path placeholders and the hook-specific
            // wrapper, hooks and events.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // A null org is rejected here inside the try, so it is logged and raised before
                // propagating.
                ValidateOrgDeleteHook(org);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/hooks/{id}" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/hooks/{id}";
                    // Each placeholder is replaced in its escaped form, one after the other. Org
                    // acme and id 42 give /orgs/acme/hooks/42, and the order does not matter
                    // because the placeholders differ.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", System.Uri.EscapeDataString(org.ToString()));
                    // The id is turned into text with ToString and escaped before substitution.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // Collects all seven tokens so a 429 response can throttle every one of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenApiKeyLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar);

                    tokenApiKeyLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);

                    tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);

                    tokenApiKeyLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                    tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    // Query is rebuilt from the shared collection after each query token so
                    // earlier parameters are kept.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                    tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar6);
                    tokenApiKeyLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The URI is fixed only after all query tokens have been added.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    System.DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // A non-success status is not an exception here; it is wrapped and returned
                    // like any other response.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The stored path is the template /orgs/{org}/hooks/{id}, not
                        // /orgs/acme/hooks/42.
                        OrganizationApi.OrgDeleteHookApiResponse apiResponseLocalVar = new OrganizationApi.OrgDeleteHookApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgDeleteHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/hooks/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterOrgDeleteHookDefaultImplementation(apiResponseLocalVar, org, id);

                        Events.ExecuteOnOrgDeleteHook(apiResponseLocalVar);

                        // A 429 response puts every token from this request into rate limiting and
                        // is still returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
                // Both org and id are handed to the error hook along with the template and the
                // path built so far.
                OnErrorOrgDeleteHookDefaultImplementation(e, "/orgs/{org}/hooks/{id}", uriBuilderLocalVar.Path, org, id);
                Events.ExecuteOnErrorOrgDeleteHook(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="org"></param>
        /// <returns></returns>
        private void ValidateOrgDeleteLabel(string org)
        {
            // Only org is checked; a label id of 0 or a negative value is sent unchanged, and an
            // empty org gives /orgs//labels/{id}.
            if (org == null)
                throw new System.ArgumentNullException(nameof(org));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="org"></param>
        /// <param name="id"></param>
        private void AfterOrgDeleteLabelDefaultImplementation(IOrgDeleteLabelApiResponse apiResponseLocalVar, string org, long id)
        {
            // Logs the round-trip seconds, status code and path in the same format as the other
            // After helpers.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="org"></param>
        /// <param name="id"></param>
        private void OnErrorOrgDeleteLabelDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, long id)
        {
            // Logs at error level only; OrgDeleteLabelAsync rethrows after it returns.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Delete a label for an organization.
        /// </summary>
        /// <exception cref="global::Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the label to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<IOrgDeleteLabelApiResponse?> OrgDeleteLabelOrDefaultAsync(string org, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception becomes null, so callers cannot tell validation, cancellation and
            // transport failures apart here, though each was already logged.
            try
            {
                // An error status such as 404 still returns a non-null response object.
                return await OrgDeleteLabelAsync(org, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Delete a label for an organization.
        /// </summary>
        /// <exception cref="global::Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the label to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<IOrgDeleteLabelApiResponse> OrgDeleteLabelAsync(string org, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Same flow as OrgDeleteHookAsync, with the labels template and label-specific
            // wrapper, hooks and events.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // A null org is rejected here, inside the try, so it is logged and raised before
                // it propagates.
                ValidateOrgDeleteLabel(org);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Example: org acme and id 7 end up as /orgs/acme/labels/7 under a root base
                    // address.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/orgs/{org}/labels/{id}" : HttpClient.BaseAddress.AbsolutePath + "/orgs/{org}/labels/{id}";
                    // The escaped placeholders %7Borg%7D and %7Bid%7D are what the Path setter
                    // left, so those exact forms must be matched.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Borg%7D", System.Uri.EscapeDataString(org.ToString()));
                    // The id is turned into text with ToString and escaped before it replaces its
                    // placeholder.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", System.Uri.EscapeDataString(id.ToString()));

                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenApiKeyLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar);

                    tokenApiKeyLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);

                    tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);

                    tokenApiKeyLocalVar3.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                    tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    // Query is reassigned after each query token so all three parameters
                    // accumulate.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                    tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokenApiKeyLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenApiKeyLocalVar6);
                    tokenApiKeyLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);

                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The URI is fixed only once every query parameter is in place.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicTokenLocalVar);
                    basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    System.DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // A non-success status is not an exception here; it is wrapped and returned
                    // like any other response.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The wrapper stores the /orgs/{org}/labels/{id} template, the body text
                        // and the send time for later use.
                        OrganizationApi.OrgDeleteLabelApiResponse apiResponseLocalVar = new OrganizationApi.OrgDeleteLabelApiResponse(LoggerFactory.CreateLogger<OrganizationApi.OrgDeleteLabelApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/orgs/{org}/labels/{id}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterOrgDeleteLabelDefaultImplementation(apiResponseLocalVar, org, id);

                        Events.ExecuteOnOrgDeleteLabel(apiResponseLocalVar);

                        // Only 429 throttles the tokens, and every one collected for this request
                        // is included.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
                // Reports the template, the built path, org and id, notifies error subscribers,
                // then rethrows unchanged.
                OnErrorOrgDeleteLabelDefaultImplementation(e, "/orgs/{org}/labels/{id}", uriBuilderLocalVar.Path, org, id);
                Events.ExecuteOnErrorOrgDeleteLabel(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="org"></param>
        /// <param name="username"></param>
        /// <returns></returns>
        private void ValidateOrgDeleteMember(string org, string username)
        {
            // The org check comes first, so when both arguments are null the exception names org.
            if (org == null)
                throw new System.ArgumentNullException(nameof(org));

            // An empty username passes; only null is rejected.
            if (username == null)
                throw new System.ArgumentNullException(nameof(username));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="org"></param>
        /// <param name="username"></param>
        private void AfterOrgDeleteMemberDefaultImplementation(IOrgDeleteMemberApiResponse apiResponseLocalVar, string org, string username)
        {
            // Logs the elapsed seconds between RequestedAt and DownloadedAt with the status code
            // and path.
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
        private void OnErrorOrgDeleteMemberDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string org, string username)
        {
            // Error-level log with a fixed message; the exception's own details travel with it to
            // the logger.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Remove a member from an organization.
        /// </summary>
        /// <exception cref="global::Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns></returns>
        public async System.Threading.Tasks.Task<IOrgDeleteMemberApiResponse?> OrgDeleteMemberOrDefaultAsync(string org, string username, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from OrgDeleteMemberAsync, including a null org or username, becomes
            // null here.
            try
            {
                // Error statuses from the server are not exceptions in these methods, so a 404 or
                // 429 still yields a response object.
                return await OrgDeleteMemberAsync(org, username, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Returning null hides the exception type, so callers needing the reason should
                // call OrgDeleteMemberAsync directly.
                return null;
            }
        }
    }
}
