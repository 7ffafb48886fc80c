/*
 * Exposes a pair of public events for each issue operation: one reports a successful response and
 * the other reports an exception. Each event has one internal method that wraps its argument in
 * the matching EventArgs type and invokes the subscribed handlers, passing this instance as the
 * sender. Code outside the assembly can only add and remove handlers, so code inside the assembly
 * decides which event of a pair fires. The pairs share no state beyond the instance itself, and
 * calls need no order: any raise method can be called at any time, and it does nothing when no
 * handler is attached.
 */
using System;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Holds only event delegates and has no other fields. Subscribing a handler that is an
    /// instance method keeps the subscriber reachable for as long as this instance is reachable,
    /// unless the handler is removed with -=.
    /// </summary>
    public class IssueApiEvents
    {
        /// <summary>
        /// Success event for the add-label operation. Handlers see only the shared
        /// ApiResponseEventArgs type, not IssueApi.IssueAddLabelApiResponse. The specific response
        /// type is lost at this boundary, and every success event in this class uses the same
        /// argument type.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueAddLabel;
        /// <summary>
        /// Failure counterpart of OnIssueAddLabel. The two events are independent, so a subscriber
        /// that attaches only to the success event never hears about failures of this operation.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueAddLabel;

        /// <summary>
        /// Wraps the typed response in a new ApiResponseEventArgs for each raise, so handlers in
        /// one raise share one args object and separate raises never share one. If no handler is
        /// attached, the null-conditional operator skips the whole call, including the constructor,
        /// so nothing is allocated.
        /// </summary>
        internal void ExecuteOnIssueAddLabel(IssueApi.IssueAddLabelApiResponse apiResponse)
        {
            // The delegate field is read once, so removing the last handler on another thread
            // between the check and the call cannot cause a null dereference. Handlers run
            // synchronously on the caller's thread in the order they were added, and this method
            // returns only after all of them finish.
            OnIssueAddLabel?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Accepts any Exception without filtering or inspecting it. The exception is passed
        /// unchanged into ExceptionEventArgs, and whatever the constructor does with a null
        /// argument decides the outcome for null.
        /// </summary>
        internal void ExecuteOnErrorIssueAddLabel(Exception exception)
        {
            // If a handler throws, the remaining handlers in the invocation list are skipped and
            // the new exception propagates to whoever called this method. Reporting a failure can
            // therefore raise a second exception at the call site.
            OnErrorIssueAddLabel?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Add-subscription pair, built exactly like the add-label pair. Handlers attached to other
        /// pairs are not called here: each event has its own delegate field, so raising one never
        /// reaches the subscribers of another.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueAddSubscription;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueAddSubscription;

        /// <summary>
        /// The parameter is the nested IssueApi.IssueAddSubscriptionApiResponse type. A caller must
        /// pass a value of that type, or one it converts to, which keeps each success event tied to
        /// its own operation's response type at compile time.
        /// </summary>
        internal void ExecuteOnIssueAddSubscription(IssueApi.IssueAddSubscriptionApiResponse apiResponse)
        {
            OnIssueAddSubscription?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Same failure path as the other error raisers: one new ExceptionEventArgs per raise,
        /// skipped entirely when no handler is attached.
        /// </summary>
        internal void ExecuteOnErrorIssueAddSubscription(Exception exception)
        {
            OnErrorIssueAddSubscription?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Add-time pair. Attaching the same handler twice with += puts it in the list twice, so it
        /// runs twice per raise. Removing it with -= takes out one occurrence at a time.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueAddTime;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueAddTime;

        /// <summary>
        /// Nothing here validates or transforms the response. The values handlers see are exactly
        /// those the caller passed in.
        /// </summary>
        internal void ExecuteOnIssueAddTime(IssueApi.IssueAddTimeApiResponse apiResponse)
        {
            OnIssueAddTime?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Removing a handler that was never attached is a no-op at the delegate level, so callers
        /// can unsubscribe defensively without affecting this method.
        /// </summary>
        internal void ExecuteOnErrorIssueAddTime(Exception exception)
        {
            OnErrorIssueAddTime?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Check-subscription pair. A handler that removes itself during a raise still lets the
        /// remaining handlers of that raise run, because the invocation list was captured when the
        /// raise started. The removal takes effect from the next raise.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueCheckSubscription;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueCheckSubscription;

        /// <summary>
        /// A handler added during a raise is not called in that same raise, for the same reason:
        /// the invocation uses the delegate read at its start.
        /// </summary>
        internal void ExecuteOnIssueCheckSubscription(IssueApi.IssueCheckSubscriptionApiResponse apiResponse)
        {
            OnIssueCheckSubscription?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// The sender passed to error handlers is this instance, as for success events. A handler
        /// attached to several instances can tell them apart only through the sender.
        /// </summary>
        internal void ExecuteOnErrorIssueCheckSubscription(Exception exception)
        {
            OnErrorIssueCheckSubscription?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Clear-labels pair. Like every pair here, it has no return value back to the caller, so
        /// handlers cannot signal anything to the raising code except by throwing.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueClearLabels;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueClearLabels;

        /// <summary>
        /// The method is internal, so only code compiled into the same assembly can raise this
        /// event. External subscribers cannot fake a clear-labels notification.
        /// </summary>
        internal void ExecuteOnIssueClearLabels(IssueApi.IssueClearLabelsApiResponse apiResponse)
        {
            OnIssueClearLabels?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Exceptions are delivered only through this event; nothing here logs or stores them. With
        /// no handler attached, the exception passed in is dropped at this point.
        /// </summary>
        internal void ExecuteOnErrorIssueClearLabels(Exception exception)
        {
            OnErrorIssueClearLabels?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Create-comment pair. The shared EventArgs types mean one method with the right signature
        /// can handle many success events, and the sender plus the event it was attached to are
        /// what distinguish them.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueCreateComment;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueCreateComment;

        /// <summary>
        /// Raises synchronously, so a slow handler delays the caller's return by the full handler
        /// time. The response object is held by the args only for the duration of the handlers that
        /// keep it.
        /// </summary>
        internal void ExecuteOnIssueCreateComment(IssueApi.IssueCreateCommentApiResponse apiResponse)
        {
            OnIssueCreateComment?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueCreateComment(Exception exception)
        {
            OnErrorIssueCreateComment?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Create-issue pair. To add a new operation, declare a success and an error event with
        /// these same argument types and add two internal raise methods following this exact shape.
        /// External subscribers can then use it the same way.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueCreateIssue;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueCreateIssue;

        /// <summary>
        /// Works identically to every other success raiser. The only difference is the nested
        /// response type in the signature, which must exist on IssueApi for this file to compile.
        /// </summary>
        internal void ExecuteOnIssueCreateIssue(IssueApi.IssueCreateIssueApiResponse apiResponse)
        {
            OnIssueCreateIssue?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueCreateIssue(Exception exception)
        {
            OnErrorIssueCreateIssue?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Create-issue-attachment pair, independent of the comment-attachment pair further down.
        /// Subscribing to one does not deliver events from the other.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueCreateIssueAttachment;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueCreateIssueAttachment;

        /// <summary>
        /// The null-conditional call means a class with no handlers pays only a field read per
        /// raise.
        /// </summary>
        internal void ExecuteOnIssueCreateIssueAttachment(IssueApi.IssueCreateIssueAttachmentApiResponse apiResponse)
        {
            OnIssueCreateIssueAttachment?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueCreateIssueAttachment(Exception exception)
        {
            OnErrorIssueCreateIssueAttachment?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Create-issue-blocking pair. Its removal counterpart is the separate
        /// OnIssueRemoveIssueBlocking pair, and a handler must be attached to each to observe both.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueCreateIssueBlocking;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueCreateIssueBlocking;

        internal void ExecuteOnIssueCreateIssueBlocking(IssueApi.IssueCreateIssueBlockingApiResponse apiResponse)
        {
            OnIssueCreateIssueBlocking?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueCreateIssueBlocking(Exception exception)
        {
            OnErrorIssueCreateIssueBlocking?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Create-issue-comment-attachment pair, mirroring the issue-attachment pair above for a
        /// different response type.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueCreateIssueCommentAttachment;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueCreateIssueCommentAttachment;

        internal void ExecuteOnIssueCreateIssueCommentAttachment(IssueApi.IssueCreateIssueCommentAttachmentApiResponse apiResponse)
        {
            OnIssueCreateIssueCommentAttachment?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueCreateIssueCommentAttachment(Exception exception)
        {
            OnErrorIssueCreateIssueCommentAttachment?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Create-issue-dependencies pair. The remove and list counterparts are separate pairs with
        /// their own subscribers.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueCreateIssueDependencies;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueCreateIssueDependencies;

        internal void ExecuteOnIssueCreateIssueDependencies(IssueApi.IssueCreateIssueDependenciesApiResponse apiResponse)
        {
            OnIssueCreateIssueDependencies?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueCreateIssueDependencies(Exception exception)
        {
            OnErrorIssueCreateIssueDependencies?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Create-label pair, distinct from OnIssueAddLabel. The two events fire through different
        /// raise methods and never notify each other's handlers.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueCreateLabel;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueCreateLabel;

        internal void ExecuteOnIssueCreateLabel(IssueApi.IssueCreateLabelApiResponse apiResponse)
        {
            OnIssueCreateLabel?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueCreateLabel(Exception exception)
        {
            OnErrorIssueCreateLabel?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Create-milestone pair. The edit, delete, get and list milestone operations each have
        /// their own pair further down.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueCreateMilestone;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueCreateMilestone;

        internal void ExecuteOnIssueCreateMilestone(IssueApi.IssueCreateMilestoneApiResponse apiResponse)
        {
            OnIssueCreateMilestone?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueCreateMilestone(Exception exception)
        {
            OnErrorIssueCreateMilestone?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Delete pair, named without a noun. It is raised only through ExecuteOnIssueDelete and
        /// ExecuteOnErrorIssueDelete, not by any of the other delete-prefixed methods.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueDelete;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueDelete;

        internal void ExecuteOnIssueDelete(IssueApi.IssueDeleteApiResponse apiResponse)
        {
            OnIssueDelete?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueDelete(Exception exception)
        {
            OnErrorIssueDelete?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Delete-comment pair. OnIssueDeleteCommentDeprecated is a separate event, so code that
        /// must observe both comment-deletion paths has to subscribe to both pairs.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueDeleteComment;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueDeleteComment;

        internal void ExecuteOnIssueDeleteComment(IssueApi.IssueDeleteCommentApiResponse apiResponse)
        {
            OnIssueDeleteComment?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueDeleteComment(Exception exception)
        {
            OnErrorIssueDeleteComment?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Deprecated-variant pair, built identically to the non-deprecated one but with its own
        /// response type and delegate fields.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueDeleteCommentDeprecated;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueDeleteCommentDeprecated;

        /// <summary>
        /// Takes IssueApi.IssueDeleteCommentDeprecatedApiResponse, not the non-deprecated response
        /// type, so the two variants cannot be mixed up at the call site.
        /// </summary>
        internal void ExecuteOnIssueDeleteCommentDeprecated(IssueApi.IssueDeleteCommentDeprecatedApiResponse apiResponse)
        {
            OnIssueDeleteCommentDeprecated?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueDeleteCommentDeprecated(Exception exception)
        {
            OnErrorIssueDeleteCommentDeprecated?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Delete-comment-reaction pair, separate from the delete-issue-reaction pair below.
        /// Reactions on comments and on issues are reported through different events.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueDeleteCommentReaction;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueDeleteCommentReaction;

        internal void ExecuteOnIssueDeleteCommentReaction(IssueApi.IssueDeleteCommentReactionApiResponse apiResponse)
        {
            OnIssueDeleteCommentReaction?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueDeleteCommentReaction(Exception exception)
        {
            OnErrorIssueDeleteCommentReaction?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Delete-issue-attachment pair. Every pair from here to the end of the class follows the
        /// same wrap-and-invoke pattern with no extra logic.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueDeleteIssueAttachment;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueDeleteIssueAttachment;

        internal void ExecuteOnIssueDeleteIssueAttachment(IssueApi.IssueDeleteIssueAttachmentApiResponse apiResponse)
        {
            OnIssueDeleteIssueAttachment?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueDeleteIssueAttachment(Exception exception)
        {
            OnErrorIssueDeleteIssueAttachment?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Delete-issue-comment-attachment pair, the comment-level counterpart of the pair above.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueDeleteIssueCommentAttachment;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueDeleteIssueCommentAttachment;

        internal void ExecuteOnIssueDeleteIssueCommentAttachment(IssueApi.IssueDeleteIssueCommentAttachmentApiResponse apiResponse)
        {
            OnIssueDeleteIssueCommentAttachment?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueDeleteIssueCommentAttachment(Exception exception)
        {
            OnErrorIssueDeleteIssueCommentAttachment?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Delete-issue-reaction pair, mirroring the comment-reaction pair with the issue-level
        /// response type.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueDeleteIssueReaction;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueDeleteIssueReaction;

        internal void ExecuteOnIssueDeleteIssueReaction(IssueApi.IssueDeleteIssueReactionApiResponse apiResponse)
        {
            OnIssueDeleteIssueReaction?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueDeleteIssueReaction(Exception exception)
        {
            OnErrorIssueDeleteIssueReaction?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Delete-label pair. OnIssueRemoveLabel, OnIssueClearLabels and OnIssueReplaceLabels are
        /// separate events, and nothing here links them.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueDeleteLabel;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueDeleteLabel;

        internal void ExecuteOnIssueDeleteLabel(IssueApi.IssueDeleteLabelApiResponse apiResponse)
        {
            OnIssueDeleteLabel?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueDeleteLabel(Exception exception)
        {
            OnErrorIssueDeleteLabel?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Delete-milestone pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueDeleteMilestone;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueDeleteMilestone;

        internal void ExecuteOnIssueDeleteMilestone(IssueApi.IssueDeleteMilestoneApiResponse apiResponse)
        {
            OnIssueDeleteMilestone?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueDeleteMilestone(Exception exception)
        {
            OnErrorIssueDeleteMilestone?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Delete-stopwatch pair, separate from the start and stop stopwatch pairs near the end.
        /// Observing every stopwatch change takes three subscriptions.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueDeleteStopWatch;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueDeleteStopWatch;

        internal void ExecuteOnIssueDeleteStopWatch(IssueApi.IssueDeleteStopWatchApiResponse apiResponse)
        {
            OnIssueDeleteStopWatch?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueDeleteStopWatch(Exception exception)
        {
            OnErrorIssueDeleteStopWatch?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Delete-subscription pair, the counterpart of the add-subscription pair above.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueDeleteSubscription;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueDeleteSubscription;

        internal void ExecuteOnIssueDeleteSubscription(IssueApi.IssueDeleteSubscriptionApiResponse apiResponse)
        {
            OnIssueDeleteSubscription?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueDeleteSubscription(Exception exception)
        {
            OnErrorIssueDeleteSubscription?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Delete-time pair, separate from the add-time and reset-time pairs.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueDeleteTime;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueDeleteTime;

        /// <summary>
        /// Each raise builds new args from the response passed in, so the same response object can
        /// be raised more than once and handlers get a fresh wrapper each time.
        /// </summary>
        internal void ExecuteOnIssueDeleteTime(IssueApi.IssueDeleteTimeApiResponse apiResponse)
        {
            OnIssueDeleteTime?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueDeleteTime(Exception exception)
        {
            OnErrorIssueDeleteTime?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Edit-comment pair. Its deprecated variant directly below has independent subscribers, as
        /// with the delete-comment pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueEditComment;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueEditComment;

        internal void ExecuteOnIssueEditComment(IssueApi.IssueEditCommentApiResponse apiResponse)
        {
            OnIssueEditComment?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueEditComment(Exception exception)
        {
            OnErrorIssueEditComment?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Deprecated edit-comment pair, structured exactly like OnIssueEditComment but with its
        /// own response type.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueEditCommentDeprecated;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueEditCommentDeprecated;

        internal void ExecuteOnIssueEditCommentDeprecated(IssueApi.IssueEditCommentDeprecatedApiResponse apiResponse)
        {
            OnIssueEditCommentDeprecated?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueEditCommentDeprecated(Exception exception)
        {
            OnErrorIssueEditCommentDeprecated?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Edit-issue pair, separate from the edit-deadline pair, even though both concern changes
        /// to an issue.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueEditIssue;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueEditIssue;

        internal void ExecuteOnIssueEditIssue(IssueApi.IssueEditIssueApiResponse apiResponse)
        {
            OnIssueEditIssue?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueEditIssue(Exception exception)
        {
            OnErrorIssueEditIssue?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Edit-issue-attachment pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueEditIssueAttachment;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueEditIssueAttachment;

        internal void ExecuteOnIssueEditIssueAttachment(IssueApi.IssueEditIssueAttachmentApiResponse apiResponse)
        {
            OnIssueEditIssueAttachment?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueEditIssueAttachment(Exception exception)
        {
            OnErrorIssueEditIssueAttachment?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Edit-issue-comment-attachment pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueEditIssueCommentAttachment;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueEditIssueCommentAttachment;

        internal void ExecuteOnIssueEditIssueCommentAttachment(IssueApi.IssueEditIssueCommentAttachmentApiResponse apiResponse)
        {
            OnIssueEditIssueCommentAttachment?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueEditIssueCommentAttachment(Exception exception)
        {
            OnErrorIssueEditIssueCommentAttachment?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Edit-issue-deadline pair. It gets only its own operation's outcomes, not those of
        /// OnIssueEditIssue.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueEditIssueDeadline;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueEditIssueDeadline;

        internal void ExecuteOnIssueEditIssueDeadline(IssueApi.IssueEditIssueDeadlineApiResponse apiResponse)
        {
            OnIssueEditIssueDeadline?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueEditIssueDeadline(Exception exception)
        {
            OnErrorIssueEditIssueDeadline?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Edit-label pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueEditLabel;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueEditLabel;

        internal void ExecuteOnIssueEditLabel(IssueApi.IssueEditLabelApiResponse apiResponse)
        {
            OnIssueEditLabel?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueEditLabel(Exception exception)
        {
            OnErrorIssueEditLabel?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Edit-milestone pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueEditMilestone;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueEditMilestone;

        internal void ExecuteOnIssueEditMilestone(IssueApi.IssueEditMilestoneApiResponse apiResponse)
        {
            OnIssueEditMilestone?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueEditMilestone(Exception exception)
        {
            OnErrorIssueEditMilestone?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Get-comment pair. Read operations use the same event mechanism as writes, so handlers
        /// receive fetched data wrapped in ApiResponseEventArgs in the same way.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueGetComment;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueGetComment;

        internal void ExecuteOnIssueGetComment(IssueApi.IssueGetCommentApiResponse apiResponse)
        {
            OnIssueGetComment?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueGetComment(Exception exception)
        {
            OnErrorIssueGetComment?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Get-comment-reactions pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueGetCommentReactions;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueGetCommentReactions;

        internal void ExecuteOnIssueGetCommentReactions(IssueApi.IssueGetCommentReactionsApiResponse apiResponse)
        {
            OnIssueGetCommentReactions?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueGetCommentReactions(Exception exception)
        {
            OnErrorIssueGetCommentReactions?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Get-comments pair, separate from the comments-and-timeline pair below.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueGetComments;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueGetComments;

        internal void ExecuteOnIssueGetComments(IssueApi.IssueGetCommentsApiResponse apiResponse)
        {
            OnIssueGetComments?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueGetComments(Exception exception)
        {
            OnErrorIssueGetComments?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Get-comments-and-timeline pair, with its own nested response type.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueGetCommentsAndTimeline;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueGetCommentsAndTimeline;

        internal void ExecuteOnIssueGetCommentsAndTimeline(IssueApi.IssueGetCommentsAndTimelineApiResponse apiResponse)
        {
            OnIssueGetCommentsAndTimeline?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueGetCommentsAndTimeline(Exception exception)
        {
            OnErrorIssueGetCommentsAndTimeline?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Get-issue pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueGetIssue;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueGetIssue;

        internal void ExecuteOnIssueGetIssue(IssueApi.IssueGetIssueApiResponse apiResponse)
        {
            OnIssueGetIssue?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueGetIssue(Exception exception)
        {
            OnErrorIssueGetIssue?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Get-issue-attachment pair, for a single item. The list-attachments pair further down is
        /// a different event.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueGetIssueAttachment;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueGetIssueAttachment;

        internal void ExecuteOnIssueGetIssueAttachment(IssueApi.IssueGetIssueAttachmentApiResponse apiResponse)
        {
            OnIssueGetIssueAttachment?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueGetIssueAttachment(Exception exception)
        {
            OnErrorIssueGetIssueAttachment?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Get-issue-comment-attachment pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueGetIssueCommentAttachment;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueGetIssueCommentAttachment;

        internal void ExecuteOnIssueGetIssueCommentAttachment(IssueApi.IssueGetIssueCommentAttachmentApiResponse apiResponse)
        {
            OnIssueGetIssueCommentAttachment?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueGetIssueCommentAttachment(Exception exception)
        {
            OnErrorIssueGetIssueCommentAttachment?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Get-issue-reactions pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueGetIssueReactions;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueGetIssueReactions;

        internal void ExecuteOnIssueGetIssueReactions(IssueApi.IssueGetIssueReactionsApiResponse apiResponse)
        {
            OnIssueGetIssueReactions?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueGetIssueReactions(Exception exception)
        {
            OnErrorIssueGetIssueReactions?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Get-label pair, for one item. OnIssueGetLabels and OnIssueListLabels are two further,
        /// independent pairs.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueGetLabel;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueGetLabel;

        internal void ExecuteOnIssueGetLabel(IssueApi.IssueGetLabelApiResponse apiResponse)
        {
            OnIssueGetLabel?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueGetLabel(Exception exception)
        {
            OnErrorIssueGetLabel?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Get-labels pair, distinct from OnIssueListLabels despite the similar name. Each has its
        /// own response type and subscribers.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueGetLabels;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueGetLabels;

        internal void ExecuteOnIssueGetLabels(IssueApi.IssueGetLabelsApiResponse apiResponse)
        {
            OnIssueGetLabels?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueGetLabels(Exception exception)
        {
            OnErrorIssueGetLabels?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Get-milestone pair, for a single item.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueGetMilestone;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueGetMilestone;

        internal void ExecuteOnIssueGetMilestone(IssueApi.IssueGetMilestoneApiResponse apiResponse)
        {
            OnIssueGetMilestone?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueGetMilestone(Exception exception)
        {
            OnErrorIssueGetMilestone?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Get-milestones-list pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueGetMilestonesList;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueGetMilestonesList;

        internal void ExecuteOnIssueGetMilestonesList(IssueApi.IssueGetMilestonesListApiResponse apiResponse)
        {
            OnIssueGetMilestonesList?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueGetMilestonesList(Exception exception)
        {
            OnErrorIssueGetMilestonesList?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Get-repo-comments pair, separate from the per-issue OnIssueGetComments pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueGetRepoComments;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueGetRepoComments;

        internal void ExecuteOnIssueGetRepoComments(IssueApi.IssueGetRepoCommentsApiResponse apiResponse)
        {
            OnIssueGetRepoComments?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueGetRepoComments(Exception exception)
        {
            OnErrorIssueGetRepoComments?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// List-blocks pair, the read side of the create and remove blocking pairs.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueListBlocks;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueListBlocks;

        internal void ExecuteOnIssueListBlocks(IssueApi.IssueListBlocksApiResponse apiResponse)
        {
            OnIssueListBlocks?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueListBlocks(Exception exception)
        {
            OnErrorIssueListBlocks?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// List-issue-attachments pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueListIssueAttachments;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueListIssueAttachments;

        internal void ExecuteOnIssueListIssueAttachments(IssueApi.IssueListIssueAttachmentsApiResponse apiResponse)
        {
            OnIssueListIssueAttachments?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueListIssueAttachments(Exception exception)
        {
            OnErrorIssueListIssueAttachments?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// List-issue-comment-attachments pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueListIssueCommentAttachments;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueListIssueCommentAttachments;

        internal void ExecuteOnIssueListIssueCommentAttachments(IssueApi.IssueListIssueCommentAttachmentsApiResponse apiResponse)
        {
            OnIssueListIssueCommentAttachments?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueListIssueCommentAttachments(Exception exception)
        {
            OnErrorIssueListIssueCommentAttachments?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// List-issue-dependencies pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueListIssueDependencies;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueListIssueDependencies;

        internal void ExecuteOnIssueListIssueDependencies(IssueApi.IssueListIssueDependenciesApiResponse apiResponse)
        {
            OnIssueListIssueDependencies?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueListIssueDependencies(Exception exception)
        {
            OnErrorIssueListIssueDependencies?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// List-issues pair, separate from the search-issues pair further down.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueListIssues;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueListIssues;

        internal void ExecuteOnIssueListIssues(IssueApi.IssueListIssuesApiResponse apiResponse)
        {
            OnIssueListIssues?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueListIssues(Exception exception)
        {
            OnErrorIssueListIssues?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// List-labels pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueListLabels;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueListLabels;

        internal void ExecuteOnIssueListLabels(IssueApi.IssueListLabelsApiResponse apiResponse)
        {
            OnIssueListLabels?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueListLabels(Exception exception)
        {
            OnErrorIssueListLabels?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Lock-issue pair. OnIssueUnlockIssue, near the end, is its separate counterpart.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueLockIssue;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueLockIssue;

        internal void ExecuteOnIssueLockIssue(IssueApi.IssueLockIssueApiResponse apiResponse)
        {
            OnIssueLockIssue?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueLockIssue(Exception exception)
        {
            OnErrorIssueLockIssue?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Post-comment-reaction pair, the add side of the delete-comment-reaction pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssuePostCommentReaction;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssuePostCommentReaction;

        internal void ExecuteOnIssuePostCommentReaction(IssueApi.IssuePostCommentReactionApiResponse apiResponse)
        {
            OnIssuePostCommentReaction?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssuePostCommentReaction(Exception exception)
        {
            OnErrorIssuePostCommentReaction?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Post-issue-reaction pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssuePostIssueReaction;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssuePostIssueReaction;

        internal void ExecuteOnIssuePostIssueReaction(IssueApi.IssuePostIssueReactionApiResponse apiResponse)
        {
            OnIssuePostIssueReaction?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssuePostIssueReaction(Exception exception)
        {
            OnErrorIssuePostIssueReaction?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Remove-issue-blocking pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueRemoveIssueBlocking;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueRemoveIssueBlocking;

        internal void ExecuteOnIssueRemoveIssueBlocking(IssueApi.IssueRemoveIssueBlockingApiResponse apiResponse)
        {
            OnIssueRemoveIssueBlocking?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueRemoveIssueBlocking(Exception exception)
        {
            OnErrorIssueRemoveIssueBlocking?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Remove-issue-dependencies pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueRemoveIssueDependencies;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueRemoveIssueDependencies;

        internal void ExecuteOnIssueRemoveIssueDependencies(IssueApi.IssueRemoveIssueDependenciesApiResponse apiResponse)
        {
            OnIssueRemoveIssueDependencies?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueRemoveIssueDependencies(Exception exception)
        {
            OnErrorIssueRemoveIssueDependencies?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Remove-label pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueRemoveLabel;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueRemoveLabel;

        internal void ExecuteOnIssueRemoveLabel(IssueApi.IssueRemoveLabelApiResponse apiResponse)
        {
            OnIssueRemoveLabel?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueRemoveLabel(Exception exception)
        {
            OnErrorIssueRemoveLabel?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Replace-labels pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueReplaceLabels;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueReplaceLabels;

        internal void ExecuteOnIssueReplaceLabels(IssueApi.IssueReplaceLabelsApiResponse apiResponse)
        {
            OnIssueReplaceLabels?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueReplaceLabels(Exception exception)
        {
            OnErrorIssueReplaceLabels?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Reset-time pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueResetTime;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueResetTime;

        internal void ExecuteOnIssueResetTime(IssueApi.IssueResetTimeApiResponse apiResponse)
        {
            OnIssueResetTime?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueResetTime(Exception exception)
        {
            OnErrorIssueResetTime?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Search-issues pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueSearchIssues;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueSearchIssues;

        internal void ExecuteOnIssueSearchIssues(IssueApi.IssueSearchIssuesApiResponse apiResponse)
        {
            OnIssueSearchIssues?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueSearchIssues(Exception exception)
        {
            OnErrorIssueSearchIssues?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Start-stopwatch pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueStartStopWatch;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueStartStopWatch;

        internal void ExecuteOnIssueStartStopWatch(IssueApi.IssueStartStopWatchApiResponse apiResponse)
        {
            OnIssueStartStopWatch?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueStartStopWatch(Exception exception)
        {
            OnErrorIssueStartStopWatch?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Stop-stopwatch pair. The double "Stop" in the name is the operation name followed by the
        /// noun.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueStopStopWatch;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueStopStopWatch;

        internal void ExecuteOnIssueStopStopWatch(IssueApi.IssueStopStopWatchApiResponse apiResponse)
        {
            OnIssueStopStopWatch?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueStopStopWatch(Exception exception)
        {
            OnErrorIssueStopStopWatch?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Subscriptions pair, distinct from the add, check and delete subscription pairs.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueSubscriptions;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueSubscriptions;

        internal void ExecuteOnIssueSubscriptions(IssueApi.IssueSubscriptionsApiResponse apiResponse)
        {
            OnIssueSubscriptions?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueSubscriptions(Exception exception)
        {
            OnErrorIssueSubscriptions?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Tracked-times pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueTrackedTimes;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueTrackedTimes;

        internal void ExecuteOnIssueTrackedTimes(IssueApi.IssueTrackedTimesApiResponse apiResponse)
        {
            OnIssueTrackedTimes?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueTrackedTimes(Exception exception)
        {
            OnErrorIssueTrackedTimes?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Unlock-issue pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnIssueUnlockIssue;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorIssueUnlockIssue;

        internal void ExecuteOnIssueUnlockIssue(IssueApi.IssueUnlockIssueApiResponse apiResponse)
        {
            OnIssueUnlockIssue?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorIssueUnlockIssue(Exception exception)
        {
            OnErrorIssueUnlockIssue?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// These last three pairs drop the "Issue" prefix from their event names. Subscribers must
        /// use OnMoveIssuePin, OnPinIssue and OnUnpinIssue as written.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnMoveIssuePin;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorMoveIssuePin;

        /// <summary>
        /// Takes IssueApi.MoveIssuePinApiResponse, whose name likewise lacks the prefix. Otherwise
        /// it raises exactly like the other success methods.
        /// </summary>
        internal void ExecuteOnMoveIssuePin(IssueApi.MoveIssuePinApiResponse apiResponse)
        {
            OnMoveIssuePin?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorMoveIssuePin(Exception exception)
        {
            OnErrorMoveIssuePin?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Pin-issue pair.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnPinIssue;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorPinIssue;

        internal void ExecuteOnPinIssue(IssueApi.PinIssueApiResponse apiResponse)
        {
            OnPinIssue?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorPinIssue(Exception exception)
        {
            OnErrorPinIssue?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Unpin-issue pair, the last in the class and built the same way as all the others.
        /// </summary>
        public event EventHandler<Mivaza.Net.Client.ApiResponseEventArgs> OnUnpinIssue;
        public event EventHandler<Mivaza.Net.Client.ExceptionEventArgs> OnErrorUnpinIssue;

        internal void ExecuteOnUnpinIssue(IssueApi.UnpinIssueApiResponse apiResponse)
        {
            OnUnpinIssue?.Invoke(this, new Mivaza.Net.Client.ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Like every error raiser here, it sends this instance as the sender, builds one
        /// ExceptionEventArgs per raise only when handlers exist, and lets any handler exception
        /// propagate to the caller.
        /// </summary>
        internal void ExecuteOnErrorUnpinIssue(Exception exception)
        {
            OnErrorUnpinIssue?.Invoke(this, new Mivaza.Net.Client.ExceptionEventArgs(exception));
        }

    }
}
