using System;
using Mivaza.Net.Client;
using static Mivaza.Net.Api.OrganizationApi;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Events for OrganizationApi
    /// </summary>
    public class OrganizationApiEvents
    {
        /// <summary>
        /// The event triggered when CreateOrgRepo succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnCreateOrgRepo;

        /// <summary>
        /// The event triggered when CreateOrgRepo fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorCreateOrgRepo;

        /// <summary>
        /// Raises OnCreateOrgRepo once for a successful CreateOrgRepo call. It is internal, so only
        /// code in this assembly can raise it; subscribers outside can only add or remove handlers.
        /// The response is wrapped as given, without any null check here.
        /// </summary>
        internal void ExecuteOnCreateOrgRepo(CreateOrgRepoApiResponse apiResponse)
        {
            // The null-conditional operator reads the delegate field once. When nobody has
            // subscribed, the call does nothing and no event args object is built. A handler
            // removed on another thread after that read may still run this time. Handlers run one
            // after another, in the order they were added, on the thread that called this method.
            // If a handler throws, the exception reaches the caller and later handlers are
            // skipped.
            OnCreateOrgRepo?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorCreateOrgRepo for a failed CreateOrgRepo call. The exception is passed on
        /// as given, without being rethrown or logged here. Telling subscribers about the failure
        /// does not take the place of handling it in the caller.
        /// </summary>
        internal void ExecuteOnErrorCreateOrgRepo(Exception exception)
        {
            // The sender is this events object, not the API client, so a handler shared by several
            // events cannot tell which request failed from the sender alone. If no handler is
            // attached, the exception goes nowhere from this method.
            OnErrorCreateOrgRepo?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when CreateOrgRepoDeprecated succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnCreateOrgRepoDeprecated;

        /// <summary>
        /// The event triggered when CreateOrgRepoDeprecated fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorCreateOrgRepoDeprecated;

        /// <summary>
        /// Raised for the deprecated form of repository creation. It is kept apart from
        /// OnCreateOrgRepo, so subscribers to one event hear nothing from the other.
        /// </summary>
        internal void ExecuteOnCreateOrgRepoDeprecated(CreateOrgRepoDeprecatedApiResponse apiResponse)
        {
            // Each raise builds a new ApiResponseEventArgs, so every call gets its own args, and
            // the args from two calls are never the same object.
            OnCreateOrgRepoDeprecated?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// The error side of the deprecated create call. It fires only through
        /// OnErrorCreateOrgRepoDeprecated, never through OnErrorCreateOrgRepo.
        /// </summary>
        internal void ExecuteOnErrorCreateOrgRepoDeprecated(Exception exception)
        {
            // Same rule as the other error events: if a handler throws, that exception replaces
            // the original one at the caller's end.
            OnErrorCreateOrgRepoDeprecated?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when CreateOrgVariable succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnCreateOrgVariable;

        /// <summary>
        /// The event triggered when CreateOrgVariable fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorCreateOrgVariable;

        /// <summary>
        /// Raises OnCreateOrgVariable. The success event gets the response object itself, so a
        /// handler that changes it changes what the caller and any later handlers see.
        /// </summary>
        internal void ExecuteOnCreateOrgVariable(CreateOrgVariableApiResponse apiResponse)
        {
            // When there are no subscribers this is a no-op, so it costs nothing to call it on
            // every successful request.
            OnCreateOrgVariable?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorCreateOrgVariable with the exception that caused the failure.
        /// </summary>
        internal void ExecuteOnErrorCreateOrgVariable(Exception exception)
        {
            // Handlers run synchronously, so a slow handler delays the code that reports the
            // failure.
            OnErrorCreateOrgVariable?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when DeleteOrgRunner succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnDeleteOrgRunner;

        /// <summary>
        /// The event triggered when DeleteOrgRunner fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorDeleteOrgRunner;

        /// <summary>
        /// Raises OnDeleteOrgRunner after a successful delete. The args hold the typed response as
        /// its general response type.
        /// </summary>
        internal void ExecuteOnDeleteOrgRunner(DeleteOrgRunnerApiResponse apiResponse)
        {
            // Handlers that need the concrete DeleteOrgRunnerApiResponse must cast what the args
            // hold.
            OnDeleteOrgRunner?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorDeleteOrgRunner for a failed runner delete.
        /// </summary>
        internal void ExecuteOnErrorDeleteOrgRunner(Exception exception)
        {
            // No subscribers means no args are built and nothing happens.
            OnErrorDeleteOrgRunner?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when DeleteOrgSecret succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnDeleteOrgSecret;

        /// <summary>
        /// The event triggered when DeleteOrgSecret fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorDeleteOrgSecret;

        /// <summary>
        /// Raises OnDeleteOrgSecret after a successful secret delete.
        /// </summary>
        internal void ExecuteOnDeleteOrgSecret(DeleteOrgSecretApiResponse apiResponse)
        {
            // The delegate is read once, so the handler list is fixed for the length of this call.
            OnDeleteOrgSecret?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorDeleteOrgSecret with the exception exactly as received.
        /// </summary>
        internal void ExecuteOnErrorDeleteOrgSecret(Exception exception)
        {
            // If a handler throws, the handlers after it in the list do not run.
            OnErrorDeleteOrgSecret?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when DeleteOrgVariable succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnDeleteOrgVariable;

        /// <summary>
        /// The event triggered when DeleteOrgVariable fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorDeleteOrgVariable;

        /// <summary>
        /// Raises OnDeleteOrgVariable after a successful delete.
        /// </summary>
        internal void ExecuteOnDeleteOrgVariable(DeleteOrgVariableApiResponse apiResponse)
        {
            // Handlers run in the order they were subscribed.
            OnDeleteOrgVariable?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorDeleteOrgVariable for a failed delete.
        /// </summary>
        internal void ExecuteOnErrorDeleteOrgVariable(Exception exception)
        {
            // The sender passed to handlers is always this instance.
            OnErrorDeleteOrgVariable?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when GetOrgRunner succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnGetOrgRunner;

        /// <summary>
        /// The event triggered when GetOrgRunner fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorGetOrgRunner;

        /// <summary>
        /// Raises OnGetOrgRunner with the single-runner response.
        /// </summary>
        internal void ExecuteOnGetOrgRunner(GetOrgRunnerApiResponse apiResponse)
        {
            // Nothing runs and nothing is allocated when there is no subscriber.
            OnGetOrgRunner?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorGetOrgRunner for a failed lookup.
        /// </summary>
        internal void ExecuteOnErrorGetOrgRunner(Exception exception)
        {
            // The exception is wrapped and not rethrown here.
            OnErrorGetOrgRunner?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when GetOrgRunners succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnGetOrgRunners;

        /// <summary>
        /// The event triggered when GetOrgRunners fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorGetOrgRunners;

        /// <summary>
        /// Raises OnGetOrgRunners. It is separate from the single-runner event OnGetOrgRunner.
        /// </summary>
        internal void ExecuteOnGetOrgRunners(GetOrgRunnersApiResponse apiResponse)
        {
            // The response is passed on as given; it is not copied here.
            OnGetOrgRunners?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorGetOrgRunners for a failed list request.
        /// </summary>
        internal void ExecuteOnErrorGetOrgRunners(Exception exception)
        {
            // A handler that throws sends its own exception back to the caller of this method.
            OnErrorGetOrgRunners?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when GetOrgVariable succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnGetOrgVariable;

        /// <summary>
        /// The event triggered when GetOrgVariable fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorGetOrgVariable;

        /// <summary>
        /// Raises OnGetOrgVariable with the single-variable response.
        /// </summary>
        internal void ExecuteOnGetOrgVariable(GetOrgVariableApiResponse apiResponse)
        {
            // The delegate is read once, so a handler added during this call waits until the next
            // raise.
            OnGetOrgVariable?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorGetOrgVariable for a failed lookup.
        /// </summary>
        internal void ExecuteOnErrorGetOrgVariable(Exception exception)
        {
            // Handlers run on the caller's thread, one after another.
            OnErrorGetOrgVariable?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when GetOrgVariablesList succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnGetOrgVariablesList;

        /// <summary>
        /// The event triggered when GetOrgVariablesList fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorGetOrgVariablesList;

        /// <summary>
        /// Raises OnGetOrgVariablesList. It is separate from the single-variable event.
        /// </summary>
        internal void ExecuteOnGetOrgVariablesList(GetOrgVariablesListApiResponse apiResponse)
        {
            // If there are no subscribers, the response is not touched.
            OnGetOrgVariablesList?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorGetOrgVariablesList for a failed list request.
        /// </summary>
        internal void ExecuteOnErrorGetOrgVariablesList(Exception exception)
        {
            // The exception reaches subscribers unchanged.
            OnErrorGetOrgVariablesList?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgAddTeamMember succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgAddTeamMember;

        /// <summary>
        /// The event triggered when OrgAddTeamMember fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgAddTeamMember;

        /// <summary>
        /// Raises OnOrgAddTeamMember after a member has been added to a team.
        /// </summary>
        internal void ExecuteOnOrgAddTeamMember(OrgAddTeamMemberApiResponse apiResponse)
        {
            // Handlers get the same response object the caller holds.
            OnOrgAddTeamMember?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgAddTeamMember for a failed add.
        /// </summary>
        internal void ExecuteOnErrorOrgAddTeamMember(Exception exception)
        {
            // Calling this with no subscribers has no effect.
            OnErrorOrgAddTeamMember?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgAddTeamRepository succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgAddTeamRepository;

        /// <summary>
        /// The event triggered when OrgAddTeamRepository fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgAddTeamRepository;

        /// <summary>
        /// Raises OnOrgAddTeamRepository after a repository has been added to a team.
        /// </summary>
        internal void ExecuteOnOrgAddTeamRepository(OrgAddTeamRepositoryApiResponse apiResponse)
        {
            // Handlers run synchronously, in the order they were added.
            OnOrgAddTeamRepository?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgAddTeamRepository for a failed add.
        /// </summary>
        internal void ExecuteOnErrorOrgAddTeamRepository(Exception exception)
        {
            // An exception thrown by a handler stops the rest of the handlers.
            OnErrorOrgAddTeamRepository?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgConcealMember succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgConcealMember;

        /// <summary>
        /// The event triggered when OrgConcealMember fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgConcealMember;

        /// <summary>
        /// Raises OnOrgConcealMember. It is the opposite of OnOrgPublicizeMember, and the two
        /// events are separate.
        /// </summary>
        internal void ExecuteOnOrgConcealMember(OrgConcealMemberApiResponse apiResponse)
        {
            // A new args object is built on each call that has at least one subscriber.
            OnOrgConcealMember?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgConcealMember for a failed conceal.
        /// </summary>
        internal void ExecuteOnErrorOrgConcealMember(Exception exception)
        {
            // The sender is this events object.
            OnErrorOrgConcealMember?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgCreate succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgCreate;

        /// <summary>
        /// The event triggered when OrgCreate fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgCreate;

        /// <summary>
        /// Raises OnOrgCreate after an organization has been created.
        /// </summary>
        internal void ExecuteOnOrgCreate(OrgCreateApiResponse apiResponse)
        {
            // The delegate is read only once for this call.
            OnOrgCreate?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgCreate with the failure's exception.
        /// </summary>
        internal void ExecuteOnErrorOrgCreate(Exception exception)
        {
            // Nothing happens here when no one is listening.
            OnErrorOrgCreate?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgCreateHook succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgCreateHook;

        /// <summary>
        /// The event triggered when OrgCreateHook fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgCreateHook;

        /// <summary>
        /// Raises OnOrgCreateHook after a hook has been created.
        /// </summary>
        internal void ExecuteOnOrgCreateHook(OrgCreateHookApiResponse apiResponse)
        {
            // Handlers get the response object itself, not a copy.
            OnOrgCreateHook?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgCreateHook for a failed create.
        /// </summary>
        internal void ExecuteOnErrorOrgCreateHook(Exception exception)
        {
            // Handler exceptions reach the caller of this method.
            OnErrorOrgCreateHook?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgCreateLabel succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgCreateLabel;

        /// <summary>
        /// The event triggered when OrgCreateLabel fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgCreateLabel;

        /// <summary>
        /// Raises OnOrgCreateLabel after a label has been created.
        /// </summary>
        internal void ExecuteOnOrgCreateLabel(OrgCreateLabelApiResponse apiResponse)
        {
            // Handlers run one at a time on the calling thread.
            OnOrgCreateLabel?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgCreateLabel for a failed create.
        /// </summary>
        internal void ExecuteOnErrorOrgCreateLabel(Exception exception)
        {
            // The exception is passed on unchanged.
            OnErrorOrgCreateLabel?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgCreateRunnerRegistrationToken succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgCreateRunnerRegistrationToken;

        /// <summary>
        /// The event triggered when OrgCreateRunnerRegistrationToken fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgCreateRunnerRegistrationToken;

        /// <summary>
        /// Raises OnOrgCreateRunnerRegistrationToken. It is separate from
        /// OnOrgGetRunnerRegistrationToken, so subscribers to the get event are not told about a
        /// create.
        /// </summary>
        internal void ExecuteOnOrgCreateRunnerRegistrationToken(OrgCreateRunnerRegistrationTokenApiResponse apiResponse)
        {
            // The response is handed to every handler, so every handler sees the same response.
            OnOrgCreateRunnerRegistrationToken?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgCreateRunnerRegistrationToken for a failed create.
        /// </summary>
        internal void ExecuteOnErrorOrgCreateRunnerRegistrationToken(Exception exception)
        {
            // A no-op when there are no subscribers.
            OnErrorOrgCreateRunnerRegistrationToken?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgCreateTeam succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgCreateTeam;

        /// <summary>
        /// The event triggered when OrgCreateTeam fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgCreateTeam;

        /// <summary>
        /// Raises OnOrgCreateTeam after a team has been created.
        /// </summary>
        internal void ExecuteOnOrgCreateTeam(OrgCreateTeamApiResponse apiResponse)
        {
            // Handlers run in the order they were subscribed.
            OnOrgCreateTeam?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgCreateTeam for a failed create.
        /// </summary>
        internal void ExecuteOnErrorOrgCreateTeam(Exception exception)
        {
            // If a handler throws, the handlers after it are skipped.
            OnErrorOrgCreateTeam?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgDelete succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgDelete;

        /// <summary>
        /// The event triggered when OrgDelete fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgDelete;

        /// <summary>
        /// Raises OnOrgDelete after an organization has been deleted.
        /// </summary>
        internal void ExecuteOnOrgDelete(OrgDeleteApiResponse apiResponse)
        {
            // The delegate is read once for this call.
            OnOrgDelete?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgDelete for a failed delete.
        /// </summary>
        internal void ExecuteOnErrorOrgDelete(Exception exception)
        {
            // The exception is not rethrown from here.
            OnErrorOrgDelete?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgDeleteAvatar succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgDeleteAvatar;

        /// <summary>
        /// The event triggered when OrgDeleteAvatar fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgDeleteAvatar;

        /// <summary>
        /// Raises OnOrgDeleteAvatar. It is separate from OnOrgUpdateAvatar.
        /// </summary>
        internal void ExecuteOnOrgDeleteAvatar(OrgDeleteAvatarApiResponse apiResponse)
        {
            // No args are built when there are no subscribers.
            OnOrgDeleteAvatar?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgDeleteAvatar for a failed delete.
        /// </summary>
        internal void ExecuteOnErrorOrgDeleteAvatar(Exception exception)
        {
            // The sender is always this instance.
            OnErrorOrgDeleteAvatar?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgDeleteHook succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgDeleteHook;

        /// <summary>
        /// The event triggered when OrgDeleteHook fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgDeleteHook;

        /// <summary>
        /// Raises OnOrgDeleteHook after a hook has been deleted.
        /// </summary>
        internal void ExecuteOnOrgDeleteHook(OrgDeleteHookApiResponse apiResponse)
        {
            // Handlers run synchronously.
            OnOrgDeleteHook?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgDeleteHook for a failed delete.
        /// </summary>
        internal void ExecuteOnErrorOrgDeleteHook(Exception exception)
        {
            // The exception reaches subscribers unchanged.
            OnErrorOrgDeleteHook?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgDeleteLabel succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgDeleteLabel;

        /// <summary>
        /// The event triggered when OrgDeleteLabel fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgDeleteLabel;

        /// <summary>
        /// Raises OnOrgDeleteLabel after a label has been deleted.
        /// </summary>
        internal void ExecuteOnOrgDeleteLabel(OrgDeleteLabelApiResponse apiResponse)
        {
            // Handlers get the caller's own response object.
            OnOrgDeleteLabel?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgDeleteLabel for a failed delete.
        /// </summary>
        internal void ExecuteOnErrorOrgDeleteLabel(Exception exception)
        {
            // Calling this with no subscribers has no effect.
            OnErrorOrgDeleteLabel?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgDeleteMember succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgDeleteMember;

        /// <summary>
        /// The event triggered when OrgDeleteMember fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgDeleteMember;

        /// <summary>
        /// Raises OnOrgDeleteMember. It is separate from OnOrgRemoveTeamMember, which is about team
        /// membership.
        /// </summary>
        internal void ExecuteOnOrgDeleteMember(OrgDeleteMemberApiResponse apiResponse)
        {
            // The delegate is read once for this call.
            OnOrgDeleteMember?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgDeleteMember for a failed delete.
        /// </summary>
        internal void ExecuteOnErrorOrgDeleteMember(Exception exception)
        {
            // A handler that throws sends its own exception back to the caller.
            OnErrorOrgDeleteMember?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgDeleteTeam succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgDeleteTeam;

        /// <summary>
        /// The event triggered when OrgDeleteTeam fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgDeleteTeam;

        /// <summary>
        /// Raises OnOrgDeleteTeam after a team has been deleted.
        /// </summary>
        internal void ExecuteOnOrgDeleteTeam(OrgDeleteTeamApiResponse apiResponse)
        {
            // Handlers run in the order they were added.
            OnOrgDeleteTeam?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgDeleteTeam for a failed delete.
        /// </summary>
        internal void ExecuteOnErrorOrgDeleteTeam(Exception exception)
        {
            // Nothing happens when no one is listening.
            OnErrorOrgDeleteTeam?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgEdit succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgEdit;

        /// <summary>
        /// The event triggered when OrgEdit fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgEdit;

        /// <summary>
        /// Raises OnOrgEdit. It is separate from OnRenameOrg.
        /// </summary>
        internal void ExecuteOnOrgEdit(OrgEditApiResponse apiResponse)
        {
            // A new args object is built on each raise.
            OnOrgEdit?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgEdit for a failed edit.
        /// </summary>
        internal void ExecuteOnErrorOrgEdit(Exception exception)
        {
            // The exception is passed on as given.
            OnErrorOrgEdit?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgEditHook succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgEditHook;

        /// <summary>
        /// The event triggered when OrgEditHook fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgEditHook;

        /// <summary>
        /// Raises OnOrgEditHook after a hook has been edited.
        /// </summary>
        internal void ExecuteOnOrgEditHook(OrgEditHookApiResponse apiResponse)
        {
            // Handlers run synchronously on the caller's thread.
            OnOrgEditHook?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgEditHook for a failed edit.
        /// </summary>
        internal void ExecuteOnErrorOrgEditHook(Exception exception)
        {
            // If a handler throws, the handlers after it do not run.
            OnErrorOrgEditHook?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgEditLabel succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgEditLabel;

        /// <summary>
        /// The event triggered when OrgEditLabel fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgEditLabel;

        /// <summary>
        /// Raises OnOrgEditLabel after a label has been edited.
        /// </summary>
        internal void ExecuteOnOrgEditLabel(OrgEditLabelApiResponse apiResponse)
        {
            // No subscribers means nothing happens.
            OnOrgEditLabel?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgEditLabel for a failed edit.
        /// </summary>
        internal void ExecuteOnErrorOrgEditLabel(Exception exception)
        {
            // The sender is this events object.
            OnErrorOrgEditLabel?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgEditTeam succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgEditTeam;

        /// <summary>
        /// The event triggered when OrgEditTeam fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgEditTeam;

        /// <summary>
        /// Raises OnOrgEditTeam after a team has been edited.
        /// </summary>
        internal void ExecuteOnOrgEditTeam(OrgEditTeamApiResponse apiResponse)
        {
            // Handlers share the one response object.
            OnOrgEditTeam?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgEditTeam for a failed edit.
        /// </summary>
        internal void ExecuteOnErrorOrgEditTeam(Exception exception)
        {
            // The exception is not rethrown here.
            OnErrorOrgEditTeam?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgGet succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgGet;

        /// <summary>
        /// The event triggered when OrgGet fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgGet;

        /// <summary>
        /// Raises OnOrgGet. It is separate from OnOrgGetAll.
        /// </summary>
        internal void ExecuteOnOrgGet(OrgGetApiResponse apiResponse)
        {
            // The delegate is read once for this call.
            OnOrgGet?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgGet for a failed lookup.
        /// </summary>
        internal void ExecuteOnErrorOrgGet(Exception exception)
        {
            // No args are built when there are no subscribers.
            OnErrorOrgGet?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgGetAll succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgGetAll;

        /// <summary>
        /// The event triggered when OrgGetAll fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgGetAll;

        /// <summary>
        /// Raises OnOrgGetAll with the list response.
        /// </summary>
        internal void ExecuteOnOrgGetAll(OrgGetAllApiResponse apiResponse)
        {
            // Handlers run in the order they were subscribed.
            OnOrgGetAll?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Raises OnErrorOrgGetAll for a failed list request.
        /// </summary>
        internal void ExecuteOnErrorOrgGetAll(Exception exception)
        {
            // A handler exception reaches the caller of this method.
            OnErrorOrgGetAll?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgGetHook succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgGetHook;

        /// <summary>
        /// The event triggered when OrgGetHook fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgGetHook;

        internal void ExecuteOnOrgGetHook(OrgGetHookApiResponse apiResponse)
        {
            OnOrgGetHook?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgGetHook(Exception exception)
        {
            OnErrorOrgGetHook?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgGetLabel succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgGetLabel;

        /// <summary>
        /// The event triggered when OrgGetLabel fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgGetLabel;

        internal void ExecuteOnOrgGetLabel(OrgGetLabelApiResponse apiResponse)
        {
            OnOrgGetLabel?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgGetLabel(Exception exception)
        {
            OnErrorOrgGetLabel?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgGetRunnerRegistrationToken succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgGetRunnerRegistrationToken;

        /// <summary>
        /// The event triggered when OrgGetRunnerRegistrationToken fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgGetRunnerRegistrationToken;

        internal void ExecuteOnOrgGetRunnerRegistrationToken(OrgGetRunnerRegistrationTokenApiResponse apiResponse)
        {
            OnOrgGetRunnerRegistrationToken?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgGetRunnerRegistrationToken(Exception exception)
        {
            OnErrorOrgGetRunnerRegistrationToken?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgGetTeam succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgGetTeam;

        /// <summary>
        /// The event triggered when OrgGetTeam fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgGetTeam;

        internal void ExecuteOnOrgGetTeam(OrgGetTeamApiResponse apiResponse)
        {
            OnOrgGetTeam?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgGetTeam(Exception exception)
        {
            OnErrorOrgGetTeam?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgGetUserPermissions succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgGetUserPermissions;

        /// <summary>
        /// The event triggered when OrgGetUserPermissions fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgGetUserPermissions;

        internal void ExecuteOnOrgGetUserPermissions(OrgGetUserPermissionsApiResponse apiResponse)
        {
            OnOrgGetUserPermissions?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgGetUserPermissions(Exception exception)
        {
            OnErrorOrgGetUserPermissions?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgIsMember succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgIsMember;

        /// <summary>
        /// The event triggered when OrgIsMember fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgIsMember;

        internal void ExecuteOnOrgIsMember(OrgIsMemberApiResponse apiResponse)
        {
            OnOrgIsMember?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgIsMember(Exception exception)
        {
            OnErrorOrgIsMember?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgIsPublicMember succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgIsPublicMember;

        /// <summary>
        /// The event triggered when OrgIsPublicMember fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgIsPublicMember;

        internal void ExecuteOnOrgIsPublicMember(OrgIsPublicMemberApiResponse apiResponse)
        {
            OnOrgIsPublicMember?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgIsPublicMember(Exception exception)
        {
            OnErrorOrgIsPublicMember?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgListActionsSecrets succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgListActionsSecrets;

        /// <summary>
        /// The event triggered when OrgListActionsSecrets fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgListActionsSecrets;

        internal void ExecuteOnOrgListActionsSecrets(OrgListActionsSecretsApiResponse apiResponse)
        {
            OnOrgListActionsSecrets?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgListActionsSecrets(Exception exception)
        {
            OnErrorOrgListActionsSecrets?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgListActivityFeeds succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgListActivityFeeds;

        /// <summary>
        /// The event triggered when OrgListActivityFeeds fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgListActivityFeeds;

        internal void ExecuteOnOrgListActivityFeeds(OrgListActivityFeedsApiResponse apiResponse)
        {
            OnOrgListActivityFeeds?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgListActivityFeeds(Exception exception)
        {
            OnErrorOrgListActivityFeeds?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgListCurrentUserOrgs succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgListCurrentUserOrgs;

        /// <summary>
        /// The event triggered when OrgListCurrentUserOrgs fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgListCurrentUserOrgs;

        internal void ExecuteOnOrgListCurrentUserOrgs(OrgListCurrentUserOrgsApiResponse apiResponse)
        {
            OnOrgListCurrentUserOrgs?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgListCurrentUserOrgs(Exception exception)
        {
            OnErrorOrgListCurrentUserOrgs?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgListHooks succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgListHooks;

        /// <summary>
        /// The event triggered when OrgListHooks fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgListHooks;

        internal void ExecuteOnOrgListHooks(OrgListHooksApiResponse apiResponse)
        {
            OnOrgListHooks?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgListHooks(Exception exception)
        {
            OnErrorOrgListHooks?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgListLabels succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgListLabels;

        /// <summary>
        /// The event triggered when OrgListLabels fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgListLabels;

        internal void ExecuteOnOrgListLabels(OrgListLabelsApiResponse apiResponse)
        {
            OnOrgListLabels?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgListLabels(Exception exception)
        {
            OnErrorOrgListLabels?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgListMembers succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgListMembers;

        /// <summary>
        /// The event triggered when OrgListMembers fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgListMembers;

        internal void ExecuteOnOrgListMembers(OrgListMembersApiResponse apiResponse)
        {
            OnOrgListMembers?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgListMembers(Exception exception)
        {
            OnErrorOrgListMembers?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgListPublicMembers succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgListPublicMembers;

        /// <summary>
        /// The event triggered when OrgListPublicMembers fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgListPublicMembers;

        internal void ExecuteOnOrgListPublicMembers(OrgListPublicMembersApiResponse apiResponse)
        {
            OnOrgListPublicMembers?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgListPublicMembers(Exception exception)
        {
            OnErrorOrgListPublicMembers?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgListRepos succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgListRepos;

        /// <summary>
        /// The event triggered when OrgListRepos fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgListRepos;

        internal void ExecuteOnOrgListRepos(OrgListReposApiResponse apiResponse)
        {
            OnOrgListRepos?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgListRepos(Exception exception)
        {
            OnErrorOrgListRepos?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgListTeamActivityFeeds succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgListTeamActivityFeeds;

        /// <summary>
        /// The event triggered when OrgListTeamActivityFeeds fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgListTeamActivityFeeds;

        internal void ExecuteOnOrgListTeamActivityFeeds(OrgListTeamActivityFeedsApiResponse apiResponse)
        {
            OnOrgListTeamActivityFeeds?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgListTeamActivityFeeds(Exception exception)
        {
            OnErrorOrgListTeamActivityFeeds?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgListTeamMember succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgListTeamMember;

        /// <summary>
        /// The event triggered when OrgListTeamMember fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgListTeamMember;

        internal void ExecuteOnOrgListTeamMember(OrgListTeamMemberApiResponse apiResponse)
        {
            OnOrgListTeamMember?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgListTeamMember(Exception exception)
        {
            OnErrorOrgListTeamMember?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgListTeamMembers succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgListTeamMembers;

        /// <summary>
        /// The event triggered when OrgListTeamMembers fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgListTeamMembers;

        internal void ExecuteOnOrgListTeamMembers(OrgListTeamMembersApiResponse apiResponse)
        {
            OnOrgListTeamMembers?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgListTeamMembers(Exception exception)
        {
            OnErrorOrgListTeamMembers?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgListTeamRepo succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgListTeamRepo;

        /// <summary>
        /// The event triggered when OrgListTeamRepo fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgListTeamRepo;

        internal void ExecuteOnOrgListTeamRepo(OrgListTeamRepoApiResponse apiResponse)
        {
            OnOrgListTeamRepo?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgListTeamRepo(Exception exception)
        {
            OnErrorOrgListTeamRepo?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgListTeamRepos succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgListTeamRepos;

        /// <summary>
        /// The event triggered when OrgListTeamRepos fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgListTeamRepos;

        internal void ExecuteOnOrgListTeamRepos(OrgListTeamReposApiResponse apiResponse)
        {
            OnOrgListTeamRepos?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgListTeamRepos(Exception exception)
        {
            OnErrorOrgListTeamRepos?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgListTeams succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgListTeams;

        /// <summary>
        /// The event triggered when OrgListTeams fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgListTeams;

        internal void ExecuteOnOrgListTeams(OrgListTeamsApiResponse apiResponse)
        {
            OnOrgListTeams?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgListTeams(Exception exception)
        {
            OnErrorOrgListTeams?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgListUserOrgs succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgListUserOrgs;

        /// <summary>
        /// The event triggered when OrgListUserOrgs fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgListUserOrgs;

        internal void ExecuteOnOrgListUserOrgs(OrgListUserOrgsApiResponse apiResponse)
        {
            OnOrgListUserOrgs?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgListUserOrgs(Exception exception)
        {
            OnErrorOrgListUserOrgs?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgPublicizeMember succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgPublicizeMember;

        /// <summary>
        /// The event triggered when OrgPublicizeMember fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgPublicizeMember;

        internal void ExecuteOnOrgPublicizeMember(OrgPublicizeMemberApiResponse apiResponse)
        {
            OnOrgPublicizeMember?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgPublicizeMember(Exception exception)
        {
            OnErrorOrgPublicizeMember?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgRemoveTeamMember succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgRemoveTeamMember;

        /// <summary>
        /// The event triggered when OrgRemoveTeamMember fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgRemoveTeamMember;

        internal void ExecuteOnOrgRemoveTeamMember(OrgRemoveTeamMemberApiResponse apiResponse)
        {
            OnOrgRemoveTeamMember?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgRemoveTeamMember(Exception exception)
        {
            OnErrorOrgRemoveTeamMember?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgRemoveTeamRepository succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgRemoveTeamRepository;

        /// <summary>
        /// The event triggered when OrgRemoveTeamRepository fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgRemoveTeamRepository;

        internal void ExecuteOnOrgRemoveTeamRepository(OrgRemoveTeamRepositoryApiResponse apiResponse)
        {
            OnOrgRemoveTeamRepository?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgRemoveTeamRepository(Exception exception)
        {
            OnErrorOrgRemoveTeamRepository?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrgUpdateAvatar succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrgUpdateAvatar;

        /// <summary>
        /// The event triggered when OrgUpdateAvatar fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrgUpdateAvatar;

        internal void ExecuteOnOrgUpdateAvatar(OrgUpdateAvatarApiResponse apiResponse)
        {
            OnOrgUpdateAvatar?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrgUpdateAvatar(Exception exception)
        {
            OnErrorOrgUpdateAvatar?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrganizationBlockUser succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrganizationBlockUser;

        /// <summary>
        /// The event triggered when OrganizationBlockUser fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrganizationBlockUser;

        /// <summary>
        /// Raises OnOrganizationBlockUser. It is the opposite of OnOrganizationUnblockUser, and the
        /// two events are separate.
        /// </summary>
        internal void ExecuteOnOrganizationBlockUser(OrganizationBlockUserApiResponse apiResponse)
        {
            OnOrganizationBlockUser?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrganizationBlockUser(Exception exception)
        {
            OnErrorOrganizationBlockUser?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrganizationCheckUserBlock succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrganizationCheckUserBlock;

        /// <summary>
        /// The event triggered when OrganizationCheckUserBlock fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrganizationCheckUserBlock;

        /// <summary>
        /// Raises OnOrganizationCheckUserBlock. The response is passed on as given, whatever it
        /// holds.
        /// </summary>
        internal void ExecuteOnOrganizationCheckUserBlock(OrganizationCheckUserBlockApiResponse apiResponse)
        {
            OnOrganizationCheckUserBlock?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrganizationCheckUserBlock(Exception exception)
        {
            OnErrorOrganizationCheckUserBlock?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrganizationListBlocks succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrganizationListBlocks;

        /// <summary>
        /// The event triggered when OrganizationListBlocks fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrganizationListBlocks;

        internal void ExecuteOnOrganizationListBlocks(OrganizationListBlocksApiResponse apiResponse)
        {
            OnOrganizationListBlocks?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrganizationListBlocks(Exception exception)
        {
            OnErrorOrganizationListBlocks?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when OrganizationUnblockUser succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnOrganizationUnblockUser;

        /// <summary>
        /// The event triggered when OrganizationUnblockUser fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorOrganizationUnblockUser;

        internal void ExecuteOnOrganizationUnblockUser(OrganizationUnblockUserApiResponse apiResponse)
        {
            OnOrganizationUnblockUser?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorOrganizationUnblockUser(Exception exception)
        {
            OnErrorOrganizationUnblockUser?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when RenameOrg succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRenameOrg;

        /// <summary>
        /// The event triggered when RenameOrg fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorRenameOrg;

        /// <summary>
        /// Raises OnRenameOrg. It is separate from OnOrgEdit, so subscribers to OnOrgEdit are not
        /// told about a rename.
        /// </summary>
        internal void ExecuteOnRenameOrg(RenameOrgApiResponse apiResponse)
        {
            OnRenameOrg?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorRenameOrg(Exception exception)
        {
            OnErrorRenameOrg?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when TeamSearch succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnTeamSearch;

        /// <summary>
        /// The event triggered when TeamSearch fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorTeamSearch;

        /// <summary>
        /// Raises OnTeamSearch with the search response.
        /// </summary>
        internal void ExecuteOnTeamSearch(TeamSearchApiResponse apiResponse)
        {
            OnTeamSearch?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorTeamSearch(Exception exception)
        {
            OnErrorTeamSearch?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when UpdateOrgSecret succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnUpdateOrgSecret;

        /// <summary>
        /// The event triggered when UpdateOrgSecret fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorUpdateOrgSecret;

        /// <summary>
        /// Raises OnUpdateOrgSecret. It is separate from OnDeleteOrgSecret.
        /// </summary>
        internal void ExecuteOnUpdateOrgSecret(UpdateOrgSecretApiResponse apiResponse)
        {
            OnUpdateOrgSecret?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorUpdateOrgSecret(Exception exception)
        {
            OnErrorUpdateOrgSecret?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// The event triggered when UpdateOrgVariable succeeds
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnUpdateOrgVariable;

        /// <summary>
        /// The event triggered when UpdateOrgVariable fails
        /// </summary>
        public event EventHandler<ExceptionEventArgs> OnErrorUpdateOrgVariable;

        /// <summary>
        /// Raises OnUpdateOrgVariable. It is separate from OnCreateOrgVariable, so a handler that
        /// needs both must subscribe to each.
        /// </summary>
        internal void ExecuteOnUpdateOrgVariable(UpdateOrgVariableApiResponse apiResponse)
        {
            OnUpdateOrgVariable?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorUpdateOrgVariable(Exception exception)
        {
            OnErrorUpdateOrgVariable?.Invoke(this, new ExceptionEventArgs(exception));
        }
    }
}
