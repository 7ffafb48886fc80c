/*
 * Turns the outcomes of admin API operations into .NET events. Each of the 30 operations gets a
 * public success event, which carries the response wrapped in ApiResponseEventArgs. It also gets a
 * public error event, which carries the exception wrapped in ExceptionEventArgs. Subscribers
 * attach to the public events, and the paired internal Execute methods raise them with this
 * instance as sender. The only state is the per-instance handler lists. No call order is imposed,
 * and raising an event with no subscribers does nothing.
 */
using System;
using Mivaza.Net.Model;
using Mivaza.Net.Api;


namespace Mivaza.Net.Api
{
    /// <summary>
    /// Each operation follows the same four-member pattern: On&lt;Op&gt;, OnError&lt;Op&gt;,
    /// ExecuteOn&lt;Op&gt; and ExecuteOnError&lt;Op&gt;. Only the naming ties a success event to
    /// its error event, so a new operation needs all four members copied with matching names.
    /// </summary>
    public class AdminApiEvents
    {
        /// <summary>
        /// A field-like event: outside code can only add or remove handlers with += and -=, and
        /// only this class can invoke it, which is why the internal Execute methods exist.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminAddUserBadges;
        /// <summary>
        /// Failures are raised on a separate event from successes, so a subscriber that wants both
        /// outcomes of this operation must attach to both events.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminAddUserBadges;
        /// <summary>
        /// The parameter is the operation's own nested response type, so the compiler rejects a
        /// response from another operation here. The event itself still exposes only the general
        /// ApiResponseEventArgs type.
        /// </summary>
        internal void ExecuteOnAdminAddUserBadges(AdminApi.AdminAddUserBadgesApiResponse apiResponse)
        {
            // The ?. operator reads the delegate once. If no handler is attached nothing runs and
            // no NullReferenceException is thrown. A handler removed on another thread after that
            // read is still called this one time.
            OnAdminAddUserBadges?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// Any Exception is accepted and forwarded as is, with no filtering, wrapping in another
        /// exception type or logging here, so error subscribers receive exactly the object passed
        /// in.
        /// </summary>
        internal void ExecuteOnErrorAdminAddUserBadges(Exception exception)
        {
            // Handlers run synchronously on the calling thread, in the order they were added. If
            // one throws, the remaining handlers are skipped and the exception leaves this method
            // to its caller.
            OnErrorAdminAddUserBadges?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Each AdminApiEvents instance keeps its own handler list for every event, so handlers
        /// attached to one instance are never called for another.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminAdoptRepository;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminAdoptRepository;
        internal void ExecuteOnAdminAdoptRepository(AdminApi.AdminAdoptRepositoryApiResponse apiResponse)
        {
            // When the delegate is null, ?. skips evaluating the arguments, so the
            // ApiResponseEventArgs object is only allocated when at least one handler is attached.
            OnAdminAdoptRepository?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminAdoptRepository(Exception exception)
        {
            // The sender is always this instance, so a handler shared between several
            // AdminApiEvents objects can compare the sender to see which one raised the event.
            OnErrorAdminAdoptRepository?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminCreateHook;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminCreateHook;
        internal void ExecuteOnAdminCreateHook(AdminApi.AdminCreateHookApiResponse apiResponse)
        {
            // With two handlers A and B attached in that order, one call invokes A(this, args) and
            // then B(this, args). Both receive the same args object rather than one each.
            OnAdminCreateHook?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminCreateHook(Exception exception)
        {
            OnErrorAdminCreateHook?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminCreateOrg;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminCreateOrg;
        /// <summary>
        /// Adding the same handler twice makes it run twice per call. Removing it once with -=
        /// takes off only its most recent registration, leaving one call.
        /// </summary>
        internal void ExecuteOnAdminCreateOrg(AdminApi.AdminCreateOrgApiResponse apiResponse)
        {
            OnAdminCreateOrg?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminCreateOrg(Exception exception)
        {
            // Removing a handler that was never attached is not an error and leaves the list
            // unchanged, so unsubscribe code needs no prior check.
            OnErrorAdminCreateOrg?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminCreatePublicKey;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminCreatePublicKey;
        internal void ExecuteOnAdminCreatePublicKey(AdminApi.AdminCreatePublicKeyApiResponse apiResponse)
        {
            // The method returns void and discards whatever the handlers do, so raising the event
            // gives the caller no result beyond exceptions thrown by handlers.
            OnAdminCreatePublicKey?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminCreatePublicKey(Exception exception)
        {
            OnErrorAdminCreatePublicKey?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminCreateRepo;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminCreateRepo;
        /// <summary>
        /// An async void handler hands control back to this method at its first await, so this call
        /// can finish while that handler is still running. An exception it throws later does not
        /// come back through this method.
        /// </summary>
        internal void ExecuteOnAdminCreateRepo(AdminApi.AdminCreateRepoApiResponse apiResponse)
        {
            OnAdminCreateRepo?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminCreateRepo(Exception exception)
        {
            // Error handlers run inside the same call as this method. A handler that throws
            // replaces the forwarded failure with its own exception for whatever code called this
            // method.
            OnErrorAdminCreateRepo?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminCreateRunnerRegistrationToken;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminCreateRunnerRegistrationToken;
        /// <summary>
        /// The response object is passed into ApiResponseEventArgs unchanged, and no copy is made
        /// here before handlers see it.
        /// </summary>
        internal void ExecuteOnAdminCreateRunnerRegistrationToken(AdminApi.AdminCreateRunnerRegistrationTokenApiResponse apiResponse)
        {
            OnAdminCreateRunnerRegistrationToken?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminCreateRunnerRegistrationToken(Exception exception)
        {
            OnErrorAdminCreateRunnerRegistrationToken?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminCreateUser;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminCreateUser;
        internal void ExecuteOnAdminCreateUser(AdminApi.AdminCreateUserApiResponse apiResponse)
        {
            // Subscribing is the only way outside code observes this result through this class.
            // There is no stored last response to read after the event has fired.
            OnAdminCreateUser?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminCreateUser(Exception exception)
        {
            OnErrorAdminCreateUser?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminCronList;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminCronList;
        internal void ExecuteOnAdminCronList(AdminApi.AdminCronListApiResponse apiResponse)
        {
            OnAdminCronList?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminCronList(Exception exception)
        {
            // Like every Execute method here, this one is internal, so code outside this assembly
            // can listen for the event but cannot raise it.
            OnErrorAdminCronList?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminCronRun;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminCronRun;
        internal void ExecuteOnAdminCronRun(AdminApi.AdminCronRunApiResponse apiResponse)
        {
            OnAdminCronRun?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminCronRun(Exception exception)
        {
            OnErrorAdminCronRun?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminDeleteHook;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminDeleteHook;
        /// <summary>
        /// No lock is taken around the invoke. The only protection against concurrent subscription
        /// changes is the single delegate read done by the ?. operator.
        /// </summary>
        internal void ExecuteOnAdminDeleteHook(AdminApi.AdminDeleteHookApiResponse apiResponse)
        {
            OnAdminDeleteHook?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminDeleteHook(Exception exception)
        {
            OnErrorAdminDeleteHook?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminDeleteUnadoptedRepository;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminDeleteUnadoptedRepository;
        internal void ExecuteOnAdminDeleteUnadoptedRepository(AdminApi.AdminDeleteUnadoptedRepositoryApiResponse apiResponse)
        {
            OnAdminDeleteUnadoptedRepository?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminDeleteUnadoptedRepository(Exception exception)
        {
            // Adding and removing handlers on field-like events is done atomically by the
            // compiler-generated accessors, so subscribing from several threads at once does not
            // lose handlers.
            OnErrorAdminDeleteUnadoptedRepository?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminDeleteUser;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminDeleteUser;
        internal void ExecuteOnAdminDeleteUser(AdminApi.AdminDeleteUserApiResponse apiResponse)
        {
            OnAdminDeleteUser?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminDeleteUser(Exception exception)
        {
            OnErrorAdminDeleteUser?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminDeleteUserBadges;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminDeleteUserBadges;
        internal void ExecuteOnAdminDeleteUserBadges(AdminApi.AdminDeleteUserBadgesApiResponse apiResponse)
        {
            // The concrete response type chosen here is what the wrapping args receive, so
            // handlers that need operation-specific data depend on this method being called with
            // the matching response.
            OnAdminDeleteUserBadges?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminDeleteUserBadges(Exception exception)
        {
            OnErrorAdminDeleteUserBadges?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminDeleteUserPublicKey;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminDeleteUserPublicKey;
        internal void ExecuteOnAdminDeleteUserPublicKey(AdminApi.AdminDeleteUserPublicKeyApiResponse apiResponse)
        {
            OnAdminDeleteUserPublicKey?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminDeleteUserPublicKey(Exception exception)
        {
            OnErrorAdminDeleteUserPublicKey?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminEditHook;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminEditHook;
        /// <summary>
        /// Nothing here checks whether apiResponse is null. It goes straight into the args
        /// constructor, and handlers see whatever that constructor keeps.
        /// </summary>
        internal void ExecuteOnAdminEditHook(AdminApi.AdminEditHookApiResponse apiResponse)
        {
            OnAdminEditHook?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminEditHook(Exception exception)
        {
            OnErrorAdminEditHook?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminEditUser;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminEditUser;
        internal void ExecuteOnAdminEditUser(AdminApi.AdminEditUserApiResponse apiResponse)
        {
            OnAdminEditUser?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminEditUser(Exception exception)
        {
            OnErrorAdminEditUser?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminGetAllEmails;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminGetAllEmails;
        internal void ExecuteOnAdminGetAllEmails(AdminApi.AdminGetAllEmailsApiResponse apiResponse)
        {
            // A handler attached after this call has run does not receive this result. Events here
            // are not replayed to late subscribers.
            OnAdminGetAllEmails?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminGetAllEmails(Exception exception)
        {
            OnErrorAdminGetAllEmails?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminGetAllOrgs;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminGetAllOrgs;
        internal void ExecuteOnAdminGetAllOrgs(AdminApi.AdminGetAllOrgsApiResponse apiResponse)
        {
            OnAdminGetAllOrgs?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminGetAllOrgs(Exception exception)
        {
            OnErrorAdminGetAllOrgs?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminGetHook;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminGetHook;
        /// <summary>
        /// Raising this event again with a new response simply invokes the current handlers again.
        /// Nothing here prevents duplicate notifications for the same response object.
        /// </summary>
        internal void ExecuteOnAdminGetHook(AdminApi.AdminGetHookApiResponse apiResponse)
        {
            OnAdminGetHook?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminGetHook(Exception exception)
        {
            OnErrorAdminGetHook?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminGetRunnerRegistrationToken;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminGetRunnerRegistrationToken;
        internal void ExecuteOnAdminGetRunnerRegistrationToken(AdminApi.AdminGetRunnerRegistrationTokenApiResponse apiResponse)
        {
            OnAdminGetRunnerRegistrationToken?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminGetRunnerRegistrationToken(Exception exception)
        {
            // ExceptionEventArgs is built fresh for each call, so two failures reported back to
            // back give handlers two separate args objects.
            OnErrorAdminGetRunnerRegistrationToken?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminListHooks;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminListHooks;
        internal void ExecuteOnAdminListHooks(AdminApi.AdminListHooksApiResponse apiResponse)
        {
            OnAdminListHooks?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminListHooks(Exception exception)
        {
            OnErrorAdminListHooks?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminListUserBadges;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminListUserBadges;
        /// <summary>
        /// Handlers attached to this event are called during the Execute call itself, so a slow
        /// handler directly delays the code that raised it.
        /// </summary>
        internal void ExecuteOnAdminListUserBadges(AdminApi.AdminListUserBadgesApiResponse apiResponse)
        {
            OnAdminListUserBadges?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminListUserBadges(Exception exception)
        {
            OnErrorAdminListUserBadges?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminRenameUser;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminRenameUser;
        internal void ExecuteOnAdminRenameUser(AdminApi.AdminRenameUserApiResponse apiResponse)
        {
            OnAdminRenameUser?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminRenameUser(Exception exception)
        {
            OnErrorAdminRenameUser?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminSearchEmails;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminSearchEmails;
        internal void ExecuteOnAdminSearchEmails(AdminApi.AdminSearchEmailsApiResponse apiResponse)
        {
            // The success and error methods for an operation share no state, so nothing here stops
            // both from being called, or neither, for a single request.
            OnAdminSearchEmails?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminSearchEmails(Exception exception)
        {
            OnErrorAdminSearchEmails?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminSearchUsers;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminSearchUsers;
        internal void ExecuteOnAdminSearchUsers(AdminApi.AdminSearchUsersApiResponse apiResponse)
        {
            OnAdminSearchUsers?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminSearchUsers(Exception exception)
        {
            OnErrorAdminSearchUsers?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnAdminUnadoptedList;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorAdminUnadoptedList;
        /// <summary>
        /// The nested type name is the only link between this method and its operation. A renamed
        /// response type must be renamed here too, or the code stops compiling.
        /// </summary>
        internal void ExecuteOnAdminUnadoptedList(AdminApi.AdminUnadoptedListApiResponse apiResponse)
        {
            OnAdminUnadoptedList?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorAdminUnadoptedList(Exception exception)
        {
            OnErrorAdminUnadoptedList?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnDeleteAdminRunner;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorDeleteAdminRunner;
        /// <summary>
        /// This operation and the two after it put Admin after the verb in their names, so
        /// searching for the OnAdmin prefix misses all three.
        /// </summary>
        internal void ExecuteOnDeleteAdminRunner(AdminApi.DeleteAdminRunnerApiResponse apiResponse)
        {
            OnDeleteAdminRunner?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorDeleteAdminRunner(Exception exception)
        {
            OnErrorDeleteAdminRunner?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnGetAdminRunner;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorGetAdminRunner;
        internal void ExecuteOnGetAdminRunner(AdminApi.GetAdminRunnerApiResponse apiResponse)
        {
            // Raising this event with no subscribers costs only a null check, because the response
            // is neither stored nor wrapped in that case.
            OnGetAdminRunner?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetAdminRunner(Exception exception)
        {
            OnErrorGetAdminRunner?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Follows the same pairing as the rest: success handlers here never see failures of this
        /// operation, which go only to OnErrorGetAdminRunners.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnGetAdminRunners;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorGetAdminRunners;
        internal void ExecuteOnGetAdminRunners(AdminApi.GetAdminRunnersApiResponse apiResponse)
        {
            // Handlers for this last success event run in subscription order, and a throwing
            // handler stops the rest, as with every event in the class.
            OnGetAdminRunners?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetAdminRunners(Exception exception)
        {
            // The exception reaches error subscribers unchanged, and the call ends once the last
            // handler returns or one of them throws.
            OnErrorGetAdminRunners?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
    }
}
