/*
 * Sends admin POST requests that create an organization, add a public key or create a repository
 * for a given user. Each send method follows the same path: validate the arguments, build the URI
 * from the shared HttpClient's BaseAddress, serialize the body with the shared JSON options,
 * attach credentials from ApiKeyProvider and BasicTokenProvider, then send. The raw reply is
 * wrapped in a typed response object, passed to a logging hook, raised through Events, and used to
 * start rate limiting on every token when the status is 429. On any exception the error hook logs
 * it, the error event fires, and the exception is rethrown. The OrDefault wrappers turn that
 * exception into a null result.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.ComponentModel.DataAnnotations;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{ 
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class AdminApi : IAdminApi, IApi
    {
        /// <summary>
        /// Create an organization
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user that will own the created organization</param>
        /// <param name="organization"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (Organization)</returns>
        public async System.Threading.Tasks.Task<IAdminCreateOrgApiResponse?> AdminCreateOrgAsync(string username, CreateOrgOption organization, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can still read its Path when validation
            // or URI setup fails; in that case Path holds whatever was assigned so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            
            // Everything from validation to sending sits in one try, so argument errors, token
            // lookup failures, network errors and cancellation all reach the same error hook and
            // event before being rethrown.
            try
            {
                // Runs first so a null username or organization throws ArgumentNullException
                // before any token is fetched or any request is built.
                ValidateAdminCreateOrg( username, organization);
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    // Only scheme, host, port and path are copied from BaseAddress. Any query
                    // string on BaseAddress is not carried over, because the query is rebuilt from
                    // the token parameters below. The null-forgiving operator means a client with
                    // no BaseAddress fails here with a NullReferenceException, which the catch
                    // block logs and rethrows.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/users/{username}/orgs" : HttpClient.BaseAddress.AbsolutePath + "/admin/users/{username}/orgs";
                    // The UriBuilder Path setter escapes the braces, so the placeholder is stored
                    // as "%7Busername%7D" and must be matched in that form. The username is
                    // escaped once, so "a b" becomes "a%20b" and the path ends in
                    // "/admin/users/a%20b/orgs".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString(username.ToString()));
                                          
                    // Parsing an empty string gives an empty, writable collection that the query
                    // tokens below add their parameters to.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // A body that is itself a Stream is sent as raw stream content. Any other
                    // value is serialized to a JSON string with the client's shared serializer
                    // options.
                    httpRequestMessageLocalVar.Content = (organization as object as System.IO.Stream) != null
                    ? httpRequestMessageLocalVar.Content = new System.Net.Http.StreamContent(organization as object as System.IO.Stream)
                    : httpRequestMessageLocalVar.Content = new System.Net.Http.StringContent(System.Text.Json.JsonSerializer.Serialize(organization, _jsonSerializerOptions));

                    // Every token used for this request is collected here, so all of them can be
                    // put into rate-limit state if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                     
                    {
                        // The header credentials are fetched in a fixed order: X-MIVAZA-OTP, then
                        // Authorization, then Sudo. Each one is awaited with the caller's
                        // cancellation token, so a cancelled lookup ends the call through the
                        // catch block.
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                     
                    {
                        // The Authorization key comes from the same ApiKeyProvider and is applied
                        // as a header, like the one before it.
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                     
                    {
                        // "Sudo" here is a header key and is a different lookup from the lowercase
                        // "sudo" query key further down.
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                     
                    {
                        // Query credentials are written into the shared collection. The builder's
                        // Query is re-rendered from the collection after each token, so it always
                        // reflects every parameter added so far.
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                     
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                     
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    // Assigned only after all three query tokens have updated the builder, so the
                    // sent URI carries every query credential. Moving this line earlier would drop
                    // them.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                     
                    {
                        // The basic credential goes into a header, so it does not depend on the
                        // URI being final and can be added after RequestUri is set.
                        var tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    // The content type is only applied when a body exists; a request without
                    // content gets no Content-Type header.
                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);
                    }

                    // JSON is the only accepted media type offered, and it is added to the Accept
                    // header only when the selector returns a value.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    // The method is set last, but any point before SendAsync would work, since
                    // nothing above reads it.
                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("POST");

                    // Captured just before sending, in UTC. The logging hook subtracts it from the
                    // response's DownloadedAt to report the round-trip time in seconds.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response message is disposed when this block exits, after the body has
                    // been read into a string and wrapped.
                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read as a string whatever the status code, so error
                        // replies are wrapped the same way as successful ones.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        // The route template, not the resolved path, is passed so the response
                        // object records which endpoint produced it regardless of the username.
                        AdminCreateOrgApiResponse apiResponseLocalVar = new AdminCreateOrgApiResponse(LoggerFactory.CreateLogger<AdminCreateOrgApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/users/{username}/orgs", requestedAtLocalVar, _jsonSerializerOptions);
                        
                        // Logging runs before the event, so listeners see the response only after
                        // it has been logged.
                        AfterAdminCreateOrgDefaultImplementation(apiResponseLocalVar, username, organization);

                        // Subscribers are notified for every completed HTTP exchange, including
                        // non-success statuses. Only exceptions go to the error event.
                        Events.ExecuteOnAdminCreateOrg(apiResponseLocalVar);

                        // A 429 reply does not throw. It marks each token collected above, so
                        // later calls sharing those tokens can respect the rate limit. The
                        // response is still returned to the caller.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBaseItemLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseItemLocalVar.BeginRateLimit();
                            }
                        }

                        // Non-success statuses are returned, not thrown. Callers must inspect the
                        // response to tell success from failure.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Receives both the route template and the builder's current Path. When validation
                // fails first, that Path is whatever an empty UriBuilder holds rather than the
                // resolved route.
                OnErrorAdminCreateOrgDefaultImplementation(e, "/admin/users/{username}/orgs", uriBuilderLocalVar.Path, username, organization);

                Events.ExecuteOnErrorAdminCreateOrg(e);

                // A bare rethrow keeps the original stack trace, after both the hook and the error
                // event have seen the exception.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="username"></param>
        /// <param name="key"></param>
        /// <exception cref="System.ArgumentNullException"></exception>
        private void ValidateAdminCreatePublicKey(string username, Option<CreateKeyOption> key)
        {
            // A null username is rejected up front, because later steps call username.ToString()
            // and would otherwise fail with a less specific exception.
            if (username == null)
                throw new System.ArgumentNullException(nameof(username));

            // An unset key is allowed and simply sends no body. Only a key that was explicitly set
            // to null is rejected.
            if (key.IsSet && key.Value == null)
                throw new System.ArgumentNullException(nameof(key));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="username"></param>
        /// <param name="key"></param>
        private void AfterAdminCreatePublicKeyDefaultImplementation(IAdminCreatePublicKeyApiResponse apiResponseLocalVar, string username, Option<CreateKeyOption> key)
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
        /// <param name="username"></param>
        /// <param name="key"></param>
        private void OnErrorAdminCreatePublicKeyDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username, Option<CreateKeyOption> key)
        {
            // Only the exception is logged. The path and argument parameters are accepted but not
            // used here.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Add a public key to a user&#x27;s account.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="key"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (PublicKey)</returns>
        public async System.Threading.Tasks.Task<IAdminCreatePublicKeyApiResponse?> AdminCreatePublicKeyOrDefaultAsync(string username, Option<CreateKeyOption> key = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Delegates to the throwing variant, which has already logged the failure and raised
            // the error event before this wrapper sees the exception.
            try
            {
                return await AdminCreatePublicKeyAsync(username, key, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception, cancellation included, becomes a null result, so callers cannot
                // tell a network error from a validation error.
                return null;
            }
        }

        /// <summary>
        /// Add a public key to a user&#x27;s account.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="key"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (PublicKey)</returns>
        public async System.Threading.Tasks.Task<IAdminCreatePublicKeyApiResponse?> AdminCreatePublicKeyAsync(string username, Option<CreateKeyOption> key = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Same request pipeline as the organization call, except that the body is optional.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            
            try
            {
                ValidateAdminCreatePublicKey( username, key);
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    
                    // The "/" check avoids a double slash; a base of "/api" gives
                    // "/api/admin/users/{username}/keys" before the escaped placeholder is
                    // replaced.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/users/{username}/keys" : HttpClient.BaseAddress.AbsolutePath + "/admin/users/{username}/keys";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString(username.ToString()));
                                          
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // When the key is unset, Content stays null. The content-type step below then
                    // skips setting a header, and the POST is sent with no body.
                    if (key.IsSet)
                        httpRequestMessageLocalVar.Content = (key.Value as object as System.IO.Stream) != null
                            ? httpRequestMessageLocalVar.Content = new System.Net.Http.StreamContent(key.Value as object as System.IO.Stream)
                    : httpRequestMessageLocalVar.Content = new System.Net.Http.StringContent(System.Text.Json.JsonSerializer.Serialize(key.Value, _jsonSerializerOptions));

                    // Collects every token applied to this request so all of them can enter
                    // rate-limit state on a 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                     
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                     
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                     
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                     
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                     
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                     
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    // Set after the query tokens have written their parameters, so the final URI
                    // includes them.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                     
                    {
                        var tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    // With no body (key unset), the null Content check prevents a content-type
                    // header from being set.
                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);
                    }

                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("POST");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        AdminCreatePublicKeyApiResponse apiResponseLocalVar = new AdminCreatePublicKeyApiResponse(LoggerFactory.CreateLogger<AdminCreatePublicKeyApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/users/{username}/keys", requestedAtLocalVar, _jsonSerializerOptions);
                        
                        AfterAdminCreatePublicKeyDefaultImplementation(apiResponseLocalVar, username, key);

                        Events.ExecuteOnAdminCreatePublicKey(apiResponseLocalVar);

                        // On 429, every token used for this call begins rate limiting, and the
                        // response is still returned rather than thrown.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBaseItemLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseItemLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The key Option is passed through unchanged, so the error hook receives it
                // whether or not it was set.
                OnErrorAdminCreatePublicKeyDefaultImplementation(e, "/admin/users/{username}/keys", uriBuilderLocalVar.Path, username, key);

                Events.ExecuteOnErrorAdminCreatePublicKey(e);

                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="username"></param>
        /// <param name="repository"></param>
        /// <exception cref="System.ArgumentNullException"></exception>
        private void ValidateAdminCreateRepo(string username, CreateRepoOption repository)
        {
            // Both arguments are required for repository creation; unlike the public key call,
            // there is no optional body.
            if (username == null)
                throw new System.ArgumentNullException(nameof(username));

            // A null repository would otherwise be serialized as a JSON null body, so it is
            // rejected before any request work starts.
            if (repository == null)
                throw new System.ArgumentNullException(nameof(repository));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="username"></param>
        /// <param name="repository"></param>
        private void AfterAdminCreateRepoDefaultImplementation(IAdminCreateRepoApiResponse apiResponseLocalVar, string username, CreateRepoOption repository)
        {
            // The elapsed time uses the timestamp taken just before sending, so it covers the send
            // and the reading of the body.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="username"></param>
        /// <param name="repository"></param>
        private void OnErrorAdminCreateRepoDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username, CreateRepoOption repository)
        {
            // Logs the exception at error level; the other parameters are available for custom
            // handling but unused here.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Create a repository on behalf of a user.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user. This user will own the created repository</param>
        /// <param name="repository"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (Repository)</returns>
        public async System.Threading.Tasks.Task<IAdminCreateRepoApiResponse?> AdminCreateRepoOrDefaultAsync(string username, CreateRepoOption repository, System.Threading.CancellationToken cancellationToken = default)
        {
            // Wraps the throwing variant so callers can test for null instead of catching
            // exceptions.
            try
            {
                return await AdminCreateRepoAsync(username, repository, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any failure, including ArgumentNullException from validation and cancellation,
                // yields null here.
                return null;
            }
        }

        /// <summary>
        /// Create a repository on behalf of a user.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user. This user will own the created repository</param>
        /// <param name="repository"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (Repository)</returns>
        public async System.Threading.Tasks.Task<IAdminCreateRepoApiResponse?> AdminCreateRepoAsync(string username, CreateRepoOption repository, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the error path can report how far the URI got before the
            // failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            
            try
            {
                ValidateAdminCreateRepo( username, repository);
                using (System.Net.Http.HttpRequestMessage httpRequestMessageLocalVar = new System.Net.Http.HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    
                    // Builds "/admin/users/{username}/repos" under the base path. A root base path
                    // uses the route alone to avoid "//".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/admin/users/{username}/repos" : HttpClient.BaseAddress.AbsolutePath + "/admin/users/{username}/repos";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString(username.ToString()));
                                          
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // A repository object that is not a Stream is serialized to JSON with the
                    // shared options, like the other request bodies.
                    httpRequestMessageLocalVar.Content = (repository as object as System.IO.Stream) != null
                    ? httpRequestMessageLocalVar.Content = new System.Net.Http.StreamContent(repository as object as System.IO.Stream)
                    : httpRequestMessageLocalVar.Content = new System.Net.Http.StringContent(System.Text.Json.JsonSerializer.Serialize(repository, _jsonSerializerOptions));

                    // The token list spans both header and query credentials, so a 429 marks every
                    // one of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                     
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                     
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                     
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    }

                     
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                     
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                     
                    {
                        var tokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                        uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    }

                    // The URI is fixed only after all three query credentials are in the builder's
                    // Query.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                     
                    {
                        // The basic credential is added as a header after the URI is set; it does
                        // not touch the query.
                        var tokenLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                        tokenBaseLocalVars.Add(tokenLocalVar);
                        tokenLocalVar.UseInHeader(httpRequestMessageLocalVar, "");
                    }

                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);
                    }

                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new System.Net.Http.HttpMethod("POST");

                    // UTC is used so the elapsed-time calculation in the logging hook is
                    // unaffected by local clock changes.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (System.Net.Http.HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                        AdminCreateRepoApiResponse apiResponseLocalVar = new AdminCreateRepoApiResponse(LoggerFactory.CreateLogger<AdminCreateRepoApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/admin/users/{username}/repos", requestedAtLocalVar, _jsonSerializerOptions);
                        
                        AfterAdminCreateRepoDefaultImplementation(apiResponseLocalVar, username, repository);

                        Events.ExecuteOnAdminCreateRepo(apiResponseLocalVar);

                        // Rate limiting is triggered from the response status rather than an
                        // exception, so a 429 still reaches the caller as a normal response.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBaseItemLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseItemLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The resolved Path lets the log show the escaped username actually used, when the
                // failure happened after the path was built.
                OnErrorAdminCreateRepoDefaultImplementation(e, "/admin/users/{username}/repos", uriBuilderLocalVar.Path, username, repository);

                Events.ExecuteOnErrorAdminCreateRepo(e);

                // The rethrow propagates to the caller, or to the OrDefault wrapper, which turns
                // it into null.
                throw;
            }
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        private void AfterAdminCreateRunnerRegistrationTokenDefaultImplementation(IAdminCreateRunnerRegistrationTokenApiResponse apiResponseLocalVar)
        {
            // Takes only the response, since the runner registration token call has no parameters
            // to report.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        private void OnErrorAdminCreateRunnerRegistrationTokenDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
        {
            // Takes only the exception and the two path strings, since this call has no arguments.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Get an global actions runner registration token
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ApiResponse (RegistrationToken)</returns>
        public async System.Threading.Tasks.Task<IAdminCreateRunnerRegistrationTokenApiResponse?> AdminCreateRunnerRegistrationTokenOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default)
        {
            // Delegates to AdminCreateRunnerRegistrationTokenAsync, passing only the cancellation
            // token.
            try
            {
                return await AdminCreateRunnerRegistrationTokenAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception from the token request is swallowed and reported to the caller as
                // null.
                return null;
            }
        }
    }
}
