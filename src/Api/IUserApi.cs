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
    System.Threading.Tasks.Task<IUserUpdateOAuth2ApplicationApiResponse> UserUpdateOAuth2ApplicationAsync(long id, Mivaza.Net.Model.CreateOAuth2ApplicationOptions? body = default, System.Threading.CancellationToken cancellationToken = default);
    /// <example>
    /// 
    /// <code>
    /// 
    /// var result = await api.UserUpdateOAuth2ApplicationOrDefaultAsync(id, body);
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
    Task<IUserUpdateOAuth2ApplicationApiResponse?> UserUpdateOAuth2ApplicationOrDefaultAsync(long id, Mivaza.Net.Model.CreateOAuth2ApplicationOptions? body = default, CancellationToken cancellationToken = default);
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
