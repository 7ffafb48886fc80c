using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Channels;
using System.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Model;
using Mivaza.Net.Client;
using Polly;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Http.Logging;
using Microsoft.Extensions.Http;

namespace Mivaza.Net.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public sealed partial class RepositoryApi : IRepositoryApi, IApi
{

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    private void ValidateRepoGetReviewers(string owner, string repo)
    {
        // Only null is rejected. An empty owner or repo passes and produces an empty path segment.
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(nameof(repo));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    private void AfterRepoGetReviewersDefaultImplementation(IRepoGetReviewersApiResponse apiResponseLocalVar, string owner, string repo)
    {
        var requestedAtLocalVar = apiResponseLocalVar.RequestedAt;
        var downloadedAtLocalVar = apiResponseLocalVar.DownloadedAt;
        var pathLocalVar = apiResponseLocalVar.Path;
        var rawContentLocalVar = apiResponseLocalVar.RawContent;
        var statusCodeLocalVar = apiResponseLocalVar.StatusCode;

        Logger.LogInformation("{0,-9} | {1} | {3}",
            (downloadedAtLocalVar - requestedAtLocalVar).TotalSeconds,
            statusCodeLocalVar,
            pathLocalVar);
    }
        
    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="exception"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    private void OnErrorRepoGetReviewersDefaultImplementation(Exception exception, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
    {
        Logger.LogError(exception, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// List all reviewers
    /// </summary>
    /// <exception cref="ApiException">Thrown when the server response is not successful.</exception>
    /// <exception cref="OperationCanceledException">Thrown when the request is canceled using a <see cref="CancellationToken"/>.</exception>
    /// <param name="owner">owner of the repo </param>
    /// <param name="repo">name of the repo </param>
    /// <param name="cancellationToken">A cancellation token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="IRepoGetReviewersApiResponse"/></returns>
    public async Task<IRepoGetReviewersApiResponse?> RepoGetReviewersOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default)
    {
        try
        {
            return await RepoGetReviewersAsync(
                owner,
                repo,
                cancellationToken
            ).ConfigureAwait(false);
        }
        catch
        {
            // Every exception is swallowed here, including ArgumentNullException from validation
            // and OperationCanceledException, and turned into null. Callers cannot tell a failure
            // from a cancellation.
            return default;
        }
    }

    /// <summary>
    /// List all reviewers
    /// </summary>
    /// <exception cref="ApiException">Thrown when the server response is not successful.</exception>
    /// <exception cref="OperationCanceledException">Thrown when the request is canceled using a <see cref="CancellationToken"/>.</exception>
    /// <param name="owner">owner of the repo </param>
    /// <param name="repo">name of the repo </param>
    /// <param name="cancellationToken">A cancellation token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="IRepoGetReviewersApiResponse"/></returns>
    public async Task<IRepoGetReviewersApiResponse> RepoGetReviewersAsync(string owner, string repo, CancellationToken cancellationToken = default)
    {
        // Created before the try block so the catch can read whatever path had been built when the
        // failure happened.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            ValidateRepoGetReviewers(owner, repo);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/reviewers" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/reviewers";
                // Setting UriBuilder.Path escapes the braces, so the placeholder has to be matched
                // as "%7Bowner%7D", not "{owner}". The value is escaped with EscapeDataString, so
                // "my org" becomes "my%20org" and a "/" inside a name cannot add a path segment.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                // Each credential is fetched from its provider and added to the list before it is
                // applied, so a 429 response can later reach every token that was used.
                ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenSudo);
                apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenAccess_token);
                apiKeyTokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // Query is reassigned after each query token because UseInQuery only adds to the
                // shared collection. The builder's query reflects a token only once it has been
                // copied back.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenSudo_ = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenSudo_);
                apiKeyTokenSudo_.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenToken);
                apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                // RequestUri is set only after every query-string token has been applied, because
                // later changes to the builder do not reach the request. The basic token below
                // writes only a header, so it can come after this line.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // Basic credentials go into a header, so they do not touch the already built URI.
                BasicToken basicTokenBasicAuth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenBasicAuth);
                basicTokenBasicAuth.UseInHeader(httpRequestMessageLocalVar, "");

