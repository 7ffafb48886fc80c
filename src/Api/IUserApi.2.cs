/*
 * Declares the asynchronous contract for a set of user-related remote operations: each method
 * takes its identifying arguments as plain strings or long ids, wraps every optional query value
 * or request body in Option<T>, accepts a cancellation token, and returns a Task of an
 * operation-specific response interface. Operations come in pairs, an Async method and an
 * OrDefaultAsync method with identical parameters and return type. The only shared state the
 * contract exposes is the Events object. No call order is imposed: every method stands alone and
 * can be awaited independently.
 */
using System.Net.Mime;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Inheriting IApi means an implementer must satisfy that contract too. Every member declared
    /// here belongs to a name-matched pair, so adding an operation with only one half breaks the
    /// layout the rest of the interface follows.
    /// </summary>
    public interface IUserApi : IApi
    {
        /// <summary>
        /// Only a getter is declared, so code that holds an IUserApi reference can read the shared
        /// UserApiEvents instance but cannot replace it through this interface.
        /// </summary>
        UserApiEvents Events { get; }
        /// <summary>
        /// The body is Option-wrapped and defaults to default(Option&lt;CreateRepoOption&gt;), so a
        /// call with no arguments compiles. The declaration says nothing about whether an empty
        /// request is accepted. The cancellation token defaults to default(CancellationToken),
        /// which equals CancellationToken.None and never signals cancellation.
        /// </summary>
        System.Threading.Tasks.Task<ICreateCurrentUserRepoApiResponse> CreateCurrentUserRepoAsync(Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateRepoOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// This has the same parameters and the same return type as CreateCurrentUserRepoAsync.
        /// Nothing in the declaration distinguishes the two beyond the name, which holds for every
        /// OrDefaultAsync method below, so check the implementing class before substituting one for
        /// the other.
        /// </summary>
        System.Threading.Tasks.Task<ICreateCurrentUserRepoApiResponse> CreateCurrentUserRepoOrDefaultAsync(Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateRepoOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// The variable name is a required plain string that comes before the optional body.
        /// Reordering these parameters would break positional callers, because a string cannot bind
        /// to an Option&lt;CreateVariableOption&gt;.
        /// </summary>
        System.Threading.Tasks.Task<ICreateUserVariableApiResponse> CreateUserVariableAsync(string variablename, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateVariableOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<ICreateUserVariableApiResponse> CreateUserVariableOrDefaultAsync(string variablename, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateVariableOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// The runner id is a string, whereas hooks, keys and OAuth2 applications below take a long
        /// id. A numeric runner id must therefore be formatted as text before it is passed here.
        /// </summary>
        System.Threading.Tasks.Task<IDeleteUserRunnerApiResponse> DeleteUserRunnerAsync(string runnerId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IDeleteUserRunnerApiResponse> DeleteUserRunnerOrDefaultAsync(string runnerId, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Deletion is addressed by secret name alone, with no body parameter.
        /// </summary>
        System.Threading.Tasks.Task<IDeleteUserSecretApiResponse> DeleteUserSecretAsync(string secretname, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IDeleteUserSecretApiResponse> DeleteUserSecretOrDefaultAsync(string secretname, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Deleting a variable takes only its name, matching the name-first shape of
        /// CreateUserVariableAsync and UpdateUserVariableAsync.
        /// </summary>
        System.Threading.Tasks.Task<IDeleteUserVariableApiResponse> DeleteUserVariableAsync(string variablename, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IDeleteUserVariableApiResponse> DeleteUserVariableOrDefaultAsync(string variablename, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// A single runner is fetched by the same string id type that DeleteUserRunnerAsync uses.
        /// </summary>
        System.Threading.Tasks.Task<IGetUserRunnerApiResponse> GetUserRunnerAsync(string runnerId, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IGetUserRunnerApiResponse> GetUserRunnerOrDefaultAsync(string runnerId, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Unlike most list operations in this interface, this one exposes no page or limit
        /// parameter, so callers cannot request a slice through this signature.
        /// </summary>
        System.Threading.Tasks.Task<IGetUserRunnersApiResponse> GetUserRunnersAsync(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IGetUserRunnersApiResponse> GetUserRunnersOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Reads settings with no input. The matching write is UpdateUserSettingsAsync, which takes
        /// an optional UserSettingsOptions body.
        /// </summary>
        System.Threading.Tasks.Task<IGetUserSettingsApiResponse> GetUserSettingsAsync(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IGetUserSettingsApiResponse> GetUserSettingsOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IGetUserVariableApiResponse> GetUserVariableAsync(string variablename, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IGetUserVariableApiResponse> GetUserVariableOrDefaultAsync(string variablename, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Page and limit are both Option&lt;int&gt;, so swapping them in a positional call
        /// compiles without complaint. Named arguments such as page: p, limit: l keep them
        /// straight, and the same applies to every page/limit pair in this interface.
        /// </summary>
        System.Threading.Tasks.Task<IGetUserVariablesListApiResponse> GetUserVariablesListAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IGetUserVariablesListApiResponse> GetUserVariablesListOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes nothing but the cancellation token.
        /// </summary>
        System.Threading.Tasks.Task<IGetVerificationTokenApiResponse> GetVerificationTokenAsync(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IGetVerificationTokenApiResponse> GetVerificationTokenOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// The body type is CreateOrUpdateSecretOption, and the interface declares no separate
        /// create-secret method. This is therefore the only method here that writes a secret,
        /// addressed by its name.
        /// </summary>
        System.Threading.Tasks.Task<IUpdateUserSecretApiResponse> UpdateUserSecretAsync(string secretname, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateOrUpdateSecretOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUpdateUserSecretApiResponse> UpdateUserSecretOrDefaultAsync(string secretname, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateOrUpdateSecretOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Both the Async and OrDefaultAsync forms accept an omitted body, because the Option
        /// defaults to default.
        /// </summary>
        System.Threading.Tasks.Task<IUpdateUserSettingsApiResponse> UpdateUserSettingsAsync(Mivaza.Net.Client.Option<Mivaza.Net.Model.UserSettingsOptions> body = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUpdateUserSettingsApiResponse> UpdateUserSettingsOrDefaultAsync(Mivaza.Net.Client.Option<Mivaza.Net.Model.UserSettingsOptions> body = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// The body is UpdateVariableOption, a different type from the CreateVariableOption used
        /// for creation, so a create payload cannot be passed here by mistake.
        /// </summary>
        System.Threading.Tasks.Task<IUpdateUserVariableApiResponse> UpdateUserVariableAsync(string variablename, Mivaza.Net.Client.Option<Mivaza.Net.Model.UpdateVariableOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUpdateUserVariableApiResponse> UpdateUserVariableOrDefaultAsync(string variablename, Mivaza.Net.Client.Option<Mivaza.Net.Model.UpdateVariableOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Adds addresses through CreateEmailOption. Removal at UserDeleteEmailAsync also passes
        /// its selection in a body, DeleteEmailOption, rather than as a path argument.
        /// </summary>
        System.Threading.Tasks.Task<IUserAddEmailApiResponse> UserAddEmailAsync(Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateEmailOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserAddEmailApiResponse> UserAddEmailOrDefaultAsync(Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateEmailOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Only the username is required. The note is an optional Option&lt;string&gt; that follows
        /// it, so a call with just a username compiles.
        /// </summary>
        System.Threading.Tasks.Task<IUserBlockUserApiResponse> UserBlockUserAsync(string username, Mivaza.Net.Client.Option<string> note = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserBlockUserApiResponse> UserBlockUserOrDefaultAsync(string username, Mivaza.Net.Client.Option<string> note = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Both parameters are plain strings, with username first and target second. Swapping them
        /// still compiles, so a positional call with the arguments reversed silently asks the
        /// reverse question.
        /// </summary>
        System.Threading.Tasks.Task<IUserCheckFollowingApiResponse> UserCheckFollowingAsync(string username, string target, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCheckFollowingApiResponse> UserCheckFollowingOrDefaultAsync(string username, string target, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes a single username, with no second party parameter.
        /// </summary>
        System.Threading.Tasks.Task<IUserCheckUserBlockApiResponse> UserCheckUserBlockAsync(string username, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCheckUserBlockApiResponse> UserCheckUserBlockOrDefaultAsync(string username, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// The body is a bare CreateHookOption, not Option-wrapped and without a default, so
        /// callers must always supply it. Contrast UserEditHookAsync, where the body is optional.
        /// </summary>
        System.Threading.Tasks.Task<IUserCreateHookApiResponse> UserCreateHookAsync(Mivaza.Net.Model.CreateHookOption body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCreateHookApiResponse> UserCreateHookOrDefaultAsync(Mivaza.Net.Model.CreateHookOption body, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// The body is required here as well. The same CreateOAuth2ApplicationOptions type is
        /// reused by UserUpdateOAuth2ApplicationAsync, so one payload shape serves both creation
        /// and update.
        /// </summary>
        System.Threading.Tasks.Task<IUserCreateOAuth2ApplicationApiResponse> UserCreateOAuth2ApplicationAsync(Mivaza.Net.Model.CreateOAuth2ApplicationOptions body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCreateOAuth2ApplicationApiResponse> UserCreateOAuth2ApplicationOrDefaultAsync(Mivaza.Net.Model.CreateOAuth2ApplicationOptions body, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Parameterless, like UserGetRunnerRegistrationTokenAsync, but the two return different
        /// response interfaces, so their results are not assignable to each other.
        /// </summary>
        System.Threading.Tasks.Task<IUserCreateRunnerRegistrationTokenApiResponse> UserCreateRunnerRegistrationTokenAsync(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCreateRunnerRegistrationTokenApiResponse> UserCreateRunnerRegistrationTokenOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// The username is required and the access-token body is optional. Tokens created this way
        /// are listed by UserGetTokensAsync and removed by UserDeleteAccessTokenAsync, all keyed by
        /// the same username parameter.
        /// </summary>
        System.Threading.Tasks.Task<IUserCreateTokenApiResponse> UserCreateTokenAsync(string username, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateAccessTokenOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCreateTokenApiResponse> UserCreateTokenOrDefaultAsync(string username, Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateAccessTokenOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Methods prefixed UserCurrent omit the subject-user parameter that their User
        /// counterparts take. UserCheckFollowingAsync takes username and target, while this takes
        /// only username. UserCurrentListFollowersAsync takes page and limit, while
        /// UserListFollowersAsync adds a leading username.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentCheckFollowingApiResponse> UserCurrentCheckFollowingAsync(string username, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentCheckFollowingApiResponse> UserCurrentCheckFollowingOrDefaultAsync(string username, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Owner and repo are both strings in that order, so reversing them compiles. The same pair
        /// appears in UserCurrentDeleteStarAsync and UserCurrentPutStarAsync.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentCheckStarringApiResponse> UserCurrentCheckStarringAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentCheckStarringApiResponse> UserCurrentCheckStarringOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes the same single username as UserCurrentPutFollowAsync, so the two differ only in
        /// the operation invoked.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentDeleteFollowApiResponse> UserCurrentDeleteFollowAsync(string username, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentDeleteFollowApiResponse> UserCurrentDeleteFollowOrDefaultAsync(string username, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// GPG keys and the keys handled by UserCurrentDeleteKeyAsync each take a long id with the
        /// same parameter name. An id meant for one compiles just as well when passed to the other.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentDeleteGPGKeyApiResponse> UserCurrentDeleteGPGKeyAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentDeleteGPGKeyApiResponse> UserCurrentDeleteGPGKeyOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Keys are identified by a long id here, as they are in UserCurrentGetKeyAsync.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentDeleteKeyApiResponse> UserCurrentDeleteKeyAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentDeleteKeyApiResponse> UserCurrentDeleteKeyOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Shares its exact parameter list with UserCurrentPutStarAsync and
        /// UserCurrentCheckStarringAsync.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentDeleteStarApiResponse> UserCurrentDeleteStarAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentDeleteStarApiResponse> UserCurrentDeleteStarOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Fetches one GPG key by the same long id that UserCurrentDeleteGPGKeyAsync accepts.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentGetGPGKeyApiResponse> UserCurrentGetGPGKeyAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentGetGPGKeyApiResponse> UserCurrentGetGPGKeyOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// The single-key read uses a long id, while UserCurrentListKeysAsync filters by an
        /// optional fingerprint string instead.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentGetKeyApiResponse> UserCurrentGetKeyAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentGetKeyApiResponse> UserCurrentGetKeyOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// This list has no username parameter, only the optional page and limit, which default
        /// independently of each other.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentListFollowersApiResponse> UserCurrentListFollowersAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentListFollowersApiResponse> UserCurrentListFollowersOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Has the same shape as UserCurrentListFollowersAsync but returns a different response
        /// interface.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentListFollowingApiResponse> UserCurrentListFollowingAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentListFollowingApiResponse> UserCurrentListFollowingOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Lists GPG keys with optional paging. The per-user form, UserListGPGKeysAsync, adds a
        /// leading username.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentListGPGKeysApiResponse> UserCurrentListGPGKeysAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentListGPGKeysApiResponse> UserCurrentListGPGKeysOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// The optional fingerprint comes first, ahead of page and limit. A positional call that
        /// starts with an Option&lt;int&gt; fails to compile rather than binding silently, because
        /// the first slot expects Option&lt;string&gt;.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentListKeysApiResponse> UserCurrentListKeysAsync(Mivaza.Net.Client.Option<string> fingerprint = default, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentListKeysApiResponse> UserCurrentListKeysOrDefaultAsync(Mivaza.Net.Client.Option<string> fingerprint = default, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Lists repositories with optional paging only. Creation goes through
        /// CreateCurrentUserRepoAsync, which takes a body instead.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentListReposApiResponse> UserCurrentListReposAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentListReposApiResponse> UserCurrentListReposOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes the same page/limit pair as the other UserCurrent lists. The per-user variant is
        /// UserListStarredAsync.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentListStarredApiResponse> UserCurrentListStarredAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentListStarredApiResponse> UserCurrentListStarredOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes optional paging only, and mirrors UserListSubscriptionsAsync without the username.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentListSubscriptionsApiResponse> UserCurrentListSubscriptionsAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentListSubscriptionsApiResponse> UserCurrentListSubscriptionsOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// The parameter is named form rather than body, unlike every other payload in this
        /// interface. Callers using named arguments must write form:, and a body: argument fails to
        /// compile.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentPostGPGKeyApiResponse> UserCurrentPostGPGKeyAsync(Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateGPGKeyOption> form = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentPostGPGKeyApiResponse> UserCurrentPostGPGKeyOrDefaultAsync(Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateGPGKeyOption> form = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Adds a key through an optional CreateKeyOption body, whereas the GPG variant uses the
        /// form parameter.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentPostKeyApiResponse> UserCurrentPostKeyAsync(Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateKeyOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentPostKeyApiResponse> UserCurrentPostKeyOrDefaultAsync(Mivaza.Net.Client.Option<Mivaza.Net.Model.CreateKeyOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Follows by username and is the counterpart to UserCurrentDeleteFollowAsync.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentPutFollowApiResponse> UserCurrentPutFollowAsync(string username, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentPutFollowApiResponse> UserCurrentPutFollowOrDefaultAsync(string username, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes the same owner/repo string pair as the unstar and check methods, so argument order
        /// matters in all three.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentPutStarApiResponse> UserCurrentPutStarAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentPutStarApiResponse> UserCurrentPutStarOrDefaultAsync(string owner, string repo, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// All four filters are optional. since and before are both Option&lt;DateTime&gt; and sit
        /// after page and limit, so a positional call must supply page and limit first, and
        /// swapping since with before compiles unnoticed.
        /// </summary>
        System.Threading.Tasks.Task<IUserCurrentTrackedTimesApiResponse> UserCurrentTrackedTimesAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, Mivaza.Net.Client.Option<System.DateTime> since = default, Mivaza.Net.Client.Option<System.DateTime> before = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserCurrentTrackedTimesApiResponse> UserCurrentTrackedTimesOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, Mivaza.Net.Client.Option<System.DateTime> since = default, Mivaza.Net.Client.Option<System.DateTime> before = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Both arguments are required strings, username then token. They are the same type, so
        /// passing them in the wrong order is not caught by the compiler.
        /// </summary>
        System.Threading.Tasks.Task<IUserDeleteAccessTokenApiResponse> UserDeleteAccessTokenAsync(string username, string token, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserDeleteAccessTokenApiResponse> UserDeleteAccessTokenOrDefaultAsync(string username, string token, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes no arguments. Setting an avatar goes through UserUpdateAvatarAsync with an
        /// optional UpdateUserAvatarOption body.
        /// </summary>
        System.Threading.Tasks.Task<IUserDeleteAvatarApiResponse> UserDeleteAvatarAsync(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserDeleteAvatarApiResponse> UserDeleteAvatarOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// The address to remove travels in an optional DeleteEmailOption body, so a call with no
        /// body compiles even though it names nothing to delete.
        /// </summary>
        System.Threading.Tasks.Task<IUserDeleteEmailApiResponse> UserDeleteEmailAsync(Mivaza.Net.Client.Option<Mivaza.Net.Model.DeleteEmailOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserDeleteEmailApiResponse> UserDeleteEmailOrDefaultAsync(Mivaza.Net.Client.Option<Mivaza.Net.Model.DeleteEmailOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Hooks are addressed by a long id, as they are in UserGetHookAsync and UserEditHookAsync.
        /// </summary>
        System.Threading.Tasks.Task<IUserDeleteHookApiResponse> UserDeleteHookAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserDeleteHookApiResponse> UserDeleteHookOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// OAuth2 applications are also addressed by a long id, using the same parameter name as
        /// hooks, so ids from the two families are interchangeable at compile time.
        /// </summary>
        System.Threading.Tasks.Task<IUserDeleteOAuth2ApplicationApiResponse> UserDeleteOAuth2ApplicationAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserDeleteOAuth2ApplicationApiResponse> UserDeleteOAuth2ApplicationOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// The id is required, but the EditHookOption body is optional, unlike UserCreateHookAsync,
        /// where the body must be given.
        /// </summary>
        System.Threading.Tasks.Task<IUserEditHookApiResponse> UserEditHookAsync(long id, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditHookOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserEditHookApiResponse> UserEditHookOrDefaultAsync(long id, Mivaza.Net.Client.Option<Mivaza.Net.Model.EditHookOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Looks up by username. UserGetCurrentAsync takes no username at all.
        /// </summary>
        System.Threading.Tasks.Task<IUserGetApiResponse> UserGetAsync(string username, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserGetApiResponse> UserGetOrDefaultAsync(string username, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserGetCurrentApiResponse> UserGetCurrentAsync(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserGetCurrentApiResponse> UserGetCurrentOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes a required username and nothing else, with no date or paging filters.
        /// </summary>
        System.Threading.Tasks.Task<IUserGetHeatmapDataApiResponse> UserGetHeatmapDataAsync(string username, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserGetHeatmapDataApiResponse> UserGetHeatmapDataOrDefaultAsync(string username, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserGetHookApiResponse> UserGetHookAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserGetHookApiResponse> UserGetHookOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// UserGetOAuth2ApplicationAsync and UserGetOauth2ApplicationAsync differ only in letter
        /// case. C# treats them as distinct members: this one takes a long id, while the other
        /// takes page and limit and returns a different response interface. Renaming either to
        /// match the other would make them collide.
        /// </summary>
        System.Threading.Tasks.Task<IUserGetOAuth2ApplicationApiResponse> UserGetOAuth2ApplicationAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserGetOAuth2ApplicationApiResponse> UserGetOAuth2ApplicationOrDefaultAsync(long id, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// This is the paged form whose name differs from the id-based
        /// UserGetOAuth2ApplicationAsync only in casing. Autocomplete can easily pick the wrong
        /// one.
        /// </summary>
        System.Threading.Tasks.Task<IUserGetOauth2ApplicationApiResponse> UserGetOauth2ApplicationAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserGetOauth2ApplicationApiResponse> UserGetOauth2ApplicationOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Parameterless, and it returns IUserGetRunnerRegistrationTokenApiResponse, which is
        /// distinct from the creation method's response type.
        /// </summary>
        System.Threading.Tasks.Task<IUserGetRunnerRegistrationTokenApiResponse> UserGetRunnerRegistrationTokenAsync(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserGetRunnerRegistrationTokenApiResponse> UserGetRunnerRegistrationTokenOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes only optional paging, with no username or filter parameters.
        /// </summary>
        System.Threading.Tasks.Task<IUserGetStopWatchesApiResponse> UserGetStopWatchesAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserGetStopWatchesApiResponse> UserGetStopWatchesOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// The username is required and paging is optional. The same username keys
        /// UserCreateTokenAsync and UserDeleteAccessTokenAsync.
        /// </summary>
        System.Threading.Tasks.Task<IUserGetTokensApiResponse> UserGetTokensAsync(string username, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserGetTokensApiResponse> UserGetTokensOrDefaultAsync(string username, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Parameter order is username, onlyPerformedBy as Option&lt;bool&gt;, date as
        /// Option&lt;DateTime&gt;, then page and limit. The three leading option types all differ,
        /// so misplacing one of them in a positional call fails to compile. Page and limit can
        /// still be swapped silently.
        /// </summary>
        System.Threading.Tasks.Task<IUserListActivityFeedsApiResponse> UserListActivityFeedsAsync(string username, Mivaza.Net.Client.Option<bool> onlyPerformedBy = default, Mivaza.Net.Client.Option<System.DateTime> date = default, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserListActivityFeedsApiResponse> UserListActivityFeedsOrDefaultAsync(string username, Mivaza.Net.Client.Option<bool> onlyPerformedBy = default, Mivaza.Net.Client.Option<System.DateTime> date = default, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Having the User prefix does not imply a username parameter. This list,
        /// UserListEmailsAsync, UserListHooksAsync and UserListTeamsAsync take none, while blocking
        /// and unblocking do take one.
        /// </summary>
        System.Threading.Tasks.Task<IUserListBlocksApiResponse> UserListBlocksAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserListBlocksApiResponse> UserListBlocksOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes no paging parameters, like GetUserRunnersAsync.
        /// </summary>
        System.Threading.Tasks.Task<IUserListEmailsApiResponse> UserListEmailsAsync(System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserListEmailsApiResponse> UserListEmailsOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Places the username before optional paging. Omitting the username is not possible
        /// because it has no default.
        /// </summary>
        System.Threading.Tasks.Task<IUserListFollowersApiResponse> UserListFollowersAsync(string username, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserListFollowersApiResponse> UserListFollowersOrDefaultAsync(string username, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Has the same signature shape as UserListFollowersAsync, with a distinct response type.
        /// </summary>
        System.Threading.Tasks.Task<IUserListFollowingApiResponse> UserListFollowingAsync(string username, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserListFollowingApiResponse> UserListFollowingOrDefaultAsync(string username, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// This is the per-user counterpart of UserCurrentListGPGKeysAsync, with the required
        /// username added in front.
        /// </summary>
        System.Threading.Tasks.Task<IUserListGPGKeysApiResponse> UserListGPGKeysAsync(string username, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserListGPGKeysApiResponse> UserListGPGKeysOrDefaultAsync(string username, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes optional paging and no username, even though single hooks elsewhere are addressed
        /// by a long id.
        /// </summary>
        System.Threading.Tasks.Task<IUserListHooksApiResponse> UserListHooksAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserListHooksApiResponse> UserListHooksOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Order is username, then the optional fingerprint, then page and limit. It mirrors
        /// UserCurrentListKeysAsync with username prepended.
        /// </summary>
        System.Threading.Tasks.Task<IUserListKeysApiResponse> UserListKeysAsync(string username, Mivaza.Net.Client.Option<string> fingerprint = default, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserListKeysApiResponse> UserListKeysOrDefaultAsync(string username, Mivaza.Net.Client.Option<string> fingerprint = default, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes a required username and optional paging. The no-username form is
        /// UserCurrentListReposAsync.
        /// </summary>
        System.Threading.Tasks.Task<IUserListReposApiResponse> UserListReposAsync(string username, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserListReposApiResponse> UserListReposOrDefaultAsync(string username, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Matches UserListReposAsync in shape but returns its own response interface.
        /// </summary>
        System.Threading.Tasks.Task<IUserListStarredApiResponse> UserListStarredAsync(string username, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserListStarredApiResponse> UserListStarredOrDefaultAsync(string username, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Per-user subscriptions, with paging optional and the username required.
        /// </summary>
        System.Threading.Tasks.Task<IUserListSubscriptionsApiResponse> UserListSubscriptionsAsync(string username, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserListSubscriptionsApiResponse> UserListSubscriptionsOrDefaultAsync(string username, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes optional paging only, with no username.
        /// </summary>
        System.Threading.Tasks.Task<IUserListTeamsApiResponse> UserListTeamsAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserListTeamsApiResponse> UserListTeamsOrDefaultAsync(Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Every parameter is optional: q as Option&lt;string&gt;, uid as Option&lt;long&gt;, then
        /// page and limit. A call with no arguments compiles, and q and uid cannot be confused
        /// positionally because their types differ.
        /// </summary>
        System.Threading.Tasks.Task<IUserSearchApiResponse> UserSearchAsync(Mivaza.Net.Client.Option<string> q = default, Mivaza.Net.Client.Option<long> uid = default, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserSearchApiResponse> UserSearchOrDefaultAsync(Mivaza.Net.Client.Option<string> q = default, Mivaza.Net.Client.Option<long> uid = default, Mivaza.Net.Client.Option<int> page = default, Mivaza.Net.Client.Option<int> limit = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes only the username and, unlike UserBlockUserAsync, has no note parameter.
        /// </summary>
        System.Threading.Tasks.Task<IUserUnblockUserApiResponse> UserUnblockUserAsync(string username, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserUnblockUserApiResponse> UserUnblockUserOrDefaultAsync(string username, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// The avatar payload is optional, so a no-argument call compiles. Removal is the separate
        /// parameterless UserDeleteAvatarAsync.
        /// </summary>
        System.Threading.Tasks.Task<IUserUpdateAvatarApiResponse> UserUpdateAvatarAsync(Mivaza.Net.Client.Option<Mivaza.Net.Model.UpdateUserAvatarOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserUpdateAvatarApiResponse> UserUpdateAvatarOrDefaultAsync(Mivaza.Net.Client.Option<Mivaza.Net.Model.UpdateUserAvatarOption> body = default, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Both the long id and the CreateOAuth2ApplicationOptions body are required, with no
        /// Option wrapper and no default. This differs from most update methods here, where the
        /// body may be omitted.
        /// </summary>
        System.Threading.Tasks.Task<IUserUpdateOAuth2ApplicationApiResponse> UserUpdateOAuth2ApplicationAsync(long id, Mivaza.Net.Model.CreateOAuth2ApplicationOptions body, System.Threading.CancellationToken cancellationToken = default);

        System.Threading.Tasks.Task<IUserUpdateOAuth2ApplicationApiResponse> UserUpdateOAuth2ApplicationOrDefaultAsync(long id, Mivaza.Net.Model.CreateOAuth2ApplicationOptions body, System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes no key id and no body, only the cancellation token, so nothing identifying a key
        /// passes through this signature.
        /// </summary>
        System.Threading.Tasks.Task<IUserVerifyGPGKeyApiResponse> UserVerifyGPGKeyAsync(System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// This closes the pairs. Like every OrDefaultAsync member, it repeats its partner's
        /// parameter list exactly.
        /// </summary>
        System.Threading.Tasks.Task<IUserVerifyGPGKeyApiResponse> UserVerifyGPGKeyOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);
    }
}
