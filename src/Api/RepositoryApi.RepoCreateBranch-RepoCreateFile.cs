/*
 * Sends POST requests to the endpoints /repos/{owner}/{repo}/branches,
 * /repos/{owner}/{repo}/branch_protections and /repos/{owner}/{repo}/contents/{filepath}, and
 * wraps each reply in a response object for that endpoint. Each public ...Async method first
 * validates its arguments. It then fills a UriBuilder from HttpClient.BaseAddress and the endpoint
 * template, attaches a JSON or stream body, and places credentials from ApiKeyProvider and
 * BasicTokenProvider in headers or the query string. After sending, it reads the body as text,
 * builds the response, runs the After...DefaultImplementation logger and then the matching Events
 * hook, and puts every credential it used into a rate limit when the status is 429. On an
 * exception it runs the OnError...DefaultImplementation logger and the error event, then rethrows;
 * the ...OrDefaultAsync wrappers turn that rethrow into a null result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Api
{
/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public sealed partial class RepositoryApi : IRepositoryApi
{
    /// <summary>
    /// Create a branch for a repository
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task{Branch}"/></returns>
    public async Task<IRepoCreateBranchApiResponse> RepoCreateBranchAsync(string owner, string repo, Option<CreateBranchRepoOption?> body = default, CancellationToken cancellationToken = default)
    {
        // Created before the try so the catch block can pass uriBuilderLocalVar.Path to the error
        // logger; if validation throws first, Path still holds the UriBuilder default "/".
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            // Runs before any request object exists, so an exception from validation goes straight
            // to the catch block, where it is logged, reported through the error event and
            // rethrown.
            ValidateRepoCreateBranch(owner, repo, body);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                // Only host, port and scheme are copied here; the base address's path is merged on
                // the following line. If BaseAddress is null, the resulting exception is caught,
                // logged and rethrown like any other failure.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/branches" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/branches";
                // The Path setter escapes the template's braces, so each placeholder is matched in
                // its escaped form, %7Bowner%7D. The value passes through Uri.EscapeDataString, so
                // an owner such as "a b" is inserted as a%20b.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));

                // An empty query collection that the query-string credentials below add to; its
                // ToString yields the URL-encoded query text.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // An unset Option sends no body at all. Content then stays null, so the
                // Content-Type step further down adds nothing.
                if (body.IsSet)
                {
                    // A value that is a Stream is sent as raw stream content; anything else is
                    // serialized to JSON with the shared _jsonSerializerOptions.
                    httpRequestMessageLocalVar.Content = (body.Value as object) is Stream bodyStreamLocalVar ? new StreamContent(bodyStreamLocalVar) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                }

                // Every credential obtained below is collected here so that all of them can be put
                // into the rate-limit state if the server answers 429.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                // Credentials are fetched one at a time in this fixed order. Each fetch is awaited
                // with the caller's cancellation token, so a cancellation here ends the call
                // before anything is sent.
                ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                // Query credentials write into parseQueryStringLocalVar, and Query is rebuilt from
                // the whole collection after each one. After the third query token, the query
                // therefore holds every value added so far.
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // The request URI is fixed only after all three query credentials are applied; a
                // query value added after this line would not reach the request.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic credential is requested with an empty-string key and applied only as a
                // header, so it can come after RequestUri has been set.
                BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar1);
                basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                // Content-Type is attached only when a body exists, so a request with an unset
                // body carries neither content nor a content type.
                string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                {
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);
                }

                // Accept is added whenever ClientUtils returns a value, whether or not the request
                // has a body.
                string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar is not null)
                {
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                }

                httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                // Captured just before SendAsync and handed to the response object as its request
                // time.
                DateTime requestedAtLocalVar = DateTime.UtcNow;
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The whole body is read into a string while the response is still open; the
                    // response object receives this string together with the messages.
                    string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The unexpanded template, not the filled-in URI, is handed to the response
                    // object as its path.
                    RepoCreateBranchApiResponse apiResponseLocalVar = new RepoCreateBranchApiResponse(LoggerFactory.CreateLogger<RepoCreateBranchApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/branches", requestedAtLocalVar, _jsonSerializerOptions);

                    // Default logging runs before subscribers in Events see the response. An
                    // exception from either one falls into the catch block below, is reported as a
                    // request error and is rethrown.
                    AfterRepoCreateBranchDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                    Events.ExecuteOnRepoCreateBranch(apiResponseLocalVar);

                    // A 429 puts every credential used for this request (header, query and basic
                    // alike) into the rate-limit state. Any other status, including other error
                    // codes, is returned without touching the credentials.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();

                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception e)
        {
            // The path passed here is whatever the builder held when the failure happened: "/" if
            // validation threw, otherwise the template or the filled path.
            OnErrorRepoCreateBranchDefaultImplementation(e, "/repos/{owner}/{repo}/branches", uriBuilderLocalVar.Path, owner, repo, body);
            Events.ExecuteOnErrorRepoCreateBranch(e);
            // A bare throw keeps the original stack trace; the error has already been logged and
            // the error event raised.
            throw;
        }
    }

    /// <summary>
    /// owner and repo must not be null. body may be left unset, but an Option that is set and holds
    /// null is rejected with ArgumentNullException for body.
    /// </summary>
    private void ValidateRepoCreateBranchProtection(string owner, string repo, Option<CreateBranchProtectionOption?> body)
    {
        if (owner == null)
            throw new ArgumentNullException(paramName: nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(paramName: nameof(repo));

        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(paramName: nameof(body));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner">owner of the repo to create the branch protection for</param>
    /// <param name="repo">name of the repo to create the branch protection for</param>
    /// <param name="body"></param>
    private void AfterRepoCreateBranchProtectionDefaultImplementation(IRepoCreateBranchProtectionApiResponse apiResponseLocalVar, string owner, string repo, Option<CreateBranchProtectionOption?> body)
    {
        // Elapsed seconds are DownloadedAt minus RequestedAt. The logging template's placeholders
        // are bound to the arguments by position, so {3} receives the third argument, the path,
        // and {0,-9} left-aligns the seconds in nine characters.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Processes the server error
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="owner">owner of the repo to create the branch protection for</param>
    /// <param name="repo">name of the repo to create the branch protection for</param>
    /// <param name="body"></param>
    private void OnErrorRepoCreateBranchProtectionDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<CreateBranchProtectionOption?> body)
    {
        // Logs the exception at error level with a fixed message. The caller rethrows afterwards,
        // so this call only records the failure.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Create a branch protection for a repository
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo to create the branch protection for</param>
    /// <param name="repo">name of the repo to create the branch protection for</param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task{BranchProtection?}"/></returns>
    public async Task<IRepoCreateBranchProtectionApiResponse> RepoCreateBranchProtectionOrDefaultAsync(string owner, string repo, Option<CreateBranchProtectionOption?> body = default, CancellationToken cancellationToken = default)
    {
        try
        {
            // No step of the inner method checks the status code and throws. A response with a 4xx
            // or 5xx status is therefore returned here like any other, and null comes only from an
            // exception.
            return await RepoCreateBranchProtectionAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // Every exception, including cancellation and validation failures, becomes null. The
            // inner method has already logged it and raised the error event before rethrowing.
            return null;
        }
    }

    /// <summary>
    /// Create a branch protection for a repository
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo to create the branch protection for</param>
    /// <param name="repo">name of the repo to create the branch protection for</param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task{BranchProtection}"/></returns>
    public async Task<IRepoCreateBranchProtectionApiResponse> RepoCreateBranchProtectionAsync(string owner, string repo, Option<CreateBranchProtectionOption?> body = default, CancellationToken cancellationToken = default)
    {
        // Kept outside the try for the same reason as in the branch method: the catch block
        // reports the path built so far.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            // Validation here accepts an unset body but rejects a set Option that holds null.
            ValidateRepoCreateBranchProtection(owner, repo, body);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/branch_protections" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/branch_protections";
                // Placeholders are replaced in their escaped %7B...%7D form because the Path
                // setter has already escaped the braces.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));

                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                // No content is created for an unset body, which also skips the Content-Type
                // header below.
                if (body.IsSet)
                {
                    httpRequestMessageLocalVar.Content = (body.Value as object) is Stream bodyStreamLocalVar ? new StreamContent(bodyStreamLocalVar) : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                }

                // Gathered so that a 429 can flag every credential used on this request.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                // Each query credential adds to the shared collection, and Query is reassigned
                // right after it so that the builder keeps up with the collection.
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // Set after the last query credential so that the URI includes all three.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar1);
                // The basic credential goes only into a header, so setting RequestUri before it
                // loses nothing.
                basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                {
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);
                }

                string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar is not null)
                {
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                }

                // The method is set last; nothing above depends on it.
                httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                DateTime requestedAtLocalVar = DateTime.UtcNow;
                // Both the response and the request are disposed when their using blocks end,
                // after the response object has been returned.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The response object receives the string body read above and the unexpanded
                    // template as its path.
                    RepoCreateBranchProtectionApiResponse apiResponseLocalVar = new RepoCreateBranchProtectionApiResponse(LoggerFactory.CreateLogger<RepoCreateBranchProtectionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/branch_protections", requestedAtLocalVar, _jsonSerializerOptions);

                    // Logging runs first, then the event hook; an exception from either is routed
                    // to the catch block and rethrown.
                    AfterRepoCreateBranchProtectionDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                    Events.ExecuteOnRepoCreateBranchProtection(apiResponseLocalVar);

                    // Only status 429 starts the rate limit, and it does so for every collected
                    // credential.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();

                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception e)
        {
            // Reports the template and the partially or fully built path, then the event runs and
            // the exception is rethrown.
            OnErrorRepoCreateBranchProtectionDefaultImplementation(e, "/repos/{owner}/{repo}/branch_protections", uriBuilderLocalVar.Path, owner, repo, body);
            Events.ExecuteOnErrorRepoCreateBranchProtection(e);
            throw;
        }
    }

    /// <summary>
    /// Unlike the Option-based validators, this one requires body despite its nullable type; owner,
    /// repo and filepath must also be non-null. Only null is checked, so an empty string passes.
    /// </summary>
    private void ValidateRepoCreateFile(string owner, string repo, string filepath, CreateFileOptions? body)
    {
        if (owner == null)
            throw new ArgumentNullException(paramName: nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(paramName: nameof(repo));

        if (filepath == null)
            throw new ArgumentNullException(paramName: nameof(filepath));

        if (body == null)
            throw new ArgumentNullException(paramName: nameof(body));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner">owner of the repo to create the file</param>
    /// <param name="repo">name of the repo to create the file</param>
    /// <param name="filepath">path of the file to create</param>
    /// <param name="body"></param>
    private void AfterRepoCreateFileDefaultImplementation(IRepoCreateFileApiResponse apiResponseLocalVar, string owner, string repo, string filepath, CreateFileOptions? body)
    {
        // Same duration, status and path log line as the other endpoints, with placeholders bound
        // to arguments by position.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Processes the server error
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="owner">owner of the repo to create the file</param>
    /// <param name="repo">name of the repo to create the file</param>
    /// <param name="filepath">path of the file to create</param>
    /// <param name="body"></param>
    private void OnErrorRepoCreateFileDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string filepath, CreateFileOptions? body)
    {
        // Records only the exception and a fixed message; RepoCreateFileAsync rethrows after this
        // returns.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Create a file in a repository
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo to create the file</param>
    /// <param name="repo">name of the repo to create the file</param>
    /// <param name="filepath">path of the file to create</param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task{FileResponse?}"/></returns>
    public async Task<IRepoCreateFileApiResponse> RepoCreateFileOrDefaultAsync(string owner, string repo, string filepath, CreateFileOptions? body, CancellationToken cancellationToken = default)
    {
        try
        {
            // Returns the inner response unchanged on success, whatever its status code.
            return await RepoCreateFileAsync(owner, repo, filepath, body, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // Any exception, including cancellation, is turned into null after the inner method
            // has logged it and raised the error event.
            return null;
        }
    }

    /// <summary>
    /// Create a file in a repository
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo to create the file</param>
    /// <param name="repo">name of the repo to create the file</param>
    /// <param name="filepath">path of the file to create</param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task{FileResponse}"/></returns>
    public async Task<IRepoCreateFileApiResponse> RepoCreateFileAsync(string owner, string repo, string filepath, CreateFileOptions? body, CancellationToken cancellationToken = default)
    {
        // Declared before the try so that the catch can log the path reached so far.
        UriBuilder uriBuilderLocalVar = new UriBuilder();
        try
        {
            // All four arguments must pass the null checks before any request is built.
            ValidateRepoCreateFile(owner, repo, filepath, body);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/contents/{filepath}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/contents/{filepath}";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "owner" + "%7D", Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "repo" + "%7D", Uri.EscapeDataString(repo.ToString()));
                // filepath is escaped as a single data value, so a nested path such as
                // docs/readme.md has its slash escaped to %2F instead of being kept as a
                // separator.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7B" + "filepath" + "%7D", Uri.EscapeDataString(filepath.ToString()));

                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                // Unlike the other two endpoints, the body is always attached, because validation
                // has already rejected null. A CreateFileOptions value is serialized to JSON
                // unless it is a Stream.
                httpRequestMessageLocalVar.Content = (body as object) is Stream bodyStreamLocalVar ? new StreamContent(bodyStreamLocalVar) : new StringContent(JsonSerializer.Serialize(body, _jsonSerializerOptions));

                // Collects every credential so that all of them can be flagged if the server
                // answers 429.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                ApiKeyToken apiKeyTokenLocalVar1 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar1);
                apiKeyTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar2 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar2);
                apiKeyTokenLocalVar2.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar3 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar3);
                apiKeyTokenLocalVar3.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenLocalVar4 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar4);
                apiKeyTokenLocalVar4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // Query is rebuilt from the full collection after each query credential, so the
                // values accumulate.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar5 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar5);
                apiKeyTokenLocalVar5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenLocalVar6 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVar6);
                apiKeyTokenLocalVar6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // The URI is fixed only after the last query credential has been applied.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                BasicToken basicTokenLocalVar1 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar1);
                basicTokenLocalVar1.UseInHeader(httpRequestMessageLocalVar, "");

                // Content is never null on this path, so a non-null result from ClientUtils always
                // sets Content-Type.
                string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
                if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                {
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);
                }

                string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                if (acceptLocalVar is not null)
                {
                    httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                }

                // This endpoint is also sent with POST.
                httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                // Captured right before sending and passed to the response object as its request
                // time.
                DateTime requestedAtLocalVar = DateTime.UtcNow;
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read fully as text before the response is disposed.
                    string responseContent = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The template, not the filled-in path, is given to the response object.
                    RepoCreateFileApiResponse apiResponseLocalVar = new RepoCreateFileApiResponse(LoggerFactory.CreateLogger<RepoCreateFileApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContent, "/repos/{owner}/{repo}/contents/{filepath}", requestedAtLocalVar, _jsonSerializerOptions);

                    // The default logger runs before the event subscribers; an exception from
                    // either goes to the catch block.
                    AfterRepoCreateFileDefaultImplementation(apiResponseLocalVar, owner, repo, filepath, body);

                    Events.ExecuteOnRepoCreateFile(apiResponseLocalVar);

                    // Status 429 puts every credential used here into the rate-limit state; other
                    // statuses are returned as they are.
                    if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            tokenBaseLocalVar.BeginRateLimit();

                    return apiResponseLocalVar;
                }
            }
        }
        catch (Exception e)
        {
            // The error logger receives the original arguments together with the path built so
            // far, then the error event runs and the exception is rethrown.
            OnErrorRepoCreateFileDefaultImplementation(e, "/repos/{owner}/{repo}/contents/{filepath}", uriBuilderLocalVar.Path, owner, repo, filepath, body);
            Events.ExecuteOnErrorRepoCreateFile(e);
            throw;
        }
    }

    /// <summary>
    /// Same rule as the branch-protection validator: owner and repo must be non-null, and body may
    /// be unset but must not be a set Option that holds null.
    /// </summary>
    private void ValidateRepoCreateHook(string owner, string repo, Option<CreateHookOption?> body)
    {
        if (owner == null)
            throw new ArgumentNullException(paramName: nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(paramName: nameof(repo));

        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(paramName: nameof(body));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner">owner of the repository</param>
    /// <param name="repo">name of the repository</param>
    /// <param name="body"></param>
    private void AfterRepoCreateHookDefaultImplementation(IRepoCreateHookApiResponse apiResponseLocalVar, string owner, string repo, Option<CreateHookOption?> body)
    {
        // Logs elapsed seconds, status and path, with placeholders bound to arguments by position.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Processes the server error
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="owner">owner of the repository</param>
    /// <param name="repo">name of the repository</param>
    /// <param name="body"></param>
    private void OnErrorRepoCreateHookDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<CreateHookOption?> body)
    {
        // Logs the exception with a fixed message at error level; the path and argument parameters
        // are not included in the log.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Create a hook
    /// </summary>
    /// <exception cref="ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repository</param>
    /// <param name="repo">name of the repository</param>
    /// <param name="body"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns><see cref="Task{Hook?}"/></returns>
    public async Task<IRepoCreateHookApiResponse> RepoCreateHookOrDefaultAsync(string owner, string repo, Option<CreateHookOption?> body = default, CancellationToken cancellationToken = default)
    {
        try
        {
            // Delegates to RepoCreateHookAsync and passes its response through when no exception
            // occurs.
            return await RepoCreateHookAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // Any exception becomes null, so callers cannot tell a validation failure, a
            // cancellation and a network error apart from the result alone.
            return null;
        }
    }
}
}
