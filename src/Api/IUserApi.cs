using Microsoft.Extensions.DependencyInjection;
using System.Threading;
using System.Threading.Tasks;

namespace Mivaza.Net.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public interface IUserApi : IApi
{
    /// <summary>
    /// An event to track the health of <see cref="UserApi"/>.
    /// </summary>
    UserApiEvents Events { get; }

    /// <summary>
    /// List the authenticated user&#39;s webhooks
    /// </summary>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="page">Page number of the requested page (optional, default to 1)</param>
    /// <param name="limit">Page size of results (optional, default to 30)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserListHooksApiResponse.Ok()"/> returns <see cref="System.Collections.Generic.List{Hook}"/><br />
    /// </returns>
    System.Threading.Tasks.Task<IUserListHooksApiResponse> UserListHooksAsync(int? page = default, int? limit = default, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// List the authenticated user&#39;s webhooks
    /// </summary>
    /// <remarks>
    /// 200 - response returns an empty list when a user has no webhooks<br />
    /// </remarks>
    /// <example>
    /// 
    /// <code>
    /// 
    /// var result = await api.UserListHooksOrDefaultAsync(page, limit);
    /// // nullable System.Collections.Generic.List&lt;Hook&gt;
    /// var result?.Model;
    /// 
    /// </code>
    /// </example>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="page">Page number of the requested page (optional, default to 1)</param>
    /// <param name="limit">Page size of results (optional, default to 30)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserListHooksApiResponse.Ok()"/> returns <see cref="System.Collections.Generic.List{Hook}"/><br />
    /// </returns>
    Task<IUserListHooksApiResponse?> UserListHooksOrDefaultAsync(int? page = default, int? limit = default, CancellationToken cancellationToken = default);
    /// <summary>
    /// List the current user&#39;s &amp; organizations&#39; quota rules
    /// </summary>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    System.Threading.Tasks.Task<IUserListQuotaRulesApiResponse> UserListQuotaRulesAsync(System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// List the current user&#39;s &amp; organizations&#39; quota rules
    /// </summary>
    /// <example>
    /// 
    /// <code>
    /// 
    /// var result = await api.UserListQuotaRulesOrDefaultAsync();
    /// // nullable System.Collections.Generic.List&lt;QuotaRuleInfo&gt;
    /// var result?.Model;
    /// 
    /// </code>
    /// </example>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    Task<IUserListQuotaRulesApiResponse?> UserListQuotaRulesOrDefaultAsync(CancellationToken cancellationToken = default);
    /// <summary>
    /// List the authenticated user&#39;s public keys
    /// </summary>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="fingerprint">Fingerprint of public key (optional)</param>
    /// <param name="page">Page number of the requested page (optional, default to 1)</param>
    /// <param name="limit">Page size of results (optional, default to 30)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserListKeysApiResponse.Ok()"/> returns <see cref="System.Collections.Generic.List{PublicKey}"/><br />
    /// </returns>
    System.Threading.Tasks.Task<IUserListKeysApiResponse> UserListKeysAsync(string? fingerprint = default, int? page = default, int? limit = default, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// List the authenticated user&#39;s public keys
    /// </summary>
    /// <example>
    /// 
    /// <code>
    /// 
    /// var result = await api.UserListKeysOrDefaultAsync(fingerprint, page, limit);
    /// // nullable System.Collections.Generic.List&lt;PublicKey&gt;
    /// var result?.Model;
    /// 
    /// </code>
    /// </example>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="fingerprint">Fingerprint of public key (optional)</param>
    /// <param name="page">Page number of the requested page (optional, default to 1)</param>
    /// <param name="limit">Page size of results (optional, default to 30)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserListKeysApiResponse.Ok()"/> returns <see cref="System.Collections.Generic.List{PublicKey}"/><br />
    /// </returns>
    Task<IUserListKeysApiResponse?> UserListKeysOrDefaultAsync(string? fingerprint = default, int? page = default, int? limit = default, CancellationToken cancellationToken = default);
    /// <summary>
    /// List the repos owned by the authenticated user
    /// </summary>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="_private">Show private repositories (optional)</param>
    /// <param name="page">Page number of the requested page (optional, default to 1)</param>
    /// <param name="limit">Page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserListReposApiResponse.Ok()"/> returns <see cref="System.Collections.Generic.List{Repository}"/><br />
    /// </returns>
    System.Threading.Tasks.Task<IUserListReposApiResponse> UserListReposAsync(bool? _private = default, int? page = default, int? limit = default, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// List the repos owned by the authenticated user
    /// </summary>
    /// <example>
    /// 
    /// <code>
    /// 
    /// var result = await api.UserListReposOrDefaultAsync(_private, page, limit);
    /// // nullable System.Collections.Generic.List&lt;Repository&gt;
    /// var result?.Model;
    /// 
    /// </code>
    /// </example>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="_private">Show private repositories (optional)</param>
    /// <param name="page">Page number of the requested page (optional, default to 1)</param>
    /// <param name="limit">Page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserListReposApiResponse.Ok()"/> returns <see cref="System.Collections.Generic.List{Repository}"/><br />
    /// </returns>
    Task<IUserListReposApiResponse?> UserListReposOrDefaultAsync(bool? _private = default, int? page = default, int? limit = default, CancellationToken cancellationToken = default);
    /// <summary>
    /// List repositories the authenticated user has starred
    /// </summary>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="page">Page number of the requested page (optional, default to 1)</param>
    /// <param name="limit">Page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserListStarredApiResponse.Ok()"/> returns <see cref="System.Collections.Generic.List{Repository}"/><br />
    /// </returns>
    System.Threading.Tasks.Task<IUserListStarredApiResponse> UserListStarredAsync(int? page = default, int? limit = default, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// List repositories the authenticated user has starred
    /// </summary>
    /// <example>
    /// 
    /// <code>
    /// 
    /// var result = await api.UserListStarredOrDefaultAsync(page, limit);
    /// // nullable System.Collections.Generic.List&lt;Repository&gt;
    /// var result?.Model;
    /// 
    /// </code>
    /// </example>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="page">Page number of the requested page (optional, default to 1)</param>
    /// <param name="limit">Page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserListStarredApiResponse.Ok()"/> returns <see cref="System.Collections.Generic.List{Repository}"/><br />
    /// </returns>
    Task<IUserListStarredApiResponse?> UserListStarredOrDefaultAsync(int? page = default, int? limit = default, CancellationToken cancellationToken = default);
    /// <summary>
    /// List repositories watched by the authenticated user
    /// </summary>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="page">Page number of the requested page (optional, default to 1)</param>
    /// <param name="limit">Page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserListSubscriptionsApiResponse.Ok()"/> returns <see cref="System.Collections.Generic.List{Repository}"/><br />
    /// </returns>
    System.Threading.Tasks.Task<IUserListSubscriptionsApiResponse> UserListSubscriptionsAsync(int? page = default, int? limit = default, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// List repositories watched by the authenticated user
    /// </summary>
    /// <example>
    /// 
    /// <code>
    /// 
    /// var result = await api.UserListSubscriptionsOrDefaultAsync(page, limit);
    /// // nullable System.Collections.Generic.List&lt;Repository&gt;
    /// var result?.Model;
    /// 
    /// </code>
    /// </example>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="page">Page number of the requested page (optional, default to 1)</param>
    /// <param name="limit">Page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserListSubscriptionsApiResponse.Ok()"/> returns <see cref="System.Collections.Generic.List{Repository}"/><br />
    /// </returns>
    Task<IUserListSubscriptionsApiResponse?> UserListSubscriptionsOrDefaultAsync(int? page = default, int? limit = default, CancellationToken cancellationToken = default);
    /// <summary>
    /// List all the teams a user belongs to
    /// </summary>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="page">Page number of the requested page (optional, default to 1)</param>
    /// <param name="limit">Page size of results (optional, default to 30)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserListTeamsApiResponse.Ok()"/> returns <see cref="System.Collections.Generic.List{Team}"/><br />
    /// </returns>
    System.Threading.Tasks.Task<IUserListTeamsApiResponse> UserListTeamsAsync(int? page = default, int? limit = default, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// List all the teams a user belongs to
    /// </summary>
    /// <example>
    /// 
    /// <code>
    /// 
    /// var result = await api.UserListTeamsOrDefaultAsync(page, limit);
    /// // nullable System.Collections.Generic.List&lt;Team&gt;
    /// var result?.Model;
    /// 
    /// </code>
    /// </example>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="page">Page number of the requested page (optional, default to 1)</param>
    /// <param name="limit">Page size of results (optional, default to 30)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserListTeamsApiResponse.Ok()"/> returns <see cref="System.Collections.Generic.List{Team}"/><br />
    /// </returns>
    Task<IUserListTeamsApiResponse?> UserListTeamsOrDefaultAsync(int? page = default, int? limit = default, CancellationToken cancellationToken = default);
    /// <summary>
    /// Search for users
    /// </summary>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="q">Keyword (optional)</param>
    /// <param name="uid">ID of the user to search for (optional)</param>
    /// <param name="page">Page number of the requested page (optional, default to 1)</param>
    /// <param name="limit">Page size of results (optional, default to 30)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserSearchApiResponse.Ok()"/> returns <see cref="Mivaza.Net.Model.UserSearch200Response"/><br />
    /// </returns>
    System.Threading.Tasks.Task<IUserSearchApiResponse> UserSearchAsync(string? q = default, int? uid = default, int? page = default, int? limit = default, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Search for users
    /// </summary>
    /// <example>
    /// 
    /// <code>
    /// 
    /// var result = await api.UserSearchOrDefaultAsync(q, uid, page, limit);
    /// // nullable Mivaza.Net.Model.UserSearch200Response
    /// var result?.Model;
    /// 
    /// </code>
    /// </example>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="q">Keyword (optional)</param>
    /// <param name="uid">ID of the user to search for (optional)</param>
    /// <param name="page">Page number of the requested page (optional, default to 1)</param>
    /// <param name="limit">Page size of results (optional, default to 30)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserSearchApiResponse.Ok()"/> returns <see cref="Mivaza.Net.Model.UserSearch200Response"/><br />
    /// </returns>
    Task<IUserSearchApiResponse?> UserSearchOrDefaultAsync(string? q = default, int? uid = default, int? page = default, int? limit = default, CancellationToken cancellationToken = default);
    /// <summary>
    /// Unblock a user. Available only in MIVAZA v1.21. In later versions please use &#x60;UserUnblockUser&#x60; instead.
    /// </summary>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="username">username of the user</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    System.Threading.Tasks.Task<IUserUnblockUserApiResponse> UserUnblockUser121Async(string username, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Unblock a user. Available only in MIVAZA v1.21. In later versions please use &#x60;UserUnblockUser&#x60; instead.
    /// </summary>
    /// <example>
    /// 
    /// <code>
    /// 
    /// var result = await api.UserUnblockUser121OrDefaultAsync(username);
    /// 
    /// </code>
    /// </example>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="username">username of the user</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    Task<IUserUnblockUserApiResponse?> UserUnblockUser121OrDefaultAsync(string username, CancellationToken cancellationToken = default);
    /// <summary>
    /// Update Avatar
    /// </summary>
    /// <remarks>
    /// Update Avatar
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    System.Threading.Tasks.Task<IUserUpdateAvatarApiResponse> UserUpdateAvatarAsync(Mivaza.Net.Model.UpdateUserAvatarOption? optionsImage = default, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Update Avatar
    /// </summary>
    /// <remarks>
    /// Update Avatar
    /// </remarks>
    /// <example>
    /// 
    /// <code>
    /// 
    /// var result = await api.UserUpdateAvatarOrDefaultAsync(optionsImage);
    /// 
    /// </code>
    /// </example>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    Task<IUserUpdateAvatarApiResponse?> UserUpdateAvatarOrDefaultAsync(Mivaza.Net.Model.UpdateUserAvatarOption? optionsImage = default, CancellationToken cancellationToken = default);
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserUpdateOAuth2ApplicationApiResponse.Ok()"/> returns <see cref="Mivaza.Net.Model.OAuth2Application"/><br />
    /// </returns>
    System.Threading.Tasks.Task<IUserUpdateOAuth2ApplicationApiResponse> UserUpdateOAuth2ApplicationAsync(Mivaza.Net.Model.CreateOAuth2ApplicationOptions? body = default, System.Threading.CancellationToken cancellationToken = default);
    /// <example>
    /// 
    /// <code>
    /// 
    /// var result = await api.UserUpdateOAuth2ApplicationOrDefaultAsync(body);
    /// // nullable Mivaza.Net.Model.OAuth2Application
    /// var result?.Model;
    /// 
    /// </code>
    /// </example>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserUpdateOAuth2ApplicationApiResponse.Ok()"/> returns <see cref="Mivaza.Net.Model.OAuth2Application"/><br />
    /// </returns>
    Task<IUserUpdateOAuth2ApplicationApiResponse?> UserUpdateOAuth2ApplicationOrDefaultAsync(Mivaza.Net.Model.CreateOAuth2ApplicationOptions? body = default, CancellationToken cancellationToken = default);
    /// <summary>
    /// Verify a GPG key
    /// </summary>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserVerifyGPGKeyApiResponse.Created()"/> returns <see cref="Mivaza.Net.Model.GPGKey"/><br />
    /// </returns>
    System.Threading.Tasks.Task<IUserVerifyGPGKeyApiResponse> UserVerifyGPGKeyAsync(Mivaza.Net.Model.VerifyGPGKeyOptions optionsFormData, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Verify a GPG key
    /// </summary>
    /// <example>
    /// 
    /// <code>
    /// 
    /// var result = await api.UserVerifyGPGKeyOrDefaultAsync(optionsFormData);
    /// // nullable Mivaza.Net.Model.GPGKey
    /// var result?.Model;
    /// 
    /// </code>
    /// </example>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call.</exception>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>
    /// <br />
    /// <see cref="IUserVerifyGPGKeyApiResponse.Created()"/> returns <see cref="Mivaza.Net.Model.GPGKey"/><br />
    /// </returns>
    Task<IUserVerifyGPGKeyApiResponse?> UserVerifyGPGKeyOrDefaultAsync(Mivaza.Net.Model.VerifyGPGKeyOptions optionsFormData, CancellationToken cancellationToken = default);
}
/// <summary>
/// The Hooks reply declares no status flags here, only the Ok accessor inherited from IOk.
/// </summary>
public interface IUserListHooksApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Hook>>
{

}
/// <summary>
/// Each flag listed here must be implemented by the matching response class. Adding a flag requires
/// adding the matching status check to that class.
/// </summary>
public interface IUserListKeysApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.PublicKey>>
{
    bool IsOk { get; }
    bool IsNotFound { get; }
}
/// <summary>
/// This has the same flags as the keys reply, but the payload is a list of Repository.
/// </summary>
public interface IUserListReposApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Repository>>
{
    bool IsOk { get; }
    bool IsNotFound { get; }
}
/// <summary>
/// Starred listing is the only user list here that also exposes 403.
/// </summary>
public interface IUserListStarredApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Repository>>
{
    bool IsOk { get; }
    bool IsForbidden { get; }
    bool IsNotFound { get; }
}
/// <summary>
/// Watched repositories are exposed as a list of Repository with 200 and 404 flags.
/// </summary>
public interface IUserListSubscriptionsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Repository>>
{
    bool IsOk { get; }
    bool IsNotFound { get; }
}
/// <summary>
/// Only 200 is exposed, so other statuses must be read from StatusCode.
/// </summary>
public interface IUserListTeamsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Team>>
{
    bool IsOk { get; }
}
/// <summary>
/// The OK payload here is a single search result object, not a list.
/// </summary>
public interface IUserSearchApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.UserSearch200Response>
{
    bool IsOk { get; }
}
/// <summary>
/// There is no IOk here, because none of the exposed statuses carries a decoded body.
/// </summary>
public interface IUserUnblockUserApiResponse : Mivaza.Net.Client.IApiResponse
{
    bool IsNoContent { get; }
    bool IsNotFound { get; }
    bool IsUnprocessableContent { get; }
}
/// <summary>
/// Only a 204 success is exposed, so there is no body to decode.
/// </summary>
public interface IUserUpdateAvatarApiResponse : Mivaza.Net.Client.IApiResponse
{
    bool IsNoContent { get; }
}
/// <summary>
/// The OK payload is a single OAuth2Application.
/// </summary>
public interface IUserUpdateOAuth2ApplicationApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.OAuth2Application>
{
    bool IsOk { get; }
    bool IsNotFound { get; }
}
/// <summary>
/// The payload comes through ICreated instead of IOk, matching the 201 success status.
/// </summary>
public interface IUserVerifyGPGKeyApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.GPGKey>
{
    bool IsCreated { get; }
    bool IsNotFound { get; }
    bool IsUnprocessableContent { get; }
}
