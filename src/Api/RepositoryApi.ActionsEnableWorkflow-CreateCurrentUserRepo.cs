/*
 * Sends four REST calls against a base address: a PUT that enables a workflow, two GETs that read
 * one workflow or list a repository's workflows, and a POST to /user/repos that may carry a JSON
 * or stream body. Each call validates its arguments, fills a path template under
 * HttpClient.BaseAddress and attaches six API-key tokens and one basic token from the injected
 * providers. It then sends the request, reads the body into a string and wraps the request, the
 * response and the timing in a typed response object. That object is logged, passed to the
 * matching Events hook and returned, and on status 429 every attached token is told to begin rate
 * limiting. Any exception is logged, raised through an error event and rethrown, and the OrDefault
 * wrappers turn any exception into null.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using Polly;

namespace Mivaza.Net.Api
{
    /// <inheritdoc />
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <inheritdoc cref="IRepositoryApi.ActionsEnableWorkflowAsync"/>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <exception cref="System.ComponentModel.DataAnnotations.ValidationException"></exception>
        public async Task<IActionsEnableWorkflowApiResponse> ActionsEnableWorkflowAsync(string owner, string repo, string workflowId, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch block can report whatever path was built
            // before a failure; if validation throws first, the reported path is still the
            // builder's default.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // Runs inside the try, so a rejected argument takes the same route as a failed
                // send: it is logged, raised as an error event and rethrown.
                ValidateActionsEnableWorkflow(owner, repo, workflowId);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // HttpClient.BaseAddress must be set before any call, because scheme, host,
                    // port and any base path are all copied from it.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/workflows/{workflow_id}/enable" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/workflows/{workflow_id}/enable";
                    // Setting Path escapes the braces, so the placeholder is matched in its
                    // escaped form %7Bowner%7D. For example, owner team-a, repo tools and
                    // workflowId ci.yml yield
                    // /api/v1/repos/team-a/tools/actions/workflows/ci.yml/enable.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bworkflow_id%7D", Uri.EscapeDataString(workflowId.ToString()));

                    // Parsing an empty string gives an empty, writable query collection whose
                    // ToString produces URL-encoded key=value pairs joined by &. The query-token
                    // steps below add to it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                // Every token attached to this request is kept here so that all of them can be put
                // into rate limiting together if the server answers 429.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                // Each key is fetched by name from the provider, honouring the cancellation token.
                // The first three keys go into headers and the next three into the query string.
                ApiKeyToken apiKeyToken1 = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken1);
                apiKeyToken1.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyToken2 = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken2);
                apiKeyToken2.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyToken3 = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken3);
                apiKeyToken3.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyToken4 = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken4);
                // The collection is written back into the builder after each query token, so the
                // URI keeps every entry added so far.
                apiKeyToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyToken5 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken5);
                apiKeyToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyToken6 = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken6);
                apiKeyToken6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Uri is an immutable snapshot, so this assignment must come after the last
                    // query token. Query entries added after it would never reach the request. The
                    // basic token that follows only touches headers.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                BasicToken basicToken1 = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicToken1);
                basicToken1.UseInHeader(httpRequestMessageLocalVar, "");


                    // No Accept header and no content are set for this PUT, unlike the other three
                    // calls.
                    httpRequestMessageLocalVar.Method = new HttpMethod("PUT");

                    // Taken in UTC immediately before sending, so the elapsed time logged later
                    // covers only the network round trip and the body read.
                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // The response message is disposed when this block exits, which happens right
                    // after the return.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The whole body is read into a string while the message is still open.
                        // This string is what the response object receives as content.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The unfilled path template, not the escaped path, is given to the
                        // response object. The shared serializer options are passed along for
                        // reading the body.
                        ActionsEnableWorkflowApiResponse apiResponseLocalVar = new ActionsEnableWorkflowApiResponse(LoggerFactory.CreateLogger<ActionsEnableWorkflowApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/workflows/{workflow_id}/enable", requestedAtLocalVar, _jsonSerializerOptions);

                        // Logging runs before the event hook, so the log line is written even if a
                        // hook handler throws. A throwing handler lands in the catch below and is
                        // reported again as an error.
                        AfterActionsEnableWorkflowDefaultImplementation(apiResponseLocalVar, owner, repo, workflowId);

                        Events.ExecuteOnActionsEnableWorkflow(apiResponseLocalVar);

                    // Only status 429 starts rate limiting, and it applies to every token
                    // collected above, including the basic token. The response is still returned
                    // normally rather than thrown.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        foreach (var tokenBase in tokenBaseLocalVars)
                            tokenBase.BeginRateLimit();
                    }

                        // Non-success statuses other than 429 also come back as a normal response
                        // object. Only exceptions reach the catch.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Receives both the template and the partly or fully filled path from the builder,
                // so a failure can be traced to the exact URL that was being built.
                OnErrorActionsEnableWorkflowDefaultImplementation(e, "/repos/{owner}/{repo}/actions/workflows/{workflow_id}/enable", uriBuilderLocalVar.Path, owner, repo, workflowId);

                Events.ExecuteOnErrorActionsEnableWorkflow(e);

                // A bare throw rethrows the exception with its original stack trace after logging
                // and the error event.
                throw;
            }
        }

        /// <summary>
        /// Only null values are rejected, each with its parameter name; empty strings pass and
        /// become empty path segments.
        /// </summary>
        private void ValidateActionsGetWorkflow(string owner, string repo, string workflowId)
        {
            if (owner == null)
                throw new ArgumentNullException("owner");

            if (repo == null)
                throw new ArgumentNullException("repo");

            if (workflowId == null)
                throw new ArgumentNullException("workflowId");

        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="workflowId"></param>
        private void AfterActionsGetWorkflowDefaultImplementation(IActionsGetWorkflowApiResponse apiResponseLocalVar, string owner, string repo, string workflowId)
        {
            // Logs the elapsed seconds, the status code and the response path. For example,
            // RequestedAt and DownloadedAt 250 ms apart log 0.25, left-aligned in a nine-character
            // column.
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
        /// <param name="workflowId"></param>
        private void OnErrorActionsGetWorkflowDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string workflowId)
        {
            // Only the exception and a fixed message are logged; the path and argument values
            // passed in are not used here.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc cref="IRepositoryApi.ActionsGetWorkflowAsync"/>
        /// <exception cref="ApiException"></exception>
        public async Task<IActionsGetWorkflowApiResponse?> ActionsGetWorkflowOrDefaultAsync(string owner, string repo, string workflowId, System.Threading.CancellationToken cancellationToken = default)
        {
            // Wraps the throwing variant, which has already logged the failure and fired the error
            // event before this catch runs.
            try
            {
                return await ActionsGetWorkflowAsync(owner, repo, workflowId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Every exception type becomes null, including cancellation and argument errors,
                // so callers cannot tell failures apart. Non-success HTTP statuses still return a
                // response object, because they do not throw.
                return null;
            }
        }

        /// <summary>
        /// Get a workflow
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <exception cref="System.ComponentModel.DataAnnotations.ValidationException"></exception>
        public async Task<IActionsGetWorkflowApiResponse> ActionsGetWorkflowAsync(string owner, string repo, string workflowId, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch can report the path built so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateActionsGetWorkflow(owner, repo, workflowId);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/workflows/{workflow_id}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/workflows/{workflow_id}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bworkflow_id%7D", Uri.EscapeDataString(workflowId.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // to determine the Accept header
                    string[] acceptLocalVars = new string[] {
                        "application/json"
                    };

                    // Here the Accept header is chosen before the tokens are attached. A null
                    // selection means no Accept header is added.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                // Collects every token used on this request so all of them can begin rate limiting
                // together on a 429 answer.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                ApiKeyToken apiKeyToken1 = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken1);
                apiKeyToken1.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyToken2 = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken2);
                apiKeyToken2.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyToken3 = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken3);
                apiKeyToken3.UseInHeader(httpRequestMessageLocalVar);

                // The three query-string tokens each update the shared collection, and the
                // builder's query is refreshed after each one.
                ApiKeyToken apiKeyToken4 = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken4);
                apiKeyToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyToken5 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken5);
                apiKeyToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyToken6 = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken6);
                apiKeyToken6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Snapshots the URI only after all query tokens are in place; later changes to
                    // the builder would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                BasicToken basicToken1 = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicToken1);
                basicToken1.UseInHeader(httpRequestMessageLocalVar, "");


                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // The request message is disposed when the outer using exits, after the
                    // response object has been built from it.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object receives the path template rather than the filled
                        // path, together with the body already read as a string.
                        ActionsGetWorkflowApiResponse apiResponseLocalVar = new ActionsGetWorkflowApiResponse(LoggerFactory.CreateLogger<ActionsGetWorkflowApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/workflows/{workflow_id}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterActionsGetWorkflowDefaultImplementation(apiResponseLocalVar, owner, repo, workflowId);

                        Events.ExecuteOnActionsGetWorkflow(apiResponseLocalVar);

                    // Any 429 answer triggers BeginRateLimit on every collected token. The
                    // response object is then returned as usual.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        foreach (var tokenBase in tokenBaseLocalVars)
                            tokenBase.BeginRateLimit();
                    }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // Reports the template and whatever path the builder held when the exception
                // occurred, then fires the error event before rethrowing.
                OnErrorActionsGetWorkflowDefaultImplementation(e, "/repos/{owner}/{repo}/actions/workflows/{workflow_id}", uriBuilderLocalVar.Path, owner, repo, workflowId);

                Events.ExecuteOnErrorActionsGetWorkflow(e);

                throw;
            }
        }

        /// <summary>
        /// Rejects only null owner or repo; empty strings are allowed through.
        /// </summary>
        private void ValidateActionsListRepositoryWorkflows(string owner, string repo)
        {
            if (owner == null)
                throw new ArgumentNullException("owner");

            if (repo == null)
                throw new ArgumentNullException("repo");

        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        private void AfterActionsListRepositoryWorkflowsDefaultImplementation(IActionsListRepositoryWorkflowsApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // Elapsed time is DownloadedAt minus RequestedAt in seconds, logged with the status
            // code and the response path.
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
        private void OnErrorActionsListRepositoryWorkflowsDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            // Logs the exception with a fixed message; the owner and repo values passed in are not
            // written.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc cref="IRepositoryApi.ActionsListRepositoryWorkflowsAsync"/>
        /// <exception cref="ApiException"></exception>
        public async Task<IActionsListRepositoryWorkflowsApiResponse?> ActionsListRepositoryWorkflowsOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Delegates to the throwing variant; any exception there has already been logged and
            // raised as an error event.
            try
            {
                return await ActionsListRepositoryWorkflowsAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Collapses every failure to null. A listing that returns a non-success status is
                // still returned as a response, not null.
                return null;
            }
        }

        /// <summary>
        /// List repository workflows
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <exception cref="System.ComponentModel.DataAnnotations.ValidationException"></exception>
        public async Task<IActionsListRepositoryWorkflowsApiResponse> ActionsListRepositoryWorkflowsAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Declared before the try so the error handler can read the path even when an
            // exception is thrown midway.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                ValidateActionsListRepositoryWorkflows(owner, repo);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // This path has two placeholders and no workflow segment. For example, a base
                    // path of /api with owner team-a and repo tools becomes
                    // /api/repos/team-a/tools/actions/workflows.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/workflows" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/workflows";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // to determine the Accept header
                    string[] acceptLocalVars = new string[] {
                        "application/json"
                    };

                    // Accept is selected from the single listed media type and added only when the
                    // selection is not null.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                // All seven tokens end up in this list, so a rate-limit signal reaches every
                // credential used for the call.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                ApiKeyToken apiKeyToken1 = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken1);
                apiKeyToken1.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyToken2 = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken2);
                apiKeyToken2.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyToken3 = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken3);
                apiKeyToken3.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyToken4 = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken4);
                apiKeyToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyToken5 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken5);
                apiKeyToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyToken6 = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken6);
                apiKeyToken6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Must follow the final query refresh; the Uri is a copy, so later changes to
                    // the builder would be lost.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                BasicToken basicToken1 = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicToken1);
                basicToken1.UseInHeader(httpRequestMessageLocalVar, "");


                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Built from the request, the response, the body string, the path
                        // template, the start time and the serializer options.
                        ActionsListRepositoryWorkflowsApiResponse apiResponseLocalVar = new ActionsListRepositoryWorkflowsApiResponse(LoggerFactory.CreateLogger<ActionsListRepositoryWorkflowsApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/workflows", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterActionsListRepositoryWorkflowsDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnActionsListRepositoryWorkflows(apiResponseLocalVar);

                    // On 429 every token collected for this request begins rate limiting. The
                    // response is still handed back to the caller.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        foreach (var tokenBase in tokenBaseLocalVars)
                            tokenBase.BeginRateLimit();
                    }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The error handler gets the template and the builder's current path for context,
                // then the error event fires and the exception is rethrown.
                OnErrorActionsListRepositoryWorkflowsDefaultImplementation(e, "/repos/{owner}/{repo}/actions/workflows", uriBuilderLocalVar.Path, owner, repo);

                Events.ExecuteOnErrorActionsListRepositoryWorkflows(e);

                throw;
            }
        }

        /// <summary>
        /// The body is an Option, so an unset body is valid and sends no content. Only a body that
        /// is set to null is rejected.
        /// </summary>
        private void ValidateCreateCurrentUserRepo(Option<CreateRepoOption?> body)
        {
            // The exception names the parameter "body" and is raised inside the caller's try, so
            // it is logged and raised as an error event before reaching the caller.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException("body");
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="body"></param>
        private void AfterCreateCurrentUserRepoDefaultImplementation(ICreateCurrentUserRepoApiResponse apiResponseLocalVar, Option<CreateRepoOption?> body)
        {
            // Logs elapsed seconds, status and path for the repository-creation call; the body
            // itself is not logged.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs exceptions that occur while retrieving the server response
        /// </summary>
        /// <param name="exceptionLocalVar"></param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="body"></param>
        private void OnErrorCreateCurrentUserRepoDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<CreateRepoOption?> body)
        {
            // Logs only the exception and a fixed message; the request body passed in is ignored.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc cref="IRepositoryApi.CreateCurrentUserRepoAsync"/>
        /// <exception cref="ApiException"></exception>
        public async Task<ICreateCurrentUserRepoApiResponse?> CreateCurrentUserRepoOrDefaultAsync(Option<CreateRepoOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Runs the throwing variant and converts any exception into null after that variant
            // has logged it and fired its error event.
            try
            {
                return await CreateCurrentUserRepoAsync(body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                // A null result means some exception occurred, for example a null body set
                // explicitly, a send failure or cancellation. Error statuses still return a
                // response object.
                return null;
            }
        }

        /// <summary>
        /// Create a repository
        /// </summary>
        /// <exception cref="ApiException">Thrown when fails to make API call.</exception>
        /// <exception cref="System.ComponentModel.DataAnnotations.ValidationException"></exception>
        /// <param name="body"> (optional)</param>
        public async Task<ICreateCurrentUserRepoApiResponse> CreateCurrentUserRepoAsync(Option<CreateRepoOption?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the catch can pass the path built so far to the error
            // handler.
            UriBuilder uriBuilderLocalVar = new UriBuilder();

            try
            {
                // An unset body passes, while a body explicitly set to null throws before any
                // request is built.
                ValidateCreateCurrentUserRepo(body);
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // No placeholders here, so no replacement follows. A base path of "/" yields
                    // /user/repos, and /api yields /api/user/repos.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/repos" : HttpClient.BaseAddress.AbsolutePath + "/user/repos";

                    // Starts empty; only the query tokens below add entries to it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                    // The cast goes through object because a direct as-cast from the model type to
                    // Stream is not allowed between unrelated classes. A Stream value is sent as
                    // raw stream content; anything else is serialized to JSON with the shared
                    // options.
                    if (body.IsSet)
                        httpRequestMessageLocalVar.Content = (body.Value as object as Stream) != null
                        ? httpRequestMessageLocalVar.Content = new StreamContent(body.Value as object as Stream)
                        : httpRequestMessageLocalVar.Content = new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                    // to determine the Accept header
                    string[] acceptLocalVars = new string[] {
                        "application/json"
                    };

                    // to determine the Content-Type header
                    string?[] contentTypeLocalVars = new string?[] {
                        "application/json"
                    };

                // Every token added to the request is recorded here for the 429 rate-limit step.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                ApiKeyToken apiKeyToken1 = await this.ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken1);
                apiKeyToken1.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyToken2 = await this.ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken2);
                apiKeyToken2.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyToken3 = await this.ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken3);
                apiKeyToken3.UseInHeader(httpRequestMessageLocalVar);

                ApiKeyToken apiKeyToken4 = await this.ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken4);
                apiKeyToken4.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyToken5 = await this.ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken5);
                apiKeyToken5.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                ApiKeyToken apiKeyToken6 = await this.ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyToken6);
                apiKeyToken6.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // Fixes the URI after all query tokens. The body, the Content-Type and the
                    // Accept header are set afterwards because they do not touch the URI.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                BasicToken basicToken1 = await this.BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicToken1);
                basicToken1.UseInHeader(httpRequestMessageLocalVar, "");

                    // StringContent starts with a text/plain content type, so this step replaces
                    // it with the selected JSON type. The step is skipped when no body was set and
                    // the content is null.
                    string? localVarContentType = ClientUtils.SelectHeaderContentType(contentTypeLocalVars);
                    if (localVarContentType != null && httpRequestMessageLocalVar.Content != null)
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(localVarContentType);

                    // Accept is added after the tokens and the content type here; the header order
                    // does not affect the URI.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                    // POST is set last, just before timing starts and the request is sent.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    System.DateTime requestedAtLocalVar = System.DateTime.UtcNow;

                    // Both the response message and the request message are disposed as the method
                    // returns, after the response object has been created.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object gets the fixed path "/user/repos", the body string
                        // and the start time for its timing.
                        CreateCurrentUserRepoApiResponse apiResponseLocalVar = new CreateCurrentUserRepoApiResponse(LoggerFactory.CreateLogger<CreateCurrentUserRepoApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/user/repos", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterCreateCurrentUserRepoDefaultImplementation(apiResponseLocalVar, body);

                        Events.ExecuteOnCreateCurrentUserRepo(apiResponseLocalVar);

                    // A 429 status starts rate limiting on every collected token. The response is
                    // still returned rather than raised as an error.
                    if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                    {
                        foreach (var tokenBase in tokenBaseLocalVars)
                            tokenBase.BeginRateLimit();
                    }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch(Exception e)
            {
                // The body is passed to the error handler along with the template and the current
                // path, then the error event fires.
                OnErrorCreateCurrentUserRepoDefaultImplementation(e, "/user/repos", uriBuilderLocalVar.Path, body);

                Events.ExecuteOnErrorCreateCurrentUserRepo(e);

                // Rethrows with the original stack trace, so the OrDefault wrapper or the caller
                // sees the original exception.
                throw;
            }
        }
    }
}
