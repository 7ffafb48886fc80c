using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Collections.Specialized;
using System.Web;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        private JsonSerializerOptions _jsonSerializerOptions;

        /// <summary>
        /// The logger factory
        /// </summary>
        public ILoggerFactory LoggerFactory { get; }

        /// <summary>
        /// The logger
        /// </summary>
        public ILogger<RepositoryApi> Logger { get; }

        /// <summary>
        /// The HttpClient
        /// </summary>
        public HttpClient HttpClient { get; }

        /// <summary>
        /// The class containing the events
        /// </summary>
        public RepositoryApiEvents Events { get; }

        /// <summary>
        /// A token provider of type <see cref="ApiKeyToken"/>
        /// </summary>
        public TokenProvider<ApiKeyToken> ApiKeyProvider { get; }

        /// <summary>
        /// A token provider of type <see cref="BasicToken"/>
        /// </summary>
        public TokenProvider<BasicToken> BasicTokenProvider { get; }

        /// <summary>
        /// Provides all logic for constructing a new <see cref="RepositoryApi"/>
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="loggerFactory">The logger factory.</param>
        /// <param name="httpClient">The HTTP client.</param>
        /// <param name="jsonSerializerOptionsProvider">The JSON Serializer Option provider.</param>
        /// <param name="repositoryApiEvents">The events.</param>
        /// <param name="apiKeyProvider">Provides token for the ApiKey authenticator.</param>
        /// <param name="basicTokenProvider">Providers tokens for the Basic authenticator.</param>
        public RepositoryApi(ILogger<RepositoryApi> logger, ILoggerFactory loggerFactory, HttpClient httpClient, JsonSerializerOptionsProvider jsonSerializerOptionsProvider, RepositoryApiEvents repositoryApiEvents, TokenProvider<ApiKeyToken> apiKeyProvider, TokenProvider<BasicToken> basicTokenProvider)
        {
            // The serializer options are read once from the provider and shared by request bodies
            // and responses for the life of this instance.
            _jsonSerializerOptions = jsonSerializerOptionsProvider.Options;
            LoggerFactory = loggerFactory;
            // The logger is created from the factory, and the factory is kept so each response
            // object can get its own typed logger.
            Logger = loggerFactory.CreateLogger<RepositoryApi>();
            HttpClient = httpClient;
            Events = repositoryApiEvents;
            ApiKeyProvider = apiKeyProvider;
            BasicTokenProvider = basicTokenProvider;
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <returns></returns>
        private void ValidateAcceptRepoTransfer(string owner, string repo)
        {
            // A null owner or repo is rejected here, before any token is fetched or any request is
            // built. Empty strings pass this check and yield an empty path segment.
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
        private void AfterAcceptRepoTransferDefaultImplementation(IAcceptRepoTransferApiResponse apiResponseLocalVar, string owner, string repo)
        {
            // The elapsed time is DownloadedAt minus RequestedAt, in seconds. A value of 0.25
            // means a quarter second between the send and the end of the download.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar">The <see cref="Exception"/> instance</param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        private void OnErrorAcceptRepoTransferDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            Logger.LogError(exceptionLocalVar, $"An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Accept a repo transfer 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IAcceptRepoTransferApiResponse}"/></returns>
        public async Task<IAcceptRepoTransferApiResponse?> AcceptRepoTransferOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception, including cancellation, becomes a null result. Logging and the error
            // event have already run inside the call below.
            try
            {
                return await AcceptRepoTransferAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            { }
            return null;
        }

        /// <summary>
        /// Accept a repo transfer 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IAcceptRepoTransferApiResponse}"/></returns>
        public async Task<IAcceptRepoTransferApiResponse> AcceptRepoTransferAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default)
        {
            // The builder is declared outside the try so the catch block can report its Path. If
            // validation or reading the base address fails first, that Path is still the builder's
            // default.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateAcceptRepoTransfer(owner, repo);

                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();

                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/transfer/accept" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/transfer/accept";
                // The owner is escaped with EscapeDataString, so a reserved character stays inside
                // its segment; for example, "a/b" becomes "a%2Fb" and does not add a path level.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                // A single collection gathers every query token. Each UseInQuery call adds to it,
                // and Query is then rebuilt from the whole collection, so earlier parameters are
                // kept.
                NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                // Every token applied to this request is recorded here so that all of them, both
                // header and query tokens, can be put into rate limiting if the server answers
                // 429.
                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                // Header tokens are fetched one at a time, in a fixed order. A cancelled token
                // stops the sequence at the pending fetch, before anything is sent.
                var tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                tokenX_MIVAZA_OTP.UseInHeader( httpRequestMessageLocalVar);
                var tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenAuthorization);
                tokenAuthorization.UseInHeader( httpRequestMessageLocalVar);
                var tokenSudo_1 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenSudo_1);
                tokenSudo_1.UseInHeader( httpRequestMessageLocalVar);
                var tokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenAccess_token);
                tokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                // Query must be reassigned after each UseInQuery call, because the builder does
                // not follow later changes to the collection.
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var tokenSudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenSudo);
                tokenSudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenToken);
                tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();




                // The Uri is taken only after the last query token has been applied. Moving this
                // line earlier would drop those parameters from the request.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // The basic-auth token is fetched with an empty name and applied only as a header,
                // so it can come after RequestUri has been fixed.
                var tokenAuth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenAuth);
                tokenAuth.UseInHeader(httpRequestMessageLocalVar, "");

                string? acceptLocalVar = ClientUtils.SelectHeaderAccept(new String[] { "application/json" });
                if (acceptLocalVar != null)
                    httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

                httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                // The start time is taken after all token fetches, so the logged duration covers
                // only the send and the reading of the body.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The whole body is read into a string while the response is still open,
                    // before the using block disposes it.
                    String responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    var apiResponseLocalVar = new AcceptRepoTransferApiResponse(LoggerFactory.CreateLogger<AcceptRepoTransferApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/transfer/accept", requestedAtLocalVar, _jsonSerializerOptions);

                    // Logging runs before the event handlers. If a handler throws, control goes to
                    // the catch block, and the 429 rate-limit step below is skipped.
                    AfterAcceptRepoTransferDefaultImplementation(apiResponseLocalVar, owner, repo);

                    Events.ExecuteOnAcceptRepoTransfer(apiResponseLocalVar);

                    // A 429 response is still returned to the caller as a normal response and is
                    // not thrown. The only side effect is that every token used here begins its
                    // rate limit.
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
            catch (Exception exceptionLocalVar)
            {
                // The error is logged and the error event is raised before the exception is
                // rethrown unchanged. These steps also run for validation failures and
                // cancellations.
                OnErrorAcceptRepoTransferDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/transfer/accept", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorAcceptRepoTransfer(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="workflowId">id of the workflow</param>
        /// <returns></returns>
        private void ValidateActionsDisableWorkflow(string owner, string repo, string workflowId)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (workflowId == null)
                throw new ArgumentNullException(nameof(workflowId));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="workflowId">id of the workflow</param>
        private void AfterActionsDisableWorkflowDefaultImplementation(IActionsDisableWorkflowApiResponse apiResponseLocalVar, string owner, string repo, string workflowId)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar">The <see cref="Exception"/> instance</param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="workflowId">id of the workflow</param>
        private void OnErrorActionsDisableWorkflowDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string workflowId)
        {
            Logger.LogError(exceptionLocalVar, $"An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Disable a workflow 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="workflowId">id of the workflow</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IActionsDisableWorkflowApiResponse}"/></returns>
        public async Task<IActionsDisableWorkflowApiResponse?> ActionsDisableWorkflowOrDefaultAsync(string owner, string repo, string workflowId, System.Threading.CancellationToken cancellationToken = default)
        {
            try
            {
                return await ActionsDisableWorkflowAsync(owner, repo, workflowId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            { }
            return null;
        }

        /// <summary>
        /// Disable a workflow 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="workflowId">id of the workflow</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IActionsDisableWorkflowApiResponse}"/></returns>
        public async Task<IActionsDisableWorkflowApiResponse> ActionsDisableWorkflowAsync(string owner, string repo, string workflowId, System.Threading.CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateActionsDisableWorkflow(owner, repo, workflowId);

                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();

                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // This works like the transfer path: the {workflow_id} placeholder is also stored
                // escaped and is replaced on its own line below.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/workflows/{workflow_id}/disable" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/workflows/{workflow_id}/disable";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                // The workflow id is escaped as a single segment; for example, "build.yml" stays
                // unchanged, while "a b" becomes "a%20b".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bworkflow_id%7D", Uri.EscapeDataString(workflowId.ToString()));
                NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                var tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                tokenX_MIVAZA_OTP.UseInHeader( httpRequestMessageLocalVar);
                var tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenAuthorization);
                tokenAuthorization.UseInHeader( httpRequestMessageLocalVar);
                var tokenSudo_1 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenSudo_1);
                tokenSudo_1.UseInHeader( httpRequestMessageLocalVar);
                var tokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenAccess_token);
                tokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var tokenSudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenSudo);
                tokenSudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenToken);
                tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();




                // The Uri is built only after all three query tokens have been added.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                var tokenAuth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenAuth);
                tokenAuth.UseInHeader(httpRequestMessageLocalVar, "");
                // Unlike the transfer call, no Accept header is set for this request.
                httpRequestMessageLocalVar.Method = new HttpMethod("PUT");

                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    String responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    var apiResponseLocalVar = new ActionsDisableWorkflowApiResponse(LoggerFactory.CreateLogger<ActionsDisableWorkflowApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/workflows/{workflow_id}/disable", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterActionsDisableWorkflowDefaultImplementation(apiResponseLocalVar, owner, repo, workflowId);

                    Events.ExecuteOnActionsDisableWorkflow(apiResponseLocalVar);

                    // A 429 answer puts every token used for this request into rate limiting, and
                    // the response is still returned.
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
            catch (Exception exceptionLocalVar)
            {
                // The failing path is reported together with its template and arguments, and then
                // the exception is rethrown.
                OnErrorActionsDisableWorkflowDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/actions/workflows/{workflow_id}/disable", uriBuilderLocalVar.Path, owner, repo, workflowId);
                Events.ExecuteOnErrorActionsDisableWorkflow(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="workflowId">id of the workflow</param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void ValidateActionsDispatchWorkflow(string owner, string repo, string workflowId, Option<CreateActionWorkflowDispatch?> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (workflowId == null)
                throw new ArgumentNullException(nameof(workflowId));

            // An unset body is allowed and sends no content. A body that is set but holds null is
            // rejected.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="workflowId">id of the workflow</param>
        /// <param name="body"></param>
        private void AfterActionsDispatchWorkflowDefaultImplementation(IActionsDispatchWorkflowApiResponse apiResponseLocalVar, string owner, string repo, string workflowId, Option<CreateActionWorkflowDispatch?> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar">The <see cref="Exception"/> instance</param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="workflowId">id of the workflow</param>
        /// <param name="body"></param>
        private void OnErrorActionsDispatchWorkflowDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string workflowId, Option<CreateActionWorkflowDispatch?> body)
        {
            Logger.LogError(exceptionLocalVar, $"An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Create a workflow dispatch event 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="workflowId">id of the workflow</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IActionsDispatchWorkflowApiResponse}"/></returns>
        public async Task<IActionsDispatchWorkflowApiResponse?> ActionsDispatchWorkflowOrDefaultAsync(string owner, string repo, string workflowId, Option<CreateActionWorkflowDispatch?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            // Failures of any kind return null here, so callers cannot tell a rejected argument
            // from a network error.
            try
            {
                return await ActionsDispatchWorkflowAsync(owner, repo, workflowId, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            { }
            return null;
        }

        /// <summary>
        /// Create a workflow dispatch event 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="workflowId">id of the workflow</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IActionsDispatchWorkflowApiResponse}"/></returns>
        public async Task<IActionsDispatchWorkflowApiResponse> ActionsDispatchWorkflowAsync(string owner, string repo, string workflowId, Option<CreateActionWorkflowDispatch?> body = default, System.Threading.CancellationToken cancellationToken = default)
        {
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateActionsDispatchWorkflow(owner, repo, workflowId, body);

                using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();

                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/workflows/{workflow_id}/dispatches" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/workflows/{workflow_id}/dispatches";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bworkflow_id%7D", Uri.EscapeDataString(workflowId.ToString()));
                NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(String.Empty);

                // A Stream value is sent as-is. Any other value is serialized with the shared JSON
                // options. When the body is unset, Content stays null.
                if (body.IsSet)
                    httpRequestMessageLocalVar.Content = (body.Value as object) is Stream streamLocalVar ? new StreamContent(streamLocalVar) : new StringContent(System.Text.Json.JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

                List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                var tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
                tokenX_MIVAZA_OTP.UseInHeader( httpRequestMessageLocalVar);
                var tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenAuthorization);
                tokenAuthorization.UseInHeader( httpRequestMessageLocalVar);
                var tokenSudo_1 = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenSudo_1);
                tokenSudo_1.UseInHeader( httpRequestMessageLocalVar);
                var tokenAccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenAccess_token);
                tokenAccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var tokenSudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenSudo);
                tokenSudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                var tokenToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenToken);
                tokenToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();




                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                var tokenAuth = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(tokenAuth);
                tokenAuth.UseInHeader(httpRequestMessageLocalVar, "");
                string? contentTypeLocalVar = ClientUtils.SelectHeaderContentType(new String[] { "application/json", "text/plain" });
                // The content type is applied only when there is content, so a dispatch without a
                // body has no Content-Type header.
                if (contentTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(contentTypeLocalVar);

                httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                // Timing starts here, after token retrieval, so the logged duration leaves out the
                // time spent on the providers.
                DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    String responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    var apiResponseLocalVar = new ActionsDispatchWorkflowApiResponse(LoggerFactory.CreateLogger<ActionsDispatchWorkflowApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/workflows/{workflow_id}/dispatches", requestedAtLocalVar, _jsonSerializerOptions);

                    AfterActionsDispatchWorkflowDefaultImplementation(apiResponseLocalVar, owner, repo, workflowId, body);

                    Events.ExecuteOnActionsDispatchWorkflow(apiResponseLocalVar);

                    // Every token added above, including the basic token, begins its rate limit on
                    // a 429 answer.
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
            catch (Exception exceptionLocalVar)
            {
                // Logging and the error event run first, then the original exception is rethrown
                // for callers of the non-default method.
                OnErrorActionsDispatchWorkflowDefaultImplementation(exceptionLocalVar, "/repos/{owner}/{repo}/actions/workflows/{workflow_id}/dispatches", uriBuilderLocalVar.Path, owner, repo, workflowId, body);
                Events.ExecuteOnErrorActionsDispatchWorkflow(exceptionLocalVar);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="workflowId">id of the workflow</param>
        /// <returns></returns>
        private void ValidateActionsEnableWorkflow(string owner, string repo, string workflowId)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // A null workflow id is rejected before the request is built, in the same order as the
            // other checks: owner, repo, then id.
            if (workflowId == null)
                throw new ArgumentNullException(nameof(workflowId));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="workflowId">id of the workflow</param>
        private void AfterActionsEnableWorkflowDefaultImplementation(IActionsEnableWorkflowApiResponse apiResponseLocalVar, string owner, string repo, string workflowId)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <param name="exceptionLocalVar">The <see cref="Exception"/> instance</param>
        /// <param name="pathFormatLocalVar"></param>
        /// <param name="pathLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="workflowId">id of the workflow</param>
        private void OnErrorActionsEnableWorkflowDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string workflowId)
        {
            Logger.LogError(exceptionLocalVar, $"An error occurred while sending the request to the server.");
        }

        /// <summary>
        /// Enable a workflow 
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="workflowId">id of the workflow</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task{IActionsEnableWorkflowApiResponse}"/></returns>
        public async Task<IActionsEnableWorkflowApiResponse?> ActionsEnableWorkflowOrDefaultAsync(string owner, string repo, string workflowId, System.Threading.CancellationToken cancellationToken = default)
        {
            // Any exception from the enable call is swallowed and turned into null.
            try
            {
                return await ActionsEnableWorkflowAsync(owner, repo, workflowId, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            { }
            return null;
        }
    }
}
