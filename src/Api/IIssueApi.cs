using System;
using System.Threading;
using System.Threading.Tasks;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IIssueApi : IApi
    {
        /// <summary>
        /// The class containing the events
        /// </summary>
        IssueApiEvents Events { get; }

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueAddLabelApiResponse</returns>
        Task<IIssueAddLabelApiResponse> IssueAddLabelAsync(string owner, string repo, long index, Option<IssueLabelsOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueAddLabelApiResponse, returns default upon error without throwing</returns>
        Task<IIssueAddLabelApiResponse> IssueAddLabelOrDefaultAsync(string owner, string repo, long index, Option<IssueLabelsOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="user">user to subscribe</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueAddSubscriptionApiResponse</returns>
        Task<IIssueAddSubscriptionApiResponse> IssueAddSubscriptionAsync(string owner, string repo, long index, string user, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="user">user to subscribe</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueAddSubscriptionApiResponse, returns default upon error without throwing</returns>
        Task<IIssueAddSubscriptionApiResponse> IssueAddSubscriptionOrDefaultAsync(string owner, string repo, long index, string user, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to add tracked time to</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueAddTimeApiResponse</returns>
        Task<IIssueAddTimeApiResponse> IssueAddTimeAsync(string owner, string repo, long index, Option<AddTimeOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to add tracked time to</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueAddTimeApiResponse, returns default upon error without throwing</returns>
        Task<IIssueAddTimeApiResponse> IssueAddTimeOrDefaultAsync(string owner, string repo, long index, Option<AddTimeOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueCheckSubscriptionApiResponse</returns>
        Task<IIssueCheckSubscriptionApiResponse> IssueCheckSubscriptionAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueCheckSubscriptionApiResponse, returns default upon error without throwing</returns>
        Task<IIssueCheckSubscriptionApiResponse> IssueCheckSubscriptionOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueClearLabelsApiResponse</returns>
        Task<IIssueClearLabelsApiResponse> IssueClearLabelsAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueClearLabelsApiResponse, returns default upon error without throwing</returns>
        Task<IIssueClearLabelsApiResponse> IssueClearLabelsOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueCreateCommentApiResponse</returns>
        Task<IIssueCreateCommentApiResponse> IssueCreateCommentAsync(string owner, string repo, long index, Option<CreateIssueCommentOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueCreateCommentApiResponse, returns default upon error without throwing</returns>
        Task<IIssueCreateCommentApiResponse> IssueCreateCommentOrDefaultAsync(string owner, string repo, long index, Option<CreateIssueCommentOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueCreateIssueApiResponse</returns>
        Task<IIssueCreateIssueApiResponse> IssueCreateIssueAsync(string owner, string repo, Option<CreateIssueOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueCreateIssueApiResponse, returns default upon error without throwing</returns>
        Task<IIssueCreateIssueApiResponse> IssueCreateIssueOrDefaultAsync(string owner, string repo, Option<CreateIssueOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="attachment">attachment to upload</param>
        /// <param name="name">name of the attachment (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueCreateIssueAttachmentApiResponse</returns>
        Task<IIssueCreateIssueAttachmentApiResponse> IssueCreateIssueAttachmentAsync(string owner, string repo, long index, System.IO.Stream attachment, Option<string> name = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="attachment">attachment to upload</param>
        /// <param name="name">name of the attachment (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueCreateIssueAttachmentApiResponse, returns default upon error without throwing</returns>
        Task<IIssueCreateIssueAttachmentApiResponse> IssueCreateIssueAttachmentOrDefaultAsync(string owner, string repo, long index, System.IO.Stream attachment, Option<string> name = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueCreateIssueBlockingApiResponse</returns>
        Task<IIssueCreateIssueBlockingApiResponse> IssueCreateIssueBlockingAsync(string owner, string repo, string index, Option<IssueMeta> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueCreateIssueBlockingApiResponse, returns default upon error without throwing</returns>
        Task<IIssueCreateIssueBlockingApiResponse> IssueCreateIssueBlockingOrDefaultAsync(string owner, string repo, string index, Option<IssueMeta> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="attachment">attachment to upload</param>
        /// <param name="name">name of the attachment (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueCreateIssueCommentAttachmentApiResponse</returns>
        Task<IIssueCreateIssueCommentAttachmentApiResponse> IssueCreateIssueCommentAttachmentAsync(string owner, string repo, long id, System.IO.Stream attachment, Option<string> name = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="attachment">attachment to upload</param>
        /// <param name="name">name of the attachment (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueCreateIssueCommentAttachmentApiResponse, returns default upon error without throwing</returns>
        Task<IIssueCreateIssueCommentAttachmentApiResponse> IssueCreateIssueCommentAttachmentOrDefaultAsync(string owner, string repo, long id, System.IO.Stream attachment, Option<string> name = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueCreateIssueDependenciesApiResponse</returns>
        Task<IIssueCreateIssueDependenciesApiResponse> IssueCreateIssueDependenciesAsync(string owner, string repo, string index, Option<IssueMeta> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueCreateIssueDependenciesApiResponse, returns default upon error without throwing</returns>
        Task<IIssueCreateIssueDependenciesApiResponse> IssueCreateIssueDependenciesOrDefaultAsync(string owner, string repo, string index, Option<IssueMeta> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueCreateLabelApiResponse</returns>
        Task<IIssueCreateLabelApiResponse> IssueCreateLabelAsync(string owner, string repo, Option<CreateLabelOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueCreateLabelApiResponse, returns default upon error without throwing</returns>
        Task<IIssueCreateLabelApiResponse> IssueCreateLabelOrDefaultAsync(string owner, string repo, Option<CreateLabelOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueCreateMilestoneApiResponse</returns>
        Task<IIssueCreateMilestoneApiResponse> IssueCreateMilestoneAsync(string owner, string repo, Option<CreateMilestoneOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueCreateMilestoneApiResponse, returns default upon error without throwing</returns>
        Task<IIssueCreateMilestoneApiResponse> IssueCreateMilestoneOrDefaultAsync(string owner, string repo, Option<CreateMilestoneOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueDeleteApiResponse</returns>
        Task<IIssueDeleteApiResponse> IssueDeleteAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueDeleteApiResponse, returns default upon error without throwing</returns>
        Task<IIssueDeleteApiResponse> IssueDeleteOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of comment to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueDeleteCommentApiResponse</returns>
        Task<IIssueDeleteCommentApiResponse> IssueDeleteCommentAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of comment to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueDeleteCommentApiResponse, returns default upon error without throwing</returns>
        Task<IIssueDeleteCommentApiResponse> IssueDeleteCommentOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">this parameter is ignored</param>
        /// <param name="id">id of comment to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueDeleteCommentDeprecatedApiResponse</returns>
        [Obsolete]
        Task<IIssueDeleteCommentDeprecatedApiResponse> IssueDeleteCommentDeprecatedAsync(string owner, string repo, int index, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">this parameter is ignored</param>
        /// <param name="id">id of comment to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueDeleteCommentDeprecatedApiResponse, returns default upon error without throwing</returns>
        [Obsolete]
        Task<IIssueDeleteCommentDeprecatedApiResponse> IssueDeleteCommentDeprecatedOrDefaultAsync(string owner, string repo, int index, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment to edit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="content"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueDeleteCommentReactionApiResponse</returns>
        Task<IIssueDeleteCommentReactionApiResponse> IssueDeleteCommentReactionAsync(string owner, string repo, long id, Option<EditReactionOption> content = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment to edit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="content"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueDeleteCommentReactionApiResponse, returns default upon error without throwing</returns>
        Task<IIssueDeleteCommentReactionApiResponse> IssueDeleteCommentReactionOrDefaultAsync(string owner, string repo, long id, Option<EditReactionOption> content = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="attachmentId">id of the attachment to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueDeleteIssueAttachmentApiResponse</returns>
        Task<IIssueDeleteIssueAttachmentApiResponse> IssueDeleteIssueAttachmentAsync(string owner, string repo, long index, long attachmentId, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="attachmentId">id of the attachment to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueDeleteIssueAttachmentApiResponse, returns default upon error without throwing</returns>
        Task<IIssueDeleteIssueAttachmentApiResponse> IssueDeleteIssueAttachmentOrDefaultAsync(string owner, string repo, long index, long attachmentId, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment to edit</param>
        /// <param name="attachmentId">id of the attachment to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueDeleteIssueCommentAttachmentApiResponse</returns>
        Task<IIssueDeleteIssueCommentAttachmentApiResponse> IssueDeleteIssueCommentAttachmentAsync(string owner, string repo, long id, long attachmentId, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment to edit</param>
        /// <param name="attachmentId">id of the attachment to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueDeleteIssueCommentAttachmentApiResponse, returns default upon error without throwing</returns>
        Task<IIssueDeleteIssueCommentAttachmentApiResponse> IssueDeleteIssueCommentAttachmentOrDefaultAsync(string owner, string repo, long id, long attachmentId, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">the issue index</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="content"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueDeleteIssueReactionApiResponse</returns>
        Task<IIssueDeleteIssueReactionApiResponse> IssueDeleteIssueReactionAsync(string owner, string repo, long index, Option<EditReactionOption> content = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">the issue index</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="content"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueDeleteIssueReactionApiResponse, returns default upon error without throwing</returns>
        Task<IIssueDeleteIssueReactionApiResponse> IssueDeleteIssueReactionOrDefaultAsync(string owner, string repo, long index, Option<EditReactionOption> content = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the label to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueDeleteLabelApiResponse</returns>
        Task<IIssueDeleteLabelApiResponse> IssueDeleteLabelAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the label to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueDeleteLabelApiResponse, returns default upon error without throwing</returns>
        Task<IIssueDeleteLabelApiResponse> IssueDeleteLabelOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">the milestone to delete, identified by ID and if not available by name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueDeleteMilestoneApiResponse</returns>
        Task<IIssueDeleteMilestoneApiResponse> IssueDeleteMilestoneAsync(string owner, string repo, string id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">the milestone to delete, identified by ID and if not available by name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueDeleteMilestoneApiResponse, returns default upon error without throwing</returns>
        Task<IIssueDeleteMilestoneApiResponse> IssueDeleteMilestoneOrDefaultAsync(string owner, string repo, string id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to stop the stopwatch on</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueDeleteStopWatchApiResponse</returns>
        Task<IIssueDeleteStopWatchApiResponse> IssueDeleteStopWatchAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to stop the stopwatch on</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueDeleteStopWatchApiResponse, returns default upon error without throwing</returns>
        Task<IIssueDeleteStopWatchApiResponse> IssueDeleteStopWatchOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="user">user witch unsubscribe</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueDeleteSubscriptionApiResponse</returns>
        Task<IIssueDeleteSubscriptionApiResponse> IssueDeleteSubscriptionAsync(string owner, string repo, long index, string user, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="user">user witch unsubscribe</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueDeleteSubscriptionApiResponse, returns default upon error without throwing</returns>
        Task<IIssueDeleteSubscriptionApiResponse> IssueDeleteSubscriptionOrDefaultAsync(string owner, string repo, long index, string user, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue with the tracked time</param>
        /// <param name="id">id of time to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueDeleteTimeApiResponse</returns>
        Task<IIssueDeleteTimeApiResponse> IssueDeleteTimeAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue with the tracked time</param>
        /// <param name="id">id of time to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueDeleteTimeApiResponse, returns default upon error without throwing</returns>
        Task<IIssueDeleteTimeApiResponse> IssueDeleteTimeOrDefaultAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment to edit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueEditCommentApiResponse</returns>
        Task<IIssueEditCommentApiResponse> IssueEditCommentAsync(string owner, string repo, long id, Option<EditIssueCommentOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment to edit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueEditCommentApiResponse, returns default upon error without throwing</returns>
        Task<IIssueEditCommentApiResponse> IssueEditCommentOrDefaultAsync(string owner, string repo, long id, Option<EditIssueCommentOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">this parameter is ignored</param>
        /// <param name="id">id of the comment to edit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueEditCommentDeprecatedApiResponse</returns>
        [Obsolete]
        Task<IIssueEditCommentDeprecatedApiResponse> IssueEditCommentDeprecatedAsync(string owner, string repo, int index, long id, Option<EditIssueCommentOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">this parameter is ignored</param>
        /// <param name="id">id of the comment to edit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueEditCommentDeprecatedApiResponse, returns default upon error without throwing</returns>
        [Obsolete]
        Task<IIssueEditCommentDeprecatedApiResponse> IssueEditCommentDeprecatedOrDefaultAsync(string owner, string repo, int index, long id, Option<EditIssueCommentOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to edit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueEditIssueApiResponse</returns>
        Task<IIssueEditIssueApiResponse> IssueEditIssueAsync(string owner, string repo, long index, Option<EditIssueOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueEditIssueApiResponse, returns default upon error without throwing</returns>
        Task<IIssueEditIssueApiResponse> IssueEditIssueOrDefaultAsync(string owner, string repo, long index, Option<EditIssueOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="attachmentId">id of the attachment to edit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueEditIssueAttachmentApiResponse</returns>
        Task<IIssueEditIssueAttachmentApiResponse> IssueEditIssueAttachmentAsync(string owner, string repo, long index, long attachmentId, Option<EditAttachmentOptions> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="attachmentId">id of the attachment to edit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueEditIssueAttachmentApiResponse, returns default upon error without throwing</returns>
        Task<IIssueEditIssueAttachmentApiResponse> IssueEditIssueAttachmentOrDefaultAsync(string owner, string repo, long index, long attachmentId, Option<EditAttachmentOptions> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment</param>
        /// <param name="attachmentId">id of the attachment to edit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueEditIssueCommentAttachmentApiResponse</returns>
        Task<IIssueEditIssueCommentAttachmentApiResponse> IssueEditIssueCommentAttachmentAsync(string owner, string repo, long id, long attachmentId, Option<EditAttachmentOptions> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment</param>
        /// <param name="attachmentId">id of the attachment to edit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueEditIssueCommentAttachmentApiResponse, returns default upon error without throwing</returns>
        Task<IIssueEditIssueCommentAttachmentApiResponse> IssueEditIssueCommentAttachmentOrDefaultAsync(string owner, string repo, long id, long attachmentId, Option<EditAttachmentOptions> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to create or update a deadline on</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueEditIssueDeadlineApiResponse</returns>
        Task<IIssueEditIssueDeadlineApiResponse> IssueEditIssueDeadlineAsync(string owner, string repo, long index, Option<EditDeadlineOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to create or update a deadline on</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueEditIssueDeadlineApiResponse, returns default upon error without throwing</returns>
        Task<IIssueEditIssueDeadlineApiResponse> IssueEditIssueDeadlineOrDefaultAsync(string owner, string repo, long index, Option<EditDeadlineOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the label to edit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueEditLabelApiResponse</returns>
        Task<IIssueEditLabelApiResponse> IssueEditLabelAsync(string owner, string repo, long id, Option<EditLabelOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the label to edit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueEditLabelApiResponse, returns default upon error without throwing</returns>
        Task<IIssueEditLabelApiResponse> IssueEditLabelOrDefaultAsync(string owner, string repo, long id, Option<EditLabelOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">the milestone to edit, identified by ID and if not available by name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueEditMilestoneApiResponse</returns>
        Task<IIssueEditMilestoneApiResponse> IssueEditMilestoneAsync(string owner, string repo, string id, Option<EditMilestoneOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">the milestone to edit, identified by ID and if not available by name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueEditMilestoneApiResponse, returns default upon error without throwing</returns>
        Task<IIssueEditMilestoneApiResponse> IssueEditMilestoneOrDefaultAsync(string owner, string repo, string id, Option<EditMilestoneOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of comment to retrieve</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueGetCommentApiResponse</returns>
        Task<IIssueGetCommentApiResponse> IssueGetCommentAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of comment to retrieve</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueGetCommentApiResponse, returns default upon error without throwing</returns>
        Task<IIssueGetCommentApiResponse> IssueGetCommentOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">the comment identifier</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueGetCommentReactionsApiResponse</returns>
        Task<IIssueGetCommentReactionsApiResponse> IssueGetCommentReactionsAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">the comment identifier</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueGetCommentReactionsApiResponse, returns default upon error without throwing</returns>
        Task<IIssueGetCommentReactionsApiResponse> IssueGetCommentReactionsOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="since">if provided, only comments updated since the provided time are returned. (optional)</param>
        /// <param name="before">if provided, only comments updated before the provided time are returned. (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueGetCommentsApiResponse</returns>
        Task<IIssueGetCommentsApiResponse> IssueGetCommentsAsync(string owner, string repo, long index, Option<DateTime> since = default, Option<DateTime> before = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="since">if provided, only comments updated since the provided time are returned. (optional)</param>
        /// <param name="before">if provided, only comments updated before the provided time are returned. (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueGetCommentsApiResponse, returns default upon error without throwing</returns>
        Task<IIssueGetCommentsApiResponse> IssueGetCommentsOrDefaultAsync(string owner, string repo, long index, Option<DateTime> since = default, Option<DateTime> before = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="since">if provided, only comments updated since the specified time are returned. (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="before">if provided, only comments updated before the provided time are returned. (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueGetCommentsAndTimelineApiResponse</returns>
        Task<IIssueGetCommentsAndTimelineApiResponse> IssueGetCommentsAndTimelineAsync(string owner, string repo, long index, Option<DateTime> since = default, Option<int> page = default, Option<int> limit = default, Option<DateTime> before = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="since">if provided, only comments updated since the specified time are returned. (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <param name="before">if provided, only comments updated before the provided time are returned. (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueGetCommentsAndTimelineApiResponse, returns default upon error without throwing</returns>
        Task<IIssueGetCommentsAndTimelineApiResponse> IssueGetCommentsAndTimelineOrDefaultAsync(string owner, string repo, long index, Option<DateTime> since = default, Option<int> page = default, Option<int> limit = default, Option<DateTime> before = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueGetIssueApiResponse</returns>
        Task<IIssueGetIssueApiResponse> IssueGetIssueAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueGetIssueApiResponse, returns default upon error without throwing</returns>
        Task<IIssueGetIssueApiResponse> IssueGetIssueOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="attachmentId">id of the attachment to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueGetIssueAttachmentApiResponse</returns>
        Task<IIssueGetIssueAttachmentApiResponse> IssueGetIssueAttachmentAsync(string owner, string repo, long index, long attachmentId, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="attachmentId">id of the attachment to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueGetIssueAttachmentApiResponse, returns default upon error without throwing</returns>
        Task<IIssueGetIssueAttachmentApiResponse> IssueGetIssueAttachmentOrDefaultAsync(string owner, string repo, long index, long attachmentId, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment</param>
        /// <param name="attachmentId">id of the attachment to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueGetIssueCommentAttachmentApiResponse</returns>
        Task<IIssueGetIssueCommentAttachmentApiResponse> IssueGetIssueCommentAttachmentAsync(string owner, string repo, long id, long attachmentId, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment</param>
        /// <param name="attachmentId">id of the attachment to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueGetIssueCommentAttachmentApiResponse, returns default upon error without throwing</returns>
        Task<IIssueGetIssueCommentAttachmentApiResponse> IssueGetIssueCommentAttachmentOrDefaultAsync(string owner, string repo, long id, long attachmentId, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueGetIssueReactionsApiResponse</returns>
        Task<IIssueGetIssueReactionsApiResponse> IssueGetIssueReactionsAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueGetIssueReactionsApiResponse, returns default upon error without throwing</returns>
        Task<IIssueGetIssueReactionsApiResponse> IssueGetIssueReactionsOrDefaultAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the label to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueGetLabelApiResponse</returns>
        Task<IIssueGetLabelApiResponse> IssueGetLabelAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the label to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueGetLabelApiResponse, returns default upon error without throwing</returns>
        Task<IIssueGetLabelApiResponse> IssueGetLabelOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueGetLabelsApiResponse</returns>
        Task<IIssueGetLabelsApiResponse> IssueGetLabelsAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueGetLabelsApiResponse, returns default upon error without throwing</returns>
        Task<IIssueGetLabelsApiResponse> IssueGetLabelsOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">the milestone to get, identified by ID and if not available by name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueGetMilestoneApiResponse</returns>
        Task<IIssueGetMilestoneApiResponse> IssueGetMilestoneAsync(string owner, string repo, string id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">the milestone to get, identified by ID and if not available by name</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueGetMilestoneApiResponse, returns default upon error without throwing</returns>
        Task<IIssueGetMilestoneApiResponse> IssueGetMilestoneOrDefaultAsync(string owner, string repo, string id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="state">Milestone state, Recognized values are open, closed and all. Defaults to &quot;open&quot; (optional)</param>
        /// <param name="name">filter by milestone name (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueGetMilestonesListApiResponse</returns>
        Task<IIssueGetMilestonesListApiResponse> IssueGetMilestonesListAsync(string owner, string repo, Option<string> state = default, Option<string> name = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="state">Milestone state, Recognized values are open, closed and all. Defaults to &quot;open&quot; (optional)</param>
        /// <param name="name">filter by milestone name (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueGetMilestonesListApiResponse, returns default upon error without throwing</returns>
        Task<IIssueGetMilestonesListApiResponse> IssueGetMilestonesListOrDefaultAsync(string owner, string repo, Option<string> state = default, Option<string> name = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="since">if provided, only comments updated since the provided time are returned. (optional)</param>
        /// <param name="before">if provided, only comments updated before the provided time are returned. (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueGetRepoCommentsApiResponse</returns>
        Task<IIssueGetRepoCommentsApiResponse> IssueGetRepoCommentsAsync(string owner, string repo, Option<DateTime> since = default, Option<DateTime> before = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="since">if provided, only comments updated since the provided time are returned. (optional)</param>
        /// <param name="before">if provided, only comments updated before the provided time are returned. (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueGetRepoCommentsApiResponse, returns default upon error without throwing</returns>
        Task<IIssueGetRepoCommentsApiResponse> IssueGetRepoCommentsOrDefaultAsync(string owner, string repo, Option<DateTime> since = default, Option<DateTime> before = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueListBlocksApiResponse</returns>
        Task<IIssueListBlocksApiResponse> IssueListBlocksAsync(string owner, string repo, string index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueListBlocksApiResponse, returns default upon error without throwing</returns>
        Task<IIssueListBlocksApiResponse> IssueListBlocksOrDefaultAsync(string owner, string repo, string index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueListIssueAttachmentsApiResponse</returns>
        Task<IIssueListIssueAttachmentsApiResponse> IssueListIssueAttachmentsAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueListIssueAttachmentsApiResponse, returns default upon error without throwing</returns>
        Task<IIssueListIssueAttachmentsApiResponse> IssueListIssueAttachmentsOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueListIssueCommentAttachmentsApiResponse</returns>
        Task<IIssueListIssueCommentAttachmentsApiResponse> IssueListIssueCommentAttachmentsAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">id of the comment</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueListIssueCommentAttachmentsApiResponse, returns default upon error without throwing</returns>
        Task<IIssueListIssueCommentAttachmentsApiResponse> IssueListIssueCommentAttachmentsOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueListIssueDependenciesApiResponse</returns>
        Task<IIssueListIssueDependenciesApiResponse> IssueListIssueDependenciesAsync(string owner, string repo, string index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueListIssueDependenciesApiResponse, returns default upon error without throwing</returns>
        Task<IIssueListIssueDependenciesApiResponse> IssueListIssueDependenciesOrDefaultAsync(string owner, string repo, string index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="state">whether issue is open or closed (optional)</param>
        /// <param name="labels">comma separated list of labels. Fetch only issues that have any of this label. Non existent labels are discarded (optional)</param>
        /// <param name="q">search string (optional)</param>
        /// <param name="type">filter by type (issues / pulls) if set (optional)</param>
        /// <param name="milestones">comma separated list of milestone. Fetch only issues that have any of this milestone. Non existent are discarded (optional)</param>
        /// <param name="since">Only show items updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show items updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="createdBy">Only show items which were created by the given user (optional)</param>
        /// <param name="assignedBy">Only show items for which the given user is assigned (optional)</param>
        /// <param name="mentionedBy">Only show items in which the given user was mentioned (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueListIssuesApiResponse</returns>
        Task<IIssueListIssuesApiResponse> IssueListIssuesAsync(string owner, string repo, Option<string> state = default, Option<string> labels = default, Option<string> q = default, Option<string> type = default, Option<string> milestones = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<string> createdBy = default, Option<string> assignedBy = default, Option<string> mentionedBy = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="state">whether issue is open or closed (optional)</param>
        /// <param name="labels">comma separated list of labels. Fetch only issues that have any of this label. Non existent labels are discarded (optional)</param>
        /// <param name="q">search string (optional)</param>
        /// <param name="type">filter by type (issues / pulls) if set (optional)</param>
        /// <param name="milestones">comma separated list of milestone. Fetch only issues that have any of this milestone. Non existent are discarded (optional)</param>
        /// <param name="since">Only show items updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show items updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="createdBy">Only show items which were created by the given user (optional)</param>
        /// <param name="assignedBy">Only show items for which the given user is assigned (optional)</param>
        /// <param name="mentionedBy">Only show items in which the given user was mentioned (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueListIssuesApiResponse, returns default upon error without throwing</returns>
        Task<IIssueListIssuesApiResponse> IssueListIssuesOrDefaultAsync(string owner, string repo, Option<string> state = default, Option<string> labels = default, Option<string> q = default, Option<string> type = default, Option<string> milestones = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<string> createdBy = default, Option<string> assignedBy = default, Option<string> mentionedBy = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueListLabelsApiResponse</returns>
        Task<IIssueListLabelsApiResponse> IssueListLabelsAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueListLabelsApiResponse, returns default upon error without throwing</returns>
        Task<IIssueListLabelsApiResponse> IssueListLabelsOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to lock</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueLockIssueApiResponse</returns>
        Task<IIssueLockIssueApiResponse> IssueLockIssueAsync(string owner, string repo, long index, Option<LockIssueOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to lock</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueLockIssueApiResponse, returns default upon error without throwing</returns>
        Task<IIssueLockIssueApiResponse> IssueLockIssueOrDefaultAsync(string owner, string repo, long index, Option<LockIssueOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">the comment identifier</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="content"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssuePostCommentReactionApiResponse</returns>
        Task<IIssuePostCommentReactionApiResponse> IssuePostCommentReactionAsync(string owner, string repo, long id, Option<EditReactionOption> content = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="id">the comment identifier</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="content"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssuePostCommentReactionApiResponse, returns default upon error without throwing</returns>
        Task<IIssuePostCommentReactionApiResponse> IssuePostCommentReactionOrDefaultAsync(string owner, string repo, long id, Option<EditReactionOption> content = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="content"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssuePostIssueReactionApiResponse</returns>
        Task<IIssuePostIssueReactionApiResponse> IssuePostIssueReactionAsync(string owner, string repo, long index, Option<EditReactionOption> content = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="content"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssuePostIssueReactionApiResponse, returns default upon error without throwing</returns>
        Task<IIssuePostIssueReactionApiResponse> IssuePostIssueReactionOrDefaultAsync(string owner, string repo, long index, Option<EditReactionOption> content = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueRemoveIssueBlockingApiResponse</returns>
        Task<IIssueRemoveIssueBlockingApiResponse> IssueRemoveIssueBlockingAsync(string owner, string repo, string index, Option<IssueMeta> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueRemoveIssueBlockingApiResponse, returns default upon error without throwing</returns>
        Task<IIssueRemoveIssueBlockingApiResponse> IssueRemoveIssueBlockingOrDefaultAsync(string owner, string repo, string index, Option<IssueMeta> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueRemoveIssueDependenciesApiResponse</returns>
        Task<IIssueRemoveIssueDependenciesApiResponse> IssueRemoveIssueDependenciesAsync(string owner, string repo, string index, Option<IssueMeta> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueRemoveIssueDependenciesApiResponse, returns default upon error without throwing</returns>
        Task<IIssueRemoveIssueDependenciesApiResponse> IssueRemoveIssueDependenciesOrDefaultAsync(string owner, string repo, string index, Option<IssueMeta> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="id">id of the label to remove</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueRemoveLabelApiResponse</returns>
        Task<IIssueRemoveLabelApiResponse> IssueRemoveLabelAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="id">id of the label to remove</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueRemoveLabelApiResponse, returns default upon error without throwing</returns>
        Task<IIssueRemoveLabelApiResponse> IssueRemoveLabelOrDefaultAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueReplaceLabelsApiResponse</returns>
        Task<IIssueReplaceLabelsApiResponse> IssueReplaceLabelsAsync(string owner, string repo, long index, Option<IssueLabelsOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="body"> (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueReplaceLabelsApiResponse, returns default upon error without throwing</returns>
        Task<IIssueReplaceLabelsApiResponse> IssueReplaceLabelsOrDefaultAsync(string owner, string repo, long index, Option<IssueLabelsOption> body = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to add tracked time to</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueResetTimeApiResponse</returns>
        Task<IIssueResetTimeApiResponse> IssueResetTimeAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to add tracked time to</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueResetTimeApiResponse, returns default upon error without throwing</returns>
        Task<IIssueResetTimeApiResponse> IssueResetTimeOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="state"> (optional)</param>
        /// <param name="labels">comma separated list of label names (optional)</param>
        /// <param name="milestones">comma separated list of milestone names (optional)</param>
        /// <param name="q">search string (optional)</param>
        /// <param name="priorityRepoId">repository to prioritize in the results (optional)</param>
        /// <param name="type">filter by type (issues / pulls) if set (optional)</param>
        /// <param name="since">Only show notifications updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show notifications updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="assigned">filter (issues / pulls) assigned to you, default is false (optional)</param>
        /// <param name="created">filter (issues / pulls) created by you, default is false (optional)</param>
        /// <param name="mentioned">filter (issues / pulls) mentioning you, default is false (optional)</param>
        /// <param name="reviewRequested">filter pulls requesting your review, default is false (optional)</param>
        /// <param name="reviewed">filter pulls reviewed by you, default is false (optional)</param>
        /// <param name="owner">filter by owner (optional)</param>
        /// <param name="team">filter by team (requires organization owner parameter to be provided) (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueSearchIssuesApiResponse</returns>
        Task<IIssueSearchIssuesApiResponse> IssueSearchIssuesAsync(Option<string> state = default, Option<string> labels = default, Option<string> milestones = default, Option<string> q = default, Option<long> priorityRepoId = default, Option<string> type = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<bool> assigned = default, Option<bool> created = default, Option<bool> mentioned = default, Option<bool> reviewRequested = default, Option<bool> reviewed = default, Option<string> owner = default, Option<string> team = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="state"> (optional)</param>
        /// <param name="labels">comma separated list of label names (optional)</param>
        /// <param name="milestones">comma separated list of milestone names (optional)</param>
        /// <param name="q">search string (optional)</param>
        /// <param name="priorityRepoId">repository to prioritize in the results (optional)</param>
        /// <param name="type">filter by type (issues / pulls) if set (optional)</param>
        /// <param name="since">Only show notifications updated after the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="before">Only show notifications updated before the given time. This is a timestamp in RFC 3339 format (optional)</param>
        /// <param name="assigned">filter (issues / pulls) assigned to you, default is false (optional)</param>
        /// <param name="created">filter (issues / pulls) created by you, default is false (optional)</param>
        /// <param name="mentioned">filter (issues / pulls) mentioning you, default is false (optional)</param>
        /// <param name="reviewRequested">filter pulls requesting your review, default is false (optional)</param>
        /// <param name="reviewed">filter pulls reviewed by you, default is false (optional)</param>
        /// <param name="owner">filter by owner (optional)</param>
        /// <param name="team">filter by team (requires organization owner parameter to be provided) (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueSearchIssuesApiResponse, returns default upon error without throwing</returns>
        Task<IIssueSearchIssuesApiResponse> IssueSearchIssuesOrDefaultAsync(Option<string> state = default, Option<string> labels = default, Option<string> milestones = default, Option<string> q = default, Option<long> priorityRepoId = default, Option<string> type = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<bool> assigned = default, Option<bool> created = default, Option<bool> mentioned = default, Option<bool> reviewRequested = default, Option<bool> reviewed = default, Option<string> owner = default, Option<string> team = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to create the stopwatch on</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueStartStopWatchApiResponse</returns>
        Task<IIssueStartStopWatchApiResponse> IssueStartStopWatchAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to create the stopwatch on</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueStartStopWatchApiResponse, returns default upon error without throwing</returns>
        Task<IIssueStartStopWatchApiResponse> IssueStartStopWatchOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to stop the stopwatch on</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueStopStopWatchApiResponse</returns>
        Task<IIssueStopStopWatchApiResponse> IssueStopStopWatchAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to stop the stopwatch on</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueStopStopWatchApiResponse, returns default upon error without throwing</returns>
        Task<IIssueStopStopWatchApiResponse> IssueStopStopWatchOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueSubscriptionsApiResponse</returns>
        Task<IIssueSubscriptionsApiResponse> IssueSubscriptionsAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueSubscriptionsApiResponse, returns default upon error without throwing</returns>
        Task<IIssueSubscriptionsApiResponse> IssueSubscriptionsOrDefaultAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="user"> (optional)</param>
        /// <param name="since"> (optional)</param>
        /// <param name="before"> (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueTrackedTimesApiResponse</returns>
        Task<IIssueTrackedTimesApiResponse> IssueTrackedTimesAsync(string owner, string repo, long index, Option<string> user = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="user"> (optional)</param>
        /// <param name="since"> (optional)</param>
        /// <param name="before"> (optional)</param>
        /// <param name="limit">page size of results (optional)</param>
        /// <returns>Task of IApiResponse over the IIssueTrackedTimesApiResponse, returns default upon error without throwing</returns>
        Task<IIssueTrackedTimesApiResponse> IssueTrackedTimesOrDefaultAsync(string owner, string repo, long index, Option<string> user = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to unlock</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IIssueUnlockIssueApiResponse</returns>
        Task<IIssueUnlockIssueApiResponse> IssueUnlockIssueAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue to unlock</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IIssueUnlockIssueApiResponse, returns default upon error without throwing</returns>
        Task<IIssueUnlockIssueApiResponse> IssueUnlockIssueOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="position">the new position</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IMoveIssuePinApiResponse</returns>
        Task<IMoveIssuePinApiResponse> MoveIssuePinAsync(string owner, string repo, long index, long position, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="position">the new position</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IMoveIssuePinApiResponse, returns default upon error without throwing</returns>
        Task<IMoveIssuePinApiResponse> MoveIssuePinOrDefaultAsync(string owner, string repo, long index, long position, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IPinIssueApiResponse</returns>
        Task<IPinIssueApiResponse> PinIssueAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IPinIssueApiResponse, returns default upon error without throwing</returns>
        Task<IPinIssueApiResponse> PinIssueOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of IUnpinIssueApiResponse</returns>
        Task<IUnpinIssueApiResponse> UnpinIssueAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="index">index of the issue</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IApiResponse over the IUnpinIssueApiResponse, returns default upon error without throwing</returns>
        Task<IUnpinIssueApiResponse> UnpinIssueOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);
    }
}