                string?[] httpRequestAcceptsLocalVar = new string?[] {
                    "application/json"
                };
                // The Accept header is added only when a media type is selected. If nothing is
                // selected, the server chooses the format.
                string? httpRequestAcceptLocalVar = ClientUtils.SelectHeaderAccept(httpRequestAcceptsLocalVar);
                if (httpRequestAcceptLocalVar != null)
                {
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(httpRequestAcceptLocalVar));
                }


                httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                // The timestamp is taken after the credentials are fetched and just before
                // sending. The logged duration therefore covers only the round trip and reading
                // the body.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                // The cancellation token covers the send. The body read on the next line takes no
                // token.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The body is read into a string while the response is still open. The
                    // response object below keeps this string, so it stays usable after the using
                    // block disposes the HTTP response.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The route template, not the expanded path, is passed along with the shared
                    // serializer options used to read the body.
                    RepositoryApi.RepoGetReviewersApiResponse apiResponseLocalVar = new RepositoryApi.RepoGetReviewersApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoGetReviewersApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/reviewers", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterRepoGetReviewersDefaultImplementation(apiResponseLocalVar, owner, repo);
                    Events.ExecuteOnRepoGetReviewers(apiResponseLocalVar);

                    // A 429 status puts every token used on this request into its rate-limit
                    // state, not just one of them. The response is still returned to the caller
                    // rather than thrown.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        foreach (TokenBase localVariableBaseToken in tokenBaseLocalVars)
                            localVariableBaseToken.BeginRateLimit();

                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // The builder is declared outside the try block so its path can be reported here. If
            // validation failed, the path is still empty at this point.
            OnErrorRepoGetReviewersDefaultImplementation(e, "/repos/{owner}/{repo}/reviewers", uriBuilderLocalVar.Path, owner, repo);
            Events.ExecuteOnErrorRepoGetReviewers(e);
            // A bare rethrow keeps the original stack trace after logging and raising the error
            // event.
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    private void ValidateRepoGetRunnerRegistrationToken(string owner, string repo)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(nameof(repo));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    private void AfterRepoGetRunnerRegistrationTokenDefaultImplementation(IRepoGetRunnerRegistrationTokenApiResponse apiResponseLocalVar, string owner, string repo)
    {
        var requestedAtLocalVar = apiResponseLocalVar.RequestedAt;
        var downloadedAtLocalVar = apiResponseLocalVar.DownloadedAt;
        var pathLocalVar = apiResponseLocalVar.Path;
        var rawContentLocalVar = apiResponseLocalVar.RawContent;
        var statusCodeLocalVar = apiResponseLocalVar.StatusCode;

        Logger.LogInformation("{0,-9} | {1} | {3}",
            (downloadedAtLocalVar - requestedAtLocalVar).TotalSeconds,
            statusCodeLocalVar,
            pathLocalVar);
    }
        
    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="exception"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    private void OnErrorRepoGetRunnerRegistrationTokenDefaultImplementation(Exception exception, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
    {
        Logger.LogError(exception, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Get a repository&#x27;s actions runner registration token
    /// </summary>
    /// <exception cref="ApiException">Thrown when the server response is not successful.</exception>
    /// <exception cref="OperationCanceledException">Thrown when the request is canceled using a <see cref="CancellationToken"/>.</exception>
    /// <param name="owner">owner of the repo </param>
    /// <param name="repo">name of the repo </param>
    /// <param name="cancellationToken">A cancellation token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="IRepoGetRunnerRegistrationTokenApiResponse"/></returns>
    public async Task<IRepoGetRunnerRegistrationTokenApiResponse?> RepoGetRunnerRegistrationTokenOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default)
    {
        try
        {
            return await RepoGetRunnerRegistrationTokenAsync(
                owner,
                repo,
                cancellationToken
            ).ConfigureAwait(false);
        }
        catch
        {
            // Any failure, including cancellation, becomes null.
            return default;
        }
    }

    /// <summary>
    /// Get a repository&#x27;s actions runner registration token
    /// </summary>
    /// <exception cref="ApiException">Thrown when the server response is not successful.</exception>
    /// <exception cref="OperationCanceledException">Thrown when the request is canceled using a <see cref="CancellationToken"/>.</exception>
    /// <param name="owner">owner of the repo </param>
    /// <param name="repo">name of the repo </param>
    /// <param name="cancellationToken">A cancellation token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="IRepoGetRunnerRegistrationTokenApiResponse"/></returns>
    public async Task<IRepoGetRunnerRegistrationTokenApiResponse> RepoGetRunnerRegistrationTokenAsync(string owner, string repo, CancellationToken cancellationToken = default)
    {
        // Created before the try block so the catch can report the partly built path.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            ValidateRepoGetRunnerRegistrationToken(owner, repo);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Same base-path rule as the other routes: a bare "/" base is dropped to avoid a
                // leading "//".
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/runners/registration-token" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/runners/registration-token";
                // Matched in escaped form because the Path setter has already turned the braces
                // into %7B and %7D.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenSudo);
                apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenAccess_token);
                apiKeyTokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenSudo_ = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenSudo_);
                apiKeyTokenSudo_.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenToken);
                apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                BasicToken basicTokenBasicAuth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenBasicAuth);
                basicTokenBasicAuth.UseInHeader(httpRequestMessageLocalVar, "");

                // No Accept header is set for this route, unlike the others in this file.
                httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    RepositoryApi.RepoGetRunnerRegistrationTokenApiResponse apiResponseLocalVar = new RepositoryApi.RepoGetRunnerRegistrationTokenApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoGetRunnerRegistrationTokenApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/runners/registration-token", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterRepoGetRunnerRegistrationTokenDefaultImplementation(apiResponseLocalVar, owner, repo);
                    Events.ExecuteOnRepoGetRunnerRegistrationToken(apiResponseLocalVar);

                    // A 429 status marks all the credentials used as rate limited.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        foreach (TokenBase localVariableBaseToken in tokenBaseLocalVars)
                            localVariableBaseToken.BeginRateLimit();

                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            OnErrorRepoGetRunnerRegistrationTokenDefaultImplementation(e, "/repos/{owner}/{repo}/actions/runners/registration-token", uriBuilderLocalVar.Path, owner, repo);
            Events.ExecuteOnErrorRepoGetRunnerRegistrationToken(e);
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="sha"></param>
    private void ValidateRepoGetSingleCommit(string owner, string repo, string sha)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(nameof(repo));

        // Only null is rejected. An empty sha leaves a trailing empty segment in the path.
        if (sha == null)
            throw new ArgumentNullException(nameof(sha));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="sha"></param>
    /// <param name="stat"></param>
    /// <param name="verification"></param>
    /// <param name="files"></param>
    private void AfterRepoGetSingleCommitDefaultImplementation(IRepoGetSingleCommitApiResponse apiResponseLocalVar, string owner, string repo, string sha, Option<bool> stat, Option<bool> verification, Option<bool> files)
    {
        var requestedAtLocalVar = apiResponseLocalVar.RequestedAt;
        var downloadedAtLocalVar = apiResponseLocalVar.DownloadedAt;
        var pathLocalVar = apiResponseLocalVar.Path;
        var rawContentLocalVar = apiResponseLocalVar.RawContent;
        var statusCodeLocalVar = apiResponseLocalVar.StatusCode;

        Logger.LogInformation("{0,-9} | {1} | {3}",
            (downloadedAtLocalVar - requestedAtLocalVar).TotalSeconds,
            statusCodeLocalVar,
            pathLocalVar);
    }
        
    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="exception"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="sha"></param>
    /// <param name="stat"></param>
    /// <param name="verification"></param>
    /// <param name="files"></param>
    private void OnErrorRepoGetSingleCommitDefaultImplementation(Exception exception, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string sha, Option<bool> stat, Option<bool> verification, Option<bool> files)
    {
        Logger.LogError(exception, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Get a single commit from a repository
    /// </summary>
    /// <exception cref="ApiException">Thrown when the server response is not successful.</exception>
    /// <exception cref="OperationCanceledException">Thrown when the request is canceled using a <see cref="CancellationToken"/>.</exception>
    /// <param name="owner">owner of the repo </param>
    /// <param name="repo">name of the repo </param>
    /// <param name="sha">a git ref or commit sha </param>
    /// <param name="stat">include diff stats for every commit (disable for speedup, default &#39;true&#39;) (optional)</param>
    /// <param name="verification">include verification for every commit (disable for speedup, default &#39;true&#39;) (optional)</param>
    /// <param name="files">include a list of affected files for every commit (disable for speedup, default &#39;true&#39;) (optional)</param>
    /// <param name="cancellationToken">A cancellation token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="IRepoGetSingleCommitApiResponse"/></returns>
    public async Task<IRepoGetSingleCommitApiResponse?> RepoGetSingleCommitOrDefaultAsync(string owner, string repo, string sha, Option<bool> stat = default, Option<bool> verification = default, Option<bool> files = default, CancellationToken cancellationToken = default)
    {
        try
        {
            return await RepoGetSingleCommitAsync(
                owner,
                repo,
                sha,
                stat,
                verification,
                files,
                cancellationToken
            ).ConfigureAwait(false);
        }
        catch
        {
            // Any failure, including cancellation, becomes null.
            return default;
        }
    }

    /// <summary>
    /// Get a single commit from a repository
    /// </summary>
    /// <exception cref="ApiException">Thrown when the server response is not successful.</exception>
    /// <exception cref="OperationCanceledException">Thrown when the request is canceled using a <see cref="CancellationToken"/>.</exception>
    /// <param name="owner">owner of the repo </param>
    /// <param name="repo">name of the repo </param>
    /// <param name="sha">a git ref or commit sha </param>
    /// <param name="stat">include diff stats for every commit (disable for speedup, default &#39;true&#39;) (optional)</param>
    /// <param name="verification">include verification for every commit (disable for speedup, default &#39;true&#39;) (optional)</param>
    /// <param name="files">include a list of affected files for every commit (disable for speedup, default &#39;true&#39;) (optional)</param>
    /// <param name="cancellationToken">A cancellation token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="IRepoGetSingleCommitApiResponse"/></returns>
    public async Task<IRepoGetSingleCommitApiResponse> RepoGetSingleCommitAsync(string owner, string repo, string sha, Option<bool> stat = default, Option<bool> verification = default, Option<bool> files = default, CancellationToken cancellationToken = default)
    {
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            ValidateRepoGetSingleCommit(owner, repo, sha);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // The sha may be a ref name. Escaping turns "release/1.0" into "release%2F1.0", so
                // it stays a single path segment.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/git/commits/{sha}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/git/commits/{sha}";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bsha%7D", System.Uri.EscapeDataString(sha.ToString()));
                NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
                // Only options the caller explicitly set are sent. An unset Option leaves the
                // server default in place, which the parameter docs give as true.
                if (stat.IsSet)
                    parseQueryStringLocalVar["stat"] = ClientUtils.ParameterToString(stat.Value, "o");

                if (verification.IsSet)
                    parseQueryStringLocalVar["verification"] = ClientUtils.ParameterToString(verification.Value, "o");

                if (files.IsSet)
                    parseQueryStringLocalVar["files"] = ClientUtils.ParameterToString(files.Value, "o");

                // The optional flags are written into the query before the token loop, which then
                // adds to the same collection.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                ApiKeyToken apiKeyTokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenX_MIVAZA_OTP);
                apiKeyTokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenAuthorization);
                apiKeyTokenAuthorization.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenSudo);
                apiKeyTokenSudo.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyTokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenAccess_token);
                apiKeyTokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenSudo_ = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenSudo_);
                apiKeyTokenSudo_.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyTokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenToken);
                apiKeyTokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                BasicToken basicTokenBasicAuth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenBasicAuth);
                basicTokenBasicAuth.UseInHeader(httpRequestMessageLocalVar, "");

                string?[] httpRequestAcceptsLocalVar = new string?[] {
                    "application/json"
                };
                string? httpRequestAcceptLocalVar = ClientUtils.SelectHeaderAccept(httpRequestAcceptsLocalVar);
                if (httpRequestAcceptLocalVar != null)
                {
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(httpRequestAcceptLocalVar));
                }


                httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    RepositoryApi.RepoGetSingleCommitApiResponse apiResponseLocalVar = new RepositoryApi.RepoGetSingleCommitApiResponse(LoggerFactory.CreateLogger<RepositoryApi.RepoGetSingleCommitApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/git/commits/{sha}", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterRepoGetSingleCommitDefaultImplementation(apiResponseLocalVar, owner, repo, sha, stat, verification, files);
                    Events.ExecuteOnRepoGetSingleCommit(apiResponseLocalVar);

                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        foreach (TokenBase localVariableBaseToken in tokenBaseLocalVars)
                            localVariableBaseToken.BeginRateLimit();

                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // Receives the flags and the partly built path for the error handlers. The path is
            // empty if validation threw.
            OnErrorRepoGetSingleCommitDefaultImplementation(e, "/repos/{owner}/{repo}/git/commits/{sha}", uriBuilderLocalVar.Path, owner, repo, sha, stat, verification, files);
            Events.ExecuteOnErrorRepoGetSingleCommit(e);
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="tag"></param>
    private void ValidateRepoGetTag(string owner, string repo, string tag)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(nameof(repo));

        // Only null is rejected. An empty tag passes through to the request.
        if (tag == null)
            throw new ArgumentNullException(nameof(tag));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="tag"></param>
    private void AfterRepoGetTagDefaultImplementation(IRepoGetTagApiResponse apiResponseLocalVar, string owner, string repo, string tag)
    {
        var requestedAtLocalVar = apiResponseLocalVar.RequestedAt;
        var downloadedAtLocalVar = apiResponseLocalVar.DownloadedAt;
        var pathLocalVar = apiResponseLocalVar.Path;
        var rawContentLocalVar = apiResponseLocalVar.RawContent;
        var statusCodeLocalVar = apiResponseLocalVar.StatusCode;

        Logger.LogInformation("{0,-9} | {1} | {3}",
            (downloadedAtLocalVar - requestedAtLocalVar).TotalSeconds,
            statusCodeLocalVar,
            pathLocalVar);
    }
        
    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="exception"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="owner"></param>
    /// <param name="repo"></param>
    /// <param name="tag"></param>
    private void OnErrorRepoGetTagDefaultImplementation(Exception exception, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string tag)
    {
        Logger.LogError(exception, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Get the tag of a repository by tag name
    /// </summary>
    /// <exception cref="ApiException">Thrown when the server response is not successful.</exception>
    /// <exception cref="OperationCanceledException">Thrown when the request is canceled using a <see cref="CancellationToken"/>.</exception>
    /// <param name="owner">owner of the repo </param>
    /// <param name="repo">name of the repo </param>
    /// <param name="tag">tag name of the tag to get </param>
    /// <param name="cancellationToken">A cancellation token to cancel the request.</param>
    /// <returns><see cref="Task"/> of <see cref="IRepoGetTagApiResponse"/></returns>
    public async Task<IRepoGetTagApiResponse?> RepoGetTagOrDefaultAsync(string owner, string repo, string tag, CancellationToken cancellationToken = default)
    {
        try
        {
            return await RepoGetTagAsync(
                owner,
                repo,
                tag,
                cancellationToken
            ).ConfigureAwait(false);
        }
        catch
        {
            // Any failure, including cancellation and a null argument, becomes null.
            return default;
        }
    }
}
