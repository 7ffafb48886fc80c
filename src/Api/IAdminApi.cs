using System.Collections.Generic;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API
    /// </summary>
    public partial interface IAdminApi : IApi
    {
        /// <summary>
        /// Exposes the event emitter for the admin calls declared below. The OrDefault variants
        /// hand results they do not return to the default handler registered with the event
        /// emitter, so a caller that wants those results must register that handler before making
        /// the call.
        /// </summary>
        AdminApiEvents Events { get; }

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Add a badge to a user
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="body"></param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminAddUserBadgesApiResponse"/></returns>
        Task<IAdminAddUserBadgesApiResponse> AdminAddUserBadgesAsync(string username, Option<UserBadgeOption> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Add a badge to a user
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminAddUserBadgesApiResponse"/></returns>
        Task<IAdminAddUserBadgesApiResponse> AdminAddUserBadgesOrDefaultAsync(string username, Option<UserBadgeOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Adopt unadopted files as a repository
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminAdoptRepositoryApiResponse"/></returns>
        Task<IAdminAdoptRepositoryApiResponse> AdminAdoptRepositoryAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Adopt unadopted files as a repository
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminAdoptRepositoryApiResponse"/></returns>
        Task<IAdminAdoptRepositoryApiResponse> AdminAdoptRepositoryOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Create a hook
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCreateHookApiResponse"/></returns>
        Task<IAdminCreateHookApiResponse> AdminCreateHookAsync(CreateHookOption body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a hook
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCreateHookApiResponse"/></returns>
        Task<IAdminCreateHookApiResponse> AdminCreateHookOrDefaultAsync(CreateHookOption body, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Create an organization
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user that will own the created organization</param>
        /// <param name="organization"></param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCreateOrgApiResponse"/></returns>
        Task<IAdminCreateOrgApiResponse> AdminCreateOrgAsync(string username, CreateOrgOption organization, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create an organization
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user that will own the created organization</param>
        /// <param name="organization"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCreateOrgApiResponse"/></returns>
        Task<IAdminCreateOrgApiResponse> AdminCreateOrgOrDefaultAsync(string username, CreateOrgOption organization, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Add a public key on behalf of a user
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="key"></param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCreatePublicKeyApiResponse"/></returns>
        Task<IAdminCreatePublicKeyApiResponse> AdminCreatePublicKeyAsync(string username, Option<CreateKeyOption> key = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Add a public key on behalf of a user
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="key"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCreatePublicKeyApiResponse"/></returns>
        Task<IAdminCreatePublicKeyApiResponse> AdminCreatePublicKeyOrDefaultAsync(string username, Option<CreateKeyOption> key = default, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Create a repository on behalf of a user
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user. This user will own the created repository</param>
        /// <param name="repository"></param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCreateRepoApiResponse"/></returns>
        Task<IAdminCreateRepoApiResponse> AdminCreateRepoAsync(string username, CreateRepoOption repository, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a repository on behalf of a user
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user. This user will own the created repository</param>
        /// <param name="repository"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCreateRepoApiResponse"/></returns>
        Task<IAdminCreateRepoApiResponse> AdminCreateRepoOrDefaultAsync(string username, CreateRepoOption repository, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Get global actions runners registration token
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCreateRunnerRegistrationTokenApiResponse"/></returns>
        Task<IAdminCreateRunnerRegistrationTokenApiResponse> AdminCreateRunnerRegistrationTokenAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Get global actions runners registration token
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCreateRunnerRegistrationTokenApiResponse"/></returns>
        Task<IAdminCreateRunnerRegistrationTokenApiResponse> AdminCreateRunnerRegistrationTokenOrDefaultAsync(CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Create a user
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCreateUserApiResponse"/></returns>
        Task<IAdminCreateUserApiResponse> AdminCreateUserAsync(Option<CreateUserOption> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a user
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCreateUserApiResponse"/></returns>
        Task<IAdminCreateUserApiResponse> AdminCreateUserOrDefaultAsync(Option<CreateUserOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// List cron tasks
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCronListApiResponse"/></returns>
        Task<IAdminCronListApiResponse> AdminCronListAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List cron tasks
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCronListApiResponse"/></returns>
        Task<IAdminCronListApiResponse> AdminCronListOrDefaultAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Run cron task
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="task">task to run</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCronRunApiResponse"/></returns>
        Task<IAdminCronRunApiResponse> AdminCronRunAsync(string task, CancellationToken cancellationToken = default);

        /// <summary>
        /// Run cron task
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="task">task to run</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminCronRunApiResponse"/></returns>
        Task<IAdminCronRunApiResponse> AdminCronRunOrDefaultAsync(string task, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Delete a hook
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the hook to delete</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminDeleteHookApiResponse"/></returns>
        Task<IAdminDeleteHookApiResponse> AdminDeleteHookAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a hook
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the hook to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminDeleteHookApiResponse"/></returns>
        Task<IAdminDeleteHookApiResponse> AdminDeleteHookOrDefaultAsync(long id, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Delete unadopted files
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminDeleteUnadoptedRepositoryApiResponse"/></returns>
        Task<IAdminDeleteUnadoptedRepositoryApiResponse> AdminDeleteUnadoptedRepositoryAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete unadopted files
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminDeleteUnadoptedRepositoryApiResponse"/></returns>
        Task<IAdminDeleteUnadoptedRepositoryApiResponse> AdminDeleteUnadoptedRepositoryOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Delete a user
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user to delete</param>
        /// <param name="purge">Whether the user&#x27;s repositories and organizations (following repositories which the user owns) which the user is the sole member of should also be purged. (optional)</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminDeleteUserApiResponse"/></returns>
        Task<IAdminDeleteUserApiResponse> AdminDeleteUserAsync(string username, Option<bool> purge = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a user
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user to delete</param>
        /// <param name="purge">Whether the user&#x27;s repositories and organizations (following repositories which the user owns) which the user is the sole member of should also be purged. (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminDeleteUserApiResponse"/></returns>
        Task<IAdminDeleteUserApiResponse> AdminDeleteUserOrDefaultAsync(string username, Option<bool> purge = default, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Remove a badge from a user
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="body"></param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminDeleteUserBadgesApiResponse"/></returns>
        Task<IAdminDeleteUserBadgesApiResponse> AdminDeleteUserBadgesAsync(string username, Option<UserBadgeOption> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Remove a badge from a user
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminDeleteUserBadgesApiResponse"/></returns>
        Task<IAdminDeleteUserBadgesApiResponse> AdminDeleteUserBadgesOrDefaultAsync(string username, Option<UserBadgeOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Delete a user&#x27;s public key
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user</param>
        /// <param name="id">id of key to delete</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminDeleteUserPublicKeyApiResponse"/></returns>
        Task<IAdminDeleteUserPublicKeyApiResponse> AdminDeleteUserPublicKeyAsync(string username, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a user&#x27;s public key
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user</param>
        /// <param name="id">id of key to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminDeleteUserPublicKeyApiResponse"/></returns>
        Task<IAdminDeleteUserPublicKeyApiResponse> AdminDeleteUserPublicKeyOrDefaultAsync(string username, long id, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Update a hook
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the hook to update</param>
        /// <param name="body"></param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminEditHookApiResponse"/></returns>
        Task<IAdminEditHookApiResponse> AdminEditHookAsync(long id, Option<EditHookOption> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update a hook
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the hook to update</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminEditHookApiResponse"/></returns>
        Task<IAdminEditHookApiResponse> AdminEditHookOrDefaultAsync(long id, Option<EditHookOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Edit an existing user
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user to edit</param>
        /// <param name="body"></param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminEditUserApiResponse"/></returns>
        Task<IAdminEditUserApiResponse> AdminEditUserAsync(string username, Option<EditUserOption> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edit an existing user
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of user to edit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminEditUserApiResponse"/></returns>
        Task<IAdminEditUserApiResponse> AdminEditUserOrDefaultAsync(string username, Option<EditUserOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// List all email addresses
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminGetAllEmailsApiResponse"/></returns>
        Task<IAdminGetAllEmailsApiResponse> AdminGetAllEmailsAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List all email addresses
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminGetAllEmailsApiResponse"/></returns>
        Task<IAdminGetAllEmailsApiResponse> AdminGetAllEmailsOrDefaultAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// List all organizations
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminGetAllOrgsApiResponse"/></returns>
        Task<IAdminGetAllOrgsApiResponse> AdminGetAllOrgsAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List all organizations
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminGetAllOrgsApiResponse"/></returns>
        Task<IAdminGetAllOrgsApiResponse> AdminGetAllOrgsOrDefaultAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Get a hook
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the hook to get</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminGetHookApiResponse"/></returns>
        Task<IAdminGetHookApiResponse> AdminGetHookAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a hook
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminGetHookApiResponse"/></returns>
        Task<IAdminGetHookApiResponse> AdminGetHookOrDefaultAsync(long id, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Get global actions runners registration token
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns><see cref="Task"/> containing <see cref="IAdminGetRunnerRegistrationTokenApiResponse"/></returns>
        Task<IAdminGetRunnerRegistrationTokenApiResponse> AdminGetRunnerRegistrationTokenAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Get global actions runners registration token
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminGetRunnerRegistrationTokenApiResponse"/></returns>
        Task<IAdminGetRunnerRegistrationTokenApiResponse> AdminGetRunnerRegistrationTokenOrDefaultAsync(CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// List system&#x27;s webhooks
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="type">system, default &lt;empty&gt;: both, other values are invalid (optional)</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminListHooksApiResponse"/></returns>
        Task<IAdminListHooksApiResponse> AdminListHooksAsync(Option<int> page = default, Option<int> limit = default, Option<string> type = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List system&#x27;s webhooks
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="type">system, default &lt;empty&gt;: both, other values are invalid (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminListHooksApiResponse"/></returns>
        Task<IAdminListHooksApiResponse> AdminListHooksOrDefaultAsync(Option<int> page = default, Option<int> limit = default, Option<string> type = default, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// List a user&#x27;s badges
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminListUserBadgesApiResponse"/></returns>
        Task<IAdminListUserBadgesApiResponse> AdminListUserBadgesAsync(string username, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a user&#x27;s badges
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminListUserBadgesApiResponse"/></returns>
        Task<IAdminListUserBadgesApiResponse> AdminListUserBadgesOrDefaultAsync(string username, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Rename a user
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">existing username of user</param>
        /// <param name="body"></param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminRenameUserApiResponse"/></returns>
        Task<IAdminRenameUserApiResponse> AdminRenameUserAsync(string username, RenameUserOption body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Rename a user
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="username">existing username of user</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminRenameUserApiResponse"/></returns>
        Task<IAdminRenameUserApiResponse> AdminRenameUserOrDefaultAsync(string username, RenameUserOption body, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Search all emails
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="q">keyword (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminSearchEmailsApiResponse"/></returns>
        Task<IAdminSearchEmailsApiResponse> AdminSearchEmailsAsync(Option<string> q = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Search all emails
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="q">keyword (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminSearchEmailsApiResponse"/></returns>
        Task<IAdminSearchEmailsApiResponse> AdminSearchEmailsOrDefaultAsync(Option<string> q = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Search users according filter conditions
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="sourceId">ID of the user&#x27;s login source to search for (optional)</param>
        /// <param name="loginName">user&#x27;s login name to search for (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminSearchUsersApiResponse"/></returns>
        Task<IAdminSearchUsersApiResponse> AdminSearchUsersAsync(Option<long> sourceId = default, Option<string> loginName = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Search users according filter conditions
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="sourceId">ID of the user&#x27;s login source to search for (optional)</param>
        /// <param name="loginName">user&#x27;s login name to search for (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminSearchUsersApiResponse"/></returns>
        Task<IAdminSearchUsersApiResponse> AdminSearchUsersOrDefaultAsync(Option<long> sourceId = default, Option<string> loginName = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// List unadopted repositories
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="pattern">pattern of repositories to search for (optional)</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminUnadoptedListApiResponse"/></returns>
        Task<IAdminUnadoptedListApiResponse> AdminUnadoptedListAsync(Option<int> page = default, Option<int> limit = default, Option<string> pattern = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List unadopted repositories
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="pattern">pattern of repositories to search for (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IAdminUnadoptedListApiResponse"/></returns>
        Task<IAdminUnadoptedListApiResponse> AdminUnadoptedListOrDefaultAsync(Option<int> page = default, Option<int> limit = default, Option<string> pattern = default, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Delete a global runner
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runnerId">id of the runner</param>
        /// <returns><see cref="Task"/> containing <see cref="IDeleteAdminRunnerApiResponse"/></returns>
        Task<IDeleteAdminRunnerApiResponse> DeleteAdminRunnerAsync(string runnerId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a global runner
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IDeleteAdminRunnerApiResponse"/></returns>
        Task<IDeleteAdminRunnerApiResponse> DeleteAdminRunnerOrDefaultAsync(string runnerId, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Get an global actions runner
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runnerId">id of the runner</param>
        /// <returns><see cref="Task"/> containing <see cref="IGetAdminRunnerApiResponse"/></returns>
        Task<IGetAdminRunnerApiResponse> GetAdminRunnerAsync(string runnerId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get an global actions runner
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="runnerId">id of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IGetAdminRunnerApiResponse"/></returns>
        Task<IGetAdminRunnerApiResponse> GetAdminRunnerOrDefaultAsync(string runnerId, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <summary>
        /// Get all global actions runners
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns><see cref="Task"/> containing <see cref="IGetAdminRunnersApiResponse"/></returns>
        Task<IGetAdminRunnersApiResponse> GetAdminRunnersAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Get all global actions runners
        /// Returns null if status is default, otherwise passes result to the default handler registered with the event emitter.
        /// </summary>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns><see cref="Task"/> containing <see cref="IGetAdminRunnersApiResponse"/></returns>
        Task<IGetAdminRunnersApiResponse> GetAdminRunnersOrDefaultAsync(CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// Represents a response of type <see cref="Hook"/>.
    /// </summary>
    public partial interface IAdminCreateHookApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Hook>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="Hook"/> (Status code 201).
        /// </summary>
        bool IsCreated { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="Organization"/>.
    /// </summary>
    public partial interface IAdminCreateOrgApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Organization>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="Organization"/> (Status code 201).
        /// </summary>
        bool IsCreated { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 422).
        /// </summary>
        bool IsUnprocessableContent { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="PublicKey"/>.
    /// </summary>
    public partial interface IAdminCreatePublicKeyApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.PublicKey>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="PublicKey"/> (Status code 201).
        /// </summary>
        bool IsCreated { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 422).
        /// </summary>
        bool IsUnprocessableContent { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="Repository"/>.
    /// </summary>
    public partial interface IAdminCreateRepoApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.Repository>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="Repository"/> (Status code 201).
        /// </summary>
        bool IsCreated { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 400).
        /// </summary>
        bool IsBadRequest { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 404).
        /// </summary>
        bool IsNotFound { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 409).
        /// </summary>
        bool IsConflict { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 422).
        /// </summary>
        bool IsUnprocessableContent { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="string"/>.
    /// </summary>
    public partial interface IAdminCreateRunnerRegistrationTokenApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response type is OK (Status code 200).
        /// >A successful response.
        /// </summary>
        bool IsOk { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="User"/>.
    /// </summary>
    public partial interface IAdminCreateUserApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.ICreated<Mivaza.Net.Model.User>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="User"/> (Status code 201).
        /// </summary>
        bool IsCreated { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 400).
        /// </summary>
        bool IsBadRequest { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 422).
        /// </summary>
        bool IsUnprocessableContent { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="List{Cron}"/>.
    /// </summary>
    public partial interface IAdminCronListApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Cron>>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="List{Cron}"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="object"/>.
    /// </summary>
    public partial interface IAdminCronRunApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response type is empty (Status code 204).
        /// </summary>
        bool IsNoContent { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 404).
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="object"/>.
    /// </summary>
    public partial interface IAdminDeleteHookApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response type is empty (Status code 204).
        /// </summary>
        bool IsNoContent { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="object"/>.
    /// </summary>
    public partial interface IAdminDeleteUnadoptedRepositoryApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response type is empty (Status code 204).
        /// </summary>
        bool IsNoContent { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="object"/>.
    /// </summary>
    public partial interface IAdminDeleteUserApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response type is empty (Status code 204).
        /// </summary>
        bool IsNoContent { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 404).
        /// </summary>
        bool IsNotFound { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 422).
        /// </summary>
        bool IsUnprocessableContent { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="object"/>.
    /// </summary>
    public partial interface IAdminDeleteUserBadgesApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response type is empty (Status code 204).
        /// </summary>
        bool IsNoContent { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 422).
        /// </summary>
        bool IsUnprocessableContent { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="object"/>.
    /// </summary>
    public partial interface IAdminDeleteUserPublicKeyApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response type is empty (Status code 204).
        /// </summary>
        bool IsNoContent { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 404).
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="Hook"/>.
    /// </summary>
    public partial interface IAdminEditHookApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Hook>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="Hook"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="User"/>.
    /// </summary>
    public partial interface IAdminEditUserApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.User>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="User"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 400).
        /// </summary>
        bool IsBadRequest { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 422).
        /// </summary>
        bool IsUnprocessableContent { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="List{Email}"/>.
    /// </summary>
    public partial interface IAdminGetAllEmailsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Email>>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="List{Email}"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="List{Organization}"/>.
    /// </summary>
    public partial interface IAdminGetAllOrgsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Organization>>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="List{Organization}"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="Hook"/>.
    /// </summary>
    public partial interface IAdminGetHookApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<Mivaza.Net.Model.Hook>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="Hook"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="string"/>.
    /// </summary>
    public partial interface IAdminGetRunnerRegistrationTokenApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response type is OK (Status code 200).
        /// >A successful response.
        /// </summary>
        bool IsOk { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="List{Hook}"/>.
    /// </summary>
    public partial interface IAdminListHooksApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Hook>>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="List{Hook}"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="List{Badge}"/>.
    /// </summary>
    public partial interface IAdminListUserBadgesApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Badge>>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="List{Badge}"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 404).
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="object"/>.
    /// </summary>
    public partial interface IAdminRenameUserApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response type is empty (Status code 204).
        /// </summary>
        bool IsNoContent { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 422).
        /// </summary>
        bool IsUnprocessableContent { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="List{Email}"/>.
    /// </summary>
    public partial interface IAdminSearchEmailsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.Email>>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="List{Email}"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="List{User}"/>.
    /// </summary>
    public partial interface IAdminSearchUsersApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<Mivaza.Net.Model.User>>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="List{User}"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="List{string}"/>.
    /// </summary>
    public partial interface IAdminUnadoptedListApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<System.Collections.Generic.List<string>>
    {
        /// <summary>
        /// Returns true if the response type is <see cref="List{string}"/> (Status code 200).
        /// </summary>
        bool IsOk { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 403).
        /// </summary>
        bool IsForbidden { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="object"/>.
    /// </summary>
    public partial interface IDeleteAdminRunnerApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response type is empty (Status code 204).
        /// </summary>
        bool IsNoContent { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 400).
        /// </summary>
        bool IsBadRequest { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 404).
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="object"/>.
    /// </summary>
    public partial interface IGetAdminRunnerApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response is OK (Status code 200).
        /// </summary>
        bool IsOk { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 400).
        /// </summary>
        bool IsBadRequest { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 404).
        /// </summary>
        bool IsNotFound { get; }
    }

    /// <summary>
    /// Represents a response of type <see cref="object"/>.
    /// </summary>
    public partial interface IGetAdminRunnersApiResponse : Mivaza.Net.Client.IApiResponse
    {
        /// <summary>
        /// Returns true if the response is OK (Status code 200).
        /// </summary>
        bool IsOk { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 400).
        /// </summary>
        bool IsBadRequest { get; }


        /// <summary>
        /// Returns true if the response type is empty (Status code 404).
        /// </summary>
        bool IsNotFound { get; }
    }
}
