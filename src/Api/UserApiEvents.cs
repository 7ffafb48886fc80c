/*
 * Lets outside code observe the results of user-related API calls through pairs of events. In each
 * pair, one event carries a response wrapped in an ApiResponseEventArgs and the other carries an
 * exception wrapped in an ExceptionEventArgs. Code in the same assembly reports an outcome by
 * calling the matching internal Execute method, which builds the args and invokes the attached
 * handlers with this instance as sender. The only state is the handler list behind each event,
 * held per instance. Nothing links a success raise to its error raise, so the caller decides which
 * of the two fires for a given call.
 */
using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Every event here is field-like. Outside code can only add or remove handlers with += and -=,
    /// and only methods of this class can invoke them. The internal Execute methods are therefore
    /// the one route other code in the assembly has for raising them. Each attached delegate holds
    /// a reference to its target, so a subscriber stays reachable for as long as this instance is,
    /// unless it detaches.
    /// </summary>
    public class UserApiEvents
    {
        /// <summary>
        /// Typed with the shared ApiResponseEventArgs rather than a per-operation args type, so one
        /// handler method can be attached to this and any other success event at once.
        /// </summary>
        public event EventHandler<Client.ApiResponseEventArgs> OnCreateCurrentUserRepo;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorCreateCurrentUserRepo;
        /// <summary>
        /// Takes a RepositoryApi response type although it sits among UserApi events, so a handler
        /// here should expect a RepositoryApi.CreateCurrentUserRepoApiResponse inside the args.
        /// </summary>
        internal void ExecuteOnCreateCurrentUserRepo(RepositoryApi.CreateCurrentUserRepoApiResponse apiResponse)
        {
            // The ?. reads the delegate once and invokes that value. A concurrent removal of the
            // last handler therefore cannot slip between the null check and the call. When the
            // value is null, the argument list is not evaluated, so no args object is created at
            // all.
            OnCreateCurrentUserRepo?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorCreateCurrentUserRepo(Exception exception)
        {
            // The exception is handed to handlers as a value inside the args and is not rethrown
            // here. Once the handlers finish, control returns normally to the caller.
            OnErrorCreateCurrentUserRepo?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnCreateUserVariable;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorCreateUserVariable;
        /// <summary>
        /// Handlers run synchronously on the thread that calls this method, in the order they were
        /// added. This method returns only after the last one has finished.
        /// </summary>
        internal void ExecuteOnCreateUserVariable(UserApi.CreateUserVariableApiResponse apiResponse)
        {
            OnCreateUserVariable?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorCreateUserVariable(Exception exception)
        {
            OnErrorCreateUserVariable?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnDeleteUserRunner;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorDeleteUserRunner;
        internal void ExecuteOnDeleteUserRunner(UserApi.DeleteUserRunnerApiResponse apiResponse)
        {
            // If a handler throws, the handlers after it in the list are skipped and the exception
            // propagates out of this method. It is not routed to OnErrorDeleteUserRunner; that
            // happens only if the caller chooses to do so.
            OnDeleteUserRunner?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorDeleteUserRunner(Exception exception)
        {
            OnErrorDeleteUserRunner?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnDeleteUserSecret;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorDeleteUserSecret;
        internal void ExecuteOnDeleteUserSecret(UserApi.DeleteUserSecretApiResponse apiResponse)
        {
            // A fresh args object is built for each raise, but every handler in that raise
            // receives the same instance.
            OnDeleteUserSecret?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorDeleteUserSecret(Exception exception)
        {
            OnErrorDeleteUserSecret?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnDeleteUserVariable;
        /// <summary>
        /// Adding the same handler twice makes it run twice per raise. A single -= removes only the
        /// most recently added copy.
        /// </summary>
        public event EventHandler<Client.ExceptionEventArgs> OnErrorDeleteUserVariable;
        internal void ExecuteOnDeleteUserVariable(UserApi.DeleteUserVariableApiResponse apiResponse)
        {
            OnDeleteUserVariable?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorDeleteUserVariable(Exception exception)
        {
            OnErrorDeleteUserVariable?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnGetUserRunner;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorGetUserRunner;
        internal void ExecuteOnGetUserRunner(UserApi.GetUserRunnerApiResponse apiResponse)
        {
            // The sender is this instance, so a handler shared across several UserApiEvents
            // objects can tell which one raised the event.
            OnGetUserRunner?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetUserRunner(Exception exception)
        {
            OnErrorGetUserRunner?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnGetUserRunners;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorGetUserRunners;
        /// <summary>
        /// Differs from the runner event above only by the trailing s. The two are separate events
        /// with separate response types, so subscribing to one does not deliver the other.
        /// </summary>
        internal void ExecuteOnGetUserRunners(UserApi.GetUserRunnersApiResponse apiResponse)
        {
            OnGetUserRunners?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetUserRunners(Exception exception)
        {
            OnErrorGetUserRunners?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnGetUserSettings;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorGetUserSettings;
        internal void ExecuteOnGetUserSettings(UserApi.GetUserSettingsApiResponse apiResponse)
        {
            OnGetUserSettings?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// The exception is not checked for null here; whatever the caller passes goes straight
        /// into the ExceptionEventArgs constructor.
        /// </summary>
        internal void ExecuteOnErrorGetUserSettings(Exception exception)
        {
            OnErrorGetUserSettings?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnGetUserVariable;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorGetUserVariable;
        /// <summary>
        /// The response is not checked for null either. A null argument is placed into the args as
        /// is, and the handlers are still invoked.
        /// </summary>
        internal void ExecuteOnGetUserVariable(UserApi.GetUserVariableApiResponse apiResponse)
        {
            OnGetUserVariable?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetUserVariable(Exception exception)
        {
            OnErrorGetUserVariable?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnGetUserVariablesList;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorGetUserVariablesList;
        internal void ExecuteOnGetUserVariablesList(UserApi.GetUserVariablesListApiResponse apiResponse)
        {
            // A handler added while this raise is running is not called until the next raise. The
            // invocation walks the delegate list exactly as it stood when ?. read it.
            OnGetUserVariablesList?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetUserVariablesList(Exception exception)
        {
            OnErrorGetUserVariablesList?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnGetVerificationToken;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorGetVerificationToken;
        internal void ExecuteOnGetVerificationToken(UserApi.GetVerificationTokenApiResponse apiResponse)
        {
            // The args type is shared by every success event. A handler that needs members of
            // GetVerificationTokenApiResponse has to test or cast the carried response to that
            // type first.
            OnGetVerificationToken?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetVerificationToken(Exception exception)
        {
            OnErrorGetVerificationToken?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUpdateUserSecret;
        /// <summary>
        /// Raising this error event never raises OnUpdateUserSecret, and the reverse also holds.
        /// The pairing exists only by name, and the caller picks which one to fire.
        /// </summary>
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUpdateUserSecret;
        internal void ExecuteOnUpdateUserSecret(UserApi.UpdateUserSecretApiResponse apiResponse)
        {
            OnUpdateUserSecret?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUpdateUserSecret(Exception exception)
        {
            OnErrorUpdateUserSecret?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUpdateUserSettings;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUpdateUserSettings;
        internal void ExecuteOnUpdateUserSettings(UserApi.UpdateUserSettingsApiResponse apiResponse)
        {
            // With no subscribers, a raise costs a single null check and is not an error. The
            // response then simply goes nowhere through this class.
            OnUpdateUserSettings?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUpdateUserSettings(Exception exception)
        {
            OnErrorUpdateUserSettings?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUpdateUserVariable;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUpdateUserVariable;
        internal void ExecuteOnUpdateUserVariable(UserApi.UpdateUserVariableApiResponse apiResponse)
        {
            OnUpdateUserVariable?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// Handler lists are stored per instance. An error raised on one UserApiEvents object is
        /// never seen by handlers attached to a different object.
        /// </summary>
        internal void ExecuteOnErrorUpdateUserVariable(Exception exception)
        {
            OnErrorUpdateUserVariable?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserAddEmail;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserAddEmail;
        internal void ExecuteOnUserAddEmail(UserApi.UserAddEmailApiResponse apiResponse)
        {
            // A handler removed while this raise is in progress still gets called this time,
            // because the list being walked was read before the first handler ran.
            OnUserAddEmail?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserAddEmail(Exception exception)
        {
            OnErrorUserAddEmail?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserBlockUser;
        /// <summary>
        /// Adding and removing handlers on a field-like event is atomic, so subscribers may attach
        /// from several threads without their own lock. The raise itself takes no lock.
        /// </summary>
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserBlockUser;
        internal void ExecuteOnUserBlockUser(UserApi.UserBlockUserApiResponse apiResponse)
        {
            OnUserBlockUser?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserBlockUser(Exception exception)
        {
            OnErrorUserBlockUser?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCheckFollowing;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCheckFollowing;
        internal void ExecuteOnUserCheckFollowing(UserApi.UserCheckFollowingApiResponse apiResponse)
        {
            // The response is seen by handlers only during this call. The class keeps no copy of
            // it, so a subscriber added later cannot retrieve it from here.
            OnUserCheckFollowing?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCheckFollowing(Exception exception)
        {
            OnErrorUserCheckFollowing?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCheckUserBlock;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCheckUserBlock;
        internal void ExecuteOnUserCheckUserBlock(UserApi.UserCheckUserBlockApiResponse apiResponse)
        {
            OnUserCheckUserBlock?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// An exception thrown by an error handler also escapes this method. It raises no further
        /// event, and the original exception remains reachable only through the args the handlers
        /// received.
        /// </summary>
        internal void ExecuteOnErrorUserCheckUserBlock(Exception exception)
        {
            OnErrorUserCheckUserBlock?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCreateHook;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCreateHook;
        /// <summary>
        /// Because this method is internal, code outside the assembly can subscribe to
        /// OnUserCreateHook but cannot raise it.
        /// </summary>
        internal void ExecuteOnUserCreateHook(UserApi.UserCreateHookApiResponse apiResponse)
        {
            OnUserCreateHook?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCreateHook(Exception exception)
        {
            OnErrorUserCreateHook?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCreateOAuth2Application;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCreateOAuth2Application;
        internal void ExecuteOnUserCreateOAuth2Application(UserApi.UserCreateOAuth2ApplicationApiResponse apiResponse)
        {
            // Handler order follows subscription order. For example, if a logging handler is
            // attached first and a display handler second, the logger sees the response before the
            // display does. If the logger throws, the display handler does not run for that raise.
            OnUserCreateOAuth2Application?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCreateOAuth2Application(Exception exception)
        {
            OnErrorUserCreateOAuth2Application?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCreateRunnerRegistrationToken;
        /// <summary>
        /// When this fires, subscribers of OnUserCreateRunnerRegistrationToken hear nothing from
        /// this class for that call. A subscriber that wants both outcomes must attach to both
        /// events.
        /// </summary>
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCreateRunnerRegistrationToken;
        internal void ExecuteOnUserCreateRunnerRegistrationToken(UserApi.UserCreateRunnerRegistrationTokenApiResponse apiResponse)
        {
            OnUserCreateRunnerRegistrationToken?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCreateRunnerRegistrationToken(Exception exception)
        {
            OnErrorUserCreateRunnerRegistrationToken?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCreateToken;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCreateToken;
        internal void ExecuteOnUserCreateToken(UserApi.UserCreateTokenApiResponse apiResponse)
        {
            // Handlers are not moved onto any UI or synchronization context. They run wherever the
            // caller runs, so a handler touching thread-bound state must switch threads itself.
            OnUserCreateToken?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCreateToken(Exception exception)
        {
            OnErrorUserCreateToken?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentCheckFollowing;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentCheckFollowing;
        /// <summary>
        /// Separate from the UserCheckFollowing pair above, with its own response type, so a
        /// handler for one never receives the other's response.
        /// </summary>
        internal void ExecuteOnUserCurrentCheckFollowing(UserApi.UserCurrentCheckFollowingApiResponse apiResponse)
        {
            OnUserCurrentCheckFollowing?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentCheckFollowing(Exception exception)
        {
            OnErrorUserCurrentCheckFollowing?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentCheckStarring;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentCheckStarring;
        internal void ExecuteOnUserCurrentCheckStarring(UserApi.UserCurrentCheckStarringApiResponse apiResponse)
        {
            OnUserCurrentCheckStarring?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentCheckStarring(Exception exception)
        {
            // Handlers get the exception object itself, including its stack trace and inner
            // exceptions. Nothing here adds context beyond the choice of which event is raised.
            OnErrorUserCurrentCheckStarring?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentDeleteFollow;
        /// <summary>
        /// The ExceptionEventArgs type is shared by all error events. A handler attached to several
        /// of them can tell the failing operation only by which subscription delivered the
        /// exception.
        /// </summary>
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentDeleteFollow;
        internal void ExecuteOnUserCurrentDeleteFollow(UserApi.UserCurrentDeleteFollowApiResponse apiResponse)
        {
            OnUserCurrentDeleteFollow?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentDeleteFollow(Exception exception)
        {
            OnErrorUserCurrentDeleteFollow?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentDeleteGPGKey;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentDeleteGPGKey;
        /// <summary>
        /// Kept apart from the OnUserCurrentDeleteKey pair below. A handler interested in deletions
        /// of both key kinds must subscribe to each event.
        /// </summary>
        internal void ExecuteOnUserCurrentDeleteGPGKey(UserApi.UserCurrentDeleteGPGKeyApiResponse apiResponse)
        {
            OnUserCurrentDeleteGPGKey?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentDeleteGPGKey(Exception exception)
        {
            OnErrorUserCurrentDeleteGPGKey?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentDeleteKey;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentDeleteKey;
        internal void ExecuteOnUserCurrentDeleteKey(UserApi.UserCurrentDeleteKeyApiResponse apiResponse)
        {
            // One method can be attached to both delete events because both use
            // EventHandler<ApiResponseEventArgs>. Inside that method, the carried response's type
            // distinguishes the two.
            OnUserCurrentDeleteKey?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentDeleteKey(Exception exception)
        {
            OnErrorUserCurrentDeleteKey?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentDeleteStar;
        /// <summary>
        /// An error handler that throws here leaves the caller of
        /// ExecuteOnErrorUserCurrentDeleteStar holding a new exception, while the original failure
        /// stays only inside the args.
        /// </summary>
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentDeleteStar;
        internal void ExecuteOnUserCurrentDeleteStar(UserApi.UserCurrentDeleteStarApiResponse apiResponse)
        {
            OnUserCurrentDeleteStar?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentDeleteStar(Exception exception)
        {
            OnErrorUserCurrentDeleteStar?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentGetGPGKey;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentGetGPGKey;
        internal void ExecuteOnUserCurrentGetGPGKey(UserApi.UserCurrentGetGPGKeyApiResponse apiResponse)
        {
            OnUserCurrentGetGPGKey?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentGetGPGKey(Exception exception)
        {
            OnErrorUserCurrentGetGPGKey?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentGetKey;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentGetKey;
        internal void ExecuteOnUserCurrentGetKey(UserApi.UserCurrentGetKeyApiResponse apiResponse)
        {
            // The value of ?.Invoke on this void-returning delegate is discarded. The caller
            // therefore cannot learn whether zero, one or many handlers received the response.
            OnUserCurrentGetKey?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentGetKey(Exception exception)
        {
            OnErrorUserCurrentGetKey?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentListFollowers;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentListFollowers;
        /// <summary>
        /// Detaching with -= works only with an equal delegate. A second lambda with an identical
        /// body does not match the first, so the original handler stays attached and keeps its
        /// captured objects alive.
        /// </summary>
        internal void ExecuteOnUserCurrentListFollowers(UserApi.UserCurrentListFollowersApiResponse apiResponse)
        {
            OnUserCurrentListFollowers?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentListFollowers(Exception exception)
        {
            OnErrorUserCurrentListFollowers?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentListFollowing;
        /// <summary>
        /// Followers and following are separate pairs. A failure of this listing is reported only
        /// here, not on OnErrorUserCurrentListFollowers.
        /// </summary>
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentListFollowing;
        internal void ExecuteOnUserCurrentListFollowing(UserApi.UserCurrentListFollowingApiResponse apiResponse)
        {
            OnUserCurrentListFollowing?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentListFollowing(Exception exception)
        {
            OnErrorUserCurrentListFollowing?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentListGPGKeys;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentListGPGKeys;
        internal void ExecuteOnUserCurrentListGPGKeys(UserApi.UserCurrentListGPGKeysApiResponse apiResponse)
        {
            OnUserCurrentListGPGKeys?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// Takes Exception rather than a narrower type, so every failure kind a caller passes,
        /// cancellation included, arrives through this one event.
        /// </summary>
        internal void ExecuteOnErrorUserCurrentListGPGKeys(Exception exception)
        {
            OnErrorUserCurrentListGPGKeys?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentListKeys;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentListKeys;
        /// <summary>
        /// Distinct from OnUserListKeys further down, which has its own response type. A
        /// current-user key listing is raised only here.
        /// </summary>
        internal void ExecuteOnUserCurrentListKeys(UserApi.UserCurrentListKeysApiResponse apiResponse)
        {
            OnUserCurrentListKeys?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentListKeys(Exception exception)
        {
            OnErrorUserCurrentListKeys?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentListRepos;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentListRepos;
        /// <summary>
        /// A handler that does slow work, such as writing each repository to disk, delays the
        /// return of this method and so delays whatever the caller does next.
        /// </summary>
        internal void ExecuteOnUserCurrentListRepos(UserApi.UserCurrentListReposApiResponse apiResponse)
        {
            OnUserCurrentListRepos?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentListRepos(Exception exception)
        {
            OnErrorUserCurrentListRepos?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentListStarred;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentListStarred;
        internal void ExecuteOnUserCurrentListStarred(UserApi.UserCurrentListStarredApiResponse apiResponse)
        {
            OnUserCurrentListStarred?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// The exception is passed without wrapping or filtering. Handlers can inspect its concrete
        /// type and inner exceptions to tell failure kinds apart.
        /// </summary>
        internal void ExecuteOnErrorUserCurrentListStarred(Exception exception)
        {
            OnErrorUserCurrentListStarred?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentListSubscriptions;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentListSubscriptions;
        internal void ExecuteOnUserCurrentListSubscriptions(UserApi.UserCurrentListSubscriptionsApiResponse apiResponse)
        {
            // A subscription persists until it is removed, so a handler attached once receives
            // every later raise of this event, not just the next one.
            OnUserCurrentListSubscriptions?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentListSubscriptions(Exception exception)
        {
            OnErrorUserCurrentListSubscriptions?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentPostGPGKey;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentPostGPGKey;
        internal void ExecuteOnUserCurrentPostGPGKey(UserApi.UserCurrentPostGPGKeyApiResponse apiResponse)
        {
            OnUserCurrentPostGPGKey?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentPostGPGKey(Exception exception)
        {
            OnErrorUserCurrentPostGPGKey?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentPostKey;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentPostKey;
        internal void ExecuteOnUserCurrentPostKey(UserApi.UserCurrentPostKeyApiResponse apiResponse)
        {
            OnUserCurrentPostKey?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentPostKey(Exception exception)
        {
            OnErrorUserCurrentPostKey?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentPutFollow;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentPutFollow;
        /// <summary>
        /// Code in this assembly that handles this event may itself call another Execute method on
        /// the same instance. For example, it could raise OnUserCurrentPutStar from inside a follow
        /// handler; that nested raise completes before the outer handler list continues.
        /// </summary>
        internal void ExecuteOnUserCurrentPutFollow(UserApi.UserCurrentPutFollowApiResponse apiResponse)
        {
            OnUserCurrentPutFollow?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentPutFollow(Exception exception)
        {
            OnErrorUserCurrentPutFollow?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentPutStar;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentPutStar;
        internal void ExecuteOnUserCurrentPutStar(UserApi.UserCurrentPutStarApiResponse apiResponse)
        {
            OnUserCurrentPutStar?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentPutStar(Exception exception)
        {
            OnErrorUserCurrentPutStar?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserCurrentTrackedTimes;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserCurrentTrackedTimes;
        /// <summary>
        /// Raises are not serialized. If two threads call ExecuteOnUserCurrentTrackedTimes at once,
        /// the same handler can run on both threads simultaneously and must guard its own shared
        /// state.
        /// </summary>
        internal void ExecuteOnUserCurrentTrackedTimes(UserApi.UserCurrentTrackedTimesApiResponse apiResponse)
        {
            OnUserCurrentTrackedTimes?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentTrackedTimes(Exception exception)
        {
            OnErrorUserCurrentTrackedTimes?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserDeleteAccessToken;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserDeleteAccessToken;
        internal void ExecuteOnUserDeleteAccessToken(UserApi.UserDeleteAccessTokenApiResponse apiResponse)
        {
            // A handler may detach itself with -= from inside its own body. The running raise is
            // unaffected, and later raises skip it.
            OnUserDeleteAccessToken?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserDeleteAccessToken(Exception exception)
        {
            OnErrorUserDeleteAccessToken?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserDeleteAvatar;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserDeleteAvatar;
        internal void ExecuteOnUserDeleteAvatar(UserApi.UserDeleteAvatarApiResponse apiResponse)
        {
            // Handlers receive the sender typed as object, so one that needs this UserApiEvents
            // instance has to cast it back.
            OnUserDeleteAvatar?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserDeleteAvatar(Exception exception)
        {
            OnErrorUserDeleteAvatar?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserDeleteEmail;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserDeleteEmail;
        internal void ExecuteOnUserDeleteEmail(UserApi.UserDeleteEmailApiResponse apiResponse)
        {
            OnUserDeleteEmail?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserDeleteEmail(Exception exception)
        {
            OnErrorUserDeleteEmail?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserDeleteHook;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserDeleteHook;
        internal void ExecuteOnUserDeleteHook(UserApi.UserDeleteHookApiResponse apiResponse)
        {
            OnUserDeleteHook?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserDeleteHook(Exception exception)
        {
            OnErrorUserDeleteHook?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserDeleteOAuth2Application;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserDeleteOAuth2Application;
        internal void ExecuteOnUserDeleteOAuth2Application(UserApi.UserDeleteOAuth2ApplicationApiResponse apiResponse)
        {
            OnUserDeleteOAuth2Application?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserDeleteOAuth2Application(Exception exception)
        {
            OnErrorUserDeleteOAuth2Application?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserEditHook;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserEditHook;
        /// <summary>
        /// Creating, getting, editing, listing and deleting hooks each have their own pair.
        /// Watching every hook change means attaching to each matching event.
        /// </summary>
        internal void ExecuteOnUserEditHook(UserApi.UserEditHookApiResponse apiResponse)
        {
            OnUserEditHook?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserEditHook(Exception exception)
        {
            OnErrorUserEditHook?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserGet;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserGet;
        internal void ExecuteOnUserGet(UserApi.UserGetApiResponse apiResponse)
        {
            // OnUserGet and OnUserGetCurrent are independent despite the shared prefix.
            // Subscribing here does not deliver results raised through ExecuteOnUserGetCurrent.
            OnUserGet?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserGet(Exception exception)
        {
            OnErrorUserGet?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserGetCurrent;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserGetCurrent;
        internal void ExecuteOnUserGetCurrent(UserApi.UserGetCurrentApiResponse apiResponse)
        {
            OnUserGetCurrent?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserGetCurrent(Exception exception)
        {
            OnErrorUserGetCurrent?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserGetHeatmapData;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserGetHeatmapData;
        internal void ExecuteOnUserGetHeatmapData(UserApi.UserGetHeatmapDataApiResponse apiResponse)
        {
            OnUserGetHeatmapData?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserGetHeatmapData(Exception exception)
        {
            OnErrorUserGetHeatmapData?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserGetHook;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserGetHook;
        internal void ExecuteOnUserGetHook(UserApi.UserGetHookApiResponse apiResponse)
        {
            OnUserGetHook?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserGetHook(Exception exception)
        {
            OnErrorUserGetHook?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        /// <summary>
        /// Differs from OnUserGetOauth2Application below only in letter case after the O. C# names
        /// are case-sensitive, so these are two events with two response types, and subscribers of
        /// one never see raises of the other.
        /// </summary>
        public event EventHandler<Client.ApiResponseEventArgs> OnUserGetOAuth2Application;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserGetOAuth2Application;
        internal void ExecuteOnUserGetOAuth2Application(UserApi.UserGetOAuth2ApplicationApiResponse apiResponse)
        {
            OnUserGetOAuth2Application?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserGetOAuth2Application(Exception exception)
        {
            OnErrorUserGetOAuth2Application?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserGetOauth2Application;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserGetOauth2Application;
        /// <summary>
        /// Takes UserGetOauth2ApplicationApiResponse, not the OAuth2-cased type above, so only a
        /// caller holding exactly this type can raise this event.
        /// </summary>
        internal void ExecuteOnUserGetOauth2Application(UserApi.UserGetOauth2ApplicationApiResponse apiResponse)
        {
            OnUserGetOauth2Application?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserGetOauth2Application(Exception exception)
        {
            OnErrorUserGetOauth2Application?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserGetRunnerRegistrationToken;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserGetRunnerRegistrationToken;
        internal void ExecuteOnUserGetRunnerRegistrationToken(UserApi.UserGetRunnerRegistrationTokenApiResponse apiResponse)
        {
            // The whole response reaches every attached handler, including anything it holds such
            // as a token. This class does not filter what subscribers can read.
            OnUserGetRunnerRegistrationToken?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserGetRunnerRegistrationToken(Exception exception)
        {
            OnErrorUserGetRunnerRegistrationToken?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserGetStopWatches;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserGetStopWatches;
        internal void ExecuteOnUserGetStopWatches(UserApi.UserGetStopWatchesApiResponse apiResponse)
        {
            OnUserGetStopWatches?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserGetStopWatches(Exception exception)
        {
            OnErrorUserGetStopWatches?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserGetTokens;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserGetTokens;
        internal void ExecuteOnUserGetTokens(UserApi.UserGetTokensApiResponse apiResponse)
        {
            OnUserGetTokens?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserGetTokens(Exception exception)
        {
            OnErrorUserGetTokens?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserListActivityFeeds;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserListActivityFeeds;
        internal void ExecuteOnUserListActivityFeeds(UserApi.UserListActivityFeedsApiResponse apiResponse)
        {
            OnUserListActivityFeeds?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserListActivityFeeds(Exception exception)
        {
            OnErrorUserListActivityFeeds?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserListBlocks;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserListBlocks;
        internal void ExecuteOnUserListBlocks(UserApi.UserListBlocksApiResponse apiResponse)
        {
            OnUserListBlocks?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserListBlocks(Exception exception)
        {
            OnErrorUserListBlocks?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserListEmails;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserListEmails;
        /// <summary>
        /// Every handler in the list shares the one response object. If the handler list is
        /// user-supplied, handlers should treat the carried response as shared input rather than
        /// private data.
        /// </summary>
        internal void ExecuteOnUserListEmails(UserApi.UserListEmailsApiResponse apiResponse)
        {
            OnUserListEmails?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserListEmails(Exception exception)
        {
            OnErrorUserListEmails?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserListFollowers;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserListFollowers;
        internal void ExecuteOnUserListFollowers(UserApi.UserListFollowersApiResponse apiResponse)
        {
            OnUserListFollowers?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserListFollowers(Exception exception)
        {
            OnErrorUserListFollowers?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserListFollowing;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserListFollowing;
        internal void ExecuteOnUserListFollowing(UserApi.UserListFollowingApiResponse apiResponse)
        {
            OnUserListFollowing?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserListFollowing(Exception exception)
        {
            OnErrorUserListFollowing?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserListGPGKeys;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserListGPGKeys;
        /// <summary>
        /// Separate from OnUserCurrentListGPGKeys earlier in the class, so each of the two listings
        /// reaches only its own subscribers.
        /// </summary>
        internal void ExecuteOnUserListGPGKeys(UserApi.UserListGPGKeysApiResponse apiResponse)
        {
            OnUserListGPGKeys?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserListGPGKeys(Exception exception)
        {
            OnErrorUserListGPGKeys?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserListHooks;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserListHooks;
        internal void ExecuteOnUserListHooks(UserApi.UserListHooksApiResponse apiResponse)
        {
            OnUserListHooks?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserListHooks(Exception exception)
        {
            OnErrorUserListHooks?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserListKeys;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserListKeys;
        internal void ExecuteOnUserListKeys(UserApi.UserListKeysApiResponse apiResponse)
        {
            OnUserListKeys?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserListKeys(Exception exception)
        {
            OnErrorUserListKeys?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserListRepos;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserListRepos;
        internal void ExecuteOnUserListRepos(UserApi.UserListReposApiResponse apiResponse)
        {
            OnUserListRepos?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserListRepos(Exception exception)
        {
            OnErrorUserListRepos?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserListStarred;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserListStarred;
        internal void ExecuteOnUserListStarred(UserApi.UserListStarredApiResponse apiResponse)
        {
            OnUserListStarred?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserListStarred(Exception exception)
        {
            OnErrorUserListStarred?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserListSubscriptions;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserListSubscriptions;
        internal void ExecuteOnUserListSubscriptions(UserApi.UserListSubscriptionsApiResponse apiResponse)
        {
            OnUserListSubscriptions?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserListSubscriptions(Exception exception)
        {
            OnErrorUserListSubscriptions?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserListTeams;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserListTeams;
        internal void ExecuteOnUserListTeams(UserApi.UserListTeamsApiResponse apiResponse)
        {
            OnUserListTeams?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserListTeams(Exception exception)
        {
            OnErrorUserListTeams?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserSearch;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserSearch;
        /// <summary>
        /// Raised once per call of this method. If a caller invokes it for several result pages,
        /// handlers receive one event per page rather than a combined result.
        /// </summary>
        internal void ExecuteOnUserSearch(UserApi.UserSearchApiResponse apiResponse)
        {
            OnUserSearch?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserSearch(Exception exception)
        {
            OnErrorUserSearch?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserUnblockUser;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserUnblockUser;
        internal void ExecuteOnUserUnblockUser(UserApi.UserUnblockUserApiResponse apiResponse)
        {
            OnUserUnblockUser?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserUnblockUser(Exception exception)
        {
            OnErrorUserUnblockUser?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserUpdateAvatar;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserUpdateAvatar;
        internal void ExecuteOnUserUpdateAvatar(UserApi.UserUpdateAvatarApiResponse apiResponse)
        {
            OnUserUpdateAvatar?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserUpdateAvatar(Exception exception)
        {
            OnErrorUserUpdateAvatar?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        public event EventHandler<Client.ApiResponseEventArgs> OnUserUpdateOAuth2Application;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserUpdateOAuth2Application;
        internal void ExecuteOnUserUpdateOAuth2Application(UserApi.UserUpdateOAuth2ApplicationApiResponse apiResponse)
        {
            OnUserUpdateOAuth2Application?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserUpdateOAuth2Application(Exception exception)
        {
            OnErrorUserUpdateOAuth2Application?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }
        /// <summary>
        /// To add another operation, declare a success and an error event in the same shape, then
        /// add internal Execute methods that take the matching response type and invoke each event
        /// with this as sender.
        /// </summary>
        public event EventHandler<Client.ApiResponseEventArgs> OnUserVerifyGPGKey;
        public event EventHandler<Client.ExceptionEventArgs> OnErrorUserVerifyGPGKey;
        internal void ExecuteOnUserVerifyGPGKey(UserApi.UserVerifyGPGKeyApiResponse apiResponse)
        {
            OnUserVerifyGPGKey?.Invoke(this, new Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserVerifyGPGKey(Exception exception)
        {
            // Like every error raise here, this returns normally when no handler throws. Code that
            // needs the failure to stop its caller must throw separately after calling this
            // method.
            OnErrorUserVerifyGPGKey?.Invoke(this, new Client.ExceptionEventArgs(exception)); ;
        }

    }
}
