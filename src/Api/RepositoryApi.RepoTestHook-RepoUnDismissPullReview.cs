using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Polly;
using Polly.Timeout;
using Polly.CircuitBreaker;
using Polly.Retry;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;
using System.Net.Http;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi
    {


        /// <summary>
        /// Invoice error handler. Logs the error with <see cref="ILogger"/>.
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="owner">owner of the repo to transfer</param>
        /// <param name="repo">name of the repo to transfer</param>
        /// <param name="id">id of the hook to test</param>
        /// <param name="varRef">The name of the commit/branch/tag, default to the repository’s default branch. (optional)</param>
        private void OnErrorRepoTestHookDefaultImplementation(
            Exception exception,
            string pathFormat,
            string path,
            string owner,
            string repo,
            long id,
            Option<string?> varRef
        )
        {
            Logger.LogError(exception, $"An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Tests a hook Returns null if an error occurs.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo to transfer</param>
        /// <param name="repo">name of the repo to transfer</param>
        /// <param name="id">id of the hook to test</param>
        /// <param name="varRef">The name of the commit/branch/tag, default to the repository’s default branch. (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoTestHookApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoTestHookApiResponse?> RepoTestHookOrDefaultAsync(string owner, string repo, long id, Option<string?> varRef = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // This wrapper turns every exception into null, including ArgumentNullException from
            // validation and cancellation. The inner call has already logged it and raised the
            // error event before it reaches here.
            try
            {
                return await RepoTestHookAsync(owner, repo, id, varRef, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Tests a hook
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo to transfer</param>
        /// <param name="repo">name of the repo to transfer</param>
        /// <param name="id">id of the hook to test</param>
        /// <param name="varRef">The name of the commit/branch/tag, default to the repository’s default branch. (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoTestHookApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoTestHookApiResponse?> RepoTestHookAsync(string owner, string repo, long id, Option<string?> varRef = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can report the path built so far. If
            // validation fails first, the path is still the UriBuilder default.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Validation runs inside the try, so a null argument is also logged and raised
                // through the error event before it is rethrown.
                ValidateRepoTestHook(owner, repo, varRef);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress!.AbsolutePath == "/" ? $"/repos/{{owner}}/{{repo}}/hooks/{{id}}/tests" : this.HttpClient.BaseAddress.AbsolutePath + $"/repos/{{owner}}/{{repo}}/hooks/{{id}}/tests";
                    // Assigning Path to UriBuilder escapes the braces, so the placeholder is
                    // matched in its escaped form ("%7Bowner%7D"), not as "{owner}". The value is
                    // escaped too, so an owner of "a b" becomes "a%20b" in the path.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(Uri.EscapeDataString("{" + "owner" + "}"), Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(Uri.EscapeDataString("{" + "repo" + "}"), Uri.EscapeDataString(repo.ToString()));
                    // The id is a long, so its text is digits with an optional minus sign and
                    // escaping leaves it unchanged.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(Uri.EscapeDataString("{" + "id" + "}"), Uri.EscapeDataString(id.ToString()));
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // An unset ref is left out of the query entirely, and the server then falls
                    // back to its own default. A set value, even an empty one, is sent.
                    if (varRef.IsSet)
                        parseQueryStringLocalVar["ref"] = ClientUtils.ParameterToString(varRef.Value);

                    // The query is written to the builder now and rewritten after each query token
                    // below, because each of those tokens may add to the same collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // Every token fetched for this request is kept here so that all of them can be
                    // put into a rate-limit state if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header tokens are fetched and applied one after another, in this fixed
                    // order. Each GetAsync awaits the provider and observes the cancellation
                    // token.
                    var apiKeyToken0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken0);
                    
                    apiKeyToken0.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyToken1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken1);
                    
                    apiKeyToken1.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyToken2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken2);
                    
                    apiKeyToken2.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyToken3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken3);
                    
                    // Query tokens write into the shared query collection. The builder's Query has
                    // to be reassigned afterwards or the added parameter would not reach the final
                    // URI.
                    apiKeyToken3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyToken4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken4);
                    
                    apiKeyToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyToken5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken5);
                    
                    apiKeyToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed only after all query tokens have been applied. The Basic
                    // token that follows goes into a header, so it does not affect the URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    var basicToken0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicToken0);
                    
                    basicToken0.UseInHeader(httpRequestMessageLocalVar, "");
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");
                    // The timestamp is taken just before sending. The response log computes
                    // elapsed seconds as DownloadedAt minus this value.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string before the response object is
                        // built, because the HttpResponseMessage is disposed when this block
                        // exits.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        var apiResponseLocalVar = new RepoTestHookApiResponse(LoggerFactory.CreateLogger<RepoTestHookApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/hooks/{id}/tests", requestedAtLocalVar, _jsonSerializerOptions);

                        // The order is log first, then raise the success event, then apply rate
                        // limiting. A response is returned for any status code, not only success
                        // codes.
                        AfterRepoTestHookDefaultImplementation(apiResponseLocalVar, owner, repo, id, varRef);

                        Events.ExecuteOnRepoTestHook(apiResponseLocalVar);

                        // On HTTP 429, every token gathered for this request is put into rate
                        // limit, including tokens that did not add anything to the request.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
                OnErrorRepoTestHookDefaultImplementation(e, "/repos/{owner}/{repo}/hooks/{id}/tests", uriBuilderLocalVar.Path, owner, repo, id, varRef);
                Events.ExecuteOnErrorRepoTestHook(e);
                // The exception is rethrown after it has been logged and raised as an event, so
                // callers still observe the original failure.
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="user"></param>
        private void ValidateRepoTrackedTimes(string owner, string repo, Option<string?> user)
        {
            // Owner and repo are required path segments. A null value would fail later when the
            // path placeholders are replaced.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // An unset Option is allowed and is left out of the query. An Option that is set but
            // holds null is rejected, so it never goes out as an empty "user" parameter.
            if (user.IsSet && user.Value == null)
                throw new ArgumentNullException(nameof(user));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="user">optional filter by user (available for issue managers) (optional)</param>
        /// <param name="since">Only show times updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show times updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        private void AfterRepoTrackedTimesDefaultImplementation(IRepoTrackedTimesApiResponse apiResponseLocalVar, string owner, string repo, Option<string?> user, Option<DateTime> since, Option<DateTime> before, Option<int> page, Option<int> limit)
        {
            // The first value is the elapsed seconds between request and download, left-aligned to
            // a width of 9. For example, 0.25 seconds prints as "0.25     ".
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Invoice error handler. Logs the error with <see cref="ILogger"/>.
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="user">optional filter by user (available for issue managers) (optional)</param>
        /// <param name="since">Only show times updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show times updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        private void OnErrorRepoTrackedTimesDefaultImplementation(
            Exception exception,
            string pathFormat,
            string path,
            string owner,
            string repo,
            Option<string?> user,
            Option<DateTime> since,
            Option<DateTime> before,
            Option<int> page,
            Option<int> limit
        )
        {
            Logger.LogError(exception, $"An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// List a repo&#x27;s tracked times Returns null if an error occurs.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="user">optional filter by user (available for issue managers) (optional)</param>
        /// <param name="since">Only show times updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show times updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoTrackedTimesApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoTrackedTimesApiResponse?> RepoTrackedTimesOrDefaultAsync(string owner, string repo, Option<string?> user = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // All exceptions map to null, so callers cannot tell a bad argument from a network
            // failure or a cancellation.
            try
            {
                return await RepoTrackedTimesAsync(owner, repo, user, since, before, page, limit, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// List a repo&#x27;s tracked times
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">name of the owner</param>
        /// <param name="repo">name of the repository</param>
        /// <param name="user">optional filter by user (available for issue managers) (optional)</param>
        /// <param name="since">Only show times updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show times updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoTrackedTimesApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoTrackedTimesApiResponse?> RepoTrackedTimesAsync(string owner, string repo, Option<string?> user = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<int> page = default, Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the error handler can log whatever path was built before the
            // failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Only the user filter can be invalid here. Since, before, page and limit are
                // value types inside their Options and need no null check.
                ValidateRepoTrackedTimes(owner, repo, user);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    // The same base-path rule applies as for the other routes: a base of "/" gives
                    // "/repos/{owner}/{repo}/times", and any other base path is prepended.
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress!.AbsolutePath == "/" ? $"/repos/{{owner}}/{{repo}}/times" : this.HttpClient.BaseAddress.AbsolutePath + $"/repos/{{owner}}/{{repo}}/times";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(Uri.EscapeDataString("{" + "owner" + "}"), Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(Uri.EscapeDataString("{" + "repo" + "}"), Uri.EscapeDataString(repo.ToString()));
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    if (user.IsSet)
                        parseQueryStringLocalVar["user"] = ClientUtils.ParameterToString(user.Value);

                    // Dates are converted to text by ClientUtils.ParameterToString. The server
                    // expects RFC 3339 timestamps for these filters.
                    if (since.IsSet)
                        parseQueryStringLocalVar["since"] = ClientUtils.ParameterToString(since.Value);

                    if (before.IsSet)
                        parseQueryStringLocalVar["before"] = ClientUtils.ParameterToString(before.Value);

                    // Page and limit are passed through unchanged. The server treats page as
                    // 1-based, and no range check is done here.
                    if (page.IsSet)
                        parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value);

                    if (limit.IsSet)
                        parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value);

                    // The filters are committed before any tokens run, so token parameters are
                    // added alongside them and do not replace them.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    var apiKeyToken0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken0);
                    
                    apiKeyToken0.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyToken1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken1);
                    
                    apiKeyToken1.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyToken2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken2);
                    
                    apiKeyToken2.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyToken3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken3);
                    
                    // Query-based tokens share the collection that already holds the filters. The
                    // builder's Query is reassigned after each one so nothing added is lost.
                    apiKeyToken3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyToken4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken4);
                    
                    apiKeyToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyToken5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken5);
                    
                    apiKeyToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed only after every query token has been applied.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    var basicToken0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicToken0);
                    
                    basicToken0.UseInHeader(httpRequestMessageLocalVar, "");

                    // Only JSON is accepted. The header is added only if SelectHeaderAccept
                    // returns a value.
                    string[] accepts = new string[] { "application/json" };

                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(accepts);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The route template, not the expanded path, is stored on the response, so
                        // logs and events group calls by endpoint instead of by repository.
                        var apiResponseLocalVar = new RepoTrackedTimesApiResponse(LoggerFactory.CreateLogger<RepoTrackedTimesApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/times", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoTrackedTimesDefaultImplementation(apiResponseLocalVar, owner, repo, user, since, before, page, limit);

                        Events.ExecuteOnRepoTrackedTimes(apiResponseLocalVar);

                        // A 429 puts all tokens gathered for this call into rate limit, whichever
                        // of them the server actually counted.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
                OnErrorRepoTrackedTimesDefaultImplementation(e, "/repos/{owner}/{repo}/times", uriBuilderLocalVar.Path, owner, repo, user, since, before, page, limit);
                Events.ExecuteOnErrorRepoTrackedTimes(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        private void ValidateRepoTransfer(string owner, string repo, TransferRepoOption body)
        {
            // The transfer body is mandatory. Without it there is nothing to serialize into the
            // POST content.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (body == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo to transfer</param>
        /// <param name="repo">name of the repo to transfer</param>
        /// <param name="body"></param>
        private void AfterRepoTransferDefaultImplementation(IRepoTransferApiResponse apiResponseLocalVar, string owner, string repo, TransferRepoOption body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Invoice error handler. Logs the error with <see cref="ILogger"/>.
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="owner">owner of the repo to transfer</param>
        /// <param name="repo">name of the repo to transfer</param>
        /// <param name="body"></param>
        private void OnErrorRepoTransferDefaultImplementation(
            Exception exception,
            string pathFormat,
            string path,
            string owner,
            string repo,
            TransferRepoOption body
        )
        {
            Logger.LogError(exception, $"An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Transfer a repo ownership Returns null if an error occurs.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo to transfer</param>
        /// <param name="repo">name of the repo to transfer</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoTransferApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoTransferApiResponse?> RepoTransferOrDefaultAsync(string owner, string repo, TransferRepoOption body, System.Threading.CancellationToken cancellationToken = default)
        {
            // Validation errors, transport failures and cancellation all collapse to null here.
            try
            {
                return await RepoTransferAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Transfer a repo ownership
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo to transfer</param>
        /// <param name="repo">name of the repo to transfer</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoTransferApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoTransferApiResponse?> RepoTransferAsync(string owner, string repo, TransferRepoOption body, System.Threading.CancellationToken cancellationToken = default)
        {
            // Available in the catch block so a failed transfer logs the path reached so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateRepoTransfer(owner, repo, body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress!.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = this.HttpClient.BaseAddress!.AbsolutePath == "/" ? $"/repos/{{owner}}/{{repo}}/transfer" : this.HttpClient.BaseAddress.AbsolutePath + $"/repos/{{owner}}/{{repo}}/transfer";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(Uri.EscapeDataString("{" + "owner" + "}"), Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(Uri.EscapeDataString("{" + "repo" + "}"), Uri.EscapeDataString(repo.ToString()));
                    var parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);

                    // A body that is a Stream at run time is sent as raw stream content. Anything
                    // else is serialized to JSON with the shared serializer options.
                    httpRequestMessageLocalVar.Content = (body as object) is Stream bodyStream
                        ? new StreamContent(bodyStream)
                        : new StringContent(System.Text.Json.JsonSerializer.Serialize(body, _jsonSerializerOptions));
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    var apiKeyToken0 = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken0);
                    
                    apiKeyToken0.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyToken1 = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken1);
                    
                    apiKeyToken1.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyToken2 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken2);
                    
                    apiKeyToken2.UseInHeader(httpRequestMessageLocalVar);

                    var apiKeyToken3 = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken3);
                    
                    // The body content is already attached, so query tokens only change the URI
                    // and not the payload.
                    apiKeyToken3.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyToken4 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken4);
                    
                    apiKeyToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var apiKeyToken5 = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyToken5);
                    
                    apiKeyToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    var basicToken0 = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicToken0);
                    
                    basicToken0.UseInHeader(httpRequestMessageLocalVar, "");

                    // Only the first content type is taken, as picked by SelectHeaderContentType.
                    // Setting it replaces the text/plain header that StringContent applies by
                    // default.
                    string[] contentTypes = new string[] { "application/json", "text/plain" };

                    string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(contentTypes);

                    // The Content-Type is set only when content exists, so a header is never
                    // written onto a null body.
                    if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(contentTypeLocalVar);

                    string[] accepts = new string[] { "application/json" };

                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(accepts);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    // The method is set last. Everything before it is independent of the verb.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        var apiResponseLocalVar = new RepoTransferApiResponse(LoggerFactory.CreateLogger<RepoTransferApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/transfer", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoTransferDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                        Events.ExecuteOnRepoTransfer(apiResponseLocalVar);

                        // A 429 on a transfer marks every token used for this call, in the same
                        // way as the other endpoints.
                        if (httpResponseMessageLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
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
                OnErrorRepoTransferDefaultImplementation(e, "/repos/{owner}/{repo}/transfer", uriBuilderLocalVar.Path, owner, repo, body);
                Events.ExecuteOnErrorRepoTransfer(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        private void ValidateRepoUnDismissPullReview(string owner, string repo)
        {
            // Only owner and repo need null checks here. Index and id are longs and cannot be
            // null.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        private void AfterRepoUnDismissPullReviewDefaultImplementation(IRepoUnDismissPullReviewApiResponse apiResponseLocalVar, string owner, string repo, long index, long id)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Invoice error handler. Logs the error with <see cref="ILogger"/>.
        /// </summary>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        private void OnErrorRepoUnDismissPullReviewDefaultImplementation(
            Exception exception,
            string pathFormat,
            string path,
            string owner,
            string repo,
            long index,
            long id
        )
        {
            Logger.LogError(exception, $"An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Cancel to dismiss a review for a pull request Returns null if an error occurs.
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoUnDismissPullReviewApiResponse</returns>
        public async System.Threading.Tasks.Task<IRepoUnDismissPullReviewApiResponse?> RepoUnDismissPullReviewOrDefaultAsync(string owner, string repo, long index, long id, System.Threading.CancellationToken cancellationToken = default)
        {
            // Null is returned for any failure, so callers cannot distinguish a rejected argument
            // from a failed call.
            try
            {
                return await RepoUnDismissPullReviewAsync(owner, repo, index, id, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
