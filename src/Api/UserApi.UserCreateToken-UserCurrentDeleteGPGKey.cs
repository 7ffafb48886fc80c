/*
 * Each public method here sends one REST call for user operations: creating an access token,
 * checking whether a user is followed, checking whether a repository is starred, unfollowing a
 * user, and removing a GPG key. The *Async methods validate arguments and build the URI from
 * HttpClient.BaseAddress plus a path template. They then attach the same six ApiKeyProvider keys
 * and one BasicTokenProvider token, send the request, and wrap the result in an operation-specific
 * response object. After a response arrives, the After…DefaultImplementation logging hook runs
 * before the matching Events callback; on any exception, the OnError… hook and error event run
 * before the exception is rethrown. The …OrDefaultAsync wrappers call these methods and turn any
 * exception into a null result.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using Mivaza.Net.Client;
using System.Threading;
using System.Collections.Generic;

namespace Mivaza.Net.Api;

public sealed partial class UserApi : IUserApi, IApi
{
    /// <summary>
    /// Create access token Create a token to access the API.
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
    /// <exception cref="System.Text.Json.JsonException">Thrown when fails to make API call</exception>
    /// <param name="username">username of the user</param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IUserCreateTokenApiResponse</returns>
    public async System.Threading.Tasks.Task<IUserCreateTokenApiResponse> UserCreateTokenAsync(string username, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateAccessTokenOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
    {
        // Declared before the try so the catch block can pass its Path to the error hook; if
        // validation fails first, it still holds the default UriBuilder path rather than the
        // endpoint path.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            // Validation runs inside the try, so a rejected argument is also logged by the OnError
            // hook and reported through Events before it propagates to the caller.
            ValidateUserCreateToken(username, body);
            // Disposing the request at the end of this block also disposes its Content, and
            // StreamContent disposes the stream it wraps, so a Stream passed as the body cannot be
            // reused by the caller afterwards.
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                // Scheme, host and port come from HttpClient.BaseAddress, so it must be set before
                // any call; a null BaseAddress throws here and goes through the catch block.
                // Uri.Port yields the scheme default, e.g. 443 for https, when the base address
                // names no port.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // The base path is kept as a prefix. For example, a base address path of "/api/v1"
                // gives "/api/v1/users/{username}/tokens", while a root base "/" gives
                // "/users/{username}/tokens" and so avoids a doubled leading slash.
                uriBuilderLocalVar.Path = ((HttpClient.BaseAddress.AbsolutePath == "/") ? "/users/{username}/tokens" : (HttpClient.BaseAddress.AbsolutePath + "/users/{username}/tokens"));
                // Setting UriBuilder.Path percent-escapes the braces, so the placeholder is
                // searched for as "%7Busername%7D" rather than "{username}". EscapeDataString
                // turns "a b" into "a%20b" and "a/b" into "a%2Fb", so the username stays a single
                // path segment.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString(username.ToString()));
                // An empty collection from ParseQueryString, whose ToString renders its entries as
                // an encoded query string; the query-placed tokens below add their keys to it.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // Without a set body, no Content is attached and the Content-Type step below is
                // skipped. A Stream value is sent as raw bytes; any other value, including null,
                // is serialized to JSON with the shared serializer options, and a null value
                // becomes the text "null".
                if (body.IsSet)
                    httpRequestMessageLocalVar.Content = ((body.Value as object) is System.IO.Stream stream
                                ? new StreamContent(stream)
                                : new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions)));

                // Collects every token used for this request so that each one can be told to start
                // rate limiting if the server answers 429.
                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                // The first three keys are requested one after another and written as request
                // headers. Each await honours the cancellation token, and a failure in the
                // provider ends the call through the catch block.
                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar0);
                tokenApiKeyLocalVar0.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar1);
                tokenApiKeyLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);
                tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                // The next three keys go into the query collection. Query is reassigned after each
                // one so that the builder always reflects all keys added so far.
                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);
                tokenApiKeyLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                // RequestUri is taken from the builder only after the last query key has been
                // added, because the Uri is a snapshot and later changes to the builder would not
                // reach the request.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic token is added last and placed in a header, so it does not depend on
                // the finished URI.
                Mivaza.Net.Client.BasicToken tokenBasicLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBasicLocalVar0);
                tokenBasicLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");

                // The content type is offered to ClientUtils.SelectHeaderContentType, which
                // chooses the value to use or returns null.
                string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new []{
                        "application/json"
                    });
                // Both conditions are needed: there is no Content to label when the body is unset,
                // and a null choice leaves the content's default type in place. When a type is
                // chosen, it replaces the text/plain type that StringContent sets.
                if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                // The Accept header is added only when the helper returns a media type.
                string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new []{
                        "application/json"
                    });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

                // The method is set last; nothing above depends on it.
                httpRequestMessageLocalVar.Method = new HttpMethod("POST");
                // Captured just before sending, so the elapsed time later logged from DownloadedAt
                // minus RequestedAt covers the network call and not the token lookups.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                // SendAsync does not throw for error status codes, so answers such as 404 or 429
                // come back as a normal response object. Only transport failures, cancellation or
                // later exceptions reach the catch block.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The whole body is read into a string while the response message is still
                    // open; the using block disposes the message once this method returns.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // The path template, not the expanded path, is passed to the response object,
                    // so every call to this endpoint reports the same path value regardless of the
                    // username.
                    UserCreateTokenApiResponse apiResponseLocalVar = new UserCreateTokenApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<UserApi.UserCreateTokenApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/users/{username}/tokens", requestedAtLocalVar, _jsonSerializerOptions);
                    // The logging hook runs first and the Events callback second. An exception
                    // from either one is caught below, logged as an error and rethrown, and the
                    // response is then not returned.
                    AfterUserCreateTokenDefaultImplementation(apiResponseLocalVar, username, body);
                    Events.ExecuteOnUserCreateToken(apiResponseLocalVar);
                    // On HTTP 429, every token gathered for this request, including the basic
                    // token, is told to begin rate limiting. Other status codes leave the tokens
                    // unchanged.
                    if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach(var t in tokenBaseLocalVars)
                        {
                            t.BeginRateLimit();
                        }
                    }
                    // Any status code, successful or not, is returned to the caller without
                    // throwing; the caller has to inspect the response.
                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // Receives both the template and the builder's current path, so a failure after path
            // construction logs the expanded path, and an earlier one logs the default path.
            OnErrorUserCreateTokenDefaultImplementation(e, "/users/{username}/tokens", uriBuilderLocalVar.Path, username, body);
            Events.ExecuteOnErrorUserCreateToken(e);
            // A bare throw rethrows the original exception with its stack trace intact after the
            // hook and the error event have run.
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="username"></param>
    private void ValidateUserCurrentCheckFollowing(string username)
    {
        // Only null is rejected; an empty username passes and leaves an empty path segment after
        // the escaping step.
        if (username == null)
            throw new ArgumentNullException(nameof(username));
    }

    /// <summary>
    /// Logs the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="username"></param>
    private void AfterUserCurrentCheckFollowingDefaultImplementation(IUserCurrentCheckFollowingApiResponse apiResponseLocalVar, string username)
    {
        // The elapsed seconds are derived from the response's DownloadedAt minus RequestedAt and
        // passed with the status code and path to Logger.LogInformation. The username argument is
        // not used.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Logs exceptions that occur while retrieving the server response
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="username"></param>
    private void OnErrorUserCurrentCheckFollowingDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username)
    {
        // Logs the exception with a fixed message; the path and username arguments are not
        // included.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Check if the current user follows a given user This function returns a 204 No Content status if this user is followed by you.  Otherwise a 404 Not Found status is returned.
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
    /// <exception cref="System.Text.Json.JsonException">Thrown when fails to make API call</exception>
    /// <param name="username">username of user to check</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of ApiResponse (IUserCurrentCheckFollowingApiResponse?)</returns>
    public async System.Threading.Tasks.Task<IUserCurrentCheckFollowingApiResponse?> UserCurrentCheckFollowingOrDefaultAsync(string username, System.Threading.CancellationToken cancellationToken = default)
    {
        // Because the inner method logs and raises its error event before rethrowing, those side
        // effects still occur even though this wrapper hides the exception.
        try
        {
            return await UserCurrentCheckFollowingAsync(username, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // Every exception, including cancellation and argument validation, becomes null, so
            // callers cannot tell these causes apart. A 404 from the server is not an exception
            // and still comes back as a response.
            return null;
        }
    }

    /// <summary>
    /// Check if the current user follows a given user This function returns a 204 No Content status if this user is followed by you.  Otherwise a 404 Not Found status is returned.
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
    /// <exception cref="System.Text.Json.JsonException">Thrown when fails to make API call</exception>
    /// <param name="username">username of user to check</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IUserCurrentCheckFollowingApiResponse</returns>
    public async System.Threading.Tasks.Task<IUserCurrentCheckFollowingApiResponse> UserCurrentCheckFollowingAsync(string username, System.Threading.CancellationToken cancellationToken = default)
    {
        // Same request pipeline as the token call above, but without a body or Content-Type step;
        // it sends a GET to "/user/following/{username}".
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            ValidateUserCurrentCheckFollowing(username);
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // The template is joined to the base address path in the same way as before, e.g.
                // "/api" plus the template gives "/api/user/following/{username}".
                uriBuilderLocalVar.Path = ((HttpClient.BaseAddress.AbsolutePath == "/") ? "/user/following/{username}" : (HttpClient.BaseAddress.AbsolutePath + "/user/following/{username}"));
                // The placeholder is matched in its escaped "%7B…%7D" form, and the escaped
                // username replaces it.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString(username.ToString()));
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar0);
                tokenApiKeyLocalVar0.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar1);
                tokenApiKeyLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);
                tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);
                tokenApiKeyLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Mivaza.Net.Client.BasicToken tokenBasicLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBasicLocalVar0);
                tokenBasicLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");
                // GET with no Content; only the Accept header is left unset here, because this
                // method has no selection step for it.
                httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // The response records the template "/user/following/{username}" rather than
                    // the concrete username path.
                    UserCurrentCheckFollowingApiResponse apiResponseLocalVar = new UserCurrentCheckFollowingApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<UserApi.UserCurrentCheckFollowingApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/following/{username}", requestedAtLocalVar, _jsonSerializerOptions);
                    AfterUserCurrentCheckFollowingDefaultImplementation(apiResponseLocalVar, username);
                    Events.ExecuteOnUserCurrentCheckFollowing(apiResponseLocalVar);
                    // A 429 answer starts rate limiting on all seven tokens collected above; the
                    // response is still returned normally.
                    if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach(var t in tokenBaseLocalVars)
                        {
                            t.BeginRateLimit();
                        }
                    }
                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // Same error path as the other methods: the hook logs the exception, the error event
            // is raised, and the original exception is rethrown.
            OnErrorUserCurrentCheckFollowingDefaultImplementation(e, "/user/following/{username}", uriBuilderLocalVar.Path, username);
            Events.ExecuteOnErrorUserCurrentCheckFollowing(e);
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    private void ValidateUserCurrentCheckStarring(string owner, string repo)
    {
        // Both owner and repo must be non-null; owner is checked first, so when both are null the
        // exception names owner.
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        // Empty strings are not rejected here and produce empty path segments.
        if (repo == null)
            throw new ArgumentNullException(nameof(repo));
    }

    /// <summary>
    /// Logs the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    private void AfterUserCurrentCheckStarringDefaultImplementation(IUserCurrentCheckStarringApiResponse apiResponseLocalVar, string owner, string repo)
    {
        // Same log line as the other After hooks, built from elapsed seconds, status code and the
        // path template; owner and repo are not included.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Logs exceptions that occur while retrieving the server response
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    private void OnErrorUserCurrentCheckStarringDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
    {
        // Only the exception and a fixed message are logged; the template, path, owner and repo
        // parameters are ignored.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Check if the current user is watching a repo This function returns a 204 No Content status if this repo is starred by you.  Otherwise a 404 Not Found status is returned.
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
    /// <exception cref="System.Text.Json.JsonException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of ApiResponse (IUserCurrentCheckStarringApiResponse?)</returns>
    public async System.Threading.Tasks.Task<IUserCurrentCheckStarringApiResponse?> UserCurrentCheckStarringOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
    {
        // Delegates to UserCurrentCheckStarringAsync and returns its response unchanged on
        // success, whatever the status code.
        try
        {
            return await UserCurrentCheckStarringAsync(owner, repo, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // Any exception, including a null owner or repo or a cancelled token, becomes null
            // after the inner method's logging and error event have already run.
            return null;
        }
    }

    /// <summary>
    /// Check if the current user is watching a repo This function returns a 204 No Content status if this repo is starred by you.  Otherwise a 404 Not Found status is returned.
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
    /// <exception cref="System.Text.Json.JsonException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IUserCurrentCheckStarringApiResponse</returns>
    public async System.Threading.Tasks.Task<IUserCurrentCheckStarringApiResponse> UserCurrentCheckStarringAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
    {
        // Builds a GET to "/user/starred/{owner}/{repo}" with the same token sequence as the other
        // calls.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            ValidateUserCurrentCheckStarring(owner, repo);
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Two placeholders are present, so two replacements follow; the order does not
                // matter because the placeholders are distinct.
                uriBuilderLocalVar.Path = ((HttpClient.BaseAddress.AbsolutePath == "/") ? "/user/starred/{owner}/{repo}" : (HttpClient.BaseAddress.AbsolutePath + "/user/starred/{owner}/{repo}"));
                // Each value is escaped on its own, so owner "a/b" becomes "a%2Fb" and cannot
                // shift the repo segment.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar0);
                tokenApiKeyLocalVar0.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar1);
                tokenApiKeyLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);
                tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);
                tokenApiKeyLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Mivaza.Net.Client.BasicToken tokenBasicLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBasicLocalVar0);
                tokenBasicLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");
                // No body and no Content-Type step, as with the follow check.
                httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // The path template with both placeholders is stored, not the expanded owner
                    // and repo values.
                    UserCurrentCheckStarringApiResponse apiResponseLocalVar = new UserCurrentCheckStarringApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<UserApi.UserCurrentCheckStarringApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/starred/{owner}/{repo}", requestedAtLocalVar, _jsonSerializerOptions);
                    AfterUserCurrentCheckStarringDefaultImplementation(apiResponseLocalVar, owner, repo);
                    Events.ExecuteOnUserCurrentCheckStarring(apiResponseLocalVar);
                    // Rate limiting is begun on every collected token only for status 429; 204 and
                    // 404 both fall through to the return.
                    if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach(var t in tokenBaseLocalVars)
                        {
                            t.BeginRateLimit();
                        }
                    }
                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // The builder's path is expanded with owner and repo if construction finished before
            // the failure.
            OnErrorUserCurrentCheckStarringDefaultImplementation(e, "/user/starred/{owner}/{repo}", uriBuilderLocalVar.Path, owner, repo);
            Events.ExecuteOnErrorUserCurrentCheckStarring(e);
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="username"></param>
    private void ValidateUserCurrentDeleteFollow(string username)
    {
        // Rejects only a null username; this is the same rule as the follow check, which uses the
        // same path template.
        if (username == null)
            throw new ArgumentNullException(nameof(username));
    }

    /// <summary>
    /// Logs the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="username"></param>
    private void AfterUserCurrentDeleteFollowDefaultImplementation(IUserCurrentDeleteFollowApiResponse apiResponseLocalVar, string username)
    {
        // Logs elapsed seconds, status code and path template; the username argument does not
        // appear in the log call.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Logs exceptions that occur while retrieving the server response
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="username"></param>
    private void OnErrorUserCurrentDeleteFollowDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string username)
    {
        // Logs the exception with the shared fixed message.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Unfollow a user Unfollow a given user
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
    /// <exception cref="System.Text.Json.JsonException">Thrown when fails to make API call</exception>
    /// <param name="username">username of user to unfollow</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of ApiResponse (IUserCurrentDeleteFollowApiResponse?)</returns>
    public async System.Threading.Tasks.Task<IUserCurrentDeleteFollowApiResponse?> UserCurrentDeleteFollowOrDefaultAsync(string username, System.Threading.CancellationToken cancellationToken = default)
    {
        // The wrapper awaits the unfollow call and passes the cancellation token straight through.
        try
        {
            return await UserCurrentDeleteFollowAsync(username, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // Null here means an exception occurred, not that the user was not followed; a
            // non-success status still arrives as a response object.
            return null;
        }
    }

    /// <summary>
    /// Unfollow a user Unfollow a given user
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
    /// <exception cref="System.Text.Json.JsonException">Thrown when fails to make API call</exception>
    /// <param name="username">username of user to unfollow</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IUserCurrentDeleteFollowApiResponse</returns>
    public async System.Threading.Tasks.Task<IUserCurrentDeleteFollowApiResponse> UserCurrentDeleteFollowAsync(string username, System.Threading.CancellationToken cancellationToken = default)
    {
        // Shares its path template with UserCurrentCheckFollowingAsync; only the HTTP method
        // differs.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            ValidateUserCurrentDeleteFollow(username);
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Same path composition as the follow check, e.g. a root base address gives
                // "/user/following/{username}".
                uriBuilderLocalVar.Path = ((HttpClient.BaseAddress.AbsolutePath == "/") ? "/user/following/{username}" : (HttpClient.BaseAddress.AbsolutePath + "/user/following/{username}"));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Busername%7D", System.Uri.EscapeDataString(username.ToString()));
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                List<Mivaza.Net.Client.TokenBase> tokenBaseLocalVars = new List<Mivaza.Net.Client.TokenBase>();

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar0);
                tokenApiKeyLocalVar0.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar1);
                tokenApiKeyLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar2);
                tokenApiKeyLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar3);
                tokenApiKeyLocalVar3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar4);
                tokenApiKeyLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Mivaza.Net.Client.ApiKeyToken tokenApiKeyLocalVar5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenApiKeyLocalVar5);
                tokenApiKeyLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Mivaza.Net.Client.BasicToken tokenBasicLocalVar0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenBasicLocalVar0);
                tokenBasicLocalVar0.UseInHeader(httpRequestMessageLocalVar, "");
                // DELETE with no Content, so no Content-Type is set; the other request steps match
                // the follow check.
                httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
                    // The response object is built with the same path template as the follow
                    // check, so log lines for the two calls show the same path and differ only in
                    // status.
                    UserCurrentDeleteFollowApiResponse apiResponseLocalVar = new UserCurrentDeleteFollowApiResponse(Microsoft.Extensions.Logging.LoggerFactoryExtensions.CreateLogger<UserApi.UserCurrentDeleteFollowApiResponse>(LoggerFactory), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/following/{username}", requestedAtLocalVar, _jsonSerializerOptions);
                    AfterUserCurrentDeleteFollowDefaultImplementation(apiResponseLocalVar, username);
                    Events.ExecuteOnUserCurrentDeleteFollow(apiResponseLocalVar);
                    // On 429, all tokens used for this unfollow request begin rate limiting before
                    // the response is returned.
                    if(apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                    {
                        foreach(var t in tokenBaseLocalVars)
                        {
                            t.BeginRateLimit();
                        }
                    }
                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // Logs with the unfollow hook and raises the unfollow error event, then rethrows.
            OnErrorUserCurrentDeleteFollowDefaultImplementation(e, "/user/following/{username}", uriBuilderLocalVar.Path, username);
            Events.ExecuteOnErrorUserCurrentDeleteFollow(e);
            throw;
        }
    }

    /// <summary>
    /// Logs the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="id"></param>
    private void AfterUserCurrentDeleteGPGKeyDefaultImplementation(IUserCurrentDeleteGPGKeyApiResponse apiResponseLocalVar, long id)
    {
        // Same log line as the other hooks; the numeric key id is not written to the log.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Logs exceptions that occur while retrieving the server response
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="id"></param>
    private void OnErrorUserCurrentDeleteGPGKeyDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, long id)
    {
        // Logs only the exception and the fixed message; the id and paths passed in are ignored.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Remove a GPG key Remove a GPG key
    /// </summary>
    /// <exception cref="System.Net.Http.HttpRequestException">Thrown when fails to make API call</exception>
    /// <exception cref="System.Text.Json.JsonException">Thrown when fails to make API call</exception>
    /// <param name="id">id of key to delete</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of ApiResponse (IUserCurrentDeleteGPGKeyApiResponse?)</returns>
    public async System.Threading.Tasks.Task<IUserCurrentDeleteGPGKeyApiResponse?> UserCurrentDeleteGPGKeyOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default)
    {
        // Forwards the long id and the cancellation token to UserCurrentDeleteGPGKeyAsync and
        // returns its response on success.
        try
        {
            return await UserCurrentDeleteGPGKeyAsync(id, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // Any exception thrown by the delete call is swallowed and turned into null, so
            // callers must check for null before using the result.
            return null;
        }
    }
}
