/*
 * Sends POST requests for three repository operations: a multipart file upload to a release, a
 * request for a runner registration token, and a commit status with a JSON body. Each send method
 * validates its arguments, builds the URI from the HTTP client's base address and a path template,
 * adds API-key tokens to headers and the query and a basic token to a header, sends the request,
 * then runs the After hook and the success event. On HTTP 429 every token used in the call is put
 * into rate-limit state. Errors are logged, raised as an event and rethrown, and the OrDefault
 * wrappers turn any exception into null.
 */
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;


namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public sealed partial class RepositoryApi : IRepositoryApi, IApi
    {
        /// <summary>
        /// creates an attachment and saves the given file
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the release</param>
        /// <param name="name">name of the attachment (optional)</param>
        /// <param name="attachment">attachment to upload (optional)</param>
        /// <param name="cancellationToken">Token that enables callers to cancel the request.</param>
        /// <returns><see cref="Task{Attachment}"/></returns>
        public async Task<IRepoCreateReleaseAttachmentApiResponse> RepoCreateReleaseAttachmentAsync(string owner, string repo, long id, Option<string> name = default, Option<Stream> attachment = default, CancellationToken cancellationToken = default)
        {
            // The builder is declared outside the try so that the catch block can report whatever
            // path was built so far. If validation throws, that path is still empty.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                // Argument checks run before anything is built, so a rejected argument goes
                // through the same catch, error event and rethrow as a failed send.
                ValidateRepoCreateReleaseAttachment(owner, repo, name, attachment);

                // Disposing the request at the end of this block also disposes the content
                // attached to it, including the multipart body.
                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    // Only the host, port and scheme are copied from the base address. Its path is
                    // handled below, and any query on the base address is not carried over.
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/releases/{id}/assets" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/releases/{id}/assets";
                    // Assigning Path percent-encodes the braces, so each placeholder is searched
                    // for as %7B...%7D. Each value is escaped with EscapeDataString first, so a
                    // slash inside owner becomes %2F rather than a new path segment.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The id is a long and is written as its digits, so release 42 gives
                    // .../releases/42/assets.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bid%7D", Uri.EscapeDataString(id.ToString()));


                    // The collection starts empty, and its ToString writes URL-encoded key=value
                    // pairs joined by &. The same collection is later handed to the query tokens,
                    // so their entries are added next to name.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // An unset name adds no query parameter.
                    if (name.IsSet)
                    {
                        parseQueryStringLocalVar["name"] = ClientUtils.ParameterToString(name.Value, "o");
                    }

                    // The query is written now and written again after each query token, so the
                    // builder always holds the collection's latest state.
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    var multipartContentLocalVar = new MultipartFormDataContent();
                    httpRequestMessageLocalVar.Content = multipartContentLocalVar;
                    var formParameterLocalVars = new System.Collections.Generic.List<KeyValuePair<string, string>>();

                    // The form part is built from an empty list, so it adds no fields. The file,
                    // when given, becomes a second part of the multipart body, the form field
                    // "attachment" with the name as its file name.
                    multipartContentLocalVar.Add(new FormUrlEncodedContent(formParameterLocalVars));
                    if (attachment.IsSet)
                    {
                        // A null or empty name falls back to the file name "attachment". For
                        // example, a name of build.zip is sent as the file name build.zip.
                        multipartContentLocalVar.Add(new StreamContent(attachment.Value), "attachment", string.IsNullOrEmpty(name.Value) ? "attachment" : name.Value);
                    }

                    // Every token fetched for this call is collected here so that all of them can
                    // be put into rate-limit state together if the server answers 429.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    // The providers are awaited one after another, and each receives the
                    // cancellation token. The first three keys go into request headers and the
                    // next three into the query. "Sudo" and "sudo" are fetched as separate keys.
                    ApiKeyToken tokenOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenOTPLocalVar);
                    tokenOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAccesstokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccesstokenLocalVar);
                    // UseInQuery is given the builder and the collection, and the query is
                    // reassigned right after, so the token's entry appears in the URI.
                    tokenAccesstokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudoLocalVar);
                    tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentokenLocalVar);
                    tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed here, after the last query token, so anything added to the
                    // collection after this point would not reach the request.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token only touches a header, so it can be applied after the URI is
                    // final. It is still added to the list so that a 429 rate-limits it as well.
                    BasicToken tokenBasicAuthenticationLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicAuthenticationLocalVar);
                    tokenBasicAuthenticationLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // The multipart content carries its own type, multipart/form-data with the
                    // boundary, so no other Content-Type is set over it.

                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    // The null check leaves out the Accept header when no type is selected.
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // Captured just before sending. The response object pairs it with its own
                    // download time to measure the call's duration.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The body is read fully into a string before this block disposes the
                    // response, so the response object works from text rather than from the live
                    // stream.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The path template is passed rather than the filled-in path, so the path
                        // recorded with the response carries no owner, repo or id values.
                        RepoCreateReleaseAttachmentApiResponse apiResponseLocalVar = new RepoCreateReleaseAttachmentApiResponse(LoggerFactory.CreateLogger<RepoCreateReleaseAttachmentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/releases/{id}/assets", requestedAtLocalVar, _jsonSerializerOptions);

                        // The After hook and the success event both run before the 429 check. An
                        // exception from either one reaches the catch below and is rethrown, and
                        // the response is not returned.
                        AfterRepoCreateReleaseAttachmentDefaultImplementation(apiResponseLocalVar, owner, repo, id, name, attachment);

                        Events.ExecuteOnRepoCreateReleaseAttachment(apiResponseLocalVar);

                        // A 429 does not throw: every token in the list begins its rate limit, and
                        // the response is still returned. Any other status, including errors, is
                        // returned unchanged for the caller to inspect.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception ex)
            {
                // This catch covers validation, token fetching, sending, cancellation and the
                // hooks. It passes both the template and the partly built path to the error hook,
                // raises the error event, and then uses a bare throw so the original stack trace
                // is kept.
                OnErrorRepoCreateReleaseAttachmentDefaultImplementation(ex, "/repos/{owner}/{repo}/releases/{id}/assets", uriBuilderLocalVar.Path, owner, repo, id, name, attachment);
                Events.ExecuteOnErrorRepoCreateReleaseAttachment(ex);
                throw;
            }
        }

        /// <summary>
        /// Only null is rejected. An empty owner or repo passes and produces an empty path segment,
        /// such as /repos/o//actions/runners/registration-token.
        /// </summary>
        private void ValidateRepoCreateRunnerRegistrationToken(string owner , string repo)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));
        }

        /// <summary>
        /// Computes the call's duration in seconds from the two timestamps and passes it to an
        /// information-level log together with the status code and the template path.
        /// </summary>
        private void AfterRepoCreateRunnerRegistrationTokenDefaultImplementation(IRepoCreateRunnerRegistrationTokenApiResponse apiResponseLocalVar, string owner, string repo)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Logs the exception at error level with a fixed message. The path and argument values
        /// passed in are not part of that message.
        /// </summary>
        private void OnErrorRepoCreateRunnerRegistrationTokenDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        ///<inheritdoc cref="RepoCreateRunnerRegistrationTokenAsync"/>
        /// <returns><see cref="Task{IRepoCreateRunnerRegistrationTokenApiResponse}"/></returns>
        public async Task<IRepoCreateRunnerRegistrationTokenApiResponse> RepoCreateRunnerRegistrationTokenOrDefaultAsync(string owner , string repo , CancellationToken cancellationToken = default)
        {
            // Any exception, whether from validation, cancellation, token fetching or sending, is
            // swallowed and becomes a null result. A 429 or other error status is not an
            // exception, so in those cases a response is still returned.
            try
            {
                return await RepoCreateRunnerRegistrationTokenAsync(owner, repo, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// retrieve a builds registration token for a repository
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Token that enables callers to cancel the request.</param>
        /// <returns><see cref="Task{RegistrationToken}"/></returns>
        public async Task<IRepoCreateRunnerRegistrationTokenApiResponse> RepoCreateRunnerRegistrationTokenAsync(string owner, string repo, CancellationToken cancellationToken = default)
        {
            // Follows the same steps as the release upload, but adds no query parameters of its
            // own and attaches no body, so the POST is sent without content.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoCreateRunnerRegistrationToken(owner, repo);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // With a base path of "/", owner o and repo r, this gives
                    // /repos/o/r/actions/runners/registration-token.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/actions/runners/registration-token" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/actions/runners/registration-token";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));


                    // The collection stays empty unless a query token adds an entry to it.
                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenOTPLocalVar);
                    tokenOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAccesstokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccesstokenLocalVar);
                    tokenAccesstokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudoLocalVar);
                    tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentokenLocalVar);
                    tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    // The basic token is applied after the URI is final, because it only writes a
                    // header.
                    BasicToken tokenBasicAuthenticationLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicAuthenticationLocalVar);
                    tokenBasicAuthenticationLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // Unlike the other two send methods, this one sets no Accept header and no
                    // Content-Type before sending.
                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    // The response body is read into a string before the response is disposed at
                    // the end of this block.
                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The response object receives the unfilled template, the request time and
                        // the shared JSON options.
                        RepoCreateRunnerRegistrationTokenApiResponse apiResponseLocalVar = new RepoCreateRunnerRegistrationTokenApiResponse(LoggerFactory.CreateLogger<RepoCreateRunnerRegistrationTokenApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/actions/runners/registration-token", requestedAtLocalVar, _jsonSerializerOptions);

                        AfterRepoCreateRunnerRegistrationTokenDefaultImplementation(apiResponseLocalVar, owner, repo);

                        Events.ExecuteOnRepoCreateRunnerRegistrationToken(apiResponseLocalVar);

                        // On 429 every token used in this call is rate-limited, and the response
                        // is still returned.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs through the error hook, raises the error event and rethrows, keeping the
                // original exception.
                OnErrorRepoCreateRunnerRegistrationTokenDefaultImplementation(ex, "/repos/{owner}/{repo}/actions/runners/registration-token", uriBuilderLocalVar.Path, owner, repo);
                Events.ExecuteOnErrorRepoCreateRunnerRegistrationToken(ex);
                throw;
            }
        }

        /// <summary>
        /// The owner, repo and sha must not be null. The body may be left unset, but an Option that
        /// is set to null throws ArgumentNullException for body.
        /// </summary>
        private void ValidateRepoCreateStatus(string owner, string repo, string sha, Option<CreateStatusOption> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (sha == null)
                throw new ArgumentNullException(nameof(sha));

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        /// <summary>
        /// Logs the call's duration in seconds, measured from RequestedAt to DownloadedAt, together
        /// with the status code and the template path.
        /// </summary>
        private void AfterRepoCreateStatusDefaultImplementation(IRepoCreateStatusApiResponse apiResponseLocalVar, string owner, string repo, string sha, Option<CreateStatusOption> body)
        {
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        /// <summary>
        /// Writes the exception to the error log with a fixed message.
        /// </summary>
        private void OnErrorRepoCreateStatusDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string sha, Option<CreateStatusOption> body)
        {
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        ///<inheritdoc cref="RepoCreateStatusAsync"/>
        /// <returns><see cref="Task{IRepoCreateStatusApiResponse}"/></returns>
        public async Task<IRepoCreateStatusApiResponse> RepoCreateStatusOrDefaultAsync(string owner , string repo , string sha , Option<CreateStatusOption> body = default, CancellationToken cancellationToken = default)
        {
            // Swallows every exception and returns null in its place. A non-success status still
            // comes back as a response.
            try
            {
                return await RepoCreateStatusAsync(owner, repo, sha, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Create a commit status
        /// </summary>
        /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="sha">sha of the commit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Token that enables callers to cancel the request.</param>
        /// <returns><see cref="Task{CommitStatus}"/></returns>
        public async Task<IRepoCreateStatusApiResponse> RepoCreateStatusAsync(string owner, string repo, string sha, Option<CreateStatusOption> body = default, CancellationToken cancellationToken = default)
        {
            // Declared outside the try so the catch can report the path built so far.
            UriBuilder uriBuilderLocalVar = new UriBuilder();
            try
            {
                ValidateRepoCreateStatus(owner, repo, sha, body);

                using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
                {
                    uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                    uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                    uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                    // A base path of "/" with owner o, repo r and sha abc123 gives
                    // /repos/o/r/statuses/abc123.
                    uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/statuses/{sha}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/statuses/{sha}";
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
                    // The sha is data-escaped like the other segments, so a hex sha passes through
                    // unchanged.
                    uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bsha%7D", Uri.EscapeDataString(sha.ToString()));


                    NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);
                    // An unset body leaves Content null, so the POST is sent with no body.
                    if (body.IsSet)
                    {
                        // If the value is a Stream, it is sent as is. Otherwise this cast gives
                        // null, and the value is serialized to JSON with the client's shared
                        // serializer options.
                        Stream bodyStreamLocalVar = (body.Value as object) as Stream;
                        httpRequestMessageLocalVar.Content = (bodyStreamLocalVar != null)
                        ? new StreamContent(bodyStreamLocalVar)
                        : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));
                    }

                    // Every token fetched below is kept in this list so that a 429 can rate-limit
                    // all of them together.
                    List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

                    ApiKeyToken tokenOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenOTPLocalVar);
                    tokenOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAuthorizationLocalVar);
                    tokenAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenSudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenSudoLocalVar);
                    tokenSudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
                    ApiKeyToken tokenAccesstokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenAccesstokenLocalVar);
                    // The query is rewritten after each query token so that the token's entry
                    // reaches the URI.
                    tokenAccesstokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokensudoLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokensudoLocalVar);
                    tokensudoLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
                    ApiKeyToken tokentokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokentokenLocalVar);
                    tokentokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                    uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                    // The URI is fixed after the last query token has been added.
                    httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                    BasicToken tokenBasicAuthenticationLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
                    tokenBaseLocalVars.Add(tokenBasicAuthenticationLocalVar);
                    tokenBasicAuthenticationLocalVar.UseInHeader(httpRequestMessageLocalVar, "");

                    // Whichever type is selected replaces the default Content-Type of the body's
                    // content. The check on Content skips this step when no body was set, so that
                    // request carries no Content-Type.
                    string mediaTypeLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json", "text/plain" });
                    if (mediaTypeLocalVar != null && httpRequestMessageLocalVar.Content != null)
                    {
                        httpRequestMessageLocalVar.Content.Headers.ContentType = new MediaTypeHeaderValue(mediaTypeLocalVar);
                    }

                    // The Accept header is added only when a type is selected.
                    string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
                    if (acceptLocalVar != null)
                    {
                        httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));
                    }

                    httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                    // This timestamp is the start point of the duration that the After hook logs.
                    DateTime requestedAtLocalVar = DateTime.UtcNow;

                    using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                    {
                        string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // The body text, the request time and the unfilled template go into the
                        // typed response.
                        RepoCreateStatusApiResponse apiResponseLocalVar = new RepoCreateStatusApiResponse(LoggerFactory.CreateLogger<RepoCreateStatusApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/statuses/{sha}", requestedAtLocalVar, _jsonSerializerOptions);

                        // The After hook and the success event run before the 429 check. If either
                        // throws, the catch below handles it and no response is returned.
                        AfterRepoCreateStatusDefaultImplementation(apiResponseLocalVar, owner, repo, sha, body);

                        Events.ExecuteOnRepoCreateStatus(apiResponseLocalVar);

                        // On 429 every token used is put into rate-limit state, and the response
                        // is still returned to the caller.
                        if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                        {
                            foreach (TokenBase tokenBaseLocalVar in tokenBaseLocalVars)
                            {
                                tokenBaseLocalVar.BeginRateLimit();
                            }
                        }

                        return apiResponseLocalVar;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the failure with the template and the partly built path, raises the error
                // event, and rethrows the original exception.
                OnErrorRepoCreateStatusDefaultImplementation(ex, "/repos/{owner}/{repo}/statuses/{sha}", uriBuilderLocalVar.Path, owner, repo, sha, body);
                Events.ExecuteOnErrorRepoCreateStatus(ex);
                throw;
            }
        }

        /// <summary>
        /// The owner and repo must not be null. The body may be unset, but if it is set its value
        /// must not be null.
        /// </summary>
        private void ValidateRepoCreateTag(string owner, string repo, Option<CreateTagOption> body)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            if (repo == null)
                throw new ArgumentNullException(nameof(repo));

            if (body.IsSet && body.Value == null)
                throw new ArgumentNullException(nameof(body));
        }

        private void AfterRepoCreateTagDefaultImplementation(IRepoCreateTagApiResponse apiResponseLocalVar, string owner, string repo, Option<CreateTagOption> body)
        {
            // Logs the call's duration in seconds together with the status code and the template
            // path.
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
        }

        private void OnErrorRepoCreateTagDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, Option<CreateTagOption> body)
        {
            // Writes the exception to the error log with a fixed message.
            Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
        }

        ///<inheritdoc cref="RepoCreateTagAsync"/>
        /// <returns><see cref="Task{IRepoCreateTagApiResponse}"/></returns>
        public async Task<IRepoCreateTagApiResponse> RepoCreateTagOrDefaultAsync(string owner , string repo , Option<CreateTagOption> body = default, CancellationToken cancellationToken = default)
        {
            // Turns any exception from RepoCreateTagAsync into a null result. A non-success status
            // still returns its response.
            try
            {
                return await RepoCreateTagAsync(owner, repo, body, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
