using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace Mivaza.Net.Api
{
    /// <inheritdoc cref="IRepositoryApi"/>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// Check if a user is a collaborator of a repository 
        /// </summary>
        /// <remarks>
        /// Check if a user is a collaborator of a repository
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="collaborator">username of the collaborator</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoCheckCollaboratorApiResponse</returns>
        public async Task<IRepoCheckCollaboratorApiResponse> RepoCheckCollaboratorAsync(string owner, string repo, string collaborator, CancellationToken cancellationToken = default)
        {
            // The builder is created outside the try so the catch block can still report whatever
            // path was built before the failure. If validation throws first, the path it reports
            // is the builder's default, not a repository path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Only null is rejected here. An empty owner, repo or collaborator passes and
                // produces an empty path segment.
                ValidateRepoCheckCollaborator(owner, repo, collaborator);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base address with a path prefix keeps that prefix in front of the route,
                    // while a bare "/" is dropped so the path does not start with a doubled slash.
                    // The braces in the route get percent-encoded once the builder takes the path,
                    // which is why the placeholders below are matched as "%7B...%7D" and not as
                    // "{...}".
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/collaborators/{collaborator}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/collaborators/{collaborator}";
                    // EscapeDataString also encodes "/", so every value stays inside a single path
                    // segment. For example, "a/b" becomes "a%2Fb".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bcollaborator%7D", Uri.EscapeDataString(collaborator.ToString()));

                    // ParseQueryString on an empty string returns a collection whose ToString
                    // produces an encoded "k=v&k2=v2" query. A plain NameValueCollection would not
                    // format that way.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Every token used on this request is collected here so that a 429 response
                    // can pause each one of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // Header keys are fetched and applied one after another in a fixed order, and
                    // each one awaits its provider. Cancellation can therefore stop the request
                    // before it is ever sent.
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
                    // The query is reassigned after each token so the builder always matches the
                    // accumulated collection. The final assignment is the one the URI uses.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudo);
                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentoken);
                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();




                    // The URI is taken only after every query token has been added, because later
                    // changes to the builder do not reach the request. The basic token that
                    // follows only touches headers, so it can safely come after this line.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicToken = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicToken);
                    basicToken.UseInHeader(httpRequestMessageLocalVar, string.Empty);
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // The timestamp is taken just before sending. Provider waits are not counted,
                    // only the network round trip and the body read.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read in full while the response is still open. After the
                        // using block ends, the response object only has this string to work with.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        RepoCheckCollaboratorApiResponse apiResponseLocalVar = new RepoCheckCollaboratorApiResponse(LoggerFactory.CreateLogger<RepoCheckCollaboratorApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/collaborators/{collaborator}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The logging hook runs before the public event, so the log entry is
                        // written even if an event handler throws. Such a throw lands in the catch
                        // below and is reported as a request error.
                        AfterRepoCheckCollaboratorDefaultImplementation(apiResponseLocalVar, owner, repo, collaborator);

                        Events.ExecuteOnRepoCheckCollaborator(apiResponseLocalVar);

                        // A 429 does not throw. The response is returned to the caller after every
                        // key sent with the request has been put into rate limiting, including
                        // keys that may not have caused the limit.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // This is reached for validation failures, transport errors, cancellation and
                // exceptions from event handlers. "throw;" rethrows the original exception with
                // its stack trace intact.
                OnErrorRepoCheckCollaboratorDefaultImplementation(e, "/repos/{owner}/{repo}/collaborators/{collaborator}", uriBuilderLocalVar.Path, owner, repo, collaborator);
                Events.ExecuteOnErrorRepoCheckCollaborator(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="team"></param>
        /// <returns></returns>
        private void ValidateRepoCheckTeam(string owner, string repo, string team)
        {
            // Only null is checked. An empty string is accepted and turns into an empty segment in
            // the URL.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (team == null)
                throw new ArgumentNullException(nameof(team));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <remarks>
        /// Override this method if the server returns a response and you wish to run some logic otherwise than simply raising the Events.OnRepoCheckTeam event.
        /// Accessing <see cref="HttpRequestMessage.Content"/> or <see cref="HttpResponseMessage.Content"/> will consume the underlying response stream.
        /// Reading the Content in this method will prevent the <see cref="DeserializeJsonDocument(string)"/>, <see cref="DeserializeAsync{T}(HttpContent)"/>, <see cref="SerializeToJsonString(object?, JsonSerializerOptions?)"/>, and <see cref="SerializeToStreamAsync"/> from accessing the content. 
        /// </remarks>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="team"></param>
        private void AfterRepoCheckTeamDefaultImplementation(IRepoCheckTeamApiResponse apiResponseLocalVar, string owner, string repo, string team)
        {
            // Logs the elapsed seconds between request and download, left-aligned to nine
            // characters. For example, RequestedAt 10:00:00.000 and DownloadedAt 10:00:00.250 log
            // as 0.25.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <remarks>
        /// Override this method if the api fails and you wish to run some logic otherwise than simply raising the Events.OnErrorRepoCheckTeam event.
        /// Accessing <see cref="HttpRequestMessage.Content"/> or <see cref="HttpResponseMessage.Content"/> will consume the underlying response stream.
        /// Reading the Content in this method will prevent the <see cref="DeserializeJsonDocument(string)"/>, <see cref="DeserializeAsync{T}(HttpContent)"/>, <see cref="SerializeToJsonString(object?, JsonSerializerOptions?)"/>, and <see cref="SerializeToStreamAsync"/> from accessing the content. 
        /// </remarks>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="team"></param>
        private void OnErrorRepoCheckTeamDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string team)
        {
            // Only the exception is logged. The path and the arguments passed in are not included.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc cref="IRepositoryApi.RepoCheckTeamAsync"/>
        public async Task<IRepoCheckTeamApiResponse?> RepoCheckTeamOrDefaultAsync(string owner, string repo, string team, CancellationToken cancellationToken = default)
        {
            // Every exception becomes null here, including argument errors and cancellation. The
            // error hook and the error event have already run inside the call by the time null is
            // returned.
            try
            {
                return await RepoCheckTeamAsync(owner, repo, team, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Check if a team is assigned to a repository 
        /// </summary>
        /// <remarks>
        /// Check if a team is assigned to a repository
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="team">team name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoCheckTeamApiResponse</returns>
        public async Task<IRepoCheckTeamApiResponse> RepoCheckTeamAsync(string owner, string repo, string team, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch can log the partly built path.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoCheckTeam(owner, repo, team);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // Keeps any path prefix from the base address. The braces become "%7B"/"%7D"
                    // when the builder takes the path, which is why the Replace calls below match
                    // that encoded form.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/teams/{team}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/teams/{team}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The escaped team name stays a single segment even if it contains "/" or
                    // spaces.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bteam%7D", Uri.EscapeDataString(team.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Collects every token sent so that a 429 can put them all into rate limiting.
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
                    // Reassigned after each query token so the builder reflects the full
                    // collection.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudo);
                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentoken);
                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();




                    // Must follow the last query token, because the request keeps the URI as it is
                    // at this point.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicToken = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicToken);
                    basicToken.UseInHeader(httpRequestMessageLocalVar, string.Empty);

                    // When no media type is selected, no Accept header is added and the server
                    // picks the format.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Captured immediately before sending, so the logged duration covers only the
                    // exchange with the server.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // The body is read before the response is disposed, and the response
                        // object keeps only the string.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        RepoCheckTeamApiResponse apiResponseLocalVar = new RepoCheckTeamApiResponse(LoggerFactory.CreateLogger<RepoCheckTeamApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/teams/{team}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The log runs before the event, so a throwing handler cannot suppress the
                        // timing entry.
                        AfterRepoCheckTeamDefaultImplementation(apiResponseLocalVar, owner, repo, team);

                        Events.ExecuteOnRepoCheckTeam(apiResponseLocalVar);

                        // A 429 is returned rather than thrown, after every key sent with the
                        // request has been paused.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Also reached for argument validation failures and handler exceptions, and the
                // original exception is rethrown unchanged.
                OnErrorRepoCheckTeamDefaultImplementation(e, "/repos/{owner}/{repo}/teams/{team}", uriBuilderLocalVar.Path, owner, repo, team);
                Events.ExecuteOnErrorRepoCheckTeam(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="basehead"></param>
        /// <returns></returns>
        private void ValidateRepoCompareDiff(string owner, string repo, string basehead)
        {
            // Only null is rejected. The format of basehead is not checked here and is left to the
            // server.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (basehead == null)
                throw new ArgumentNullException(nameof(basehead));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <remarks>
        /// Override this method if the server returns a response and you wish to run some logic otherwise than simply raising the Events.OnRepoCompareDiff event.
        /// Accessing <see cref="HttpRequestMessage.Content"/> or <see cref="HttpResponseMessage.Content"/> will consume the underlying response stream.
        /// Reading the Content in this method will prevent the <see cref="DeserializeJsonDocument(string)"/>, <see cref="DeserializeAsync{T}(HttpContent)"/>, <see cref="SerializeToJsonString(object?, JsonSerializerOptions?)"/>, and <see cref="SerializeToStreamAsync"/> from accessing the content. 
        /// </remarks>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="basehead"></param>
        private void AfterRepoCompareDiffDefaultImplementation(IRepoCompareDiffApiResponse apiResponseLocalVar, string owner, string repo, string basehead)
        {
            // Logs the elapsed time in seconds, for example 1.5 for a response downloaded 1.5 s
            // after the request.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <remarks>
        /// Override this method if the api fails and you wish to run some logic otherwise than simply raising the Events.OnErrorRepoCompareDiff event.
        /// Accessing <see cref="HttpRequestMessage.Content"/> or <see cref="HttpResponseMessage.Content"/> will consume the underlying response stream.
        /// Reading the Content in this method will prevent the <see cref="DeserializeJsonDocument(string)"/>, <see cref="DeserializeAsync{T}(HttpContent)"/>, <see cref="SerializeToJsonString(object?, JsonSerializerOptions?)"/>, and <see cref="SerializeToStreamAsync"/> from accessing the content. 
        /// </remarks>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="basehead"></param>
        private void OnErrorRepoCompareDiffDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string basehead)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc cref="IRepositoryApi.RepoCompareDiffAsync"/>
        public async Task<IRepoCompareDiffApiResponse?> RepoCompareDiffOrDefaultAsync(string owner, string repo, string basehead, CancellationToken cancellationToken = default)
        {
            // Turns any failure, cancellation included, into null. Logging and the error event
            // still happen first.
            try
            {
                return await RepoCompareDiffAsync(owner, repo, basehead, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Get commit comparison information 
        /// </summary>
        /// <remarks>
        /// Get commit comparison information
        /// </remarks>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="basehead">compare two branches or commits ({base}...{head}). Examples: master...dev, main...v1.0.0, 985e0dbe...13d69131</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRepoCompareDiffApiResponse</returns>
        public async Task<IRepoCompareDiffApiResponse> RepoCompareDiffAsync(string owner, string repo, string basehead, CancellationToken cancellationToken = default)
        {
            // Kept outside the try so the error hook can report the path reached before the
            // failure.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoCompareDiff(owner, repo, basehead);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // The encoded placeholder braces explain why "%7Bbasehead%7D" is the form that
                    // gets replaced below.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/compare/{basehead}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/compare/{basehead}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The whole basehead is escaped as one segment. For example, "main...dev"
                    // keeps its dots, but a "/" inside a branch name becomes "%2F".
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bbasehead%7D", Uri.EscapeDataString(basehead.ToString()));

                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    // Every token added here is paused if the server answers 429.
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
                    // The query is refreshed after each token so that query keys accumulate rather
                    // than replace one another.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokensudo);
                    apiKeyTokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    ApiKeyToken apiKeyTokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(apiKeyTokentoken);
                    apiKeyTokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();




                    // Set after all query tokens have been applied, because later builder changes
                    // do not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken basicToken = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(basicToken);
                    basicToken.UseInHeader(httpRequestMessageLocalVar, string.Empty);

                    // With no selected type, the Accept header is left out entirely.
                    string? acceptLocalVar = ClientUtils.SelectHeaderAccept("application/json");
                    if (acceptLocalVar != null)
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    httpRequestMessageLocalVar.Method = new HttpMethod("GET");

                    // Taken right before the send, so the measured time excludes key lookup.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        // Reading the body here means the response object never touches the
                        // disposed stream.
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        RepoCompareDiffApiResponse apiResponseLocalVar = new RepoCompareDiffApiResponse(LoggerFactory.CreateLogger<RepoCompareDiffApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/compare/{basehead}", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoCompareDiffDefaultImplementation(apiResponseLocalVar, owner, repo, basehead);

                        Events.ExecuteOnRepoCompareDiff(apiResponseLocalVar);

                        // A rate-limited response is still returned to the caller, after its keys
                        // have been paused.
                        if (apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            foreach (var tokenBase in tokenBaseLocalVars)
                            {
                                tokenBase.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Logs and raises the error event before rethrowing the original exception.
                OnErrorRepoCompareDiffDefaultImplementation(e, "/repos/{owner}/{repo}/compare/{basehead}", uriBuilderLocalVar.Path, owner, repo, basehead);
                Events.ExecuteOnErrorRepoCompareDiff(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        /// <returns></returns>
        private void ValidateRepoCreateBranch(string owner, string repo, Option<CreateBranchRepoOption?> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            // The body is optional. Leaving it unset is allowed, but setting it explicitly to null
            // is rejected.
            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <remarks>
        /// Override this method if the server returns a response and you wish to run some logic otherwise than simply raising the Events.OnRepoCreateBranch event.
        /// Accessing <see cref="HttpRequestMessage.Content"/> or <see cref="HttpResponseMessage.Content"/> will consume the underlying response stream.
        /// Reading the Content in this method will prevent the <see cref="DeserializeJsonDocument(string)"/>, <see cref="DeserializeAsync{T}(HttpContent)"/>, <see cref="SerializeToJsonString(object?, JsonSerializerOptions?)"/>, and <see cref="SerializeToStreamAsync"/> from accessing the content. 
        /// </remarks>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        private void AfterRepoCreateBranchDefaultImplementation(IRepoCreateBranchApiResponse apiResponseLocalVar, string owner, string repo, Option<CreateBranchRepoOption?> body)
        {
            // Logs elapsed seconds, status and path for every response, including error statuses.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Processes the server response
        /// </summary>
        /// <remarks>
        /// Override this method if the api fails and you wish to run some logic otherwise than simply raising the Events.OnErrorRepoCreateBranch event.
        /// Accessing <see cref="HttpRequestMessage.Content"/> or <see cref="HttpResponseMessage.Content"/> will consume the underlying response stream.
        /// Reading the Content in this method will prevent the <see cref="DeserializeJsonDocument(string)"/>, <see cref="DeserializeAsync{T}(HttpContent)"/>, <see cref="SerializeToJsonString(object?, JsonSerializerOptions?)"/>, and <see cref="SerializeToStreamAsync"/> from accessing the content. 
        /// </remarks>
        /// <param name="exception"></param>
        /// <param name="pathFormat"></param>
        /// <param name="path"></param>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="body"></param>
        private void OnErrorRepoCreateBranchDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<CreateBranchRepoOption?> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        /// <inheritdoc cref="IRepositoryApi.RepoCreateBranchAsync"/>
        public async Task<IRepoCreateBranchApiResponse?> RepoCreateBranchOrDefaultAsync(string owner, string repo, Option<CreateBranchRepoOption?> body = default, CancellationToken cancellationToken = default)
        {
            // Any failure yields null. Callers cannot tell a validation error apart from a network
            // or cancellation failure.
            try
            {
                return await RepoCreateBranchAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
