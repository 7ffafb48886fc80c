/*
 * Sends HTTP requests to four issue endpoints on a repository API: removing an issue's lock,
 * moving an issue's pin to a new position, pinning an issue and unpinning it, and wraps each reply
 * in a typed response object. Each *Async method checks its string arguments for null, builds the
 * URL from the shared HttpClient's base address plus a path template, attaches credentials fetched
 * from the key and basic-token providers, sends the request, then logs the result and raises the
 * matching event. On an HTTP 429 reply, every token used for that request is told to begin rate
 * limiting. The *OrDefaultAsync wrappers turn any exception into a null result. A nested response
 * type for adding labels reports status checks and deserializes a 200 body into a list of labels.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Mivaza.Net.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public sealed partial class IssueApi : IIssueApi, IApi
{
    /// <summary>
    ///  Delete issue&#x27;s lock  
    /// </summary>
    /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueUnlockIssueApiResponse</returns>
    public async System.Threading.Tasks.Task<IIssueUnlockIssueApiResponse> IssueUnlockIssueAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
    {
        // The builder is created outside the try block so the catch handler can still report
        // whatever path it held when the failure happened, including a failure in validation
        // before any path was set.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            // Only null is rejected for owner and repo. Empty strings and any index value, zero or
            // negative included, pass through and are placed into the path unchanged apart from
            // escaping.
            ValidateIssueUnlockIssue(owner, repo);

            // The request message is disposed when this block ends, which is after the response
            // wrapper has been built and handed back to the caller.
            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                // Host, port and scheme are copied from the client's base address. Query is filled
                // only from the token collection below, so nothing from the base address's own
                // query reaches the request.
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/lock" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/lock";
                // The UriBuilder.Path setter stores the braces percent-escaped, which is why each
                // placeholder is searched for as %7B...%7D rather than with literal braces. The
                // value is escaped with EscapeDataString, so an owner of "a b" goes in as "a%20b".
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                // The numeric index is turned into text and escaped the same way, so issue 42 of
                // acme/web gives /repos/acme/web/issues/42/lock.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));

                // Parsing an empty string yields an empty, writable collection whose ToString
                // produces an encoded query string. It gathers the credentials that travel in the
                // query rather than in headers.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(String.Empty);
                // Every token fetched for this request is kept here, header, query and basic
                // alike, so that a 429 reply can reach all of them at once.
                List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();

                // Each provider lookup is awaited with the caller's cancellation token, so
                // cancelling while a key is being fetched ends the call through the catch block
                // below. Header-style keys are attached straight to the request message.
                Client.ApiKeyToken apiKeyTokenLocalVarXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarXMIVAZAOTP);
                apiKeyTokenLocalVarXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                // "Sudo" is applied through UseInHeader here, while the separate lower-case "sudo"
                // lookup further down is applied through UseInQuery. The provider is asked for
                // each name on its own.
                Client.ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken apiKeyTokenLocalVarAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarAccessToken);
                // Query-style keys receive the builder and the shared collection. The collection
                // is serialized back into Query after each one, so the builder always matches
                // every entry gathered so far.
                apiKeyTokenLocalVarAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Client.ApiKeyToken apiKeyTokenLocalVarSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo2);
                apiKeyTokenLocalVarSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Client.ApiKeyToken apiKeyTokenLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarToken);
                apiKeyTokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                // RequestUri is a snapshot taken from the builder, so it has to be assigned after
                // the last Query update; any change to the builder made later would not reach the
                // request.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                // Basic credentials are kept under the empty key; the base address string is
                // passed to the header writer.
                Client.BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar);
                basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, this.HttpClient.BaseAddress.ToString());

                // The lock is removed with DELETE. No content is assigned to this request, so it
                // is sent without a body.
                httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                // Captured in UTC right before sending. The After hook later logs DownloadedAt
                // minus this value in seconds, so a result of 0.25 means a quarter second between
                // sending and download.
                System.DateTime requestedAtLocalVar = DateTime.UtcNow;

                // The response message is disposed once this block returns, which is why the body
                // is read into a string first and the wrapper is built from that string.
                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    // The whole body is buffered as text. Typed accessors such as Ok on
                    // IssueAddLabelApiResponse below deserialize from a stored string like this
                    // one instead of from the stream.
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The unfilled template is passed as the path argument, together with the
                    // request, the response, the buffered body, the send time and the serializer
                    // options.
                    IssueUnlockIssueApiResponse apiResponseLocalVar = new IssueUnlockIssueApiResponse(LoggerFactory.CreateLogger<IssueUnlockIssueApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/lock", requestedAtLocalVar, _jsonSerializerOptions);
                    // Logging runs before the event handlers. Both run for every status code,
                    // errors such as 404 or 429 included, because no status code raises an
                    // exception here.
                    AfterIssueUnlockIssueDefaultImplementation(apiResponseLocalVar, owner, repo, index);
                    Events.ExecuteOnIssueUnlockIssue(apiResponseLocalVar);

                    // On 429, BeginRateLimit is called on every token gathered above, and the
                    // response is still returned to the caller normally rather than thrown.
                    if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        foreach(var token in tokenBaseLocalVars)
                            token.BeginRateLimit();

                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // Both the template and the path built so far are handed to the error hook, and the
            // error event fires after it.
            OnErrorIssueUnlockIssueDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/lock", uriBuilderLocalVar.Path, owner, repo, index);
            Events.ExecuteOnErrorIssueUnlockIssue(e);
            // The bare throw rethrows the original exception with its stack trace, so a null
            // argument surfaces as ArgumentNullException and a cancellation keeps its own
            // exception type.
            throw;
        }
    }

    /// <summary>
    /// Null checks for the two string parameters of MoveIssuePinAsync. Index and position are not
    /// checked, so any long value is accepted.
    /// </summary>
    private void ValidateMoveIssuePin(string owner, string repo)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(nameof(repo));
    }

    private void AfterMoveIssuePinDefaultImplementation(IMoveIssuePinApiResponse apiResponseLocalVar, string owner, string repo, long index, long position)
    {
        // Builds its entry only from the response's timing, status and path. The owner, repo,
        // index and position arguments it receives are not used.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    private void OnErrorMoveIssuePinDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, long position)
    {
        // Logs the exception with a fixed message. The template, the built path and the request
        // arguments it receives are left out of the entry.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    ///  Move the pin to a different position  
    /// </summary>
    /// <remarks>Returns null when the request fails.</remarks>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="position">the new position</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IMoveIssuePinApiResponse</returns>
    public async System.Threading.Tasks.Task<IMoveIssuePinApiResponse> MoveIssuePinOrDefaultAsync(string owner, string repo, long index, long position, System.Threading.CancellationToken cancellationToken = default)
    {
        // Any exception from MoveIssuePinAsync, a null owner or a cancellation included, becomes a
        // null result. The inner call has already logged it and raised its error event before
        // rethrowing.
        try
        {
            return await MoveIssuePinAsync(owner, repo, index, position,  cancellationToken).ConfigureAwait(false);
        }
        catch(Exception)
        {
            // Callers must check for null. A completed non-success reply such as 404 is still
            // returned as an object, so only thrown exceptions lead here.
            return null;
        }
    }

    /// <summary>
    ///  Move the pin to a different position  
    /// </summary>
    /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="position">the new position</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IMoveIssuePinApiResponse</returns>
    public async System.Threading.Tasks.Task<IMoveIssuePinApiResponse> MoveIssuePinAsync(string owner, string repo, long index, long position, System.Threading.CancellationToken cancellationToken = default)
    {
        // As in IssueUnlockIssueAsync, the builder sits outside try so its current path can be
        // reported when something fails.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            ValidateMoveIssuePin(owner, repo);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Example: owner "acme", repo "web", index 12 and position 3 against a root base
                // address give /repos/acme/web/issues/12/pin/3.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/pin/{position}" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/pin/{position}";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));
                // Each Replace targets one placeholder by exact name. Renaming a placeholder in
                // the template therefore means changing the matching search string too, or the
                // escaped braces stay in the sent path.
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bposition%7D", System.Uri.EscapeDataString(position.ToString()));

                // The credential sequence is the same as in the other calls: three header keys,
                // three query keys, then the basic token after RequestUri is set.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(String.Empty);
                List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();

                Client.ApiKeyToken apiKeyTokenLocalVarXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarXMIVAZAOTP);
                apiKeyTokenLocalVarXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken apiKeyTokenLocalVarAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarAccessToken);
                apiKeyTokenLocalVarAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Client.ApiKeyToken apiKeyTokenLocalVarSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo2);
                apiKeyTokenLocalVarSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Client.ApiKeyToken apiKeyTokenLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarToken);
                apiKeyTokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                // Set only after the last query token has updated the builder, for the same reason
                // as in the unlock call.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Client.BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar);
                basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, this.HttpClient.BaseAddress.ToString());

                // Moving a pin uses PATCH with no request body, so the new position travels only
                // in the path.
                httpRequestMessageLocalVar.Method = new HttpMethod("PATCH");

                // Taken just before sending, so the logged duration covers the network round trip
                // and the body download.
                System.DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The wrapper receives the template with {position} still in it, not the
                    // filled-in path.
                    MoveIssuePinApiResponse apiResponseLocalVar = new MoveIssuePinApiResponse(LoggerFactory.CreateLogger<MoveIssuePinApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/pin/{position}", requestedAtLocalVar, _jsonSerializerOptions);
                    // The hook receives position as well, but its log entry does not include it.
                    AfterMoveIssuePinDefaultImplementation(apiResponseLocalVar, owner, repo, index, position);
                    Events.ExecuteOnMoveIssuePin(apiResponseLocalVar);

                    // A 429 on a pin move flags the same six key tokens and the basic token that
                    // were used to send it.
                    if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        foreach(var token in tokenBaseLocalVars)
                            token.BeginRateLimit();

                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // On failure, the full template including {position} and the builder's current path go
            // to the error hook before the event fires.
            OnErrorMoveIssuePinDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/pin/{position}", uriBuilderLocalVar.Path, owner, repo, index, position);
            Events.ExecuteOnErrorMoveIssuePin(e);
            throw;
        }
    }

    /// <summary>
    /// The same null-only check used for the pin move, here guarding PinIssueAsync.
    /// </summary>
    private void ValidatePinIssue(string owner, string repo)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(nameof(repo));
    }

    private void AfterPinIssueDefaultImplementation(IPinIssueApiResponse apiResponseLocalVar, string owner, string repo, long index)
    {
        // Same information-level entry as the other After hooks: elapsed seconds, status and path,
        // with the request arguments unused.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    private void OnErrorPinIssueDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index)
    {
        // Error hook for pinning. It logs the exception only, with a fixed message.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    ///  Pin an Issue  
    /// </summary>
    /// <remarks>Returns null when the request fails.</remarks>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IPinIssueApiResponse</returns>
    public async System.Threading.Tasks.Task<IPinIssueApiResponse> PinIssueOrDefaultAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
    {
        try
        {
            // Any exception from PinIssueAsync is turned into a null result, after the inner call
            // has logged it and raised its error event.
            return await PinIssueAsync(owner, repo, index,  cancellationToken).ConfigureAwait(false);
        }
        catch(Exception)
        {
            return null;
        }
    }

    /// <summary>
    ///  Pin an Issue  
    /// </summary>
    /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IPinIssueApiResponse</returns>
    public async System.Threading.Tasks.Task<IPinIssueApiResponse> PinIssueAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
    {
        // Kept outside try so the catch block can pass on the builder's path even when validation
        // fails first.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            ValidatePinIssue(owner, repo);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Pinning and unpinning share this path. Only the HTTP method tells them apart:
                // POST here and DELETE in UnpinIssueAsync.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/pin" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/pin";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));

                // A fresh collection per call keeps query credentials from one request out of the
                // next.
                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(String.Empty);
                List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();

                Client.ApiKeyToken apiKeyTokenLocalVarXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarXMIVAZAOTP);
                apiKeyTokenLocalVarXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken apiKeyTokenLocalVarAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarAccessToken);
                apiKeyTokenLocalVarAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Client.ApiKeyToken apiKeyTokenLocalVarSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo2);
                apiKeyTokenLocalVarSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Client.ApiKeyToken apiKeyTokenLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarToken);
                apiKeyTokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                // Snapshot of the builder after all three query tokens have been applied.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Client.BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar);
                basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, this.HttpClient.BaseAddress.ToString());

                // The issue is pinned with a bodyless POST, and the target issue is identified
                // only by the path.
                httpRequestMessageLocalVar.Method = new HttpMethod("POST");

                System.DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // Built from the buffered body, so it stays usable after the response message
                    // is disposed at the end of the block.
                    PinIssueApiResponse apiResponseLocalVar = new PinIssueApiResponse(LoggerFactory.CreateLogger<PinIssueApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/pin", requestedAtLocalVar, _jsonSerializerOptions);
                    AfterPinIssueDefaultImplementation(apiResponseLocalVar, owner, repo, index);
                    Events.ExecuteOnPinIssue(apiResponseLocalVar);

                    // Rate limiting is triggered only by an exact 429. Other failure codes are
                    // returned without touching the tokens.
                    if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        foreach(var token in tokenBaseLocalVars)
                            token.BeginRateLimit();

                    // Returned for every status code. Callers decide success by inspecting the
                    // wrapper.
                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // The template passed here is the same one used for UnpinIssueAsync, since both calls
            // share the path.
            OnErrorPinIssueDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/pin", uriBuilderLocalVar.Path, owner, repo, index);
            Events.ExecuteOnErrorPinIssue(e);
            throw;
        }
    }

    /// <summary>
    /// Null checks for UnpinIssueAsync. Empty owner or repo strings are not rejected.
    /// </summary>
    private void ValidateUnpinIssue(string owner, string repo)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(nameof(repo));
    }

    private void AfterUnpinIssueDefaultImplementation(IUnpinIssueApiResponse apiResponseLocalVar, string owner, string repo, long index)
    {
        // Information-level entry with elapsed seconds, status and path for the unpin call.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    private void OnErrorUnpinIssueDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index)
    {
        // Logs the exception with a fixed message before the error event is raised and the
        // exception rethrown.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    ///  Unpin an Issue  
    /// </summary>
    /// <remarks>Returns null when the request fails.</remarks>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IUnpinIssueApiResponse</returns>
    public async System.Threading.Tasks.Task<IUnpinIssueApiResponse> UnpinIssueOrDefaultAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
    {
        try
        {
            // Any exception from UnpinIssueAsync, including a cancellation, is converted into a
            // null result here.
            return await UnpinIssueAsync(owner, repo, index,  cancellationToken).ConfigureAwait(false);
        }
        catch(Exception)
        {
            // A null result hides which failure occurred. The log written by the inner call's
            // error hook is the only record of it.
            return null;
        }
    }

    /// <summary>
    ///  Unpin an Issue  
    /// </summary>
    /// <exception cref="AggregateException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IUnpinIssueApiResponse</returns>
    public async System.Threading.Tasks.Task<IUnpinIssueApiResponse> UnpinIssueAsync(string owner, string repo, long index, System.Threading.CancellationToken cancellationToken = default)
    {
        // Declared before try so its path remains reachable from the catch block.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            ValidateUnpinIssue(owner, repo);

            using (HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage())
            {
                uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
                uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
                uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
                // Identical to the pin path built in PinIssueAsync. The method set below is what
                // makes this an unpin.
                uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/pin" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/pin";
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", System.Uri.EscapeDataString(owner.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", System.Uri.EscapeDataString(repo.ToString()));
                uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", System.Uri.EscapeDataString(index.ToString()));

                System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(String.Empty);
                List<Client.TokenBase> tokenBaseLocalVars = new List<Client.TokenBase>();

                Client.ApiKeyToken apiKeyTokenLocalVarXMIVAZAOTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarXMIVAZAOTP);
                apiKeyTokenLocalVarXMIVAZAOTP.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken apiKeyTokenLocalVarAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarAuthorization);
                apiKeyTokenLocalVarAuthorization.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken apiKeyTokenLocalVarSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo);
                apiKeyTokenLocalVarSudo.UseInHeader(httpRequestMessageLocalVar);

                Client.ApiKeyToken apiKeyTokenLocalVarAccessToken = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarAccessToken);
                apiKeyTokenLocalVarAccessToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Client.ApiKeyToken apiKeyTokenLocalVarSudo2 = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarSudo2);
                apiKeyTokenLocalVarSudo2.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

                Client.ApiKeyToken apiKeyTokenLocalVarToken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(apiKeyTokenLocalVarToken);
                apiKeyTokenLocalVarToken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
                uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            
                // Assigned after the final query update, so every query credential is part of the
                // sent URI.
                httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

                Client.BasicToken basicTokenLocalVar = await BasicTokenProvider.GetAsync(string.Empty, cancellationToken).ConfigureAwait(false);
                tokenBaseLocalVars.Add(basicTokenLocalVar);
                basicTokenLocalVar.UseInHeader(httpRequestMessageLocalVar, this.HttpClient.BaseAddress.ToString());

                // DELETE on the pin path removes the pin, with no request body.
                httpRequestMessageLocalVar.Method = new HttpMethod("DELETE");

                System.DateTime requestedAtLocalVar = DateTime.UtcNow;

                using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
                {
                    string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                    // The wrapper keeps the request, the response, the buffered text and the send
                    // time for later inspection by the caller.
                    UnpinIssueApiResponse apiResponseLocalVar = new UnpinIssueApiResponse(LoggerFactory.CreateLogger<UnpinIssueApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/pin", requestedAtLocalVar, _jsonSerializerOptions);
                    AfterUnpinIssueDefaultImplementation(apiResponseLocalVar, owner, repo, index);
                    Events.ExecuteOnUnpinIssue(apiResponseLocalVar);

                    // On 429, all seven gathered tokens are flagged through BeginRateLimit before
                    // the response is returned.
                    if(apiResponseLocalVar.StatusCode == HttpStatusCode.TooManyRequests)
                        foreach(var token in tokenBaseLocalVars)
                            token.BeginRateLimit();

                    return apiResponseLocalVar;
                }
            }
        }
        catch(Exception e)
        {
            // The path passed here may be only partly filled if the failure happened while
            // substituting values.
            OnErrorUnpinIssueDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/pin", uriBuilderLocalVar.Path, owner, repo, index);
            Events.ExecuteOnErrorUnpinIssue(e);
            throw;
        }
    }

    /// <summary>
    /// The API response to
    /// </summary>
    public class IssueAddLabelApiResponse : Client.ApiResponse, IIssueAddLabelApiResponse, Client.IApiResponse, Client.IOk<List<Model.Label>>
    {
        /// <summary>
        /// The logger
        /// </summary>
        public ILogger<IssueAddLabelApiResponse> Logger { get; }

        /// <summary>
        /// Initializes a new instance of <see cref="IssueAddLabelApiResponse"/>.
        /// </summary>
        /// <param name="logger"></param>
        /// <param name="httpRequestMessage"></param>
        /// <param name="httpResponseMessage"></param>
        /// <param name="rawContent"></param>
        /// <param name="path"></param>
        /// <param name="requestedAt"></param>
        /// <param name="jsonSerializerOptions"></param>
        public IssueAddLabelApiResponse(ILogger<IssueAddLabelApiResponse> logger, HttpRequestMessage httpRequestMessage, HttpResponseMessage httpResponseMessage, string rawContent, string path, DateTime requestedAt, System.Text.Json.JsonSerializerOptions jsonSerializerOptions) : base(httpRequestMessage, httpResponseMessage, rawContent, path, requestedAt, jsonSerializerOptions)
        {
            // The logger is kept for reporting deserialization failures from TryOk.
            Logger = logger;
        }

        /// <summary>
        /// Returns true if 200.
        /// </summary>
        public bool IsOk => 200 == (int)this.StatusCode;

        /// <summary>
        /// If code is 200, returns <see cref="List&lt;Label&gt;"/>, otherwise null.
        /// </summary>
        /// <returns>The <see cref="List&lt;Label&gt;"/> when the status code is 200</returns>
        public List<Model.Label> Ok()
        {
            // Any status other than exactly 200, including other 2xx codes such as 201 or 204,
            // yields null without reading the body.
            if(!IsOk)
                return null;

            // RawContent is parsed again on every call, so repeated calls return separate lists.
            // Malformed JSON on a 200 reply throws here, and a body of JSON null yields null.
            return System.Text.Json.JsonSerializer.Deserialize<List<Model.Label>>(this.RawContent, _jsonSerializerOptions);
        }

        /// <summary>
        /// If code is 200, outputs <see cref="List&lt;Label&gt;"/> and returns true, otherwise false.
        /// </summary>
        /// <param name="result">The <see cref="List&lt;Label&gt;"/> when the status code is 200</param>
        /// <returns>True if 200.</returns>
        public bool TryOk(out List<Model.Label> result)
        {
            // Starts as null so the out value is null whenever the method returns false.
            result = null;

            try
            {
                // Ok returns null for a non-200 status, which TryOk then reports as false without
                // logging anything.
                result = Ok();
            }
            catch(Exception e)
            {
                // A parse failure is logged with status 200 and swallowed, so the caller sees
                // false instead of an exception.
                OnDeserializationErrorDefaultImplementation(e, HttpStatusCode.OK);
            }

            // True only for a 200 reply whose body parsed to a non-null list. An empty JSON array
            // gives an empty list and still returns true, while a body of null gives false.
            return result != null;
        }

        /// <summary>
        /// Returns true if 403.
        /// </summary>
        public bool IsForbidden => 403 == (int)this.StatusCode;

        /// <summary>
        /// Returns true if 404.
        /// </summary>
        public bool IsNotFound => 404 == (int)this.StatusCode;

/// <summary>
/// Logging hook used by TryOk when parsing a response body fails.
/// </summary>
private void OnDeserializationErrorDefaultImplementation(Exception exception, HttpStatusCode httpStatusCode)
{
    // The status code is passed as a structured value named code, next to the exception.
    Logger.LogError(exception, "An error occurred while deserializing the {code} response.", httpStatusCode);
}

    }

}
