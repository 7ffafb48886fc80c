/*
 * Builds, sends and reports three POST calls of the issue API: creating an issue from an optional
 * body, uploading a stream as a multipart attachment to an issue, and posting issue metadata to an
 * issue's blocks path. Each public call runs the same path: it checks the arguments, fills a
 * UriBuilder from HttpClient.BaseAddress and substitutes the escaped path values, attaches the
 * body, and fetches tokens into headers or a shared query collection. It then sends the request,
 * wraps the result in a typed response, logs it, raises the success event and starts rate limiting
 * on HTTP 429. Failures are logged, raised as error events and rethrown, while the OrDefault
 * wrappers turn any failure into a null result. The file also holds the argument check and log
 * hooks for comment attachments.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api;

/// <inheritdoc cref="IIssueApi"/>
public sealed partial class IssueApi : IIssueApi, IApi
{
    /// <summary>
    /// Create Issue
    /// </summary>  
    /// <exception cref="Mivaza.Net.Client.ApiResponseException"></exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="body"> (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueCreateIssueApiResponse</returns>
    public async Task<IIssueCreateIssueApiResponse> IssueCreateIssueAsync(string owner, string repo, Option<CreateIssueOption> body = default, CancellationToken cancellationToken = default)
    {
        // Declared before the try so the catch block can still pass its Path to the error hook; if
        // the argument check throws first, the builder still holds its default path.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            // Runs before anything is built, so a rejected argument reaches the catch block with
            // no token lookups or network work done.
            ValidateIssueCreateIssue(owner, repo, body);
            using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
            // HttpClient.BaseAddress must be set; if it is null these reads throw, and that
            // failure takes the same log, event and rethrow path as a failed send.
            uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
            
            uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues";
            // The Path setter stores the braces percent-encoded, so the placeholders are matched
            // as %7B and %7D; the value is data-escaped first, e.g. owner "my org" becomes
            // my%20org.
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));

            // Parsing an empty string yields an empty collection whose ToString produces an
            // encoded query string; every query token below writes into this same instance.
            NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

            // With no body set the request has no content, and the Content-Type step below is then
            // skipped. A value that is a Stream is sent as raw stream content; anything else is
            // serialized with the shared JSON options.
            if (body.IsSet)
                httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream
                                                     ? new StreamContent(stream)
                                                     : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

            // Collects every token used for this request so all of them can be put into rate
            // limiting if the server answers 429.
            List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

            // Three keys go into headers and three into the query; each lookup takes the caller's
            // cancellation token, so cancelling can stop the call before anything is sent.
            ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
            tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAuthorization);
            tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudo);
            tokenSudo.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenaccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenaccess_token);
            // The query is rebuilt from the shared collection after each query token, so later
            // tokens add to the earlier ones instead of replacing them.
            tokenaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            ApiKeyToken tokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokensudo);
            tokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            ApiKeyToken tokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokentoken);
            tokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            // Assigned only after the last query token, because the request receives the URI the
            // builder produces at this moment; a query token applied after this line would not
            // reach the server.
            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

            // The basic token only adds a header, so it can safely follow the URI assignment.
            BasicToken tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasic);
            tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

            // Applied only when content exists, i.e. when a body was set; it replaces the media
            // type that StringContent would otherwise carry.
            string contentTypeHeaderLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json" });
            if (contentTypeHeaderLocalVar != null && httpRequestMessageLocalVar.Content != null)
                httpRequestMessageLocalVar.Content.Headers.ContentType =  new MediaTypeHeaderValue(contentTypeHeaderLocalVar);

            // The Accept header is added to the request headers, so it is sent whether or not
            // there is a body.
            string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
            if (acceptLocalVar != null)
                httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

            httpRequestMessageLocalVar.Method = new HttpMethod("POST");
            // Taken immediately before sending so the elapsed time stored with the response covers
            // the round trip, which the default log prints in seconds.
            DateTime requestedAtLocalVar = DateTime.UtcNow;

            // The cancellation token also covers the send itself; a cancelled or failed send lands
            // in the catch block below.
            using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
            {
                // The body is read into a string while the response message is still open; the
                // wrapper created next keeps that string, which stays usable after the using block
                // disposes the message.
                string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                var apiResponseLocalVar = new IssueCreateIssueApiResponse(LoggerFactory.CreateLogger<IssueCreateIssueApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues", requestedAtLocalVar, _jsonSerializerOptions);

                // The default log runs first, then subscribers hear of the response, then rate
                // limiting is checked; no other status check happens here, so a non-success
                // response is returned to the caller like any other.
                AfterIssueCreateIssueDefaultImplementation(apiResponseLocalVar, owner, repo, body);

                Events.ExecuteOnIssueCreateIssue(apiResponseLocalVar);

                // On HTTP 429 every token of this request, header, query and basic alike, begins
                // its rate limit, so later calls see all of them limited.
                if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests) 
                    foreach (var tokenBase in tokenBaseLocalVars)
                        tokenBase.BeginRateLimit();

                return apiResponseLocalVar;
            }
        }
        catch(Exception e)
        {
            // Both the template path and the path built so far are handed to the hook; then
            // subscribers are told and the bare throw rethrows the original exception with its
            // stack intact.
            OnErrorIssueCreateIssueDefaultImplementation(e, "/repos/{owner}/{repo}/issues", uriBuilderLocalVar.Path, owner, repo, body);
            Events.ExecuteOnErrorIssueCreateIssue(e);
            throw;
        }
    }

    /// <summary>
    /// Only references are checked: owner, repo and the stream must be non-null, and a name that is
    /// set must hold a non-null value, while an unset name passes.
    /// </summary>
    private void ValidateIssueCreateIssueAttachment(string owner, string repo, System.IO.Stream attachment, Option<string> name)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(nameof(repo));

        if (attachment == null)
            throw new ArgumentNullException(nameof(attachment));

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="attachment"> (optional)</param>
    /// <param name="name">name of the attachment (optional)</param>
    private void AfterIssueCreateIssueAttachmentDefaultImplementation(IIssueCreateIssueAttachmentApiResponse apiResponseLocalVar, string owner, string repo, long index, System.IO.Stream attachment, Option<string> name)
    {
        bool suppressDefaultLog = false;
        // Writes the elapsed seconds left-aligned in nine columns, the status code and the
        // response path; e.g. 0.25 seconds and status 201 give a line starting "0.25      |
        // Created |".
        if (!suppressDefaultLog)
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="attachment"> (optional)</param>
    /// <param name="name">name of the attachment (optional)</param>
    private void OnErrorIssueCreateIssueAttachmentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long index, System.IO.Stream attachment, Option<string> name)
    {
        // Logs the exception only; the calling method's catch block then raises the error event
        // and rethrows.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <inheritdoc />
    public async Task<IIssueCreateIssueAttachmentApiResponse> IssueCreateIssueAttachmentOrDefaultAsync(string owner, string repo, long index, System.IO.Stream attachment, Option<string> name = default, CancellationToken cancellationToken = default)
    {
        // Any exception, cancellation included, is swallowed and null is returned, so callers must
        // check the result; the inner call has already logged the error and raised its event
        // before this catch sees it.
        try
        {
            return await IssueCreateIssueAttachmentAsync(owner, repo, index, attachment, name, cancellationToken).ConfigureAwait(false);
        }
        catch(Exception)
        {
            return default;
        }
    }    

    /// <summary>
    /// Create a new issue attachment
    /// </summary>  
    /// <exception cref="Mivaza.Net.Client.ApiResponseException"></exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="attachment"> (optional)</param>
    /// <param name="name">name of the attachment (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueCreateIssueAttachmentApiResponse</returns>
    public async Task<IIssueCreateIssueAttachmentApiResponse> IssueCreateIssueAttachmentAsync(string owner, string repo, long index, System.IO.Stream attachment, Option<string> name = default, CancellationToken cancellationToken = default)
    {
        // Kept outside the try for the same reason as in the create call: the error hook reports
        // whatever path was built before the failure.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            ValidateIssueCreateIssueAttachment(owner, repo, attachment, name);
            using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
            // As in the create call, a null BaseAddress throws here and is reported through the
            // error hook.
            uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
            
            uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/assets" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/assets";
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
            // The long index is formatted before escaping, e.g. owner o, repo r and index 42 give
            // /repos/o/r/issues/42/assets under a root base address.
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

            NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

            // An unset name adds nothing; a set name is converted by ClientUtils and written into
            // the shared collection, so the query token writes below keep it alongside their own
            // keys.
            if (name.IsSet)
                parseQueryStringLocalVar["name"] = ClientUtils.ParameterToString(name.Value);

            // Set now so the name reaches the URI even if no query token adds anything later.
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            // The request message owns this content; disposing the message at the end of its using
            // scope also disposes the parts, including the StreamContent wrapping the caller's
            // attachment stream.
            MultipartFormDataContent multipartContentLocalVar = new MultipartFormDataContent();
            httpRequestMessageLocalVar.Content = multipartContentLocalVar;
            List<KeyValuePair<string, string>> formParameterLocalVars = new List<KeyValuePair<string, string>>();
            // With no form parameters this part is empty; it is added ahead of the file part.
            multipartContentLocalVar.Add(new FormUrlEncodedContent(formParameterLocalVars));
            // The stream is sent under the form field "attachment" with file name "attachment";
            // the attachment name the caller chose travels in the query instead.
            multipartContentLocalVar.Add(new StreamContent(attachment), "attachment", "attachment");

            List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

            ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
            tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAuthorization);
            tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudo);
            tokenSudo.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenaccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenaccess_token);
            tokenaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            ApiKeyToken tokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokensudo);
            tokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            ApiKeyToken tokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokentoken);
            tokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            // As above, this must follow the last query token so the access, sudo and token keys
            // and the name all end up in the request URI.
            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

            BasicToken tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasic);
            tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

            // The form content already names its type with the boundary, which is kept.
            string contentTypeHeaderLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "multipart/form-data" });
            if (contentTypeHeaderLocalVar != null && httpRequestMessageLocalVar.Content != null)
                httpRequestMessageLocalVar.Content.Headers.ContentType ??=  new MediaTypeHeaderValue(contentTypeHeaderLocalVar);

            string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
            if (acceptLocalVar != null)
                httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

            httpRequestMessageLocalVar.Method = new HttpMethod("POST");
            DateTime requestedAtLocalVar = DateTime.UtcNow;

            // The request carries the whole stream, so a long upload is still bounded by the
            // cancellation token passed here.
            using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
            {
                // Read before the using block ends so the response wrapper holds the text after
                // the message is disposed.
                string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                var apiResponseLocalVar = new IssueCreateIssueAttachmentApiResponse(LoggerFactory.CreateLogger<IssueCreateIssueAttachmentApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/assets", requestedAtLocalVar, _jsonSerializerOptions);

                // Same order as the create call: default log, success event, then the 429 check
                // over all seven tokens.
                AfterIssueCreateIssueAttachmentDefaultImplementation(apiResponseLocalVar, owner, repo, index, attachment, name);

                Events.ExecuteOnIssueCreateIssueAttachment(apiResponseLocalVar);

                if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests) 
                    foreach (var tokenBase in tokenBaseLocalVars)
                        tokenBase.BeginRateLimit();

                return apiResponseLocalVar;
            }
        }
        catch(Exception e)
        {
            // Depending on where the failure happened, the built path may still be the default or
            // may already contain the substituted owner, repo and index.
            OnErrorIssueCreateIssueAttachmentDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/assets", uriBuilderLocalVar.Path, owner, repo, index, attachment, name);
            Events.ExecuteOnErrorIssueCreateIssueAttachment(e);
            throw;
        }
    }

    /// <summary>
    /// Unlike the attachment calls, index is a string here and is checked for null too; a body that
    /// is set must hold a non-null value, while an unset body passes.
    /// </summary>
    private void ValidateIssueCreateIssueBlocking(string owner, string repo, string index, Option<IssueMeta> body)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(nameof(repo));

        if (index == null)
            throw new ArgumentNullException(nameof(index));

        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="body"> (optional)</param>
    private void AfterIssueCreateIssueBlockingDefaultImplementation(IIssueCreateIssueBlockingApiResponse apiResponseLocalVar, string owner, string repo, string index, Option<IssueMeta> body)
    {
        bool suppressDefaultLog = false;
        // Same log format as the other calls: elapsed seconds padded to nine columns, status code,
        // response path.
        if (!suppressDefaultLog)
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">index of the issue</param>
    /// <param name="body"> (optional)</param>
    private void OnErrorIssueCreateIssueBlockingDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, string index, Option<IssueMeta> body)
    {
        // Only logs; the event and rethrow happen in the calling method's catch block.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <inheritdoc />
    public async Task<IIssueCreateIssueBlockingApiResponse> IssueCreateIssueBlockingOrDefaultAsync(string owner, string repo, string index, Option<IssueMeta> body = default, CancellationToken cancellationToken = default)
    {
        // Returns null on any failure, including an invalid argument or cancellation, after the
        // inner call has logged it and raised the error event.
        try
        {
            return await IssueCreateIssueBlockingAsync(owner, repo, index, body, cancellationToken).ConfigureAwait(false);
        }
        catch(Exception)
        {
            return default;
        }
    }    

    /// <summary>
    /// Block the issue given in the body by the issue in path
    /// </summary>  
    /// <exception cref="Mivaza.Net.Client.ApiResponseException"></exception>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="index">Index of the issue</param>
    /// <param name="body"> (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IIssueCreateIssueBlockingApiResponse</returns>
    public async Task<IIssueCreateIssueBlockingApiResponse> IssueCreateIssueBlockingAsync(string owner, string repo, string index, Option<IssueMeta> body = default, CancellationToken cancellationToken = default)
    {
        // Kept outside the try so the error hook can report how far the path got.
        UriBuilder uriBuilderLocalVar = new UriBuilder();

        try
        {
            ValidateIssueCreateIssueBlocking(owner, repo, index, body);
            using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
            uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
            
            // E.g. owner o, repo r and index "7" give /repos/o/r/issues/7/blocks under a root base
            // address.
            uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/repos/{owner}/{repo}/issues/{index}/blocks" : HttpClient.BaseAddress.AbsolutePath + "/repos/{owner}/{repo}/issues/{index}/blocks";
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bowner%7D", Uri.EscapeDataString(owner.ToString()));
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Brepo%7D", Uri.EscapeDataString(repo.ToString()));
            // The string index is data-escaped like owner and repo, so a value such as "a/b"
            // becomes a%2Fb and stays a single path segment.
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bindex%7D", Uri.EscapeDataString(index.ToString()));

            NameValueCollection parseQueryStringLocalVar = HttpUtility.ParseQueryString(string.Empty);

            // The IssueMeta value is JSON-serialized unless it is a Stream; with no body the
            // request is sent without content.
            if (body.IsSet)
                httpRequestMessageLocalVar.Content = (body.Value as object) is System.IO.Stream stream
                                                     ? new StreamContent(stream)
                                                     : new StringContent(JsonSerializer.Serialize(body.Value, _jsonSerializerOptions));

            // Gathers the seven tokens so a 429 answer can put every one of them into rate
            // limiting.
            List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();

            ApiKeyToken tokenX_MIVAZA_OTP = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenX_MIVAZA_OTP);
            tokenX_MIVAZA_OTP.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenAuthorization = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenAuthorization);
            tokenAuthorization.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenSudo = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenSudo);
            tokenSudo.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenaccess_token = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenaccess_token);
            tokenaccess_token.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            ApiKeyToken tokensudo = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokensudo);
            tokensudo.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            ApiKeyToken tokentoken = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokentoken);
            tokentoken.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            // Must come after the last query token so all query keys are part of the request URI.
            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;

            BasicToken tokenBasic = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasic);
            tokenBasic.UseInHeader(httpRequestMessageLocalVar, "");

            // Two media types are offered and whichever one ClientUtils selects is set, but only
            // when a body was set, overriding StringContent's default type.
            string contentTypeHeaderLocalVar = ClientUtils.SelectHeaderContentType(new string[] { "application/json", "text/plain" });
            if (contentTypeHeaderLocalVar != null && httpRequestMessageLocalVar.Content != null)
                httpRequestMessageLocalVar.Content.Headers.ContentType =  new MediaTypeHeaderValue(contentTypeHeaderLocalVar);

            string acceptLocalVar = ClientUtils.SelectHeaderAccept(new string[] { "application/json" });
            if (acceptLocalVar != null)
                httpRequestMessageLocalVar.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(acceptLocalVar));

            httpRequestMessageLocalVar.Method = new HttpMethod("POST");
            // Stored with the response so the default log can report how long the call took.
            DateTime requestedAtLocalVar = DateTime.UtcNow;

            using (HttpResponseMessage httpResponseMessageLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false))
            {
                // Read into a string before the response message is disposed at the end of the
                // using block.
                string responseContentLocalVar = await httpResponseMessageLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);

                var apiResponseLocalVar = new IssueCreateIssueBlockingApiResponse(LoggerFactory.CreateLogger<IssueCreateIssueBlockingApiResponse>(), httpRequestMessageLocalVar, httpResponseMessageLocalVar, responseContentLocalVar, "/repos/{owner}/{repo}/issues/{index}/blocks", requestedAtLocalVar, _jsonSerializerOptions);

                // Logging runs before subscribers are notified, and both run before the 429 check.
                AfterIssueCreateIssueBlockingDefaultImplementation(apiResponseLocalVar, owner, repo, index, body);

                Events.ExecuteOnIssueCreateIssueBlocking(apiResponseLocalVar);

                // Every token of this request, not only the one that may have caused the limit,
                // begins rate limiting.
                if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests) 
                    foreach (var tokenBase in tokenBaseLocalVars)
                        tokenBase.BeginRateLimit();

                return apiResponseLocalVar;
            }
        }
        catch(Exception e)
        {
            // Logs with the template and the built path, notifies subscribers, then rethrows so
            // the caller or the OrDefault wrapper sees the original exception.
            OnErrorIssueCreateIssueBlockingDefaultImplementation(e, "/repos/{owner}/{repo}/issues/{index}/blocks", uriBuilderLocalVar.Path, owner, repo, index, body);
            Events.ExecuteOnErrorIssueCreateIssueBlocking(e);
            throw;
        }
    }

    /// <summary>
    /// Same checks as the issue attachment: owner, repo and stream must be non-null, and a set name
    /// must not be null; the comment id is a long and is not passed here.
    /// </summary>
    private void ValidateIssueCreateIssueCommentAttachment(string owner, string repo, System.IO.Stream attachment, Option<string> name)
    {
        if (owner == null)
            throw new ArgumentNullException(nameof(owner));

        if (repo == null)
            throw new ArgumentNullException(nameof(repo));

        if (attachment == null)
            throw new ArgumentNullException(nameof(attachment));

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="apiResponseLocalVar"></param>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="id">id of the comment</param>
    /// <param name="attachment"> (optional)</param>
    /// <param name="name">name of the attachment (optional)</param>
    private void AfterIssueCreateIssueCommentAttachmentDefaultImplementation(IIssueCreateIssueCommentAttachmentApiResponse apiResponseLocalVar, string owner, string repo, long id, System.IO.Stream attachment, Option<string> name)
    {
        bool suppressDefaultLog = false;
        // Writes the elapsed seconds, status code and response path in the same padded format as
        // the other calls.
        if (!suppressDefaultLog)
            Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    /// <param name="exceptionLocalVar"></param>
    /// <param name="pathFormatLocalVar"></param>
    /// <param name="pathLocalVar"></param>
    /// <param name="owner">owner of the repo</param>
    /// <param name="repo">name of the repo</param>
    /// <param name="id">id of the comment</param>
    /// <param name="attachment"> (optional)</param>
    /// <param name="name">name of the attachment (optional)</param>
    private void OnErrorIssueCreateIssueCommentAttachmentDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string owner, string repo, long id, System.IO.Stream attachment, Option<string> name)
    {
        // Only logs the exception; raising the event and rethrowing are left to the caller's catch
        // block.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <inheritdoc />
    public async Task<IIssueCreateIssueCommentAttachmentApiResponse> IssueCreateIssueCommentAttachmentOrDefaultAsync(string owner, string repo, long id, System.IO.Stream attachment, Option<string> name = default, CancellationToken cancellationToken = default)
    {
        // Any exception from the comment attachment call, cancellation included, is swallowed and
        // null is returned, so the caller must check for null before using the result.
        try
        {
            return await IssueCreateIssueCommentAttachmentAsync(owner, repo, id, attachment, name, cancellationToken).ConfigureAwait(false);
        }
        catch(Exception)
        {
            return default;
        }
    }    
}
