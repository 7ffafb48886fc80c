/*
 * Builds and sends authenticated GET requests for user settings, one named user variable, the
 * paged list of user variables and a GPG verification token, plus the validation, logging and
 * null-returning wrappers for the user secret update. Each request method follows the same path:
 * resolve the path against the client's base address, fetch every credential from the shared
 * providers and attach it to headers or the query string, send, then wrap the raw response in a
 * typed response object. After sending, a method runs its After hook, raises its event and, on a
 * 429 status, puts every credential it used into rate limiting. Failures go to the OnError hook
 * and the error event and are then rethrown. The OrDefault variants turn any such exception into
 * null.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api;

/// <inheritdoc cref="IUserApi"/>
public sealed partial class UserApi : IUserApi
{
    /// <summary>
    /// Get the currently authenticated user's settings
    /// </summary>
    public async Task<IGetUserSettingsApiResponse> GetUserSettingsAsync(CancellationToken cancellationToken = default)
    {
        // Declared outside the try so the catch block can still read its Path; if the failure
        // happens before the path is assigned, the builder's default path is what reaches the
        // error hook.
        var uriBuilderLocalVar = new UriBuilder();
        try
        {

            using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
            // Only host, port and scheme are copied from the base address; the base path is merged
            // into Path on the next lines, so any query or fragment on the base address is not
            // carried over.
            uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
            // With a base path of "/" the endpoint path is used as is; with a base path such as
            // "/api/v1" the result is "/api/v1/user/settings".
            uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/settings" : HttpClient.BaseAddress.AbsolutePath + "/user/settings";

            // Starts an empty query collection that the query-string credentials below add to;
            // this endpoint has no query parameters of its own.
            System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);



            // Every credential fetched for this request is collected here so all of them can be
            // put into rate limiting together if the server answers 429.
            List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
            // The first three keys go into request headers; each GetAsync awaits the provider and
            // honours the cancellation token before anything is sent.
            ApiKeyToken tokenApiKeyXMivazaOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyXMivazaOTPLocalVar);
            tokenApiKeyXMivazaOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenApiKeyAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyAuthorizationLocalVar);
            tokenApiKeyAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
            tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenApiKeyAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyAccessTokenLocalVar);
            // Query credentials are added to the shared collection rather than the URI directly,
            // so the collection keeps growing across the three query keys.
            tokenApiKeyAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            // Query is reassigned after each query credential so the builder always reflects the
            // whole collection so far; the last assignment carries all three keys.
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            ApiKeyToken tokenApiKeySudoQueryLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeySudoQueryLocalVar);
            tokenApiKeySudoQueryLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            ApiKeyToken tokenApiKeyTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyTokenLocalVar);
            tokenApiKeyTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            // The URI is fixed only after every query credential has been added; moving this above
            // the query steps would send the request without those parameters.
            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
            // The basic credential goes into a header, so it can be attached after the URI is set;
            // it is also added to the rate-limit list.
            BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasicLocalVar);
            tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


            string[] acceptLocalVars = new string[] { 
                "application/json"
            };

            // The Accept header is added only when SelectHeaderAccept returns a value; for a null
            // result the request goes out with no Accept header.
            string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
            if (acceptLocalVar != null)
                httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

            httpRequestMessageLocalVar.Method = new HttpMethod("GET");
            // Taken just before sending, so the elapsed time later logged covers only the HTTP
            // exchange, not the credential lookups above.
            DateTime requestedAtLocalVar = DateTime.UtcNow;

            using var responseLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
            
            // The body is read fully into a string here, while the response is still alive; the
            // using declaration disposes the response when the method exits.
            var responseContentLocalVar = await responseLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
            // The endpoint's path template, rather than the resolved path, is passed on, together
            // with the send time and the class's JSON options.
            var apiResponseLocalVar = new GetUserSettingsApiResponse(LoggerFactory.CreateLogger<GetUserSettingsApiResponse>(), httpRequestMessageLocalVar, responseLocalVar, responseContentLocalVar, "/user/settings", requestedAtLocalVar, _jsonSerializerOptions);
            // Logging runs before the event, so handlers of the event see a response that has
            // already been logged.
            AfterGetUserSettingsDefaultImplementation(apiResponseLocalVar);

            // Subscribers are notified for every status code, including error statuses; only
            // exceptions take the catch path.
            Events.ExecuteOnGetUserSettings(apiResponseLocalVar);
            // A 429 response is still returned normally; the only extra effect is that every
            // credential used for this call, basic one included, begins its rate limit.
            if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                    tokenBaseLocalVar.BeginRateLimit();
                
            return apiResponseLocalVar;

        }
        catch(Exception e) 
        {
            // Both the template and the resolved path are passed so the error hook can tell which
            // endpoint failed even when parameters were substituted.
            OnErrorGetUserSettingsDefaultImplementation(e, "/user/settings", uriBuilderLocalVar.Path);
            Events.ExecuteOnErrorGetUserSettings(e);
            // A bare throw keeps the original exception and stack trace after the hook and the
            // error event have run.
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    private void ValidateGetUserVariable(string variablename)
    {
        // Only null is rejected; an empty name passes and produces a path ending in "/variables/".
        if (variablename == null)
            throw new ArgumentNullException(nameof(variablename));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    private void AfterGetUserVariableDefaultImplementation(IGetUserVariableApiResponse apiResponseLocalVar, string variablename)
    {
        // Reports the seconds between RequestedAt and DownloadedAt, the status code and the path
        // at Information level; the variable name parameter is accepted for the hook's signature.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Logs an error that occurred while sending the request
    /// </summary>
    private void OnErrorGetUserVariableDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string variablename)
    {
        // The exception object is passed to the logger so its stack trace is kept with the fixed
        // message.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Gets a user-level variable
    /// </summary>
    public async Task<IGetUserVariableApiResponse?> GetUserVariableOrDefaultAsync(string variablename, CancellationToken cancellationToken = default)
    {
        // Any exception from the inner call, including cancellation and the null-name check,
        // becomes a null result; the inner method has already logged it and raised its error event
        // before rethrowing.
        try
        {
            return await GetUserVariableAsync(variablename, cancellationToken).ConfigureAwait(false);
        }
        catch(Exception)
        {
            // Callers cannot tell a failed request from a cancelled one here; both give null.
            return null;
        }
    }

    /// <summary>
    /// Gets a user-level variable
    /// </summary>
    public async Task<IGetUserVariableApiResponse> GetUserVariableAsync(string variablename, CancellationToken cancellationToken = default)
    {
        // Created before validation so that a null name still leaves a builder whose Path the
        // catch block can read.
        var uriBuilderLocalVar = new UriBuilder();
        try
        {
            // Runs inside the try, so an ArgumentNullException for a null name also goes through
            // the error hook and error event before it is rethrown.
            ValidateGetUserVariable(variablename);

            using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
            uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
            // The braces in the template are percent-escaped by the builder when Path is assigned,
            // which is why the next line searches for the escaped form of the placeholder.
            uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/actions/variables/{variablename}" : HttpClient.BaseAddress.AbsolutePath + "/user/actions/variables/{variablename}";
            // The name is escaped with EscapeDataString so characters such as "/" stay inside one
            // path segment; for "alpha" and base path "/api/v1" the result is
            // "/api/v1/user/actions/variables/alpha".
            uriBuilderLocalVar.Path = uriBuilderLocalVar.Path.Replace("%7Bvariablename%7D", Uri.EscapeDataString(variablename.ToString()));

            // This endpoint also has no query parameters of its own; the collection exists only
            // for the query-string credentials.
            System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);



            // Same credential sequence as the settings request: three header keys, three query
            // keys, then the basic credential, all kept for rate limiting.
            List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
            ApiKeyToken tokenApiKeyXMivazaOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyXMivazaOTPLocalVar);
            tokenApiKeyXMivazaOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenApiKeyAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyAuthorizationLocalVar);
            tokenApiKeyAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
            tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenApiKeyAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyAccessTokenLocalVar);
            tokenApiKeyAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            ApiKeyToken tokenApiKeySudoQueryLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeySudoQueryLocalVar);
            tokenApiKeySudoQueryLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            ApiKeyToken tokenApiKeyTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyTokenLocalVar);
            tokenApiKeyTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            // Set after the last query credential so the URI includes every query key added above.
            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
            BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasicLocalVar);
            tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


            string[] acceptLocalVars = new string[] { 
                "application/json"
            };

            string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
            if (acceptLocalVar != null)
                httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

            httpRequestMessageLocalVar.Method = new HttpMethod("GET");
            // Marks the send time that the response object stores and the After hook subtracts
            // from the download time.
            DateTime requestedAtLocalVar = DateTime.UtcNow;

            using var responseLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
            
            var responseContentLocalVar = await responseLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
            var apiResponseLocalVar = new GetUserVariableApiResponse(LoggerFactory.CreateLogger<GetUserVariableApiResponse>(), httpRequestMessageLocalVar, responseLocalVar, responseContentLocalVar, "/user/actions/variables/{variablename}", requestedAtLocalVar, _jsonSerializerOptions);
            // The variable name is passed to the hook alongside the response so overriding logic
            // can use it.
            AfterGetUserVariableDefaultImplementation(apiResponseLocalVar, variablename);

            Events.ExecuteOnGetUserVariable(apiResponseLocalVar);
            // Rate limiting is applied to this call's credentials only after the event handlers
            // have run.
            if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                    tokenBaseLocalVar.BeginRateLimit();
                
            return apiResponseLocalVar;

        }
        catch(Exception e) 
        {
            // Reports the unresolved template together with the path that was actually built,
            // which holds the escaped variable name when substitution succeeded.
            OnErrorGetUserVariableDefaultImplementation(e, "/user/actions/variables/{variablename}", uriBuilderLocalVar.Path, variablename);
            Events.ExecuteOnErrorGetUserVariable(e);
            throw;
        }
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    private void AfterGetUserVariablesListDefaultImplementation(IGetUserVariablesListApiResponse apiResponseLocalVar, Option<int> page, Option<int> limit)
    {
        // Logs timing, status and path; the page and limit values are available to the hook but do
        // not appear in this message.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Logs an error that occurred while sending the request
    /// </summary>
    private void OnErrorGetUserVariablesListDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, Option<int> page, Option<int> limit)
    {
        // Same fixed error message as the other endpoints; the page and limit values are not
        // logged.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Gets the user-level variables
    /// </summary>
    public async Task<IGetUserVariablesListApiResponse?> GetUserVariablesListOrDefaultAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
    {
        // Wraps the list request so any exception, including cancellation, yields null instead of
        // propagating.
        try
        {
            return await GetUserVariablesListAsync(page, limit, cancellationToken).ConfigureAwait(false);
        }
        catch(Exception)
        {
            // A null here can also mean the server could not be reached; a non-success status
            // still returns a response object.
            return null;
        }
    }

    /// <summary>
    /// Gets the user-level variables
    /// </summary>
    public async Task<IGetUserVariablesListApiResponse> GetUserVariablesListAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default)
    {
        // Kept outside the try for the catch block's path report, as in the other request methods.
        var uriBuilderLocalVar = new UriBuilder();
        try
        {

            using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
            uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
            uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/actions/variables" : HttpClient.BaseAddress.AbsolutePath + "/user/actions/variables";

            System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);
            // Unset options are left out of the query entirely, so the server applies its own
            // defaults; page 2 with no limit gives the query "page=2".
            if (page.IsSet)
                parseQueryStringLocalVar["page"] = ClientUtils.ParameterToString(page.Value); // query parameter
            // An explicitly set limit is sent even when it is zero, because only IsSet decides
            // inclusion.
            if (limit.IsSet)
                parseQueryStringLocalVar["limit"] = ClientUtils.ParameterToString(limit.Value); // query parameter
            // The paging parameters are written to the builder first; the query-string credentials
            // below are then appended to the same collection.
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            
            
            // Collects each credential fetched for this list request so a 429 can rate-limit all
            // of them.
            List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
            ApiKeyToken tokenApiKeyXMivazaOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyXMivazaOTPLocalVar);
            tokenApiKeyXMivazaOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenApiKeyAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyAuthorizationLocalVar);
            tokenApiKeyAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
            tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenApiKeyAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyAccessTokenLocalVar);
            tokenApiKeyAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            ApiKeyToken tokenApiKeySudoQueryLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeySudoQueryLocalVar);
            tokenApiKeySudoQueryLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            ApiKeyToken tokenApiKeyTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyTokenLocalVar);
            tokenApiKeyTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            // Taken after both paging parameters and credentials are in the collection, so the
            // final URI carries all of them.
            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
            BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasicLocalVar);
            tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


            string[] acceptLocalVars = new string[] { 
                "application/json"
            };

            string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
            if (acceptLocalVar != null)
                httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

            httpRequestMessageLocalVar.Method = new HttpMethod("GET");
            DateTime requestedAtLocalVar = DateTime.UtcNow;

            using var responseLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
            
            var responseContentLocalVar = await responseLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
            // The list endpoint's template path is stored on the response, not the resolved path
            // with its query string.
            var apiResponseLocalVar = new GetUserVariablesListApiResponse(LoggerFactory.CreateLogger<GetUserVariablesListApiResponse>(), httpRequestMessageLocalVar, responseLocalVar, responseContentLocalVar, "/user/actions/variables", requestedAtLocalVar, _jsonSerializerOptions);
            AfterGetUserVariablesListDefaultImplementation(apiResponseLocalVar, page, limit);

            Events.ExecuteOnGetUserVariablesList(apiResponseLocalVar);
            // A 429 starts rate limiting on every credential collected above before the response
            // is returned.
            if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                    tokenBaseLocalVar.BeginRateLimit();
                
            return apiResponseLocalVar;

        }
        catch(Exception e) 
        {
            // Page and limit are forwarded so the error hook can see which page request failed.
            OnErrorGetUserVariablesListDefaultImplementation(e, "/user/actions/variables", uriBuilderLocalVar.Path, page, limit);
            Events.ExecuteOnErrorGetUserVariablesList(e);
            throw;
        }
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    private void AfterGetVerificationTokenDefaultImplementation(IGetVerificationTokenApiResponse apiResponseLocalVar)
    {
        // Logs timing, status and path at Information level for the verification token request.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Logs an error that occurred while sending the request
    /// </summary>
    private void OnErrorGetVerificationTokenDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar)
    {
        // Logs the exception with the same fixed message used by the other error hooks.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Gets a token to verify a GPG key
    /// </summary>
    public async Task<IGetVerificationTokenApiResponse?> GetVerificationTokenOrDefaultAsync(CancellationToken cancellationToken = default)
    {
        try
        {
            // Delegates to the throwing version and converts any exception into null.
            return await GetVerificationTokenAsync(cancellationToken).ConfigureAwait(false);
        }
        catch(Exception)
        {
            // Returned for any failure, so callers must check for null before reading the
            // response.
            return null;
        }
    }

    /// <summary>
    /// Gets a token to verify a GPG key
    /// </summary>
    public async Task<IGetVerificationTokenApiResponse> GetVerificationTokenAsync(CancellationToken cancellationToken = default)
    {
        // Declared before the try so the catch block can report whatever path had been built.
        var uriBuilderLocalVar = new UriBuilder();
        try
        {

            using HttpRequestMessage httpRequestMessageLocalVar = new HttpRequestMessage();
            uriBuilderLocalVar.Host = HttpClient.BaseAddress.Host;
            uriBuilderLocalVar.Port = HttpClient.BaseAddress.Port;
            uriBuilderLocalVar.Scheme = HttpClient.BaseAddress.Scheme;
            // The same base-path rule applies: "/" yields "/user/gpg_key_token", a base path of
            // "/api/v1" yields "/api/v1/user/gpg_key_token".
            uriBuilderLocalVar.Path = HttpClient.BaseAddress.AbsolutePath == "/" ? "/user/gpg_key_token" : HttpClient.BaseAddress.AbsolutePath + "/user/gpg_key_token";

            System.Collections.Specialized.NameValueCollection parseQueryStringLocalVar = System.Web.HttpUtility.ParseQueryString(string.Empty);



            List<TokenBase> tokenBaseLocalVars = new List<TokenBase>();
            ApiKeyToken tokenApiKeyXMivazaOTPLocalVar = await ApiKeyProvider.GetAsync("X-MIVAZA-OTP", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyXMivazaOTPLocalVar);
            tokenApiKeyXMivazaOTPLocalVar.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenApiKeyAuthorizationLocalVar = await ApiKeyProvider.GetAsync("Authorization", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyAuthorizationLocalVar);
            tokenApiKeyAuthorizationLocalVar.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenApiKeySudoLocalVar = await ApiKeyProvider.GetAsync("Sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeySudoLocalVar);
            tokenApiKeySudoLocalVar.UseInHeader(httpRequestMessageLocalVar);
            ApiKeyToken tokenApiKeyAccessTokenLocalVar = await ApiKeyProvider.GetAsync("access_token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyAccessTokenLocalVar);
            tokenApiKeyAccessTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            ApiKeyToken tokenApiKeySudoQueryLocalVar = await ApiKeyProvider.GetAsync("sudo", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeySudoQueryLocalVar);
            tokenApiKeySudoQueryLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();
            ApiKeyToken tokenApiKeyTokenLocalVar = await ApiKeyProvider.GetAsync("token", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenApiKeyTokenLocalVar);
            tokenApiKeyTokenLocalVar.UseInQuery(httpRequestMessageLocalVar, uriBuilderLocalVar, parseQueryStringLocalVar);
            uriBuilderLocalVar.Query = parseQueryStringLocalVar.ToString();

            httpRequestMessageLocalVar.RequestUri = uriBuilderLocalVar.Uri;
            BasicToken tokenBasicLocalVar = await BasicTokenProvider.GetAsync("", cancellationToken).ConfigureAwait(false);
            tokenBaseLocalVars.Add(tokenBasicLocalVar);
            tokenBasicLocalVar.UseInHeader(httpRequestMessageLocalVar, "");


            // Unlike the other requests in this class, this one asks for plain text instead of
            // JSON.
            string[] acceptLocalVars = new string[] { 
                "text/plain"
            };

            string acceptLocalVar = ClientUtils.SelectHeaderAccept(acceptLocalVars);
            if (acceptLocalVar != null)
                httpRequestMessageLocalVar.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue(acceptLocalVar));

            httpRequestMessageLocalVar.Method = new HttpMethod("GET");
            DateTime requestedAtLocalVar = DateTime.UtcNow;

            // The request message is disposed at method exit by its using declaration, after the
            // response object has been built from it.
            using var responseLocalVar = await HttpClient.SendAsync(httpRequestMessageLocalVar, cancellationToken).ConfigureAwait(false);
            
            var responseContentLocalVar = await responseLocalVar.Content.ReadAsStringAsync().ConfigureAwait(false);
            var apiResponseLocalVar = new GetVerificationTokenApiResponse(LoggerFactory.CreateLogger<GetVerificationTokenApiResponse>(), httpRequestMessageLocalVar, responseLocalVar, responseContentLocalVar, "/user/gpg_key_token", requestedAtLocalVar, _jsonSerializerOptions);
            AfterGetVerificationTokenDefaultImplementation(apiResponseLocalVar);

            Events.ExecuteOnGetVerificationToken(apiResponseLocalVar);
            // Only status 429 triggers rate limiting; other error statuses are returned without
            // touching the credentials.
            if (apiResponseLocalVar.StatusCode == System.Net.HttpStatusCode.TooManyRequests)
                foreach (var tokenBaseLocalVar in tokenBaseLocalVars)
                    tokenBaseLocalVar.BeginRateLimit();
                
            return apiResponseLocalVar;

        }
        catch(Exception e) 
        {
            // Runs the error hook and event, then the exception is rethrown unchanged.
            OnErrorGetVerificationTokenDefaultImplementation(e, "/user/gpg_key_token", uriBuilderLocalVar.Path);
            Events.ExecuteOnErrorGetVerificationToken(e);
            throw;
        }
    }

    /// <summary>
    /// Validates the request parameters
    /// </summary>
    private void ValidateUpdateUserSecret(string secretname, Option<CreateOrUpdateSecretOption?> body)
    {
        // A null secret name is rejected before any request is built.
        if (secretname == null)
            throw new ArgumentNullException(nameof(secretname));

        // An unset body is allowed; a body that is set but holds null is rejected, so an explicit
        // null can never be sent.
        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body));
    }

    /// <summary>
    /// Processes the server response
    /// </summary>
    private void AfterUpdateUserSecretDefaultImplementation(IUpdateUserSecretApiResponse apiResponseLocalVar, string secretname, Option<CreateOrUpdateSecretOption?> body)
    {
        // Logs timing, status and path for the secret update; the secret name and body are not
        // written to the log by this hook.
        Logger.LogInformation("{0,-9} | {1} | {3}", (apiResponseLocalVar.DownloadedAt - apiResponseLocalVar.RequestedAt).TotalSeconds, apiResponseLocalVar.StatusCode, apiResponseLocalVar.Path);
    }

    /// <summary>
    /// Logs an error that occurred while sending the request
    /// </summary>
    private void OnErrorUpdateUserSecretDefaultImplementation(Exception exceptionLocalVar, string pathFormatLocalVar, string pathLocalVar, string secretname, Option<CreateOrUpdateSecretOption?> body)
    {
        // Writes the exception with the fixed message; the secret name and body passed in are left
        // out of the log.
        Logger.LogError(exceptionLocalVar, "An error occurred while sending the request to the server.");
    }

    /// <summary>
    /// Create or Update a secret value in a user scope
    /// </summary>
    public async Task<IUpdateUserSecretApiResponse?> UpdateUserSecretOrDefaultAsync(string secretname, Option<CreateOrUpdateSecretOption?> body = default, CancellationToken cancellationToken = default)
    {
        // Any exception from the update call, including a failed validation or cancellation, is
        // caught here.
        try
        {
            return await UpdateUserSecretAsync(secretname, body, cancellationToken).ConfigureAwait(false);
        }
        catch(Exception)
        {
            // A null result replaces the exception, so callers cannot distinguish a rejected
            // argument from a failed request.
            return null;
        }
    }

}
