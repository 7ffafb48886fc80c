/*
 * Provides a pair of events for each repository operation: one raised with that operation's typed
 * response on success, and one raised with an exception on failure. The internal ExecuteOn…
 * methods take the typed response and the ExecuteOnError… methods take an exception. Each one
 * wraps its argument in fresh event args and passes it to whatever handlers are attached at that
 * moment. The only state is the delegate list behind each event, which starts null and changes
 * only through += and -=. Raising is synchronous: handlers run on the caller's thread before the
 * method returns.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Holds no fields beyond the compiler-generated delegate behind each field-like event, so a
    /// new instance has no subscribers and raising any event on it does nothing. Every operation
    /// has the same four members: a success event, an error event, and one internal raiser for
    /// each. Adding an operation means adding all four, with the success raiser's parameter typed
    /// to the matching nested RepositoryApi response class.
    /// </summary>
    public class RepositoryApiEvents
    {
        /// <summary>
        /// Success events all share EventHandler&lt;ApiResponseEventArgs&gt;, so one handler method
        /// can be attached to several of them; the specific response type appears only in the
        /// raiser's parameter.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnAcceptRepoTransfer;
        public event EventHandler<ExceptionEventArgs> OnErrorAcceptRepoTransfer;
        /// <summary>
        /// Internal, so code outside this assembly can attach and detach handlers but can never
        /// raise the event; the parameter type ties this raiser to one response class only.
        /// </summary>
        internal void ExecuteOnAcceptRepoTransfer(RepositoryApi.AcceptRepoTransferApiResponse apiResponse)
        {
            // The ?. reads the delegate field once, so a handler removed on another thread between
            // the null test and the call can't cause a NullReferenceException.
            OnAcceptRepoTransfer?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// Takes the base Exception type, so every failure, whatever its concrete class, reaches
        /// the same OnErrorAcceptRepoTransfer handlers.
        /// </summary>
        internal void ExecuteOnErrorAcceptRepoTransfer(Exception exception)
        {
            // If no handler is attached, ?. skips the whole call, argument included, so no
            // ExceptionEventArgs is built; otherwise handlers run in attachment order before this
            // returns.
            OnErrorAcceptRepoTransfer?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Attaching the same handler twice makes it run twice per raise; a single -= removes only
        /// the most recently added copy.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnActionsDisableWorkflow;
        public event EventHandler<ExceptionEventArgs> OnErrorActionsDisableWorkflow;
        internal void ExecuteOnActionsDisableWorkflow(RepositoryApi.ActionsDisableWorkflowApiResponse apiResponse)
        {
            OnActionsDisableWorkflow?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorActionsDisableWorkflow(Exception exception)
        {
            OnErrorActionsDisableWorkflow?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnActionsDispatchWorkflow;
        public event EventHandler<ExceptionEventArgs> OnErrorActionsDispatchWorkflow;
        internal void ExecuteOnActionsDispatchWorkflow(RepositoryApi.ActionsDispatchWorkflowApiResponse apiResponse)
        {
            // A handler that throws stops the remaining handlers for this raise, and its exception
            // leaves ExecuteOnActionsDispatchWorkflow to the caller unchanged.
            OnActionsDispatchWorkflow?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorActionsDispatchWorkflow(Exception exception)
        {
            OnErrorActionsDispatchWorkflow?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Success and failure arrive on separate events; a listener on OnActionsEnableWorkflow
        /// alone never hears of failures, which go only to OnErrorActionsEnableWorkflow.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnActionsEnableWorkflow;
        public event EventHandler<ExceptionEventArgs> OnErrorActionsEnableWorkflow;
        internal void ExecuteOnActionsEnableWorkflow(RepositoryApi.ActionsEnableWorkflowApiResponse apiResponse)
        {
            OnActionsEnableWorkflow?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorActionsEnableWorkflow(Exception exception)
        {
            OnErrorActionsEnableWorkflow?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnActionsGetWorkflow;
        public event EventHandler<ExceptionEventArgs> OnErrorActionsGetWorkflow;
        internal void ExecuteOnActionsGetWorkflow(RepositoryApi.ActionsGetWorkflowApiResponse apiResponse)
        {
            // The sender passed is this instance, so a handler shared across several
            // RepositoryApiEvents objects can tell them apart by its sender argument.
            OnActionsGetWorkflow?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorActionsGetWorkflow(Exception exception)
        {
            OnErrorActionsGetWorkflow?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnActionsListRepositoryWorkflows;
        public event EventHandler<ExceptionEventArgs> OnErrorActionsListRepositoryWorkflows;
        internal void ExecuteOnActionsListRepositoryWorkflows(RepositoryApi.ActionsListRepositoryWorkflowsApiResponse apiResponse)
        {
            // One ApiResponseEventArgs is built per raise and handed to every attached handler, so
            // all handlers in a raise get the same args object; the next raise builds a new one.
            OnActionsListRepositoryWorkflows?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorActionsListRepositoryWorkflows(Exception exception)
        {
            OnErrorActionsListRepositoryWorkflows?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnCreateCurrentUserRepo;
        public event EventHandler<ExceptionEventArgs> OnErrorCreateCurrentUserRepo;
        internal void ExecuteOnCreateCurrentUserRepo(RepositoryApi.CreateCurrentUserRepoApiResponse apiResponse)
        {
            // The invocation list is captured when the call starts; a handler that detaches
            // itself, or attaches another, during this raise only changes what the next raise
            // runs, because delegates are immutable.
            OnCreateCurrentUserRepo?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorCreateCurrentUserRepo(Exception exception)
        {
            OnErrorCreateCurrentUserRepo?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Field-like event: the compiler-generated add and remove accessors swap the delegate with
        /// a compare-exchange loop, so concurrent += and -= from different threads don't lose
        /// subscriptions.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnCreateFork;
        public event EventHandler<ExceptionEventArgs> OnErrorCreateFork;
        internal void ExecuteOnCreateFork(RepositoryApi.CreateForkApiResponse apiResponse)
        {
            OnCreateFork?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorCreateFork(Exception exception)
        {
            OnErrorCreateFork?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnCreateRepoVariable;
        public event EventHandler<ExceptionEventArgs> OnErrorCreateRepoVariable;
        internal void ExecuteOnCreateRepoVariable(RepositoryApi.CreateRepoVariableApiResponse apiResponse)
        {
            OnCreateRepoVariable?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// Returns nothing, so handlers can't report back or veto anything; any reaction to the
        /// failure has to happen inside the handler itself.
        /// </summary>
        internal void ExecuteOnErrorCreateRepoVariable(Exception exception)
        {
            OnErrorCreateRepoVariable?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnDeleteArtifact;
        public event EventHandler<ExceptionEventArgs> OnErrorDeleteArtifact;
        internal void ExecuteOnDeleteArtifact(RepositoryApi.DeleteArtifactApiResponse apiResponse)
        {
            // When nobody listens to OnDeleteArtifact the ?. short-circuit leaves the args
            // constructor uncalled, so an unobserved result costs only one field read and a null
            // test.
            OnDeleteArtifact?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorDeleteArtifact(Exception exception)
        {
            OnErrorDeleteArtifact?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnDeleteRepoRunner;
        public event EventHandler<ExceptionEventArgs> OnErrorDeleteRepoRunner;
        internal void ExecuteOnDeleteRepoRunner(RepositoryApi.DeleteRepoRunnerApiResponse apiResponse)
        {
            OnDeleteRepoRunner?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorDeleteRepoRunner(Exception exception)
        {
            // Handlers run synchronously on the thread that called ExecuteOnErrorDeleteRepoRunner;
            // a slow handler delays that caller until it returns.
            OnErrorDeleteRepoRunner?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Events are per instance, not static: handlers attached here hear only raises made
        /// through this same RepositoryApiEvents object.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnDeleteRepoSecret;
        public event EventHandler<ExceptionEventArgs> OnErrorDeleteRepoSecret;
        internal void ExecuteOnDeleteRepoSecret(RepositoryApi.DeleteRepoSecretApiResponse apiResponse)
        {
            OnDeleteRepoSecret?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorDeleteRepoSecret(Exception exception)
        {
            OnErrorDeleteRepoSecret?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnDeleteRepoVariable;
        public event EventHandler<ExceptionEventArgs> OnErrorDeleteRepoVariable;
        internal void ExecuteOnDeleteRepoVariable(RepositoryApi.DeleteRepoVariableApiResponse apiResponse)
        {
            // With handlers A then B attached, a raise runs A, then B, each with this instance as
            // sender and the same args; if A throws, B does not run for this raise.
            OnDeleteRepoVariable?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorDeleteRepoVariable(Exception exception)
        {
            OnErrorDeleteRepoVariable?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnDownloadActionsRunJobLogs;
        public event EventHandler<ExceptionEventArgs> OnErrorDownloadActionsRunJobLogs;
        /// <summary>
        /// The parameter accepts only RepositoryApi.DownloadActionsRunJobLogsApiResponse, so the
        /// compiler rejects routing a response object of an unrelated class to these handlers.
        /// </summary>
        internal void ExecuteOnDownloadActionsRunJobLogs(RepositoryApi.DownloadActionsRunJobLogsApiResponse apiResponse)
        {
            OnDownloadActionsRunJobLogs?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorDownloadActionsRunJobLogs(Exception exception)
        {
            OnErrorDownloadActionsRunJobLogs?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnDownloadArtifact;
        public event EventHandler<ExceptionEventArgs> OnErrorDownloadArtifact;
        internal void ExecuteOnDownloadArtifact(RepositoryApi.DownloadArtifactApiResponse apiResponse)
        {
            OnDownloadArtifact?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// The exception goes unchanged into a new ExceptionEventArgs; this method does not log,
        /// wrap in another exception, or rethrow it.
        /// </summary>
        internal void ExecuteOnErrorDownloadArtifact(Exception exception)
        {
            OnErrorDownloadArtifact?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// The field is null on a new instance; the first += stores that handler alone, and later
        /// ones combine with it into a multicast delegate.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnGenerateRepo;
        public event EventHandler<ExceptionEventArgs> OnErrorGenerateRepo;
        internal void ExecuteOnGenerateRepo(RepositoryApi.GenerateRepoApiResponse apiResponse)
        {
            OnGenerateRepo?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGenerateRepo(Exception exception)
        {
            OnErrorGenerateRepo?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnGetAnnotatedTag;
        public event EventHandler<ExceptionEventArgs> OnErrorGetAnnotatedTag;
        internal void ExecuteOnGetAnnotatedTag(RepositoryApi.GetAnnotatedTagApiResponse apiResponse)
        {
            // The null-conditional copies the field to a temporary before testing it, which keeps
            // this line from failing if another thread detaches the last handler at the same
            // moment.
            OnGetAnnotatedTag?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetAnnotatedTag(Exception exception)
        {
            OnErrorGetAnnotatedTag?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnGetArtifact;
        public event EventHandler<ExceptionEventArgs> OnErrorGetArtifact;
        internal void ExecuteOnGetArtifact(RepositoryApi.GetArtifactApiResponse apiResponse)
        {
            OnGetArtifact?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// If a handler on OnErrorGetArtifact throws, that new exception propagates out of this
        /// method to its caller; the exception passed in is not rethrown here.
        /// </summary>
        internal void ExecuteOnErrorGetArtifact(Exception exception)
        {
            OnErrorGetArtifact?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Distinct from OnGetArtifact above: the two events have separate delegate lists, so a
        /// handler must be attached to each to hear both.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnGetArtifacts;
        public event EventHandler<ExceptionEventArgs> OnErrorGetArtifacts;
        internal void ExecuteOnGetArtifacts(RepositoryApi.GetArtifactsApiResponse apiResponse)
        {
            OnGetArtifacts?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetArtifacts(Exception exception)
        {
            OnErrorGetArtifacts?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnGetArtifactsOfRun;
        public event EventHandler<ExceptionEventArgs> OnErrorGetArtifactsOfRun;
        internal void ExecuteOnGetArtifactsOfRun(RepositoryApi.GetArtifactsOfRunApiResponse apiResponse)
        {
            // Each call is a single synchronous fan-out with nothing queued, so a raise made while
            // no handler is attached is not delivered to handlers added afterwards.
            OnGetArtifactsOfRun?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetArtifactsOfRun(Exception exception)
        {
            OnErrorGetArtifactsOfRun?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnGetBlob;
        public event EventHandler<ExceptionEventArgs> OnErrorGetBlob;
        internal void ExecuteOnGetBlob(RepositoryApi.GetBlobApiResponse apiResponse)
        {
            OnGetBlob?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// The parameter accepts any Exception subtype, so handlers that treat particular failures
        /// differently must test the concrete type themselves.
        /// </summary>
        internal void ExecuteOnErrorGetBlob(Exception exception)
        {
            OnErrorGetBlob?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Removing a handler that was never attached is a no-op, so -= on OnGetRepoRunner does no
        /// harm when it is unclear whether a subscription exists.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnGetRepoRunner;
        public event EventHandler<ExceptionEventArgs> OnErrorGetRepoRunner;
        internal void ExecuteOnGetRepoRunner(RepositoryApi.GetRepoRunnerApiResponse apiResponse)
        {
            OnGetRepoRunner?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetRepoRunner(Exception exception)
        {
            OnErrorGetRepoRunner?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnGetRepoRunners;
        public event EventHandler<ExceptionEventArgs> OnErrorGetRepoRunners;
        internal void ExecuteOnGetRepoRunners(RepositoryApi.GetRepoRunnersApiResponse apiResponse)
        {
            // sender is always this events instance, never the response, so handlers that need the
            // response must read it from the args.
            OnGetRepoRunners?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetRepoRunners(Exception exception)
        {
            OnErrorGetRepoRunners?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnGetRepoVariable;
        public event EventHandler<ExceptionEventArgs> OnErrorGetRepoVariable;
        internal void ExecuteOnGetRepoVariable(RepositoryApi.GetRepoVariableApiResponse apiResponse)
        {
            OnGetRepoVariable?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// Handlers run in the order they were attached; when one handler depends on work done by
        /// another, the one it depends on must be attached first.
        /// </summary>
        internal void ExecuteOnErrorGetRepoVariable(Exception exception)
        {
            OnErrorGetRepoVariable?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnGetRepoVariablesList;
        public event EventHandler<ExceptionEventArgs> OnErrorGetRepoVariablesList;
        internal void ExecuteOnGetRepoVariablesList(RepositoryApi.GetRepoVariablesListApiResponse apiResponse)
        {
            // No args object is built unless at least one handler exists, because the argument to
            // Invoke is evaluated only after the ?. test passes.
            OnGetRepoVariablesList?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetRepoVariablesList(Exception exception)
        {
            OnErrorGetRepoVariablesList?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Shares the EventHandler&lt;ApiResponseEventArgs&gt; type with every other success event,
        /// so a single generic logging handler could be attached to OnGetTree and to the rest
        /// alike.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnGetTree;
        public event EventHandler<ExceptionEventArgs> OnErrorGetTree;
        internal void ExecuteOnGetTree(RepositoryApi.GetTreeApiResponse apiResponse)
        {
            OnGetTree?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetTree(Exception exception)
        {
            OnErrorGetTree?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnListActionTasks;
        public event EventHandler<ExceptionEventArgs> OnErrorListActionTasks;
        internal void ExecuteOnListActionTasks(RepositoryApi.ListActionTasksApiResponse apiResponse)
        {
            OnListActionTasks?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// Runs handlers inline and returns void; if the caller must continue promptly, handlers
        /// have to hand long work off on their own.
        /// </summary>
        internal void ExecuteOnErrorListActionTasks(Exception exception)
        {
            OnErrorListActionTasks?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnListForks;
        public event EventHandler<ExceptionEventArgs> OnErrorListForks;
        internal void ExecuteOnListForks(RepositoryApi.ListForksApiResponse apiResponse)
        {
            // An exception from an OnListForks handler is not caught here and is not redirected to
            // OnErrorListForks; it simply leaves this method.
            OnListForks?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorListForks(Exception exception)
        {
            OnErrorListForks?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Separate from OnAcceptRepoTransfer at the top of the class: each event has its own
        /// delegate list, and raising one never runs handlers of the other.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRejectRepoTransfer;
        public event EventHandler<ExceptionEventArgs> OnErrorRejectRepoTransfer;
        internal void ExecuteOnRejectRepoTransfer(RepositoryApi.RejectRepoTransferApiResponse apiResponse)
        {
            OnRejectRepoTransfer?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRejectRepoTransfer(Exception exception)
        {
            OnErrorRejectRepoTransfer?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoAddCollaborator;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoAddCollaborator;
        internal void ExecuteOnRepoAddCollaborator(RepositoryApi.RepoAddCollaboratorApiResponse apiResponse)
        {
            // A handler attached twice receives two calls with the same args object during one
            // raise.
            OnRepoAddCollaborator?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoAddCollaborator(Exception exception)
        {
            OnErrorRepoAddCollaborator?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoAddPushMirror;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoAddPushMirror;
        internal void ExecuteOnRepoAddPushMirror(RepositoryApi.RepoAddPushMirrorApiResponse apiResponse)
        {
            OnRepoAddPushMirror?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// Builds a fresh ExceptionEventArgs on every call that has handlers, so repeated failures
        /// give handlers distinct args objects.
        /// </summary>
        internal void ExecuteOnErrorRepoAddPushMirror(Exception exception)
        {
            OnErrorRepoAddPushMirror?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoAddTeam;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoAddTeam;
        internal void ExecuteOnRepoAddTeam(RepositoryApi.RepoAddTeamApiResponse apiResponse)
        {
            // If handlers were attached and then all detached, the field is null again and this
            // line once more does nothing.
            OnRepoAddTeam?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoAddTeam(Exception exception)
        {
            OnErrorRepoAddTeam?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoAddTopic;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoAddTopic;
        internal void ExecuteOnRepoAddTopic(RepositoryApi.RepoAddTopicApiResponse apiResponse)
        {
            OnRepoAddTopic?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// The sender argument is this events object rather than anything about the failure, so
        /// handlers get error details only from the ExceptionEventArgs.
        /// </summary>
        internal void ExecuteOnErrorRepoAddTopic(Exception exception)
        {
            OnErrorRepoAddTopic?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// A handler attached while another thread is already inside ExecuteOnRepoApplyDiffPatch
        /// misses that raise, because the delegate was read before the call began.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoApplyDiffPatch;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoApplyDiffPatch;
        internal void ExecuteOnRepoApplyDiffPatch(RepositoryApi.RepoApplyDiffPatchApiResponse apiResponse)
        {
            OnRepoApplyDiffPatch?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoApplyDiffPatch(Exception exception)
        {
            OnErrorRepoApplyDiffPatch?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoCancelScheduledAutoMerge;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCancelScheduledAutoMerge;
        internal void ExecuteOnRepoCancelScheduledAutoMerge(RepositoryApi.RepoCancelScheduledAutoMergeApiResponse apiResponse)
        {
            // Nothing here filters by response content: every call made while handlers are
            // attached reaches all of them, whatever the response holds.
            OnRepoCancelScheduledAutoMerge?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoCancelScheduledAutoMerge(Exception exception)
        {
            OnErrorRepoCancelScheduledAutoMerge?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoChangeFiles;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoChangeFiles;
        internal void ExecuteOnRepoChangeFiles(RepositoryApi.RepoChangeFilesApiResponse apiResponse)
        {
            OnRepoChangeFiles?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// Error handlers run in attachment order on the calling thread, and the method returns
        /// only after the last one returns.
        /// </summary>
        internal void ExecuteOnErrorRepoChangeFiles(Exception exception)
        {
            OnErrorRepoChangeFiles?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Its handler signature matches OnRepoAddCollaborator and OnRepoDeleteCollaborator, so one
        /// method can observe all three collaborator events by being attached to each.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoCheckCollaborator;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCheckCollaborator;
        internal void ExecuteOnRepoCheckCollaborator(RepositoryApi.RepoCheckCollaboratorApiResponse apiResponse)
        {
            OnRepoCheckCollaborator?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoCheckCollaborator(Exception exception)
        {
            OnErrorRepoCheckCollaborator?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoCheckTeam;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCheckTeam;
        internal void ExecuteOnRepoCheckTeam(RepositoryApi.RepoCheckTeamApiResponse apiResponse)
        {
            // The specific RepoCheckTeamApiResponse goes into the args constructor, while the
            // event declaration itself names only ApiResponseEventArgs.
            OnRepoCheckTeam?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoCheckTeam(Exception exception)
        {
            OnErrorRepoCheckTeam?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoCompareDiff;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCompareDiff;
        internal void ExecuteOnRepoCompareDiff(RepositoryApi.RepoCompareDiffApiResponse apiResponse)
        {
            OnRepoCompareDiff?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// An exception a handler throws here reaches the caller before any later handler runs, so
        /// those later handlers are never told about this failure.
        /// </summary>
        internal void ExecuteOnErrorRepoCompareDiff(Exception exception)
        {
            OnErrorRepoCompareDiff?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Subscribing from a short-lived object keeps that object reachable for as long as this
        /// instance holds the handler; detach with -= when done.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoCreateBranch;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCreateBranch;
        internal void ExecuteOnRepoCreateBranch(RepositoryApi.RepoCreateBranchApiResponse apiResponse)
        {
            OnRepoCreateBranch?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoCreateBranch(Exception exception)
        {
            OnErrorRepoCreateBranch?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoCreateBranchProtection;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCreateBranchProtection;
        internal void ExecuteOnRepoCreateBranchProtection(RepositoryApi.RepoCreateBranchProtectionApiResponse apiResponse)
        {
            // Reading OnRepoCreateBranchProtection through ?. evaluates the field exactly once;
            // with no handlers the method returns at once.
            OnRepoCreateBranchProtection?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoCreateBranchProtection(Exception exception)
        {
            OnErrorRepoCreateBranchProtection?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoCreateFile;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCreateFile;
        internal void ExecuteOnRepoCreateFile(RepositoryApi.RepoCreateFileApiResponse apiResponse)
        {
            OnRepoCreateFile?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// Every error raiser has this shape, so OnErrorRepoCreateFile gets the same
        /// ExceptionEventArgs wrapping used for all other operations.
        /// </summary>
        internal void ExecuteOnErrorRepoCreateFile(Exception exception)
        {
            OnErrorRepoCreateFile?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoCreateHook;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCreateHook;
        internal void ExecuteOnRepoCreateHook(RepositoryApi.RepoCreateHookApiResponse apiResponse)
        {
            // With three handlers attached and the second throwing, the first completes, the third
            // never runs, and the exception propagates out of this method.
            OnRepoCreateHook?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoCreateHook(Exception exception)
        {
            OnErrorRepoCreateHook?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Both events of this pair start empty; attaching only OnRepoCreateKey means
        /// ExecuteOnErrorRepoCreateKey raises to nobody.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoCreateKey;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCreateKey;
        internal void ExecuteOnRepoCreateKey(RepositoryApi.RepoCreateKeyApiResponse apiResponse)
        {
            OnRepoCreateKey?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoCreateKey(Exception exception)
        {
            OnErrorRepoCreateKey?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoCreatePullRequest;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCreatePullRequest;
        internal void ExecuteOnRepoCreatePullRequest(RepositoryApi.RepoCreatePullRequestApiResponse apiResponse)
        {
            // This method keeps no reference to the args after Invoke returns; they stay alive
            // only as long as some handler holds on to them.
            OnRepoCreatePullRequest?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoCreatePullRequest(Exception exception)
        {
            OnErrorRepoCreatePullRequest?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoCreatePullReview;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCreatePullReview;
        internal void ExecuteOnRepoCreatePullReview(RepositoryApi.RepoCreatePullReviewApiResponse apiResponse)
        {
            OnRepoCreatePullReview?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// An async void handler returns to this method at its first incomplete await, so the raise
        /// can finish while that handler's work is still running.
        /// </summary>
        internal void ExecuteOnErrorRepoCreatePullReview(Exception exception)
        {
            OnErrorRepoCreatePullReview?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoCreatePullReviewRequests;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCreatePullReviewRequests;
        internal void ExecuteOnRepoCreatePullReviewRequests(RepositoryApi.RepoCreatePullReviewRequestsApiResponse apiResponse)
        {
            // Typed to RepoCreatePullReviewRequestsApiResponse, which is distinct from the
            // RepoCreatePullReview raiser just above; each response type has exactly one raiser in
            // this class.
            OnRepoCreatePullReviewRequests?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoCreatePullReviewRequests(Exception exception)
        {
            OnErrorRepoCreatePullReviewRequests?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// OnRepoCreateRelease and OnRepoCreateReleaseAttachment below have unrelated delegate
        /// lists; a release handler does not hear attachment results.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoCreateRelease;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCreateRelease;
        internal void ExecuteOnRepoCreateRelease(RepositoryApi.RepoCreateReleaseApiResponse apiResponse)
        {
            OnRepoCreateRelease?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoCreateRelease(Exception exception)
        {
            OnErrorRepoCreateRelease?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoCreateReleaseAttachment;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCreateReleaseAttachment;
        internal void ExecuteOnRepoCreateReleaseAttachment(RepositoryApi.RepoCreateReleaseAttachmentApiResponse apiResponse)
        {
            OnRepoCreateReleaseAttachment?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// Any exception type is delivered as it is, so handlers that need a specific cause must
        /// test the concrete type themselves.
        /// </summary>
        internal void ExecuteOnErrorRepoCreateReleaseAttachment(Exception exception)
        {
            OnErrorRepoCreateReleaseAttachment?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoCreateRunnerRegistrationToken;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCreateRunnerRegistrationToken;
        internal void ExecuteOnRepoCreateRunnerRegistrationToken(RepositoryApi.RepoCreateRunnerRegistrationTokenApiResponse apiResponse)
        {
            // The event is public, so any holder of this instance may attach; this line runs all
            // of those handlers, not only the ones added by the code that requested the operation.
            OnRepoCreateRunnerRegistrationToken?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoCreateRunnerRegistrationToken(Exception exception)
        {
            OnErrorRepoCreateRunnerRegistrationToken?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoCreateStatus;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCreateStatus;
        internal void ExecuteOnRepoCreateStatus(RepositoryApi.RepoCreateStatusApiResponse apiResponse)
        {
            OnRepoCreateStatus?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// A multicast invoke runs every handler in turn with no per-handler try/catch, so the
        /// first handler that throws ends the raise.
        /// </summary>
        internal void ExecuteOnErrorRepoCreateStatus(Exception exception)
        {
            OnErrorRepoCreateStatus?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Outside this class only += and -= are allowed; reading, invoking or clearing the
        /// OnRepoCreateTag list directly is possible only inside RepositoryApiEvents.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoCreateTag;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCreateTag;
        internal void ExecuteOnRepoCreateTag(RepositoryApi.RepoCreateTagApiResponse apiResponse)
        {
            OnRepoCreateTag?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoCreateTag(Exception exception)
        {
            OnErrorRepoCreateTag?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoCreateTagProtection;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCreateTagProtection;
        internal void ExecuteOnRepoCreateTagProtection(RepositoryApi.RepoCreateTagProtectionApiResponse apiResponse)
        {
            // Works like copying OnRepoCreateTagProtection to a local, testing it for null and
            // invoking the local, so the field is never read a second time.
            OnRepoCreateTagProtection?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoCreateTagProtection(Exception exception)
        {
            OnErrorRepoCreateTagProtection?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoCreateWikiPage;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoCreateWikiPage;
        internal void ExecuteOnRepoCreateWikiPage(RepositoryApi.RepoCreateWikiPageApiResponse apiResponse)
        {
            OnRepoCreateWikiPage?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// Returns as soon as the last error handler returns; with none attached it returns
        /// immediately, and the exception goes no further along this path.
        /// </summary>
        internal void ExecuteOnErrorRepoCreateWikiPage(Exception exception)
        {
            OnErrorRepoCreateWikiPage?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDelete;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDelete;
        internal void ExecuteOnRepoDelete(RepositoryApi.RepoDeleteApiResponse apiResponse)
        {
            // Every success raiser calls the same ApiResponseEventArgs constructor; only the
            // static type of the argument differs between them.
            OnRepoDelete?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDelete(Exception exception)
        {
            OnErrorRepoDelete?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Unrelated to OnRepoUpdateAvatar further down; each has its own handlers, and raising one
        /// never runs the other.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteAvatar;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteAvatar;
        internal void ExecuteOnRepoDeleteAvatar(RepositoryApi.RepoDeleteAvatarApiResponse apiResponse)
        {
            OnRepoDeleteAvatar?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeleteAvatar(Exception exception)
        {
            OnErrorRepoDeleteAvatar?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteBranch;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteBranch;
        internal void ExecuteOnRepoDeleteBranch(RepositoryApi.RepoDeleteBranchApiResponse apiResponse)
        {
            OnRepoDeleteBranch?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// Because sender is this instance, a handler can detach itself with
        /// ((RepositoryApiEvents)sender).OnErrorRepoDeleteBranch -= handler, and that takes effect
        /// from the next raise.
        /// </summary>
        internal void ExecuteOnErrorRepoDeleteBranch(Exception exception)
        {
            OnErrorRepoDeleteBranch?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteBranchProtection;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteBranchProtection;
        internal void ExecuteOnRepoDeleteBranchProtection(RepositoryApi.RepoDeleteBranchProtectionApiResponse apiResponse)
        {
            // A detach made inside a handler during this call does not stop handlers later in the
            // captured list from running this time.
            OnRepoDeleteBranchProtection?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeleteBranchProtection(Exception exception)
        {
            OnErrorRepoDeleteBranchProtection?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// A lambda attached here can't be removed by -= with a separately written identical
        /// lambda, since they are different delegates; keep the delegate in a variable if it must
        /// be removed.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteCollaborator;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteCollaborator;
        internal void ExecuteOnRepoDeleteCollaborator(RepositoryApi.RepoDeleteCollaboratorApiResponse apiResponse)
        {
            OnRepoDeleteCollaborator?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeleteCollaborator(Exception exception)
        {
            OnErrorRepoDeleteCollaborator?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteFile;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteFile;
        internal void ExecuteOnRepoDeleteFile(RepositoryApi.RepoDeleteFileApiResponse apiResponse)
        {
            OnRepoDeleteFile?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// The failure is delivered on whichever thread calls this method; handlers that touch
        /// thread-bound state must switch threads themselves.
        /// </summary>
        internal void ExecuteOnErrorRepoDeleteFile(Exception exception)
        {
            OnErrorRepoDeleteFile?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteGitHook;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteGitHook;
        internal void ExecuteOnRepoDeleteGitHook(RepositoryApi.RepoDeleteGitHookApiResponse apiResponse)
        {
            // Pairs RepoDeleteGitHook with RepoDeleteGitHookApiResponse; the RepoDeleteHook pair
            // that follows is separate in both event and response type.
            OnRepoDeleteGitHook?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeleteGitHook(Exception exception)
        {
            OnErrorRepoDeleteGitHook?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteHook;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteHook;
        internal void ExecuteOnRepoDeleteHook(RepositoryApi.RepoDeleteHookApiResponse apiResponse)
        {
            OnRepoDeleteHook?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// The error raiser's parameter is not tied to a response type; its only link to this
        /// operation is which event it raises.
        /// </summary>
        internal void ExecuteOnErrorRepoDeleteHook(Exception exception)
        {
            OnErrorRepoDeleteHook?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteKey;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteKey;
        internal void ExecuteOnRepoDeleteKey(RepositoryApi.RepoDeleteKeyApiResponse apiResponse)
        {
            // Once earlier -= calls have removed every handler, the field is null again, so this
            // raise does nothing and allocates no args.
            OnRepoDeleteKey?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeleteKey(Exception exception)
        {
            OnErrorRepoDeleteKey?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// A handler attached only to OnRepoDeletePullReview is not called for
        /// OnRepoDeletePullReviewRequests just below, even though the names share a prefix.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoDeletePullReview;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeletePullReview;
        internal void ExecuteOnRepoDeletePullReview(RepositoryApi.RepoDeletePullReviewApiResponse apiResponse)
        {
            OnRepoDeletePullReview?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeletePullReview(Exception exception)
        {
            OnErrorRepoDeletePullReview?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDeletePullReviewRequests;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeletePullReviewRequests;
        internal void ExecuteOnRepoDeletePullReviewRequests(RepositoryApi.RepoDeletePullReviewRequestsApiResponse apiResponse)
        {
            OnRepoDeletePullReviewRequests?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeletePullReviewRequests(Exception exception)
        {
            // Handlers here receive only this instance and the wrapped exception; nothing else
            // about the failed call is passed by this method.
            OnErrorRepoDeletePullReviewRequests?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDeletePushMirror;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeletePushMirror;
        internal void ExecuteOnRepoDeletePushMirror(RepositoryApi.RepoDeletePushMirrorApiResponse apiResponse)
        {
            // The raise is synchronous, so the caller of ExecuteOnRepoDeletePushMirror waits for
            // the combined run time of all attached handlers.
            OnRepoDeletePushMirror?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeletePushMirror(Exception exception)
        {
            OnErrorRepoDeletePushMirror?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// OnRepoDeleteRelease, OnRepoDeleteReleaseAttachment and OnRepoDeleteReleaseByTag are
        /// three separate events; a handler on one never runs for the others.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteRelease;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteRelease;
        internal void ExecuteOnRepoDeleteRelease(RepositoryApi.RepoDeleteReleaseApiResponse apiResponse)
        {
            OnRepoDeleteRelease?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeleteRelease(Exception exception)
        {
            OnErrorRepoDeleteRelease?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteReleaseAttachment;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteReleaseAttachment;
        internal void ExecuteOnRepoDeleteReleaseAttachment(RepositoryApi.RepoDeleteReleaseAttachmentApiResponse apiResponse)
        {
            OnRepoDeleteReleaseAttachment?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeleteReleaseAttachment(Exception exception)
        {
            // This class records nothing about earlier raises, so it sets no order between this
            // error raiser and the success raiser above; any order comes from the code that calls
            // them.
            OnErrorRepoDeleteReleaseAttachment?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteReleaseByTag;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteReleaseByTag;
        internal void ExecuteOnRepoDeleteReleaseByTag(RepositoryApi.RepoDeleteReleaseByTagApiResponse apiResponse)
        {
            // Because the args are built only after the ?. check, the constructor cost is paid
            // only when someone listens to OnRepoDeleteReleaseByTag.
            OnRepoDeleteReleaseByTag?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeleteReleaseByTag(Exception exception)
        {
            OnErrorRepoDeleteReleaseByTag?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// The event keeps a strong reference to each handler's target, so an attached instance
        /// method keeps its object alive until it is detached.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteTag;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteTag;
        internal void ExecuteOnRepoDeleteTag(RepositoryApi.RepoDeleteTagApiResponse apiResponse)
        {
            OnRepoDeleteTag?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeleteTag(Exception exception)
        {
            OnErrorRepoDeleteTag?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteTagProtection;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteTagProtection;
        internal void ExecuteOnRepoDeleteTagProtection(RepositoryApi.RepoDeleteTagProtectionApiResponse apiResponse)
        {
            OnRepoDeleteTagProtection?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeleteTagProtection(Exception exception)
        {
            // Handlers run in attachment order: if A was attached with += and then B, A sees the
            // failure first.
            OnErrorRepoDeleteTagProtection?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteTeam;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteTeam;
        internal void ExecuteOnRepoDeleteTeam(RepositoryApi.RepoDeleteTeamApiResponse apiResponse)
        {
            // sender identifies this instance but not which event fired, so a method attached to
            // many success events can't tell them apart; use distinct handlers when that matters.
            OnRepoDeleteTeam?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeleteTeam(Exception exception)
        {
            OnErrorRepoDeleteTeam?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteTopic;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteTopic;
        internal void ExecuteOnRepoDeleteTopic(RepositoryApi.RepoDeleteTopicApiResponse apiResponse)
        {
            OnRepoDeleteTopic?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeleteTopic(Exception exception)
        {
            // Raising this error event does not check whether the success event has handlers; each
            // event is tested independently by its own ?. expression.
            OnErrorRepoDeleteTopic?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// The event is public but its delegate list is private, so subscribers can't see or
        /// reorder other subscribers' handlers on OnRepoDeleteWikiPage.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoDeleteWikiPage;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDeleteWikiPage;
        internal void ExecuteOnRepoDeleteWikiPage(RepositoryApi.RepoDeleteWikiPageApiResponse apiResponse)
        {
            OnRepoDeleteWikiPage?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDeleteWikiPage(Exception exception)
        {
            OnErrorRepoDeleteWikiPage?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDismissPullReview;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDismissPullReview;
        internal void ExecuteOnRepoDismissPullReview(RepositoryApi.RepoDismissPullReviewApiResponse apiResponse)
        {
            // A handler that calls ExecuteOnRepoDismissPullReview again on the same instance
            // starts a nested raise at once, before the outer raise's remaining handlers run.
            OnRepoDismissPullReview?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDismissPullReview(Exception exception)
        {
            OnErrorRepoDismissPullReview?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDownloadCommitDiffOrPatch;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDownloadCommitDiffOrPatch;
        internal void ExecuteOnRepoDownloadCommitDiffOrPatch(RepositoryApi.RepoDownloadCommitDiffOrPatchApiResponse apiResponse)
        {
            OnRepoDownloadCommitDiffOrPatch?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// Passing the same exception twice raises twice; nothing here removes repeated failures.
        /// </summary>
        internal void ExecuteOnErrorRepoDownloadCommitDiffOrPatch(Exception exception)
        {
            OnErrorRepoDownloadCommitDiffOrPatch?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoDownloadPullDiffOrPatch;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoDownloadPullDiffOrPatch;
        internal void ExecuteOnRepoDownloadPullDiffOrPatch(RepositoryApi.RepoDownloadPullDiffOrPatchApiResponse apiResponse)
        {
            // Handlers are not isolated from one another: if an early
            // OnRepoDownloadPullDiffOrPatch handler throws, later ones never receive this
            // response.
            OnRepoDownloadPullDiffOrPatch?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoDownloadPullDiffOrPatch(Exception exception)
        {
            OnErrorRepoDownloadPullDiffOrPatch?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// OnRepoEdit is not raised for the more specific edit events that follow, such as
        /// OnRepoEditHook; each has its own delegate list.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoEdit;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoEdit;
        internal void ExecuteOnRepoEdit(RepositoryApi.RepoEditApiResponse apiResponse)
        {
            OnRepoEdit?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoEdit(Exception exception)
        {
            OnErrorRepoEdit?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoEditBranchProtection;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoEditBranchProtection;
        internal void ExecuteOnRepoEditBranchProtection(RepositoryApi.RepoEditBranchProtectionApiResponse apiResponse)
        {
            OnRepoEditBranchProtection?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoEditBranchProtection(Exception exception)
        {
            // Error handlers run inline; an async void handler returns here at its first
            // incomplete await, so the next handler may start before that one's work finishes.
            OnErrorRepoEditBranchProtection?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoEditGitHook;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoEditGitHook;
        internal void ExecuteOnRepoEditGitHook(RepositoryApi.RepoEditGitHookApiResponse apiResponse)
        {
            // The read and the invoke happen in one expression, so even with a concurrent -= on
            // another thread this either runs the list it read in full or, if it read null, runs
            // nothing.
            OnRepoEditGitHook?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoEditGitHook(Exception exception)
        {
            OnErrorRepoEditGitHook?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoEditHook;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoEditHook;
        internal void ExecuteOnRepoEditHook(RepositoryApi.RepoEditHookApiResponse apiResponse)
        {
            OnRepoEditHook?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoEditHook(Exception exception)
        {
            // Nothing a handler does makes this method rethrow or suppress the exception passed
            // in; it returns once the handlers finish unless one of them throws.
            OnErrorRepoEditHook?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Separate from OnRepoUpdatePullRequest further down; the two events share no handlers
        /// unless each is attached explicitly.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoEditPullRequest;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoEditPullRequest;
        internal void ExecuteOnRepoEditPullRequest(RepositoryApi.RepoEditPullRequestApiResponse apiResponse)
        {
            OnRepoEditPullRequest?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoEditPullRequest(Exception exception)
        {
            OnErrorRepoEditPullRequest?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoEditRelease;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoEditRelease;
        internal void ExecuteOnRepoEditRelease(RepositoryApi.RepoEditReleaseApiResponse apiResponse)
        {
            // Any handler whose += finished before the field is read here is included in this
            // raise, whichever thread attached it.
            OnRepoEditRelease?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoEditRelease(Exception exception)
        {
            OnErrorRepoEditRelease?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoEditReleaseAttachment;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoEditReleaseAttachment;
        internal void ExecuteOnRepoEditReleaseAttachment(RepositoryApi.RepoEditReleaseAttachmentApiResponse apiResponse)
        {
            OnRepoEditReleaseAttachment?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoEditReleaseAttachment(Exception exception)
        {
            // ExceptionEventArgs is created per call, so two failures raised at once on different
            // threads get independent args and two concurrent runs of the handler list.
            OnErrorRepoEditReleaseAttachment?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Handlers can run on several threads at once if raises overlap, because nothing here
        /// serialises calls to ExecuteOnRepoEditTagProtection.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoEditTagProtection;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoEditTagProtection;
        internal void ExecuteOnRepoEditTagProtection(RepositoryApi.RepoEditTagProtectionApiResponse apiResponse)
        {
            OnRepoEditTagProtection?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoEditTagProtection(Exception exception)
        {
            OnErrorRepoEditTagProtection?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoEditWikiPage;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoEditWikiPage;
        internal void ExecuteOnRepoEditWikiPage(RepositoryApi.RepoEditWikiPageApiResponse apiResponse)
        {
            OnRepoEditWikiPage?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoEditWikiPage(Exception exception)
        {
            // Raising with no handlers costs one field read and a null test, and creates no
            // ExceptionEventArgs.
            OnErrorRepoEditWikiPage?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGet;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGet;
        internal void ExecuteOnRepoGet(RepositoryApi.RepoGetApiResponse apiResponse)
        {
            // OnRepoGet and OnRepoGetByID further down are separate, so a handler on one does not
            // see responses raised through the other.
            OnRepoGet?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGet(Exception exception)
        {
            OnErrorRepoGet?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetAllCommits;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetAllCommits;
        internal void ExecuteOnRepoGetAllCommits(RepositoryApi.RepoGetAllCommitsApiResponse apiResponse)
        {
            OnRepoGetAllCommits?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// A handler added to OnErrorRepoGetAllCommits during this call, from inside another
        /// handler, first runs on the next failure, not this one.
        /// </summary>
        internal void ExecuteOnErrorRepoGetAllCommits(Exception exception)
        {
            OnErrorRepoGetAllCommits?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Every success event has the same handler type, so a method written for OnRepoGetArchive
        /// can be attached to any other success event in this class unchanged.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoGetArchive;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetArchive;
        internal void ExecuteOnRepoGetArchive(RepositoryApi.RepoGetArchiveApiResponse apiResponse)
        {
            OnRepoGetArchive?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetArchive(Exception exception)
        {
            OnErrorRepoGetArchive?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetAssignees;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetAssignees;
        internal void ExecuteOnRepoGetAssignees(RepositoryApi.RepoGetAssigneesApiResponse apiResponse)
        {
            // EventHandler types sender as object, so a handler that needs members of this
            // instance must cast sender back to RepositoryApiEvents.
            OnRepoGetAssignees?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetAssignees(Exception exception)
        {
            OnErrorRepoGetAssignees?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetBranch;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetBranch;
        internal void ExecuteOnRepoGetBranch(RepositoryApi.RepoGetBranchApiResponse apiResponse)
        {
            OnRepoGetBranch?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// The ?. makes this statement do nothing when OnErrorRepoGetBranch is null, so a raise
        /// needs no handler to be attached first.
        /// </summary>
        internal void ExecuteOnErrorRepoGetBranch(Exception exception)
        {
            OnErrorRepoGetBranch?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Attaching from inside a handler of this same event is allowed; the new handler joins the
        /// list for the next raise, not the current one.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoGetBranchProtection;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetBranchProtection;
        internal void ExecuteOnRepoGetBranchProtection(RepositoryApi.RepoGetBranchProtectionApiResponse apiResponse)
        {
            OnRepoGetBranchProtection?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetBranchProtection(Exception exception)
        {
            OnErrorRepoGetBranchProtection?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetByID;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetByID;
        internal void ExecuteOnRepoGetByID(RepositoryApi.RepoGetByIDApiResponse apiResponse)
        {
            // EventHandler returns void, so a multicast call produces no handler results for this
            // method to collect or return.
            OnRepoGetByID?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetByID(Exception exception)
        {
            OnErrorRepoGetByID?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetCombinedStatusByRef;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetCombinedStatusByRef;
        internal void ExecuteOnRepoGetCombinedStatusByRef(RepositoryApi.RepoGetCombinedStatusByRefApiResponse apiResponse)
        {
            OnRepoGetCombinedStatusByRef?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// Works the same whether or not OnRepoGetCombinedStatusByRef has handlers; the two events
        /// of a pair never consult each other.
        /// </summary>
        internal void ExecuteOnErrorRepoGetCombinedStatusByRef(Exception exception)
        {
            OnErrorRepoGetCombinedStatusByRef?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetCommitPullRequest;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetCommitPullRequest;
        internal void ExecuteOnRepoGetCommitPullRequest(RepositoryApi.RepoGetCommitPullRequestApiResponse apiResponse)
        {
            // Invoking a multicast delegate is a plain chain of calls with no dispatcher or
            // synchronization context involved, so handlers run wherever this method runs.
            OnRepoGetCommitPullRequest?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetCommitPullRequest(Exception exception)
        {
            OnErrorRepoGetCommitPullRequest?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// OnRepoGetContents and OnRepoGetContentsList below are distinct events whose raisers take
        /// distinct response types.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoGetContents;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetContents;
        internal void ExecuteOnRepoGetContents(RepositoryApi.RepoGetContentsApiResponse apiResponse)
        {
            OnRepoGetContents?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetContents(Exception exception)
        {
            OnErrorRepoGetContents?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetContentsList;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetContentsList;
        internal void ExecuteOnRepoGetContentsList(RepositoryApi.RepoGetContentsListApiResponse apiResponse)
        {
            OnRepoGetContentsList?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetContentsList(Exception exception)
        {
            // With the list empty this returns with no other side effect; the exception is not
            // logged or stored here.
            OnErrorRepoGetContentsList?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetEditorConfig;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetEditorConfig;
        internal void ExecuteOnRepoGetEditorConfig(RepositoryApi.RepoGetEditorConfigApiResponse apiResponse)
        {
            // If two handlers are attached to OnRepoGetEditorConfig, say a cache updater and then
            // a display refresh, each raise runs them in that order with the same args.
            OnRepoGetEditorConfig?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetEditorConfig(Exception exception)
        {
            OnErrorRepoGetEditorConfig?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetFileContents;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetFileContents;
        internal void ExecuteOnRepoGetFileContents(RepositoryApi.RepoGetFileContentsApiResponse apiResponse)
        {
            OnRepoGetFileContents?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetFileContents(Exception exception)
        {
            // Separate from OnErrorRepoGetFileContentsPost below; failures raised through one
            // never reach the other's handlers.
            OnErrorRepoGetFileContents?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetFileContentsPost;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetFileContentsPost;
        internal void ExecuteOnRepoGetFileContentsPost(RepositoryApi.RepoGetFileContentsPostApiResponse apiResponse)
        {
            // Because the parameter is RepoGetFileContentsPostApiResponse, a call that passes it
            // is bound to this raiser by its static type and its handlers, not to the
            // OnRepoGetFileContents ones.
            OnRepoGetFileContentsPost?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetFileContentsPost(Exception exception)
        {
            OnErrorRepoGetFileContentsPost?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Handlers on this event and on OnRepoGetHook below are kept apart; attach to both to
        /// observe both.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoGetGitHook;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetGitHook;
        internal void ExecuteOnRepoGetGitHook(RepositoryApi.RepoGetGitHookApiResponse apiResponse)
        {
            OnRepoGetGitHook?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetGitHook(Exception exception)
        {
            OnErrorRepoGetGitHook?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetHook;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetHook;
        internal void ExecuteOnRepoGetHook(RepositoryApi.RepoGetHookApiResponse apiResponse)
        {
            OnRepoGetHook?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetHook(Exception exception)
        {
            // Raising the error event does not clear or alter OnRepoGetHook; the success handlers
            // stay attached for later calls.
            OnErrorRepoGetHook?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetIssueConfig;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetIssueConfig;
        internal void ExecuteOnRepoGetIssueConfig(RepositoryApi.RepoGetIssueConfigApiResponse apiResponse)
        {
            // New args are built only after the check finds at least one handler, so frequent
            // calls with no listeners don't allocate.
            OnRepoGetIssueConfig?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetIssueConfig(Exception exception)
        {
            OnErrorRepoGetIssueConfig?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetIssueTemplates;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetIssueTemplates;
        internal void ExecuteOnRepoGetIssueTemplates(RepositoryApi.RepoGetIssueTemplatesApiResponse apiResponse)
        {
            OnRepoGetIssueTemplates?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// An exception thrown by an error handler is a second, separate exception; the one passed
        /// in is not rethrown by this method.
        /// </summary>
        internal void ExecuteOnErrorRepoGetIssueTemplates(Exception exception)
        {
            OnErrorRepoGetIssueTemplates?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Subscriptions persist across raises: a handler attached once runs on every later call
        /// until it is removed with -=.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoGetKey;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetKey;
        internal void ExecuteOnRepoGetKey(RepositoryApi.RepoGetKeyApiResponse apiResponse)
        {
            OnRepoGetKey?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetKey(Exception exception)
        {
            OnErrorRepoGetKey?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetLanguages;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetLanguages;
        internal void ExecuteOnRepoGetLanguages(RepositoryApi.RepoGetLanguagesApiResponse apiResponse)
        {
            // This raiser may be called any number of times on one instance; each call runs the
            // handler list as it stands at that moment exactly once.
            OnRepoGetLanguages?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetLanguages(Exception exception)
        {
            OnErrorRepoGetLanguages?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetLatestRelease;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetLatestRelease;
        internal void ExecuteOnRepoGetLatestRelease(RepositoryApi.RepoGetLatestReleaseApiResponse apiResponse)
        {
            OnRepoGetLatestRelease?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetLatestRelease(Exception exception)
        {
            // Unrelated to the RepoGetRelease and RepoGetReleaseByTag error events; each of the
            // three has its own delegate list.
            OnErrorRepoGetLatestRelease?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetLicenses;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetLicenses;
        internal void ExecuteOnRepoGetLicenses(RepositoryApi.RepoGetLicensesApiResponse apiResponse)
        {
            // The ApiResponseEventArgs constructor runs before the first handler, so if it throws,
            // no OnRepoGetLicenses handler runs and that exception leaves this method.
            OnRepoGetLicenses?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetLicenses(Exception exception)
        {
            OnErrorRepoGetLicenses?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetNote;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetNote;
        internal void ExecuteOnRepoGetNote(RepositoryApi.RepoGetNoteApiResponse apiResponse)
        {
            OnRepoGetNote?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetNote(Exception exception)
        {
            // In the same way, the ExceptionEventArgs constructor runs once before any handler,
            // and an exception from it keeps every OnErrorRepoGetNote handler from running.
            OnErrorRepoGetNote?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// OnRepoGetPullRequestByBaseHead, OnRepoGetPullRequestCommits and
        /// OnRepoGetPullRequestFiles below are separate events; a handler here sees none of their
        /// raises.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoGetPullRequest;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetPullRequest;
        internal void ExecuteOnRepoGetPullRequest(RepositoryApi.RepoGetPullRequestApiResponse apiResponse)
        {
            OnRepoGetPullRequest?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetPullRequest(Exception exception)
        {
            OnErrorRepoGetPullRequest?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetPullRequestByBaseHead;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetPullRequestByBaseHead;
        internal void ExecuteOnRepoGetPullRequestByBaseHead(RepositoryApi.RepoGetPullRequestByBaseHeadApiResponse apiResponse)
        {
            // Handlers finish before this returns, so state they update is visible to the caller
            // on the same thread immediately afterwards.
            OnRepoGetPullRequestByBaseHead?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetPullRequestByBaseHead(Exception exception)
        {
            OnErrorRepoGetPullRequestByBaseHead?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetPullRequestCommits;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetPullRequestCommits;
        internal void ExecuteOnRepoGetPullRequestCommits(RepositoryApi.RepoGetPullRequestCommitsApiResponse apiResponse)
        {
            OnRepoGetPullRequestCommits?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetPullRequestCommits(Exception exception)
        {
            // This class does not fix a thread for handlers; they may run on a different thread
            // from one call to the next, depending on where the caller runs.
            OnErrorRepoGetPullRequestCommits?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetPullRequestFiles;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetPullRequestFiles;
        internal void ExecuteOnRepoGetPullRequestFiles(RepositoryApi.RepoGetPullRequestFilesApiResponse apiResponse)
        {
            // With no subscribers the ?. check ends the statement, and
            // ExecuteOnRepoGetPullRequestFiles returns with no effect.
            OnRepoGetPullRequestFiles?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetPullRequestFiles(Exception exception)
        {
            OnErrorRepoGetPullRequestFiles?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Distinct from OnRepoGetPullReviewComments below and from the list, create and delete
        /// review events; each keeps its own subscribers.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoGetPullReview;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetPullReview;
        internal void ExecuteOnRepoGetPullReview(RepositoryApi.RepoGetPullReviewApiResponse apiResponse)
        {
            OnRepoGetPullReview?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetPullReview(Exception exception)
        {
            OnErrorRepoGetPullReview?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetPullReviewComments;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetPullReviewComments;
        internal void ExecuteOnRepoGetPullReviewComments(RepositoryApi.RepoGetPullReviewCommentsApiResponse apiResponse)
        {
            OnRepoGetPullReviewComments?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetPullReviewComments(Exception exception)
        {
            // Error handlers are called with two arguments, this instance and the wrapped
            // exception, matching EventHandler<ExceptionEventArgs>.
            OnErrorRepoGetPullReviewComments?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetPushMirrorByRemoteName;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetPushMirrorByRemoteName;
        internal void ExecuteOnRepoGetPushMirrorByRemoteName(RepositoryApi.RepoGetPushMirrorByRemoteNameApiResponse apiResponse)
        {
            // No lock is taken; concurrent raises of OnRepoGetPushMirrorByRemoteName each take
            // their own snapshot of the list and run it independently.
            OnRepoGetPushMirrorByRemoteName?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetPushMirrorByRemoteName(Exception exception)
        {
            OnErrorRepoGetPushMirrorByRemoteName?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Separate from OnRepoGetRawFileOrLFS just below; a handler that needs both responses must
        /// be attached to both events.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoGetRawFile;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetRawFile;
        internal void ExecuteOnRepoGetRawFile(RepositoryApi.RepoGetRawFileApiResponse apiResponse)
        {
            OnRepoGetRawFile?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetRawFile(Exception exception)
        {
            OnErrorRepoGetRawFile?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetRawFileOrLFS;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetRawFileOrLFS;
        internal void ExecuteOnRepoGetRawFileOrLFS(RepositoryApi.RepoGetRawFileOrLFSApiResponse apiResponse)
        {
            OnRepoGetRawFileOrLFS?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetRawFileOrLFS(Exception exception)
        {
            // Raising this error event does not raise OnErrorRepoGetRawFile; related names share
            // no handlers and no dispatch here.
            OnErrorRepoGetRawFileOrLFS?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetRelease;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetRelease;
        internal void ExecuteOnRepoGetRelease(RepositoryApi.RepoGetReleaseApiResponse apiResponse)
        {
            // A handler detached on another thread just before the field is read is skipped; one
            // detached just after still runs this time.
            OnRepoGetRelease?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetRelease(Exception exception)
        {
            OnErrorRepoGetRelease?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetReleaseAttachment;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetReleaseAttachment;
        internal void ExecuteOnRepoGetReleaseAttachment(RepositoryApi.RepoGetReleaseAttachmentApiResponse apiResponse)
        {
            OnRepoGetReleaseAttachment?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetReleaseAttachment(Exception exception)
        {
            // Exceptions are wrapped per call; handlers should not assume two raises carry
            // different exception objects, since a caller may pass the same one again.
            OnErrorRepoGetReleaseAttachment?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Handlers are removed by delegate equality, meaning the same method and the same target;
        /// -= with the same method on a different target instance leaves the original attached.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoGetReleaseByTag;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetReleaseByTag;
        internal void ExecuteOnRepoGetReleaseByTag(RepositoryApi.RepoGetReleaseByTagApiResponse apiResponse)
        {
            OnRepoGetReleaseByTag?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetReleaseByTag(Exception exception)
        {
            OnErrorRepoGetReleaseByTag?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetRepoPermissions;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetRepoPermissions;
        internal void ExecuteOnRepoGetRepoPermissions(RepositoryApi.RepoGetRepoPermissionsApiResponse apiResponse)
        {
            // Only the first exception thrown by a handler escapes, because later handlers never
            // start, so a raise yields at most one handler exception.
            OnRepoGetRepoPermissions?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetRepoPermissions(Exception exception)
        {
            OnErrorRepoGetRepoPermissions?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetReviewers;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetReviewers;
        internal void ExecuteOnRepoGetReviewers(RepositoryApi.RepoGetReviewersApiResponse apiResponse)
        {
            OnRepoGetReviewers?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetReviewers(Exception exception)
        {
            // Attach handlers before the operations that may fail are run; earlier failures were
            // delivered only to the handlers present at that time.
            OnErrorRepoGetReviewers?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Separate from OnRepoCreateRunnerRegistrationToken earlier; handlers attached there do
        /// not run for raises of this event.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoGetRunnerRegistrationToken;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetRunnerRegistrationToken;
        internal void ExecuteOnRepoGetRunnerRegistrationToken(RepositoryApi.RepoGetRunnerRegistrationTokenApiResponse apiResponse)
        {
            OnRepoGetRunnerRegistrationToken?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetRunnerRegistrationToken(Exception exception)
        {
            OnErrorRepoGetRunnerRegistrationToken?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetSingleCommit;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetSingleCommit;
        internal void ExecuteOnRepoGetSingleCommit(RepositoryApi.RepoGetSingleCommitApiResponse apiResponse)
        {
            // Every handler gets the same two arguments; no handler can swap the args passed to
            // the next one.
            OnRepoGetSingleCommit?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetSingleCommit(Exception exception)
        {
            OnErrorRepoGetSingleCommit?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetTag;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetTag;
        internal void ExecuteOnRepoGetTag(RepositoryApi.RepoGetTagApiResponse apiResponse)
        {
            OnRepoGetTag?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetTag(Exception exception)
        {
            // The body is one expression that reads the field, tests for null, builds the args and
            // invokes; if any step throws, the rest of the statement is skipped.
            OnErrorRepoGetTag?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Public field-like event: code outside this class can't invoke OnRepoGetTagProtection or
        /// assign it with =; it can only attach and detach.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoGetTagProtection;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetTagProtection;
        internal void ExecuteOnRepoGetTagProtection(RepositoryApi.RepoGetTagProtectionApiResponse apiResponse)
        {
            OnRepoGetTagProtection?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetTagProtection(Exception exception)
        {
            OnErrorRepoGetTagProtection?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetWikiPage;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetWikiPage;
        internal void ExecuteOnRepoGetWikiPage(RepositoryApi.RepoGetWikiPageApiResponse apiResponse)
        {
            // The wiki page, its revisions and the page list each have their own success event;
            // this line serves OnRepoGetWikiPage only.
            OnRepoGetWikiPage?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetWikiPage(Exception exception)
        {
            OnErrorRepoGetWikiPage?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetWikiPageRevisions;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetWikiPageRevisions;
        internal void ExecuteOnRepoGetWikiPageRevisions(RepositoryApi.RepoGetWikiPageRevisionsApiResponse apiResponse)
        {
            OnRepoGetWikiPageRevisions?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetWikiPageRevisions(Exception exception)
        {
            // Error handlers share the ExceptionEventArgs type with every other error event, so
            // one error-logging method can be attached across the whole class.
            OnErrorRepoGetWikiPageRevisions?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoGetWikiPages;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoGetWikiPages;
        internal void ExecuteOnRepoGetWikiPages(RepositoryApi.RepoGetWikiPagesApiResponse apiResponse)
        {
            // A handler attached twice and removed once still runs once per raise; removing it a
            // second time stops it entirely.
            OnRepoGetWikiPages?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoGetWikiPages(Exception exception)
        {
            OnErrorRepoGetWikiPages?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Holding a RepositoryApiEvents instance is enough to attach here; no other registration
        /// step, and no ordering with other events, is required.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoListActionsSecrets;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListActionsSecrets;
        internal void ExecuteOnRepoListActionsSecrets(RepositoryApi.RepoListActionsSecretsApiResponse apiResponse)
        {
            OnRepoListActionsSecrets?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListActionsSecrets(Exception exception)
        {
            OnErrorRepoListActionsSecrets?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListActivityFeeds;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListActivityFeeds;
        internal void ExecuteOnRepoListActivityFeeds(RepositoryApi.RepoListActivityFeedsApiResponse apiResponse)
        {
            OnRepoListActivityFeeds?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListActivityFeeds(Exception exception)
        {
            // The only effect is the handler calls; this method changes no field of the instance,
            // so its state is the same however often it is called.
            OnErrorRepoListActivityFeeds?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListAllGitRefs;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListAllGitRefs;
        internal void ExecuteOnRepoListAllGitRefs(RepositoryApi.RepoListAllGitRefsApiResponse apiResponse)
        {
            // This event has its own list, separate from OnRepoListGitRefs further down; the two
            // raisers never call each other.
            OnRepoListAllGitRefs?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListAllGitRefs(Exception exception)
        {
            OnErrorRepoListAllGitRefs?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListBranchProtection;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListBranchProtection;
        internal void ExecuteOnRepoListBranchProtection(RepositoryApi.RepoListBranchProtectionApiResponse apiResponse)
        {
            OnRepoListBranchProtection?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListBranchProtection(Exception exception)
        {
            // If OnErrorRepoListBranchProtection has one handler and it throws, the exception that
            // leaves this method is the handler's, not the one passed in.
            OnErrorRepoListBranchProtection?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// -= removes the last matching entry in the invocation list: with handlers H, G, H
        /// attached, one removal of H leaves H, G.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoListBranches;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListBranches;
        internal void ExecuteOnRepoListBranches(RepositoryApi.RepoListBranchesApiResponse apiResponse)
        {
            OnRepoListBranches?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListBranches(Exception exception)
        {
            OnErrorRepoListBranches?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListCollaborators;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListCollaborators;
        internal void ExecuteOnRepoListCollaborators(RepositoryApi.RepoListCollaboratorsApiResponse apiResponse)
        {
            // If two threads raise at once, each handler may be running for both calls at the same
            // time.
            OnRepoListCollaborators?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListCollaborators(Exception exception)
        {
            OnErrorRepoListCollaborators?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListGitHooks;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListGitHooks;
        internal void ExecuteOnRepoListGitHooks(RepositoryApi.RepoListGitHooksApiResponse apiResponse)
        {
            OnRepoListGitHooks?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListGitHooks(Exception exception)
        {
            // Removing the last handler sets the field back to null, so ?. sees null whenever no
            // handler is attached.
            OnErrorRepoListGitHooks?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListGitRefs;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListGitRefs;
        internal void ExecuteOnRepoListGitRefs(RepositoryApi.RepoListGitRefsApiResponse apiResponse)
        {
            // The args carry only this call's response; this class keeps no history of earlier
            // responses for handlers to consult.
            OnRepoListGitRefs?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListGitRefs(Exception exception)
        {
            OnErrorRepoListGitRefs?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListHooks;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListHooks;
        internal void ExecuteOnRepoListHooks(RepositoryApi.RepoListHooksApiResponse apiResponse)
        {
            OnRepoListHooks?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListHooks(Exception exception)
        {
            // Attachment order sets the run order: with a logger attached before a retry
            // scheduler, the log line is written before the retry is queued.
            OnErrorRepoListHooks?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Any method matching void(object, ApiResponseEventArgs) can be attached, including a
        /// static method, which has no target object to keep alive.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoListKeys;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListKeys;
        internal void ExecuteOnRepoListKeys(RepositoryApi.RepoListKeysApiResponse apiResponse)
        {
            OnRepoListKeys?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListKeys(Exception exception)
        {
            OnErrorRepoListKeys?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListPinnedIssues;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListPinnedIssues;
        internal void ExecuteOnRepoListPinnedIssues(RepositoryApi.RepoListPinnedIssuesApiResponse apiResponse)
        {
            // Returns only after all handlers return, so a handler that blocks also blocks the
            // caller.
            OnRepoListPinnedIssues?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListPinnedIssues(Exception exception)
        {
            OnErrorRepoListPinnedIssues?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListPinnedPullRequests;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListPinnedPullRequests;
        internal void ExecuteOnRepoListPinnedPullRequests(RepositoryApi.RepoListPinnedPullRequestsApiResponse apiResponse)
        {
            OnRepoListPinnedPullRequests?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListPinnedPullRequests(Exception exception)
        {
            // With no handler attached the call returns at once, and this class keeps no copy of
            // the exception.
            OnErrorRepoListPinnedPullRequests?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Not raised by the single pull request getters above; each of those has its own event.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoListPullRequests;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListPullRequests;
        internal void ExecuteOnRepoListPullRequests(RepositoryApi.RepoListPullRequestsApiResponse apiResponse)
        {
            OnRepoListPullRequests?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListPullRequests(Exception exception)
        {
            OnErrorRepoListPullRequests?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListPullReviews;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListPullReviews;
        internal void ExecuteOnRepoListPullReviews(RepositoryApi.RepoListPullReviewsApiResponse apiResponse)
        {
            OnRepoListPullReviews?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListPullReviews(Exception exception)
        {
            // A handler that throws skips the ones after it, so handlers that must always run
            // should be attached first.
            OnErrorRepoListPullReviews?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListPushMirrors;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListPushMirrors;
        internal void ExecuteOnRepoListPushMirrors(RepositoryApi.RepoListPushMirrorsApiResponse apiResponse)
        {
            // Each call builds one args object shared by all handlers of OnRepoListPushMirrors,
            // and builds none when there are zero handlers.
            OnRepoListPushMirrors?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListPushMirrors(Exception exception)
        {
            OnErrorRepoListPushMirrors?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListReleaseAttachments;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListReleaseAttachments;
        internal void ExecuteOnRepoListReleaseAttachments(RepositoryApi.RepoListReleaseAttachmentsApiResponse apiResponse)
        {
            OnRepoListReleaseAttachments?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListReleaseAttachments(Exception exception)
        {
            // Receives any Exception, so handlers may look at InnerException when the concrete
            // type wraps another failure.
            OnErrorRepoListReleaseAttachments?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// A subscriber that is disposed should detach from OnRepoListReleases; otherwise this list
        /// keeps calling it and keeps it reachable.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoListReleases;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListReleases;
        internal void ExecuteOnRepoListReleases(RepositoryApi.RepoListReleasesApiResponse apiResponse)
        {
            OnRepoListReleases?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListReleases(Exception exception)
        {
            OnErrorRepoListReleases?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListStargazers;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListStargazers;
        internal void ExecuteOnRepoListStargazers(RepositoryApi.RepoListStargazersApiResponse apiResponse)
        {
            // sender is passed as this, so after a cast a handler can attach further handlers to
            // the same instance through its sender argument.
            OnRepoListStargazers?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListStargazers(Exception exception)
        {
            OnErrorRepoListStargazers?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListStatuses;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListStatuses;
        internal void ExecuteOnRepoListStatuses(RepositoryApi.RepoListStatusesApiResponse apiResponse)
        {
            OnRepoListStatuses?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListStatuses(Exception exception)
        {
            // Independent of OnErrorRepoListStatusesByRef below; a failure raised here runs only
            // this event's handlers.
            OnErrorRepoListStatuses?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListStatusesByRef;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListStatusesByRef;
        internal void ExecuteOnRepoListStatusesByRef(RepositoryApi.RepoListStatusesByRefApiResponse apiResponse)
        {
            // The method has no branch beyond the null test, so each call either runs no handlers,
            // runs them all, or stops at the first one that throws.
            OnRepoListStatusesByRef?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListStatusesByRef(Exception exception)
        {
            OnErrorRepoListStatusesByRef?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Handlers added with += from several threads at once all end up attached, because the
        /// generated add accessor uses a compare-exchange loop.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoListSubscribers;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListSubscribers;
        internal void ExecuteOnRepoListSubscribers(RepositoryApi.RepoListSubscribersApiResponse apiResponse)
        {
            OnRepoListSubscribers?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListSubscribers(Exception exception)
        {
            OnErrorRepoListSubscribers?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListTagProtection;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListTagProtection;
        internal void ExecuteOnRepoListTagProtection(RepositoryApi.RepoListTagProtectionApiResponse apiResponse)
        {
            OnRepoListTagProtection?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListTagProtection(Exception exception)
        {
            // There is no return value and no out parameter, so a handler can communicate back
            // only by throwing or by changing state it shares with the caller.
            OnErrorRepoListTagProtection?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListTags;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListTags;
        internal void ExecuteOnRepoListTags(RepositoryApi.RepoListTagsApiResponse apiResponse)
        {
            // Each handler receives this instance as sender and the newly built args; with no
            // handlers, the args constructor is never reached.
            OnRepoListTags?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListTags(Exception exception)
        {
            OnErrorRepoListTags?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoListTeams;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListTeams;
        internal void ExecuteOnRepoListTeams(RepositoryApi.RepoListTeamsApiResponse apiResponse)
        {
            OnRepoListTeams?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListTeams(Exception exception)
        {
            // A handler may detach itself during the call; the other handlers in the snapshot
            // still run for this failure.
            OnErrorRepoListTeams?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// OnRepoListTopics is separate from OnTopicSearch and from OnRepoAddTopic,
        /// OnRepoDeleteTopic and OnRepoUpdateTopics; each has its own handlers.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoListTopics;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoListTopics;
        internal void ExecuteOnRepoListTopics(RepositoryApi.RepoListTopicsApiResponse apiResponse)
        {
            OnRepoListTopics?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoListTopics(Exception exception)
        {
            OnErrorRepoListTopics?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoMergePullRequest;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoMergePullRequest;
        internal void ExecuteOnRepoMergePullRequest(RepositoryApi.RepoMergePullRequestApiResponse apiResponse)
        {
            // Raises are not merged: two calls with the same response run the handlers twice.
            OnRepoMergePullRequest?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoMergePullRequest(Exception exception)
        {
            OnErrorRepoMergePullRequest?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoMergeUpstream;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoMergeUpstream;
        internal void ExecuteOnRepoMergeUpstream(RepositoryApi.RepoMergeUpstreamApiResponse apiResponse)
        {
            OnRepoMergeUpstream?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoMergeUpstream(Exception exception)
        {
            // Only the exception is passed on; handlers know which operation failed only from the
            // error event they are attached to.
            OnErrorRepoMergeUpstream?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Attach handlers before starting the operation whose response this event carries; raises
        /// that already happened are not replayed to late subscribers.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoMigrate;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoMigrate;
        internal void ExecuteOnRepoMigrate(RepositoryApi.RepoMigrateApiResponse apiResponse)
        {
            OnRepoMigrate?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoMigrate(Exception exception)
        {
            OnErrorRepoMigrate?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoMirrorSync;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoMirrorSync;
        internal void ExecuteOnRepoMirrorSync(RepositoryApi.RepoMirrorSyncApiResponse apiResponse)
        {
            // Separate from OnRepoPushMirrorSync below; a handler on one is never run for the
            // other.
            OnRepoMirrorSync?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoMirrorSync(Exception exception)
        {
            OnErrorRepoMirrorSync?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoNewPinAllowed;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoNewPinAllowed;
        internal void ExecuteOnRepoNewPinAllowed(RepositoryApi.RepoNewPinAllowedApiResponse apiResponse)
        {
            OnRepoNewPinAllowed?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoNewPinAllowed(Exception exception)
        {
            // Handlers run on the calling thread, so handlers that touch objects owned by another
            // thread must arrange the switch themselves.
            OnErrorRepoNewPinAllowed?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoPullRequestIsMerged;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoPullRequestIsMerged;
        internal void ExecuteOnRepoPullRequestIsMerged(RepositoryApi.RepoPullRequestIsMergedApiResponse apiResponse)
        {
            // ApiResponseEventArgs is constructed only when the delegate is non-null; otherwise
            // the statement ends at the ?. in one step.
            OnRepoPullRequestIsMerged?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoPullRequestIsMerged(Exception exception)
        {
            OnErrorRepoPullRequestIsMerged?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// An instance-method handler keeps its target reachable for as long as this object is
        /// reachable and the handler stays attached.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoPushMirrorSync;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoPushMirrorSync;
        internal void ExecuteOnRepoPushMirrorSync(RepositoryApi.RepoPushMirrorSyncApiResponse apiResponse)
        {
            OnRepoPushMirrorSync?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoPushMirrorSync(Exception exception)
        {
            OnErrorRepoPushMirrorSync?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoSearch;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoSearch;
        internal void ExecuteOnRepoSearch(RepositoryApi.RepoSearchApiResponse apiResponse)
        {
            OnRepoSearch?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoSearch(Exception exception)
        {
            // An error handler that calls ExecuteOnErrorRepoSearch again on the same instance
            // recurses, running the whole list again before the outer call continues.
            OnErrorRepoSearch?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoSigningKey;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoSigningKey;
        internal void ExecuteOnRepoSigningKey(RepositoryApi.RepoSigningKeyApiResponse apiResponse)
        {
            // Runs the handlers present when the field is read; handlers attached later wait for
            // the next raise.
            OnRepoSigningKey?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoSigningKey(Exception exception)
        {
            OnErrorRepoSigningKey?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoSubmitPullReview;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoSubmitPullReview;
        internal void ExecuteOnRepoSubmitPullReview(RepositoryApi.RepoSubmitPullReviewApiResponse apiResponse)
        {
            OnRepoSubmitPullReview?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoSubmitPullReview(Exception exception)
        {
            // ExceptionEventArgs is created once per call and shared by every error handler in
            // that call, so all of them see the same args.
            OnErrorRepoSubmitPullReview?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Separate from the create, edit, get, list and delete hook events above; responses raised
        /// here reach only handlers attached to this event.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoTestHook;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoTestHook;
        internal void ExecuteOnRepoTestHook(RepositoryApi.RepoTestHookApiResponse apiResponse)
        {
            OnRepoTestHook?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoTestHook(Exception exception)
        {
            OnErrorRepoTestHook?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoTrackedTimes;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoTrackedTimes;
        internal void ExecuteOnRepoTrackedTimes(RepositoryApi.RepoTrackedTimesApiResponse apiResponse)
        {
            // Not related to OnUserTrackedTimes at the end of the class; each raiser serves only
            // its own event.
            OnRepoTrackedTimes?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoTrackedTimes(Exception exception)
        {
            OnErrorRepoTrackedTimes?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoTransfer;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoTransfer;
        internal void ExecuteOnRepoTransfer(RepositoryApi.RepoTransferApiResponse apiResponse)
        {
            OnRepoTransfer?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoTransfer(Exception exception)
        {
            // Distinct from the accept and reject transfer error events at the top; a failure
            // raised here runs only OnErrorRepoTransfer handlers.
            OnErrorRepoTransfer?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoUnDismissPullReview;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoUnDismissPullReview;
        internal void ExecuteOnRepoUnDismissPullReview(RepositoryApi.RepoUnDismissPullReviewApiResponse apiResponse)
        {
            // A handler attached both here and to OnRepoDismissPullReview is called separately for
            // each event's raises, never once for both.
            OnRepoUnDismissPullReview?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoUnDismissPullReview(Exception exception)
        {
            OnErrorRepoUnDismissPullReview?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoUpdateAvatar;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoUpdateAvatar;
        internal void ExecuteOnRepoUpdateAvatar(RepositoryApi.RepoUpdateAvatarApiResponse apiResponse)
        {
            OnRepoUpdateAvatar?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoUpdateAvatar(Exception exception)
        {
            // If this is called with no handlers and a handler is attached afterwards, the new
            // handler does not receive that earlier failure.
            OnErrorRepoUpdateAvatar?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// A class outside the assembly can attach here normally; only raising is limited to code
        /// inside the assembly.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnRepoUpdateBranch;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoUpdateBranch;
        internal void ExecuteOnRepoUpdateBranch(RepositoryApi.RepoUpdateBranchApiResponse apiResponse)
        {
            OnRepoUpdateBranch?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoUpdateBranch(Exception exception)
        {
            OnErrorRepoUpdateBranch?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoUpdateBranchProtectionPriories;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoUpdateBranchProtectionPriories;
        internal void ExecuteOnRepoUpdateBranchProtectionPriories(RepositoryApi.RepoUpdateBranchProtectionPrioriesApiResponse apiResponse)
        {
            // Inside this class the handlers could be counted with GetInvocationList on a non-null
            // field, but outside code can only attach and detach.
            OnRepoUpdateBranchProtectionPriories?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoUpdateBranchProtectionPriories(Exception exception)
        {
            OnErrorRepoUpdateBranchProtectionPriories?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoUpdateFile;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoUpdateFile;
        internal void ExecuteOnRepoUpdateFile(RepositoryApi.RepoUpdateFileApiResponse apiResponse)
        {
            OnRepoUpdateFile?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoUpdateFile(Exception exception)
        {
            // Update and create failures are separate events: OnErrorRepoUpdateFile does not run
            // when OnErrorRepoCreateFile is raised.
            OnErrorRepoUpdateFile?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoUpdatePullRequest;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoUpdatePullRequest;
        internal void ExecuteOnRepoUpdatePullRequest(RepositoryApi.RepoUpdatePullRequestApiResponse apiResponse)
        {
            // Each handler runs to completion before the next starts, so handlers never overlap
            // within a single raise.
            OnRepoUpdatePullRequest?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoUpdatePullRequest(Exception exception)
        {
            OnErrorRepoUpdatePullRequest?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoUpdateTopics;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoUpdateTopics;
        internal void ExecuteOnRepoUpdateTopics(RepositoryApi.RepoUpdateTopicsApiResponse apiResponse)
        {
            OnRepoUpdateTopics?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoUpdateTopics(Exception exception)
        {
            // With a single handler this behaves like a direct call: the handler runs, then this
            // method either returns or propagates the handler's exception.
            OnErrorRepoUpdateTopics?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnRepoValidateIssueConfig;
        public event EventHandler<ExceptionEventArgs> OnErrorRepoValidateIssueConfig;
        internal void ExecuteOnRepoValidateIssueConfig(RepositoryApi.RepoValidateIssueConfigApiResponse apiResponse)
        {
            // Separate from OnRepoGetIssueConfig earlier; a handler must be attached here to
            // receive these responses.
            OnRepoValidateIssueConfig?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorRepoValidateIssueConfig(Exception exception)
        {
            OnErrorRepoValidateIssueConfig?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnTopicSearch;
        public event EventHandler<ExceptionEventArgs> OnErrorTopicSearch;
        internal void ExecuteOnTopicSearch(RepositoryApi.TopicSearchApiResponse apiResponse)
        {
            OnTopicSearch?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorTopicSearch(Exception exception)
        {
            // Only OnErrorTopicSearch handlers run; OnErrorRepoListTopics and the other topic
            // error events are untouched.
            OnErrorTopicSearch?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// OnUpdateRepoSecret is unrelated to OnDeleteRepoSecret and OnRepoListActionsSecrets;
        /// handlers attached to those don't run for these raises.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnUpdateRepoSecret;
        public event EventHandler<ExceptionEventArgs> OnErrorUpdateRepoSecret;
        internal void ExecuteOnUpdateRepoSecret(RepositoryApi.UpdateRepoSecretApiResponse apiResponse)
        {
            OnUpdateRepoSecret?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUpdateRepoSecret(Exception exception)
        {
            OnErrorUpdateRepoSecret?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnUpdateRepoVariable;
        public event EventHandler<ExceptionEventArgs> OnErrorUpdateRepoVariable;
        internal void ExecuteOnUpdateRepoVariable(RepositoryApi.UpdateRepoVariableApiResponse apiResponse)
        {
            // Raising here does not touch OnCreateRepoVariable, OnGetRepoVariable or
            // OnDeleteRepoVariable; each variable event has its own list.
            OnUpdateRepoVariable?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUpdateRepoVariable(Exception exception)
        {
            OnErrorUpdateRepoVariable?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnUserCurrentCheckSubscription;
        public event EventHandler<ExceptionEventArgs> OnErrorUserCurrentCheckSubscription;
        internal void ExecuteOnUserCurrentCheckSubscription(RepositoryApi.UserCurrentCheckSubscriptionApiResponse apiResponse)
        {
            OnUserCurrentCheckSubscription?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentCheckSubscription(Exception exception)
        {
            // Runs the handlers on the thread that reports the failure; the method itself
            // schedules nothing and starts no task.
            OnErrorUserCurrentCheckSubscription?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnUserCurrentDeleteSubscription;
        public event EventHandler<ExceptionEventArgs> OnErrorUserCurrentDeleteSubscription;
        internal void ExecuteOnUserCurrentDeleteSubscription(RepositoryApi.UserCurrentDeleteSubscriptionApiResponse apiResponse)
        {
            // The delegate is captured once per call: if handlers are detached between two calls,
            // the first call runs them and the second does nothing.
            OnUserCurrentDeleteSubscription?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentDeleteSubscription(Exception exception)
        {
            OnErrorUserCurrentDeleteSubscription?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Separate from the check and delete subscription events just above; attach to each event
        /// whose raises a handler should see.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnUserCurrentPutSubscription;
        public event EventHandler<ExceptionEventArgs> OnErrorUserCurrentPutSubscription;
        internal void ExecuteOnUserCurrentPutSubscription(RepositoryApi.UserCurrentPutSubscriptionApiResponse apiResponse)
        {
            OnUserCurrentPutSubscription?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserCurrentPutSubscription(Exception exception)
        {
            OnErrorUserCurrentPutSubscription?.Invoke(this, new ExceptionEventArgs(exception));
        }

        public event EventHandler<ApiResponseEventArgs> OnUserTrackedTimes;
        public event EventHandler<ExceptionEventArgs> OnErrorUserTrackedTimes;
        internal void ExecuteOnUserTrackedTimes(RepositoryApi.UserTrackedTimesApiResponse apiResponse)
        {
            // The last pair follows the same rules as every pair above: handlers run synchronously
            // in attachment order, and nothing is allocated when nobody listens.
            OnUserTrackedTimes?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorUserTrackedTimes(Exception exception)
        {
            // An exception from an OnErrorUserTrackedTimes handler leaves this method in place of
            // a normal return; the exception passed in is not rethrown.
            OnErrorUserTrackedTimes?.Invoke(this, new ExceptionEventArgs(exception));
        }
    }
}
