/*
 * Sends DELETE requests for a repository tag, a tag protection, a team link and a topic, and holds
 * the validation, logging and error hooks for these operations plus a wiki-page delete. Each
 * *Async method first validates its arguments. It then builds the URI from the HttpClient base
 * address and a path template filled with escaped values, attaches seven credentials and sends the
 * request. The result is wrapped in an operation-specific response, passed to the After hook and
 * the success event, and on HTTP 429 every attached credential is put into rate limiting. Any
 * exception goes to the OnError hook and the error event and is rethrown; the matching
 * *OrDefaultAsync wrapper turns that rethrow into a null result.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Mivaza.Net.Model;
using Mivaza.Net.Extensions;
using Mivaza.Net.Client;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Http;
using Polly.Registry;

namespace Mivaza.Net.Api
{
    /// <inheritdoc/>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// Logs the api exception
        /// </summary>
        private void OnErrorRepoDeleteTagDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            string owner,
            string repo,
            string tag
        )
        {
            // Writes the exception at error level under one fixed message; of the arguments passed
            // in, only the exception reaches the log entry, so the template, resolved path, owner,
            // repo and tag are not recorded.
            Logger.LogError(
                exceptionLocalVar,
                "An error occurred while sending the request to the server."
            );
        }

        /// <summary>
        /// Delete a tag
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="tag"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>IRepoDeleteTagApiResponse, or null when the request failed</returns>
        public async Task<IRepoDeleteTagApiResponse> RepoDeleteTagOrDefaultAsync(
            string owner,
            string repo,
            string tag,
            CancellationToken cancellationToken = default
        )
        {
            // Every exception from RepoDeleteTagAsync is swallowed here, including argument and
            // cancellation exceptions, so a caller cannot tell a bad argument, a cancelled token
            // and a network failure apart; each of them was already logged and raised through the
            // error event inside RepoDeleteTagAsync before being rethrown.
            try
            {
                return await RepoDeleteTagAsync(owner, repo, tag, cancellationToken)
                    .ConfigureAwait(false);
            }
            catch (Exception)
            {
                // suppress exception
            }

            // Null means an exception reached this wrapper; RepoDeleteTagAsync checks the status
            // only for 429, so other error statuses come back as a response object rather than as
            // null.
            return null;
        }

        /// <summary>
        /// Delete a tag
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="tag"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>IRepoDeleteTagApiResponse</returns>
        public async Task<IRepoDeleteTagApiResponse> RepoDeleteTagAsync(
            string owner,
            string repo,
            string tag,
            CancellationToken cancellationToken = default
        )
        {
            // Declared before the try so the catch can still pass uriBuilderLocalVar.Path to the
            // error hook; if the failure happens before a path is assigned, that value is the
            // builder's default of "/".
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Runs inside the try, so an argument failure here also goes through the OnError
                // hook and the error event before being rethrown, and no credential is fetched and
                // no request is sent.
                ValidateRepoDeleteTag(owner, repo, tag);

                // The request message is disposed when this block exits, which happens only after
                // the response object has been built and returned.
                using (
                    HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage()
                )
                {
                    // Only scheme, host and port are copied from the base address; the base path
                    // is handled just below, and any query string or fragment on BaseAddress is
                    // not carried into the request URI.
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path =
                        HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/tags/{tag}"
                        : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/tags/{tag}";
                    // The UriBuilder.Path setter percent-encodes the template's braces, so each
                    // placeholder is searched for as %7Bowner%7D rather than {owner}; searching
                    // for literal braces would match nothing and leave the placeholder in the URL.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                        "%7B" + "owner" + "%7D",
                        Uri.EscapeDataString(owner.ToString())
                    );
                    // Uri.EscapeDataString also encodes slashes and spaces, so a repo name such as
                    // my repo becomes my%20repo and cannot add extra path segments.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                        "%7B" + "repo" + "%7D",
                        Uri.EscapeDataString(repo.ToString())
                    );
                    // For example a tag of release/1.0 becomes release%2F1.0, so it stays a single
                    // segment after tags/ instead of being read as two.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                        "%7B" + "tag" + "%7D",
                        Uri.EscapeDataString(tag.ToString())
                    );
                    // Starts from an empty query collection; it is handed to each query credential
                    // below, and its text is copied into the builder after each one.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar =
                        System.Web.HttpUtility.ParseQueryString(System.String.Empty);


                    // Holds every credential looked up for this request, so all of them can be put
                    // into rate limiting if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // The first three keys are applied as headers; the caller's cancellation token
                    // is passed to each lookup, and the lookups run one after another in this
                    // fixed order.
                    var tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    // The next three keys are lowercase names applied to the query; sudo here is a
                    // separate lookup from the capitalised Sudo header key above.
                    var tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);
                    tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    // The builder's query is refreshed after every query credential, so it always
                    // holds the collection's text so far; what matters is the text present when
                    // RequestUri is assigned.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenSudoQueryLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQueryLocalVar);
                    tokenSudoQueryLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenTokenLocalVar);
                    tokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // RequestUri is fixed here, after the last query credential; anything added to
                    // the query collection after this line would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic credential is fetched with an empty key and applied with an empty
                    // header argument after the URI is set; it is the seventh entry in the list.
                    var tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // No content is assigned anywhere in this method, so the request is a DELETE
                    // without a body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Captured in UTC just before sending and handed to the response; the After
                    // hook logs DownloadedAt minus this value in seconds, so a request at
                    // 10:00:00.250 with DownloadedAt 10:00:01.000 logs 0.75.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // SendAsync receives the caller's token, so a cancellation or transport
                    // failure throws into the catch below; SendAsync itself does not throw for a
                    // non-success status code, which continues to the response wrapper.
                    using (
                        HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(
                            httpRequestMessageLocalVar,
                            cancellationToken
                        )
                            .ConfigureAwait(false)
                    )
                    {
                        // The whole body is read into a string and passed to the response
                        // constructor together with the request and response messages.
                        var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The constructor receives the path template, not the resolved and escaped
                        // path, along with the request time and the shared serializer options.
                        var apiResponseLocalVar = new RepoDeleteTagApiResponse(LoggerFactory.CreateLogger<RepoDeleteTagApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/tags/{tag}", requestedAtLocalVar, this._jsonSerializerOptions);

                        // Runs before the event, so the default log line is written before
                        // subscribers are notified; an exception here or in a handler goes to the
                        // catch and fails the call even though a response was already received.
                        AfterRepoDeleteTagDefaultImplementation(
                            apiResponseLocalVar,
                            owner,
                            repo,
                            tag
                        );

                        // Fires for every status code, including 4xx and 5xx, because no status
                        // check comes before it.
                        Events.ExecuteOnRepoDeleteTag(apiResponseLocalVar);

                        // Only HTTP 429 changes credential state; other error statuses are
                        // returned to the caller without touching the credentials.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // All seven looked-up credentials are marked, whether they were
                            // applied as a header or in the query.
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        // A 429 response is still returned rather than thrown, so callers have to
                        // inspect StatusCode themselves.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Receives both the template and whatever path the builder held at the moment of
                // failure, which may already have some or all placeholders filled in.
                OnErrorRepoDeleteTagDefaultImplementation(
                    e,
                    "/repos/{owner}/{repo}/tags/{tag}",
                    uriBuilderLocalVar.Path,
                    owner,
                    repo,
                    tag
                );
                // The error event fires after logging; throw; then rethrows the original exception
                // with its stack trace intact.
                Events.ExecuteOnErrorRepoDeleteTag(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoDeleteTagProtection(string owner, string repo)
        {
            // Only owner and repo are checked; id is an int and cannot be null, so any value,
            // including 0 or a negative number, reaches the URL unchanged.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Callback for consumers to add logic after the response has been received
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the tag protect to delete</param>
        private void AfterRepoDeleteTagProtectionDefaultImplementation(
            IRepoDeleteTagProtectionApiResponse apiResponseLocalVar,
            string owner,
            string repo,
            int id
        )
        {
            // Writes one information entry per response with the elapsed seconds, the status code
            // and the path; the first value is left-aligned in a nine-character column, so 0.75 is
            // followed by five spaces.
            Logger.LogInformation(
                "{0,-9} | {1} | {3}",
                (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,
                apiResponseLocalVar.StatusCode,
                apiResponseLocalVar.Path
            );
        }

        /// <summary>
        /// Logs the api exception
        /// </summary>
        private void OnErrorRepoDeleteTagProtectionDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            string owner,
            string repo,
            int id
        )
        {
            // Logs only the exception and a fixed message; the id and other arguments supplied
            // here do not reach the entry.
            Logger.LogError(
                exceptionLocalVar,
                "An error occurred while sending the request to the server."
            );
        }

        /// <summary>
        /// Delete a tag protection
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the tag protect to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>IRepoDeleteTagProtectionApiResponse, or null when the request failed</returns>
        public async Task<IRepoDeleteTagProtectionApiResponse> RepoDeleteTagProtectionOrDefaultAsync(
            string owner,
            string repo,
            int id,
            CancellationToken cancellationToken = default
        )
        {
            // Any failure below, from the owner or repo null checks, a credential lookup, the
            // send, a hook or cancellation, ends in this catch and becomes a null result.
            try
            {
                return await RepoDeleteTagProtectionAsync(owner, repo, id, cancellationToken)
                    .ConfigureAwait(false);
            }
            catch (Exception)
            {
                // suppress exception
            }

            // Reached only after an exception; a completed request returns its response object
            // above whatever its status code.
            return null;
        }

        /// <summary>
        /// Delete a tag protection
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the tag protect to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>IRepoDeleteTagProtectionApiResponse</returns>
        public async Task<IRepoDeleteTagProtectionApiResponse> RepoDeleteTagProtectionAsync(
            string owner,
            string repo,
            int id,
            CancellationToken cancellationToken = default
        )
        {
            // Kept outside the try so its Path is still readable in the catch, following the same
            // pattern as RepoDeleteTagAsync.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Checks owner and repo only, since id is a value type.
                ValidateRepoDeleteTagProtection(owner, repo);

                using (
                    HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage()
                )
                {
                    // As in RepoDeleteTagAsync, the URI starts from the base address's scheme,
                    // host and port only.
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    // With a root base address the result is
                    // /repos/{owner}/{repo}/tag_protections/{id}; with a base path of /api/v1 it
                    // becomes /api/v1/repos/{owner}/{repo}/tag_protections/{id}.
                    uriBuilderLocalVar.Path =
                        HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/tag_protections/{id}"
                        : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/tag_protections/{id}";
                    // Placeholders are matched in their percent-encoded form because the Path
                    // setter has already encoded the braces.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                        "%7B" + "owner" + "%7D",
                        Uri.EscapeDataString(owner.ToString())
                    );
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                        "%7B" + "repo" + "%7D",
                        Uri.EscapeDataString(repo.ToString())
                    );
                    // The numeric id is turned into text first; 42 gives tag_protections/42, and
                    // EscapeDataString leaves digits and a leading minus sign unchanged.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                        "%7B" + "id" + "%7D",
                        Uri.EscapeDataString(id.ToString())
                    );
                    // A fresh, empty query collection for this request only, so no parameters from
                    // another call can leak in.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar =
                        System.Web.HttpUtility.ParseQueryString(System.String.Empty);


                    // The list collects each credential in lookup order so the 429 handling below
                    // can reach all of them.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // Header credentials are looked up and applied one at a time, awaiting each
                    // provider call before moving on to the next.
                    var tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    // Query credentials follow; after each one the builder's Query is reset from
                    // the collection's current text.
                    var tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);
                    tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenSudoQueryLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQueryLocalVar);
                    tokenSudoQueryLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenTokenLocalVar);
                    tokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The URI is assigned only after all three query credentials have been
                    // applied.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic credential comes last and goes into a header, so it does not
                    // affect the URI already set.
                    var tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // The DELETE method is assigned just before the request is sent.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // This time is stored in the response and later used for the elapsed seconds
                    // in AfterRepoDeleteTagProtectionDefaultImplementation.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response message is disposed when this block exits, after the wrapper
                    // below has been created and returned.
                    using (
                        HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(
                            httpRequestMessageLocalVar,
                            cancellationToken
                        )
                            .ConfigureAwait(false)
                    )
                    {
                        // The body is fully buffered as text before any hook or event runs.
                        var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Built with the tag_protections template and this operation's own
                        // response type, so the After hook and event receive a tag-protection
                        // response.
                        var apiResponseLocalVar = new RepoDeleteTagProtectionApiResponse(LoggerFactory.CreateLogger<RepoDeleteTagProtectionApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/tag_protections/{id}", requestedAtLocalVar, this._jsonSerializerOptions);

                        // The default After hook writes the timing line; it is called before the
                        // event and before the 429 check.
                        AfterRepoDeleteTagProtectionDefaultImplementation(
                            apiResponseLocalVar,
                            owner,
                            repo,
                            id
                        );

                        // Subscribers see every completed response, successful or not.
                        Events.ExecuteOnRepoDeleteTagProtection(apiResponseLocalVar);

                        // A 429 puts all seven credentials into rate limiting before the response
                        // is handed back.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // Each credential in the list is marked, not only the ones that
                            // produced a header or query value.
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        // The response is returned for every status, so a 404 or 500 reaches the
                        // caller as an object, not an exception.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The hook gets the template, the builder path at the moment of failure and the
                // original arguments, including the numeric id.
                OnErrorRepoDeleteTagProtectionDefaultImplementation(
                    e,
                    "/repos/{owner}/{repo}/tag_protections/{id}",
                    uriBuilderLocalVar.Path,
                    owner,
                    repo,
                    id
                );
                // After the error event, the original exception is rethrown so
                // RepoDeleteTagProtectionOrDefaultAsync or the caller still sees it.
                Events.ExecuteOnErrorRepoDeleteTagProtection(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="team"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoDeleteTeam(string owner, string repo, string team)
        {
            // Nulls are rejected in the order owner, repo, team, so the first null one names the
            // exception; an empty string passes and leaves an empty segment, for example team ""
            // gives /repos/o/r/teams/.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (team == null)
                throw new ArgumentNullException(nameof(team));
        }

        /// <summary>
        /// Callback for consumers to add logic after the response has been received
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="team">team name</param>
        private void AfterRepoDeleteTeamDefaultImplementation(
            IRepoDeleteTeamApiResponse apiResponseLocalVar,
            string owner,
            string repo,
            string team
        )
        {
            // Logs elapsed seconds, status code and path at information level; the owner, repo and
            // team arguments are not part of the entry.
            Logger.LogInformation(
                "{0,-9} | {1} | {3}",
                (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,
                apiResponseLocalVar.StatusCode,
                apiResponseLocalVar.Path
            );
        }

        /// <summary>
        /// Logs the api exception
        /// </summary>
        private void OnErrorRepoDeleteTeamDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            string owner,
            string repo,
            string team
        )
        {
            // Error entries for this operation carry the exception and a fixed message only, the
            // same as the other OnError hooks here.
            Logger.LogError(
                exceptionLocalVar,
                "An error occurred while sending the request to the server."
            );
        }

        /// <summary>
        /// Delete a repository from a team
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="team">team name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>IRepoDeleteTeamApiResponse, or null when the request failed</returns>
        public async Task<IRepoDeleteTeamApiResponse> RepoDeleteTeamOrDefaultAsync(
            string owner,
            string repo,
            string team,
            CancellationToken cancellationToken = default
        )
        {
            // Wraps RepoDeleteTeamAsync so no exception reaches the caller; a null-argument
            // failure, a cancellation and a network error all turn into null.
            try
            {
                return await RepoDeleteTeamAsync(owner, repo, team, cancellationToken)
                    .ConfigureAwait(false);
            }
            catch (Exception)
            {
                // suppress exception
            }

            // Only an exception leads here; HTTP error statuses come back as an
            // IRepoDeleteTeamApiResponse.
            return null;
        }

        /// <summary>
        /// Delete a repository from a team
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="team">team name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>IRepoDeleteTeamApiResponse</returns>
        public async Task<IRepoDeleteTeamApiResponse> RepoDeleteTeamAsync(
            string owner,
            string repo,
            string team,
            CancellationToken cancellationToken = default
        )
        {
            // Declared outside the try so the catch can report its Path, which is "/" if the
            // failure happens before the path is set.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // All three names are checked for null before the builder is touched, so a null
                // team never reaches the ToString call below.
                ValidateRepoDeleteTeam(owner, repo, team);

                using (
                    HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage()
                )
                {
                    // Scheme, host and port come from the base address; its query and fragment are
                    // dropped.
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    // A non-root base path is put in front of the template, so a base path of
                    // /api/v1 gives /api/v1/repos/{owner}/{repo}/teams/{team}.
                    uriBuilderLocalVar.Path =
                        HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/teams/{team}"
                        : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/teams/{team}";
                    // Matches the percent-encoded placeholder produced by the Path setter, then
                    // inserts the escaped owner.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                        "%7B" + "owner" + "%7D",
                        Uri.EscapeDataString(owner.ToString())
                    );
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                        "%7B" + "repo" + "%7D",
                        Uri.EscapeDataString(repo.ToString())
                    );
                    // A team name with a space, such as core devs, becomes core%20devs and stays a
                    // single path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                        "%7B" + "team" + "%7D",
                        Uri.EscapeDataString(team.ToString())
                    );
                    // An empty query collection that the query credentials below write into.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar =
                        System.Web.HttpUtility.ParseQueryString(System.String.Empty);


                    // Every credential looked up for this call goes into this list so all of them
                    // can be rate limited together.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    // The same seven lookups as the other operations in this class, in the same
                    // order: three header keys, three query keys, then the basic credential.
                    var tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);
                    // After each query credential the builder's Query is replaced with the
                    // collection's full text, not appended to.
                    tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenSudoQueryLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQueryLocalVar);
                    tokenSudoQueryLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenTokenLocalVar);
                    tokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The final URI, including every query credential, is fixed at this point.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    // The basic credential is applied to the request headers after the URI is
                    // complete.
                    var tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // A bodyless DELETE, since no content is set.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // Taken right before sending, so time spent on credential lookups is not
                    // included in the logged duration.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The caller's token is passed to the send, so cancelling stops the call with
                    // an exception that goes to the catch.
                    using (
                        HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(
                            httpRequestMessageLocalVar,
                            cancellationToken
                        )
                            .ConfigureAwait(false)
                    )
                    {
                        // The body is read as text before the response wrapper is constructed.
                        var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The wrapper keeps the teams template as its path, plus the request time
                        // and serializer options.
                        var apiResponseLocalVar = new RepoDeleteTeamApiResponse(LoggerFactory.CreateLogger<RepoDeleteTeamApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/teams/{team}", requestedAtLocalVar, this._jsonSerializerOptions);

                        // Logs timing and status before the event fires.
                        AfterRepoDeleteTeamDefaultImplementation(
                            apiResponseLocalVar,
                            owner,
                            repo,
                            team
                        );

                        // Raised for any completed response, whatever its status.
                        Events.ExecuteOnRepoDeleteTeam(apiResponseLocalVar);

                        // On 429 the credentials enter rate limiting; the response is still
                        // returned normally afterwards.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            // Loops over all seven credentials gathered above.
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        // Returned whether or not the status indicates success.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // Logs the exception; the template and partly built path are passed in along with
                // the arguments.
                OnErrorRepoDeleteTeamDefaultImplementation(
                    e,
                    "/repos/{owner}/{repo}/teams/{team}",
                    uriBuilderLocalVar.Path,
                    owner,
                    repo,
                    team
                );
                // Notifies error subscribers, then rethrows the original exception unchanged.
                Events.ExecuteOnErrorRepoDeleteTeam(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="topic"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoDeleteTopic(string owner, string repo, string topic)
        {
            // Rejects null owner, repo or topic in that order; empty strings are accepted and
            // become empty path segments.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (topic == null)
                throw new ArgumentNullException(nameof(topic));
        }

        /// <summary>
        /// Callback for consumers to add logic after the response has been received
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="topic">name of the topic to delete</param>
        private void AfterRepoDeleteTopicDefaultImplementation(
            IRepoDeleteTopicApiResponse apiResponseLocalVar,
            string owner,
            string repo,
            string topic
        )
        {
            // Information entry with elapsed seconds, status code and path; the topic name itself
            // is not logged.
            Logger.LogInformation(
                "{0,-9} | {1} | {3}",
                (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,
                apiResponseLocalVar.StatusCode,
                apiResponseLocalVar.Path
            );
        }

        /// <summary>
        /// Logs the api exception
        /// </summary>
        private void OnErrorRepoDeleteTopicDefaultImplementation(
            Exception exceptionLocalVar,
            string pathFormatLocalVar,
            string pathLocalVar,
            string owner,
            string repo,
            string topic
        )
        {
            // Logs the exception at error level with a fixed message.
            Logger.LogError(
                exceptionLocalVar,
                "An error occurred while sending the request to the server."
            );
        }

        /// <summary>
        /// Delete a topic from a repository
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="topic">name of the topic to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>IRepoDeleteTopicApiResponse, or null when the request failed</returns>
        public async Task<IRepoDeleteTopicApiResponse> RepoDeleteTopicOrDefaultAsync(
            string owner,
            string repo,
            string topic,
            CancellationToken cancellationToken = default
        )
        {
            // Every exception is swallowed here; the inner method has already logged it and raised
            // the error event before rethrowing.
            try
            {
                return await RepoDeleteTopicAsync(owner, repo, topic, cancellationToken)
                    .ConfigureAwait(false);
            }
            catch (Exception)
            {
                // suppress exception
            }

            // Null is returned only after an exception; completed requests return their response
            // object.
            return null;
        }

        /// <summary>
        /// Delete a topic from a repository
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="topic">name of the topic to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>IRepoDeleteTopicApiResponse</returns>
        public async Task<IRepoDeleteTopicApiResponse> RepoDeleteTopicAsync(
            string owner,
            string repo,
            string topic,
            CancellationToken cancellationToken = default
        )
        {
            // Declared outside the try so its Path stays reachable in the catch.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Validation happens inside the try, so a null argument is logged and raised as an
                // error event before being rethrown.
                ValidateRepoDeleteTopic(owner, repo, topic);

                using (
                    HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage()
                )
                {
                    // The URI starts from the base address's scheme, host and port.
                    uriBuilderLocalVar.Host = this.HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = this.HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = this.HttpClient.BaseAddress.Scheme;
                    // With a root base address the template is used as it stands; otherwise the
                    // base path is put in front.
                    uriBuilderLocalVar.Path =
                        HttpClient.BaseAddress.AbsolutePath == "/"
                        ? "/repos/{owner}/{repo}/topics/{topic}"
                        : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/topics/{topic}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                        "%7B" + "owner" + "%7D",
                        Uri.EscapeDataString(owner.ToString())
                    );
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                        "%7B" + "repo" + "%7D",
                        Uri.EscapeDataString(repo.ToString())
                    );
                    // A topic such as c# is escaped to c%23, so the hash is sent as part of the
                    // segment instead of starting a URI fragment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace(
                        "%7B" + "topic" + "%7D",
                        Uri.EscapeDataString(topic.ToString())
                    );
                    // Empty query collection for the query credentials below.
                    System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar =
                        System.Web.HttpUtility.ParseQueryString(System.String.Empty);


                    // Collects all credentials for the 429 handling further down.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
                    var tokenX_MIVAZA_OTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenX_MIVAZA_OTPLocalVar);
                    tokenX_MIVAZA_OTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    var tokenAccess_tokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccess_tokenLocalVar);
                    tokenAccess_tokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenSudoQueryLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoQueryLocalVar);
                    tokenSudoQueryLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    var tokenTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenTokenLocalVar);
                    tokenTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    // The URI is assigned only after every query credential has been written into
                    // it.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
                    var tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicLocalVar);
                    tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // DELETE without a body.
                    httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                    // The start time for the elapsed seconds written by
                    // AfterRepoDeleteTopicDefaultImplementation.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // Cancellation and transport failures throw from here into the catch.
                    using (
                        HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(
                            httpRequestMessageLocalVar,
                            cancellationToken
                        )
                            .ConfigureAwait(false)
                    )
                    {
                        // The body is buffered as text for the response wrapper.
                        var responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // Built with the topics template and this operation's response type.
                        var apiResponseLocalVar = new RepoDeleteTopicApiResponse(LoggerFactory.CreateLogger<RepoDeleteTopicApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/topics/{topic}", requestedAtLocalVar, this._jsonSerializerOptions);

                        // The default timing log is written before subscribers are notified.
                        AfterRepoDeleteTopicDefaultImplementation(
                            apiResponseLocalVar,
                            owner,
                            repo,
                            topic
                        );

                        // Raised for every completed response, including error statuses.
                        Events.ExecuteOnRepoDeleteTopic(apiResponseLocalVar);

                        // Only 429 triggers rate limiting on the credentials.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                // Marks each of the seven credentials collected above.
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        // The response is returned for any status, so callers must check
                        // StatusCode.
                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception e)
            {
                // The template and the builder's current path are passed along with the original
                // arguments.
                OnErrorRepoDeleteTopicDefaultImplementation(
                    e,
                    "/repos/{owner}/{repo}/topics/{topic}",
                    uriBuilderLocalVar.Path,
                    owner,
                    repo,
                    topic
                );
                // The error event fires after logging, and then the exception is rethrown.
                Events.ExecuteOnErrorRepoDeleteTopic(e);
                throw;
            }
        }

        /// <summary>
        /// Validates the request parameters
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="repo"></param>
        /// <param name="pageName"></param>
        /// <exception cref="ArgumentNullException"></exception>
        private void ValidateRepoDeleteWikiPage(string owner, string repo, string pageName)
        {
            // Null checks run in the order owner, repo, pageName, so the first null one names the
            // ArgumentNullException; empty strings pass.
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (pageName == null)
                throw new ArgumentNullException(nameof(pageName));
        }

        /// <summary>
        /// Callback for consumers to add logic after the response has been received
        /// </summary>
        /// <param name="apiResponseLocalVar"></param>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="pageName">name of the wiki page</param>
        private void AfterRepoDeleteWikiPageDefaultImplementation(
            IRepoDeleteWikiPageApiResponse apiResponseLocalVar,
            string owner,
            string repo,
            string pageName
        )
        {
            // Logs elapsed seconds, status code and path of a wiki-page delete response at
            // information level; the page name is not part of the entry.
            Logger.LogInformation(
                "{0,-9} | {1} | {3}",
                (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds,
                apiResponseLocalVar.StatusCode,
                apiResponseLocalVar.Path
            );
        }
    }
}
