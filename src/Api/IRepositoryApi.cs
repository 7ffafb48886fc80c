using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Mivaza.Net.Client;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IRepositoryApi : IApi
    {
        /// <summary>
        /// Events fired by the Api when an endpoint is called, or receives a response.
        /// </summary>
        RepositoryApiEvents Events { get; }

        /// <summary>
        /// Accept a repo transfer
        /// </summary>
        /// <param name="owner">owner of the repo to transfer</param>
        /// <param name="repo">name of the repo to transfer</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IAcceptRepoTransferApiResponse> AcceptRepoTransferAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Accept a repo transfer
        /// </summary>
        /// <param name="owner">owner of the repo to transfer</param>
        /// <param name="repo">name of the repo to transfer</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IAcceptRepoTransferApiResponse> AcceptRepoTransferOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Disable a workflow
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IActionsDisableWorkflowApiResponse> ActionsDisableWorkflowAsync(string owner, string repo, string workflowId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Disable a workflow
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IActionsDisableWorkflowApiResponse> ActionsDisableWorkflowOrDefaultAsync(string owner, string repo, string workflowId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Dispatch a workflow
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IActionsDispatchWorkflowApiResponse> ActionsDispatchWorkflowAsync(string owner, string repo, string workflowId, Option<Model.CreateActionWorkflowDispatch?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Dispatch a workflow
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IActionsDispatchWorkflowApiResponse> ActionsDispatchWorkflowOrDefaultAsync(string owner, string repo, string workflowId, Option<Model.CreateActionWorkflowDispatch?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Enable a workflow
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IActionsEnableWorkflowApiResponse> ActionsEnableWorkflowAsync(string owner, string repo, string workflowId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Enable a workflow
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IActionsEnableWorkflowApiResponse> ActionsEnableWorkflowOrDefaultAsync(string owner, string repo, string workflowId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a workflow
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IActionsGetWorkflowApiResponse> ActionsGetWorkflowAsync(string owner, string repo, string workflowId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a workflow
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IActionsGetWorkflowApiResponse> ActionsGetWorkflowOrDefaultAsync(string owner, string repo, string workflowId, CancellationToken cancellationToken = default);

        /// <summary>
        /// List repository workflows
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IActionsListRepositoryWorkflowsApiResponse> ActionsListRepositoryWorkflowsAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// List repository workflows
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IActionsListRepositoryWorkflowsApiResponse> ActionsListRepositoryWorkflowsOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<ICreateCurrentUserRepoApiResponse> CreateCurrentUserRepoAsync(Option<Model.CreateRepoOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<ICreateCurrentUserRepoApiResponse> CreateCurrentUserRepoOrDefaultAsync(Option<Model.CreateRepoOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Fork a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<ICreateForkApiResponse> CreateForkAsync(string owner, string repo, Option<Model.CreateForkOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Fork a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<ICreateForkApiResponse> CreateForkOrDefaultAsync(string owner, string repo, Option<Model.CreateForkOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a repo-level variable
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<ICreateRepoVariableApiResponse> CreateRepoVariableAsync(string owner, string repo, string variablename, Option<Model.CreateVariableOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a repo-level variable
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<ICreateRepoVariableApiResponse> CreateRepoVariableOrDefaultAsync(string owner, string repo, string variablename, Option<Model.CreateVariableOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete an artifact
        /// </summary>
        /// <param name="artifactId">id of the artifact</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IDeleteArtifactApiResponse> DeleteArtifactAsync(string owner, string repo, string artifactId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete an artifact
        /// </summary>
        /// <param name="artifactId">id of the artifact</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IDeleteArtifactApiResponse> DeleteArtifactOrDefaultAsync(string owner, string repo, string artifactId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a specific self-hosted runner from a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IDeleteRepoRunnerApiResponse> DeleteRepoRunnerAsync(string owner, string repo, string runnerId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a specific self-hosted runner from a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IDeleteRepoRunnerApiResponse> DeleteRepoRunnerOrDefaultAsync(string owner, string repo, string runnerId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a secret in a repository
        /// </summary>
        /// <param name="secretname">name of the secret</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IDeleteRepoSecretApiResponse> DeleteRepoSecretAsync(string owner, string repo, string secretname, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a secret in a repository
        /// </summary>
        /// <param name="secretname">name of the secret</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IDeleteRepoSecretApiResponse> DeleteRepoSecretOrDefaultAsync(string owner, string repo, string secretname, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a repo-level variable
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IDeleteRepoVariableApiResponse> DeleteRepoVariableAsync(string owner, string repo, string variablename, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a repo-level variable
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IDeleteRepoVariableApiResponse> DeleteRepoVariableOrDefaultAsync(string owner, string repo, string variablename, CancellationToken cancellationToken = default);

        /// <summary>
        /// Downloads the job logs for a workflow run
        /// </summary>
        /// <param name="jobId">id of the job</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IDownloadActionsRunJobLogsApiResponse> DownloadActionsRunJobLogsAsync(string owner, string repo, int jobId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Downloads the job logs for a workflow run
        /// </summary>
        /// <param name="jobId">id of the job</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IDownloadActionsRunJobLogsApiResponse> DownloadActionsRunJobLogsOrDefaultAsync(string owner, string repo, int jobId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Redirects to the download url of a specific artifact.
        /// </summary>
        /// <param name="artifactId">id of the artifact</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IDownloadArtifactApiResponse> DownloadArtifactAsync(string owner, string repo, string artifactId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Redirects to the download url of a specific artifact.
        /// </summary>
        /// <param name="artifactId">id of the artifact</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IDownloadArtifactApiResponse> DownloadArtifactOrDefaultAsync(string owner, string repo, string artifactId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a repository using a template
        /// </summary>
        /// <param name="templateOwner">name of the template repository owner</param>
        /// <param name="templateRepo">name of the template repository</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGenerateRepoApiResponse> GenerateRepoAsync(string templateOwner, string templateRepo, Option<Model.GenerateRepoOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a repository using a template
        /// </summary>
        /// <param name="templateOwner">name of the template repository owner</param>
        /// <param name="templateRepo">name of the template repository</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGenerateRepoApiResponse> GenerateRepoOrDefaultAsync(string templateOwner, string templateRepo, Option<Model.GenerateRepoOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the tag object of an annotated tag (not lightweight tags)
        /// </summary>
        /// <param name="sha">sha of the tag. The Git tags API only supports annotated tag objects, not lightweight tags.</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetAnnotatedTagApiResponse> GetAnnotatedTagAsync(string owner, string repo, string sha, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the tag object of an annotated tag (not lightweight tags)
        /// </summary>
        /// <param name="sha">sha of the tag. The Git tags API only supports annotated tag objects, not lightweight tags.</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetAnnotatedTagApiResponse> GetAnnotatedTagOrDefaultAsync(string owner, string repo, string sha, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets a specific artifact for a workflow run
        /// </summary>
        /// <param name="artifactId">id of the artifact</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetArtifactApiResponse> GetArtifactAsync(string owner, string repo, string artifactId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets a specific artifact for a workflow run
        /// </summary>
        /// <param name="artifactId">id of the artifact</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetArtifactApiResponse> GetArtifactOrDefaultAsync(string owner, string repo, string artifactId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Lists all artifacts for a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetArtifactsApiResponse> GetArtifactsAsync(string owner, string repo, Option<string?> name = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Lists all artifacts for a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetArtifactsApiResponse> GetArtifactsOrDefaultAsync(string owner, string repo, Option<string?> name = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Lists all artifacts for a repository run
        /// </summary>
        /// <param name="run">runid of the workflow run</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetArtifactsOfRunApiResponse> GetArtifactsOfRunAsync(string owner, string repo, int run, Option<string?> name = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Lists all artifacts for a repository run
        /// </summary>
        /// <param name="run">runid of the workflow run</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetArtifactsOfRunApiResponse> GetArtifactsOfRunOrDefaultAsync(string owner, string repo, int run, Option<string?> name = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the blob of a repository.
        /// </summary>
        /// <param name="sha">sha of the commit</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetBlobApiResponse> GetBlobAsync(string owner, string repo, string sha, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the blob of a repository.
        /// </summary>
        /// <param name="sha">sha of the commit</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetBlobApiResponse> GetBlobOrDefaultAsync(string owner, string repo, string sha, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a specific self-hosted runner from a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetRepoRunnerApiResponse> GetRepoRunnerAsync(string owner, string repo, string runnerId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a specific self-hosted runner from a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetRepoRunnerApiResponse> GetRepoRunnerOrDefaultAsync(string owner, string repo, string runnerId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get repo-level self-hosted runners
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetRepoRunnersApiResponse> GetRepoRunnersAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get repo-level self-hosted runners
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetRepoRunnersApiResponse> GetRepoRunnersOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a repo-level variable
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetRepoVariableApiResponse> GetRepoVariableAsync(string owner, string repo, string variablename, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a repo-level variable
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetRepoVariableApiResponse> GetRepoVariableOrDefaultAsync(string owner, string repo, string variablename, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get repo-level variables list
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetRepoVariablesListApiResponse> GetRepoVariablesListAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get repo-level variables list
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetRepoVariablesListApiResponse> GetRepoVariablesListOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the tree of a repository.
        /// </summary>
        /// <param name="sha">sha of the commit</param>
        /// <param name="recursive">show all directories and files (optional)</param>
        /// <param name="page">page number; the &#39;truncated&#39; field in the response will be true if there are still more items after this page, false if the last page (optional)</param>
        /// <param name="perPage">number of items per page (optional, default to 1000)</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetTreeApiResponse> GetTreeAsync(string owner, string repo, string sha, Option<bool> recursive = default, Option<int> page = default, Option<int> perPage = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the tree of a repository.
        /// </summary>
        /// <param name="sha">sha of the commit</param>
        /// <param name="recursive">show all directories and files (optional)</param>
        /// <param name="page">page number; the &#39;truncated&#39; field in the response will be true if there are still more items after this page, false if the last page (optional)</param>
        /// <param name="perPage">number of items per page (optional, default to 1000)</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IGetTreeApiResponse> GetTreeOrDefaultAsync(string owner, string repo, string sha, Option<bool> recursive = default, Option<int> page = default, Option<int> perPage = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s action tasks
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IListActionTasksApiResponse> ListActionTasksAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s action tasks
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IListActionTasksApiResponse> ListActionTasksOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s forks
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IListForksApiResponse> ListForksAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s forks
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IListForksApiResponse> ListForksOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Reject a repo transfer
        /// </summary>
        /// <param name="owner">owner of the repo to transfer</param>
        /// <param name="repo">name of the repo to transfer</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRejectRepoTransferApiResponse> RejectRepoTransferAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Reject a repo transfer
        /// </summary>
        /// <param name="owner">owner of the repo to transfer</param>
        /// <param name="repo">name of the repo to transfer</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRejectRepoTransferApiResponse> RejectRepoTransferOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Add a collaborator to a repository
        /// </summary>
        /// <param name="collaborator">username of the collaborator to add</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoAddCollaboratorApiResponse> RepoAddCollaboratorAsync(string owner, string repo, string collaborator, Option<Model.AddCollaboratorOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Add a collaborator to a repository
        /// </summary>
        /// <param name="collaborator">username of the collaborator to add</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoAddCollaboratorApiResponse> RepoAddCollaboratorOrDefaultAsync(string owner, string repo, string collaborator, Option<Model.AddCollaboratorOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// add a push mirror to the repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoAddPushMirrorApiResponse> RepoAddPushMirrorAsync(string owner, string repo, Option<Model.CreatePushMirrorOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// add a push mirror to the repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoAddPushMirrorApiResponse> RepoAddPushMirrorOrDefaultAsync(string owner, string repo, Option<Model.CreatePushMirrorOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Add a team to a repository
        /// </summary>
        /// <param name="team">team name</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoAddTeamApiResponse> RepoAddTeamAsync(string owner, string repo, string team, CancellationToken cancellationToken = default);

        /// <summary>
        /// Add a team to a repository
        /// </summary>
        /// <param name="team">team name</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoAddTeamApiResponse> RepoAddTeamOrDefaultAsync(string owner, string repo, string team, CancellationToken cancellationToken = default);

        /// <summary>
        /// Add a topic to a repository
        /// </summary>
        /// <param name="topic">topic name</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoAddTopicApiResponse> RepoAddTopicAsync(string owner, string repo, string topic, CancellationToken cancellationToken = default);

        /// <summary>
        /// Add a topic to a repository
        /// </summary>
        /// <param name="topic">topic name</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoAddTopicApiResponse> RepoAddTopicOrDefaultAsync(string owner, string repo, string topic, CancellationToken cancellationToken = default);

        /// <summary>
        /// Apply diff patch to repository
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoApplyDiffPatchApiResponse> RepoApplyDiffPatchAsync(string owner, string repo, Model.UpdateFileOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Apply diff patch to repository
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoApplyDiffPatchApiResponse> RepoApplyDiffPatchOrDefaultAsync(string owner, string repo, Model.UpdateFileOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Cancel the scheduled auto merge for the given pull request
        /// </summary>
        /// <param name="index">index of the pull request to merge</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCancelScheduledAutoMergeApiResponse> RepoCancelScheduledAutoMergeAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <summary>
        /// Cancel the scheduled auto merge for the given pull request
        /// </summary>
        /// <param name="index">index of the pull request to merge</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCancelScheduledAutoMergeApiResponse> RepoCancelScheduledAutoMergeOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <summary>
        /// Modify multiple files in a repository
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoChangeFilesApiResponse> RepoChangeFilesAsync(string owner, string repo, Model.ChangeFilesOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Modify multiple files in a repository
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoChangeFilesApiResponse> RepoChangeFilesOrDefaultAsync(string owner, string repo, Model.ChangeFilesOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Check if a user is a collaborator of a repository
        /// </summary>
        /// <param name="collaborator">username of the collaborator</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCheckCollaboratorApiResponse> RepoCheckCollaboratorAsync(string owner, string repo, string collaborator, CancellationToken cancellationToken = default);

        /// <summary>
        /// Check if a user is a collaborator of a repository
        /// </summary>
        /// <param name="collaborator">username of the collaborator</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCheckCollaboratorApiResponse> RepoCheckCollaboratorOrDefaultAsync(string owner, string repo, string collaborator, CancellationToken cancellationToken = default);

        /// <summary>
        /// Check if a team is assigned to a repository
        /// </summary>
        /// <param name="team">team name</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCheckTeamApiResponse> RepoCheckTeamAsync(string owner, string repo, string team, CancellationToken cancellationToken = default);

        /// <summary>
        /// Check if a team is assigned to a repository
        /// </summary>
        /// <param name="team">team name</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCheckTeamApiResponse> RepoCheckTeamOrDefaultAsync(string owner, string repo, string team, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get commit comparison information
        /// </summary>
        /// <param name="basehead">compare two branches or commits</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCompareDiffApiResponse> RepoCompareDiffAsync(string owner, string repo, string basehead, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get commit comparison information
        /// </summary>
        /// <param name="basehead">compare two branches or commits</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCompareDiffApiResponse> RepoCompareDiffOrDefaultAsync(string owner, string repo, string basehead, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a branch
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateBranchApiResponse> RepoCreateBranchAsync(string owner, string repo, Option<Model.CreateBranchRepoOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a branch
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateBranchApiResponse> RepoCreateBranchOrDefaultAsync(string owner, string repo, Option<Model.CreateBranchRepoOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a branch protections for a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateBranchProtectionApiResponse> RepoCreateBranchProtectionAsync(string owner, string repo, Option<Model.CreateBranchProtectionOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a branch protections for a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateBranchProtectionApiResponse> RepoCreateBranchProtectionOrDefaultAsync(string owner, string repo, Option<Model.CreateBranchProtectionOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a file in a repository
        /// </summary>
        /// <param name="filepath">path of the file to create</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateFileApiResponse> RepoCreateFileAsync(string owner, string repo, string filepath, Model.CreateFileOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a file in a repository
        /// </summary>
        /// <param name="filepath">path of the file to create</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateFileApiResponse> RepoCreateFileOrDefaultAsync(string owner, string repo, string filepath, Model.CreateFileOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a hook
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateHookApiResponse> RepoCreateHookAsync(string owner, string repo, Option<Model.CreateHookOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a hook
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateHookApiResponse> RepoCreateHookOrDefaultAsync(string owner, string repo, Option<Model.CreateHookOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Add a key to a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateKeyApiResponse> RepoCreateKeyAsync(string owner, string repo, Option<Model.CreateKeyOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Add a key to a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateKeyApiResponse> RepoCreateKeyOrDefaultAsync(string owner, string repo, Option<Model.CreateKeyOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a pull request
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreatePullRequestApiResponse> RepoCreatePullRequestAsync(string owner, string repo, Option<Model.CreatePullRequestOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a pull request
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreatePullRequestApiResponse> RepoCreatePullRequestOrDefaultAsync(string owner, string repo, Option<Model.CreatePullRequestOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a review to an pull request
        /// </summary>
        /// <param name="owner">owner of the repo to create the pull request</param>
        /// <param name="repo">name of the repo to create the pull request</param>
        /// <param name="index">index of the pull request to create the review</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreatePullReviewApiResponse> RepoCreatePullReviewAsync(string owner, string repo, long index, Model.CreatePullReviewOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a review to an pull request
        /// </summary>
        /// <param name="owner">owner of the repo to create the pull request</param>
        /// <param name="repo">name of the repo to create the pull request</param>
        /// <param name="index">index of the pull request to create the review</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreatePullReviewApiResponse> RepoCreatePullReviewOrDefaultAsync(string owner, string repo, long index, Model.CreatePullReviewOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create review requests for a pull request
        /// </summary>
        /// <param name="owner">owner of the repo to create the pull request</param>
        /// <param name="repo">name of the repo to create the pull request</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreatePullReviewRequestsApiResponse> RepoCreatePullReviewRequestsAsync(string owner, string repo, long index, Model.PullReviewRequestOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create review requests for a pull request
        /// </summary>
        /// <param name="owner">owner of the repo to create the pull request</param>
        /// <param name="repo">name of the repo to create the pull request</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreatePullReviewRequestsApiResponse> RepoCreatePullReviewRequestsOrDefaultAsync(string owner, string repo, long index, Model.PullReviewRequestOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a release
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateReleaseApiResponse> RepoCreateReleaseAsync(string owner, string repo, Option<Model.CreateReleaseOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a release
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateReleaseApiResponse> RepoCreateReleaseOrDefaultAsync(string owner, string repo, Option<Model.CreateReleaseOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a release attachment
        /// </summary>
        /// <param name="id">id of the release</param>
        /// <param name="name">name of the attachment (optional)</param>
        /// <param name="attachment">attachment to upload (optional)</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateReleaseAttachmentApiResponse> RepoCreateReleaseAttachmentAsync(string owner, string repo, long id, Option<string?> name = default, Option<Stream?> attachment = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a release attachment
        /// </summary>
        /// <param name="id">id of the release</param>
        /// <param name="name">name of the attachment (optional)</param>
        /// <param name="attachment">attachment to upload (optional)</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateReleaseAttachmentApiResponse> RepoCreateReleaseAttachmentOrDefaultAsync(string owner, string repo, long id, Option<string?> name = default, Option<Stream?> attachment = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a new repo runner registration token.
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateRunnerRegistrationTokenApiResponse> RepoCreateRunnerRegistrationTokenAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a new repo runner registration token.
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateRunnerRegistrationTokenApiResponse> RepoCreateRunnerRegistrationTokenOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a commit status
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateStatusApiResponse> RepoCreateStatusAsync(string owner, string repo, string sha, Option<Model.CreateStatusOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a commit status
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateStatusApiResponse> RepoCreateStatusOrDefaultAsync(string owner, string repo, string sha, Option<Model.CreateStatusOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a new git tag in a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateTagApiResponse> RepoCreateTagAsync(string owner, string repo, Option<Model.CreateTagOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a new git tag in a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateTagApiResponse> RepoCreateTagOrDefaultAsync(string owner, string repo, Option<Model.CreateTagOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a tag protections for a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateTagProtectionApiResponse> RepoCreateTagProtectionAsync(string owner, string repo, Option<Model.CreateTagProtectionOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a tag protections for a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateTagProtectionApiResponse> RepoCreateTagProtectionOrDefaultAsync(string owner, string repo, Option<Model.CreateTagProtectionOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a wiki page
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateWikiPageApiResponse> RepoCreateWikiPageAsync(string owner, string repo, Option<Model.CreateWikiPageOptions?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create a wiki page
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoCreateWikiPageApiResponse> RepoCreateWikiPageOrDefaultAsync(string owner, string repo, Option<Model.CreateWikiPageOptions?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteApiResponse> RepoDeleteAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteApiResponse> RepoDeleteOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete avatar of repo
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteAvatarApiResponse> RepoDeleteAvatarAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete avatar of repo
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteAvatarApiResponse> RepoDeleteAvatarOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a specific branch from a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteBranchApiResponse> RepoDeleteBranchAsync(string owner, string repo, string branch, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a specific branch from a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteBranchApiResponse> RepoDeleteBranchOrDefaultAsync(string owner, string repo, string branch, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a specific branch protection for the repository
        /// </summary>
        /// <param name="name">name of protected branch</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteBranchProtectionApiResponse> RepoDeleteBranchProtectionAsync(string owner, string repo, string name, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a specific branch protection for the repository
        /// </summary>
        /// <param name="name">name of protected branch</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteBranchProtectionApiResponse> RepoDeleteBranchProtectionOrDefaultAsync(string owner, string repo, string name, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a collaborator from a repository
        /// </summary>
        /// <param name="collaborator">username of the collaborator to delete</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteCollaboratorApiResponse> RepoDeleteCollaboratorAsync(string owner, string repo, string collaborator, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a collaborator from a repository
        /// </summary>
        /// <param name="collaborator">username of the collaborator to delete</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteCollaboratorApiResponse> RepoDeleteCollaboratorOrDefaultAsync(string owner, string repo, string collaborator, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a file in a repository
        /// </summary>
        /// <param name="filepath">path of the file to delete</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteFileApiResponse> RepoDeleteFileAsync(string owner, string repo, string filepath, Model.DeleteFileOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a file in a repository
        /// </summary>
        /// <param name="filepath">path of the file to delete</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteFileApiResponse> RepoDeleteFileOrDefaultAsync(string owner, string repo, string filepath, Model.DeleteFileOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a Git hook in a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteGitHookApiResponse> RepoDeleteGitHookAsync(string owner, string repo, string id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a Git hook in a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteGitHookApiResponse> RepoDeleteGitHookOrDefaultAsync(string owner, string repo, string id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a hook in a repository
        /// </summary>
        /// <param name="id">id of the hook to delete</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteHookApiResponse> RepoDeleteHookAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a hook in a repository
        /// </summary>
        /// <param name="id">id of the hook to delete</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteHookApiResponse> RepoDeleteHookOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete key from repository
        /// </summary>
        /// <param name="id">id of key to delete</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteKeyApiResponse> RepoDeleteKeyAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete key from repository
        /// </summary>
        /// <param name="id">id of key to delete</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteKeyApiResponse> RepoDeleteKeyOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a specific review from a pull request
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeletePullReviewApiResponse> RepoDeletePullReviewAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a specific review from a pull request
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeletePullReviewApiResponse> RepoDeletePullReviewOrDefaultAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Cancel review requests for a pull request
        /// </summary>
        /// <param name="owner">owner of the repo to create the pull request</param>
        /// <param name="repo">name of the repo to create the pull request</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeletePullReviewRequestsApiResponse> RepoDeletePullReviewRequestsAsync(string owner, string repo, long index, Model.PullReviewRequestOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Cancel review requests for a pull request
        /// </summary>
        /// <param name="owner">owner of the repo to create the pull request</param>
        /// <param name="repo">name of the repo to create the pull request</param>
        /// <param name="index">index of the pull request</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeletePullReviewRequestsApiResponse> RepoDeletePullReviewRequestsOrDefaultAsync(string owner, string repo, long index, Model.PullReviewRequestOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// deletes a push mirror from a repository by remoteName
        /// </summary>
        /// <param name="name">remote name of push mirror</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeletePushMirrorApiResponse> RepoDeletePushMirrorAsync(string owner, string repo, string name, CancellationToken cancellationToken = default);

        /// <summary>
        /// deletes a push mirror from a repository by remoteName
        /// </summary>
        /// <param name="name">remote name of push mirror</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeletePushMirrorApiResponse> RepoDeletePushMirrorOrDefaultAsync(string owner, string repo, string name, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a release
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteReleaseApiResponse> RepoDeleteReleaseAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a release
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteReleaseApiResponse> RepoDeleteReleaseOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a release attachment
        /// </summary>
        /// <param name="id">id of the release</param>
        /// <param name="attachmentId">id of the attachment to delete</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteReleaseAttachmentApiResponse> RepoDeleteReleaseAttachmentAsync(string owner, string repo, long id, long attachmentId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a release attachment
        /// </summary>
        /// <param name="id">id of the release</param>
        /// <param name="attachmentId">id of the attachment to delete</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteReleaseAttachmentApiResponse> RepoDeleteReleaseAttachmentOrDefaultAsync(string owner, string repo, long id, long attachmentId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a release by tag name
        /// </summary>
        /// <param name="tag">tag name of the release to delete</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteReleaseByTagApiResponse> RepoDeleteReleaseByTagAsync(string owner, string repo, string tag, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a release by tag name
        /// </summary>
        /// <param name="tag">tag name of the release to delete</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteReleaseByTagApiResponse> RepoDeleteReleaseByTagOrDefaultAsync(string owner, string repo, string tag, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a tag from a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteTagApiResponse> RepoDeleteTagAsync(string owner, string repo, string tag, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a tag from a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteTagApiResponse> RepoDeleteTagOrDefaultAsync(string owner, string repo, string tag, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a specific tag protection for the repository
        /// </summary>
        /// <param name="id">id of protected tag</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteTagProtectionApiResponse> RepoDeleteTagProtectionAsync(string owner, string repo, int id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a specific tag protection for the repository
        /// </summary>
        /// <param name="id">id of protected tag</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteTagProtectionApiResponse> RepoDeleteTagProtectionOrDefaultAsync(string owner, string repo, int id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Remove a team from a repository
        /// </summary>
        /// <param name="team">team name</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteTeamApiResponse> RepoDeleteTeamAsync(string owner, string repo, string team, CancellationToken cancellationToken = default);

        /// <summary>
        /// Remove a team from a repository
        /// </summary>
        /// <param name="team">team name</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteTeamApiResponse> RepoDeleteTeamOrDefaultAsync(string owner, string repo, string team, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a topic from a repository
        /// </summary>
        /// <param name="topic">topic name</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteTopicApiResponse> RepoDeleteTopicAsync(string owner, string repo, string topic, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a topic from a repository
        /// </summary>
        /// <param name="topic">topic name</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteTopicApiResponse> RepoDeleteTopicOrDefaultAsync(string owner, string repo, string topic, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a wiki page
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteWikiPageApiResponse> RepoDeleteWikiPageAsync(string owner, string repo, string pageName, CancellationToken cancellationToken = default);

        /// <summary>
        /// Delete a wiki page
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDeleteWikiPageApiResponse> RepoDeleteWikiPageOrDefaultAsync(string owner, string repo, string pageName, CancellationToken cancellationToken = default);

        /// <summary>
        /// Dismiss a review for a pull request
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDismissPullReviewApiResponse> RepoDismissPullReviewAsync(string owner, string repo, long index, long id, Model.DismissPullReviewOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Dismiss a review for a pull request
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDismissPullReviewApiResponse> RepoDismissPullReviewOrDefaultAsync(string owner, string repo, long index, long id, Model.DismissPullReviewOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a commit&#39;s diff or patch
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDownloadCommitDiffOrPatchApiResponse> RepoDownloadCommitDiffOrPatchAsync(string owner, string repo, string sha, string diffType, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a commit&#39;s diff or patch
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDownloadCommitDiffOrPatchApiResponse> RepoDownloadCommitDiffOrPatchOrDefaultAsync(string owner, string repo, string sha, string diffType, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a pull request diff or patch
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDownloadPullDiffOrPatchApiResponse> RepoDownloadPullDiffOrPatchAsync(string owner, string repo, long index, string diffType, Option<bool> binary = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a pull request diff or patch
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoDownloadPullDiffOrPatchApiResponse> RepoDownloadPullDiffOrPatchOrDefaultAsync(string owner, string repo, long index, string diffType, Option<bool> binary = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edit a repository&#39;s properties. Only fields that are set will be changed.
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditApiResponse> RepoEditAsync(string owner, string repo, Option<Model.EditRepoOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edit a repository&#39;s properties. Only fields that are set will be changed.
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditApiResponse> RepoEditOrDefaultAsync(string owner, string repo, Option<Model.EditRepoOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edit a branch protections for a repository. Only fields that are set will be changed
        /// </summary>
        /// <param name="name">name of protected branch</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditBranchProtectionApiResponse> RepoEditBranchProtectionAsync(string owner, string repo, string name, Option<Model.EditBranchProtectionOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edit a branch protections for a repository. Only fields that are set will be changed
        /// </summary>
        /// <param name="name">name of protected branch</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditBranchProtectionApiResponse> RepoEditBranchProtectionOrDefaultAsync(string owner, string repo, string name, Option<Model.EditBranchProtectionOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edit a Git hook in a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditGitHookApiResponse> RepoEditGitHookAsync(string owner, string repo, string id, Option<Model.EditGitHookOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edit a Git hook in a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditGitHookApiResponse> RepoEditGitHookOrDefaultAsync(string owner, string repo, string id, Option<Model.EditGitHookOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edit a hook in a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditHookApiResponse> RepoEditHookAsync(string owner, string repo, long id, Option<Model.EditHookOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edit a hook in a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditHookApiResponse> RepoEditHookOrDefaultAsync(string owner, string repo, long id, Option<Model.EditHookOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update a pull request. If using deadline only the date will be taken into account, and time of day ignored.
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditPullRequestApiResponse> RepoEditPullRequestAsync(string owner, string repo, long index, Option<Model.EditPullRequestOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update a pull request. If using deadline only the date will be taken into account, and time of day ignored.
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditPullRequestApiResponse> RepoEditPullRequestOrDefaultAsync(string owner, string repo, long index, Option<Model.EditPullRequestOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update a release
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditReleaseApiResponse> RepoEditReleaseAsync(string owner, string repo, long id, Option<Model.EditReleaseOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update a release
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditReleaseApiResponse> RepoEditReleaseOrDefaultAsync(string owner, string repo, long id, Option<Model.EditReleaseOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edit a release attachment
        /// </summary>
        /// <param name="attachmentId">id of the attachment to edit</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditReleaseAttachmentApiResponse> RepoEditReleaseAttachmentAsync(string owner, string repo, long id, long attachmentId, Option<Model.EditAttachmentOptions?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edit a release attachment
        /// </summary>
        /// <param name="attachmentId">id of the attachment to edit</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditReleaseAttachmentApiResponse> RepoEditReleaseAttachmentOrDefaultAsync(string owner, string repo, long id, long attachmentId, Option<Model.EditAttachmentOptions?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edit a tag protections for a repository. Only fields that are set will be changed
        /// </summary>
        /// <param name="id">id of protected tag</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditTagProtectionApiResponse> RepoEditTagProtectionAsync(string owner, string repo, int id, Option<Model.EditTagProtectionOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edit a tag protections for a repository. Only fields that are set will be changed
        /// </summary>
        /// <param name="id">id of protected tag</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditTagProtectionApiResponse> RepoEditTagProtectionOrDefaultAsync(string owner, string repo, int id, Option<Model.EditTagProtectionOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edit a wiki page
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditWikiPageApiResponse> RepoEditWikiPageAsync(string owner, string repo, string pageName, Option<Model.CreateWikiPageOptions?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Edit a wiki page
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoEditWikiPageApiResponse> RepoEditWikiPageOrDefaultAsync(string owner, string repo, string pageName, Option<Model.CreateWikiPageOptions?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetApiResponse> RepoGetAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetApiResponse> RepoGetOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a list of all commits from a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetAllCommitsApiResponse> RepoGetAllCommitsAsync(string owner, string repo, Option<string?> sha = default, Option<string?> path = default, Option<bool> stat = default, Option<bool> verification = default, Option<bool> files = default, Option<int> page = default, Option<int> limit = default, Option<string?> @not = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a list of all commits from a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetAllCommitsApiResponse> RepoGetAllCommitsOrDefaultAsync(string owner, string repo, Option<string?> sha = default, Option<string?> path = default, Option<bool> stat = default, Option<bool> verification = default, Option<bool> files = default, Option<int> page = default, Option<int> limit = default, Option<string?> @not = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get an archive of a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetArchiveApiResponse> RepoGetArchiveAsync(string owner, string repo, string archive, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get an archive of a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetArchiveApiResponse> RepoGetArchiveOrDefaultAsync(string owner, string repo, string archive, CancellationToken cancellationToken = default);

        /// <summary>
        /// Return all users that have write access and can be assigned to issues
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetAssigneesApiResponse> RepoGetAssigneesAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Return all users that have write access and can be assigned to issues
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetAssigneesApiResponse> RepoGetAssigneesOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Retrieve a specific branch from a repository, including its effective branch protection
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetBranchApiResponse> RepoGetBranchAsync(string owner, string repo, string branch, CancellationToken cancellationToken = default);

        /// <summary>
        /// Retrieve a specific branch from a repository, including its effective branch protection
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetBranchApiResponse> RepoGetBranchOrDefaultAsync(string owner, string repo, string branch, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a specific branch protection for the repository
        /// </summary>
        /// <param name="name">name of protected branch</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetBranchProtectionApiResponse> RepoGetBranchProtectionAsync(string owner, string repo, string name, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a specific branch protection for the repository
        /// </summary>
        /// <param name="name">name of protected branch</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetBranchProtectionApiResponse> RepoGetBranchProtectionOrDefaultAsync(string owner, string repo, string name, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a repository by id
        /// </summary>
        /// <param name="id">id of the repo</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetByIDApiResponse> RepoGetByIDAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a repository by id
        /// </summary>
        /// <param name="id">id of the repo</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetByIDApiResponse> RepoGetByIDOrDefaultAsync(long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a commit&#39;s combined status, by branch/tag/commit reference
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetCombinedStatusByRefApiResponse> RepoGetCombinedStatusByRefAsync(string owner, string repo, string varRef, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a commit&#39;s combined status, by branch/tag/commit reference
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetCombinedStatusByRefApiResponse> RepoGetCombinedStatusByRefOrDefaultAsync(string owner, string repo, string varRef, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get the merged pull request of the commit
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetCommitPullRequestApiResponse> RepoGetCommitPullRequestAsync(string owner, string repo, string sha, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get the merged pull request of the commit
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetCommitPullRequestApiResponse> RepoGetCommitPullRequestOrDefaultAsync(string owner, string repo, string sha, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the metadata and contents (if a file) of an entry in a repository, or a list of entries if a directory
        /// </summary>
        /// <param name="filepath">path of the dir, file, symlink or submodule in the repo</param>
        /// <param name="varRef">The name of the commit/branch/tag. Default the repository’s default branch (usually master)</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetContentsApiResponse> RepoGetContentsAsync(string owner, string repo, string filepath, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the metadata and contents (if a file) of an entry in a repository, or a list of entries if a directory
        /// </summary>
        /// <param name="filepath">path of the dir, file, symlink or submodule in the repo</param>
        /// <param name="varRef">The name of the commit/branch/tag. Default the repository’s default branch (usually master)</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetContentsApiResponse> RepoGetContentsOrDefaultAsync(string owner, string repo, string filepath, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the metadata of all the entries of the root dir
        /// </summary>
        /// <param name="varRef">The name of the commit/branch/tag. Default the repository’s default branch (usually master)</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetContentsListApiResponse> RepoGetContentsListAsync(string owner, string repo, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the metadata of all the entries of the root dir
        /// </summary>
        /// <param name="varRef">The name of the commit/branch/tag. Default the repository’s default branch (usually master)</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetContentsListApiResponse> RepoGetContentsListOrDefaultAsync(string owner, string repo, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns the EditorConfig definition of a file in a repository
        /// </summary>
        /// <param name="filepath">path of the file to get, it should be &quot;file.ext&quot; or &quot;path/file.ext&quot;</param>
        /// <param name="varRef">The name of the commit/branch/tag. Default the repository’s default branch (usually master)</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetEditorConfigApiResponse> RepoGetEditorConfigAsync(string owner, string repo, string filepath, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns the EditorConfig definition of a file in a repository
        /// </summary>
        /// <param name="filepath">path of the file to get, it should be &quot;file.ext&quot; or &quot;path/file.ext&quot;</param>
        /// <param name="varRef">The name of the commit/branch/tag. Default the repository’s default branch (usually master)</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetEditorConfigApiResponse> RepoGetEditorConfigOrDefaultAsync(string owner, string repo, string filepath, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the metadata and contents of a file in a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetFileContentsApiResponse> RepoGetFileContentsAsync(string owner, string repo, string body, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the metadata and contents of a file in a repository
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetFileContentsApiResponse> RepoGetFileContentsOrDefaultAsync(string owner, string repo, string body, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the metadata and contents of requested files
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetFileContentsPostApiResponse> RepoGetFileContentsPostAsync(string owner, string repo, Model.GetFilesOptions body, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the metadata and contents of requested files
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetFileContentsPostApiResponse> RepoGetFileContentsPostOrDefaultAsync(string owner, string repo, Model.GetFilesOptions body, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a Git hook
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetGitHookApiResponse> RepoGetGitHookAsync(string owner, string repo, string id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a Git hook
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetGitHookApiResponse> RepoGetGitHookOrDefaultAsync(string owner, string repo, string id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a hook
        /// </summary>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetHookApiResponse> RepoGetHookAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a hook
        /// </summary>
        /// <param name="id">id of the hook to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetHookApiResponse> RepoGetHookOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns the issue config for a repo
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetIssueConfigApiResponse> RepoGetIssueConfigAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns the issue config for a repo
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetIssueConfigApiResponse> RepoGetIssueConfigOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get available issue templates for a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetIssueTemplatesApiResponse> RepoGetIssueTemplatesAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get available issue templates for a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetIssueTemplatesApiResponse> RepoGetIssueTemplatesOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a repository&#39;s key by id
        /// </summary>
        /// <param name="id">id of the key to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetKeyApiResponse> RepoGetKeyAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a repository&#39;s key by id
        /// </summary>
        /// <param name="id">id of the key to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetKeyApiResponse> RepoGetKeyOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get languages and number of bytes of code written
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetLanguagesApiResponse> RepoGetLanguagesAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get languages and number of bytes of code written
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetLanguagesApiResponse> RepoGetLanguagesOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the most recent non-prerelease, non-draft release of a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetLatestReleaseApiResponse> RepoGetLatestReleaseAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the most recent non-prerelease, non-draft release of a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetLatestReleaseApiResponse> RepoGetLatestReleaseOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get repo licenses
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetLicensesApiResponse> RepoGetLicensesAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get repo licenses
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetLicensesApiResponse> RepoGetLicensesOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a note corresponding to a single commit from a repository
        /// </summary>
        /// <param name="sha">a git ref or commit sha</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetNoteApiResponse> RepoGetNoteAsync(string owner, string repo, string sha, Option<bool> verification = default, Option<bool> files = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a note corresponding to a single commit from a repository
        /// </summary>
        /// <param name="sha">a git ref or commit sha</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetNoteApiResponse> RepoGetNoteOrDefaultAsync(string owner, string repo, string sha, Option<bool> verification = default, Option<bool> files = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a pull request
        /// </summary>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetPullRequestApiResponse> RepoGetPullRequestAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a pull request
        /// </summary>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetPullRequestApiResponse> RepoGetPullRequestOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a pull request by base and head
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetPullRequestByBaseHeadApiResponse> RepoGetPullRequestByBaseHeadAsync(string owner, string repo, string varBase, string head, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a pull request by base and head
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetPullRequestByBaseHeadApiResponse> RepoGetPullRequestByBaseHeadOrDefaultAsync(string owner, string repo, string varBase, string head, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get commits for a pull request
        /// </summary>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetPullRequestCommitsApiResponse> RepoGetPullRequestCommitsAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, Option<bool> verification = default, Option<bool> files = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get commits for a pull request
        /// </summary>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetPullRequestCommitsApiResponse> RepoGetPullRequestCommitsOrDefaultAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, Option<bool> verification = default, Option<bool> files = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get changed files for a pull request
        /// </summary>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetPullRequestFilesApiResponse> RepoGetPullRequestFilesAsync(string owner, string repo, long index, Option<string?> skipTo = default, Option<string?> whitespace = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get changed files for a pull request
        /// </summary>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetPullRequestFilesApiResponse> RepoGetPullRequestFilesOrDefaultAsync(string owner, string repo, long index, Option<string?> skipTo = default, Option<string?> whitespace = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a specific review for a pull request
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetPullReviewApiResponse> RepoGetPullReviewAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a specific review for a pull request
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetPullReviewApiResponse> RepoGetPullReviewOrDefaultAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a review&#39;s comments
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetPullReviewCommentsApiResponse> RepoGetPullReviewCommentsAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a review&#39;s comments
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetPullReviewCommentsApiResponse> RepoGetPullReviewCommentsOrDefaultAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// get a push mirror from the repository by remoteName
        /// </summary>
        /// <param name="name">remote name of the pushMirror</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetPushMirrorByRemoteNameApiResponse> RepoGetPushMirrorByRemoteNameAsync(string owner, string repo, string name, CancellationToken cancellationToken = default);

        /// <summary>
        /// get a push mirror from the repository by remoteName
        /// </summary>
        /// <param name="name">remote name of the pushMirror</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetPushMirrorByRemoteNameApiResponse> RepoGetPushMirrorByRemoteNameOrDefaultAsync(string owner, string repo, string name, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a file from a repository
        /// </summary>
        /// <param name="filepath">filepath of the file to get</param>
        /// <param name="varRef">The name of the commit/branch/tag. Default the repository’s default branch (usually master)</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetRawFileApiResponse> RepoGetRawFileAsync(string owner, string repo, string filepath, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a file from a repository
        /// </summary>
        /// <param name="filepath">filepath of the file to get</param>
        /// <param name="varRef">The name of the commit/branch/tag. Default the repository’s default branch (usually master)</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetRawFileApiResponse> RepoGetRawFileOrDefaultAsync(string owner, string repo, string filepath, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a file or it&#39;s LFS object from a repository
        /// </summary>
        /// <param name="filepath">path of the file to get</param>
        /// <param name="varRef">The name of the commit/branch/tag. Default the repository’s default branch (usually master)</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetRawFileOrLFSApiResponse> RepoGetRawFileOrLFSAsync(string owner, string repo, string filepath, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a file or it&#39;s LFS object from a repository
        /// </summary>
        /// <param name="filepath">path of the file to get</param>
        /// <param name="varRef">The name of the commit/branch/tag. Default the repository’s default branch (usually master)</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetRawFileOrLFSApiResponse> RepoGetRawFileOrLFSOrDefaultAsync(string owner, string repo, string filepath, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a release
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetReleaseApiResponse> RepoGetReleaseAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a release
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetReleaseApiResponse> RepoGetReleaseOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a release attachment
        /// </summary>
        /// <param name="id">id of the release</param>
        /// <param name="attachmentId">id of the attachment to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetReleaseAttachmentApiResponse> RepoGetReleaseAttachmentAsync(string owner, string repo, long id, long attachmentId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a release attachment
        /// </summary>
        /// <param name="id">id of the release</param>
        /// <param name="attachmentId">id of the attachment to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetReleaseAttachmentApiResponse> RepoGetReleaseAttachmentOrDefaultAsync(string owner, string repo, long id, long attachmentId, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a release by tag name
        /// </summary>
        /// <param name="tag">tag name of the release to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetReleaseByTagApiResponse> RepoGetReleaseByTagAsync(string owner, string repo, string tag, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a release by tag name
        /// </summary>
        /// <param name="tag">tag name of the release to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetReleaseByTagApiResponse> RepoGetReleaseByTagOrDefaultAsync(string owner, string repo, string tag, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get repository permissions for a user
        /// </summary>
        /// <param name="collaborator">username of the collaborator</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetRepoPermissionsApiResponse> RepoGetRepoPermissionsAsync(string owner, string repo, string collaborator, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get repository permissions for a user
        /// </summary>
        /// <param name="collaborator">username of the collaborator</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetRepoPermissionsApiResponse> RepoGetRepoPermissionsOrDefaultAsync(string owner, string repo, string collaborator, CancellationToken cancellationToken = default);

        /// <summary>
        /// Return all users that can be requested to review in this repo
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetReviewersApiResponse> RepoGetReviewersAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Return all users that can be requested to review in this repo
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetReviewersApiResponse> RepoGetReviewersOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns a token to register repo-level runners.
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetRunnerRegistrationTokenApiResponse> RepoGetRunnerRegistrationTokenAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns a token to register repo-level runners.
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetRunnerRegistrationTokenApiResponse> RepoGetRunnerRegistrationTokenOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a commit&#39;s details
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetSingleCommitApiResponse> RepoGetSingleCommitAsync(string owner, string repo, string sha, Option<bool> stat = default, Option<bool> verification = default, Option<bool> files = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a commit&#39;s details
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetSingleCommitApiResponse> RepoGetSingleCommitOrDefaultAsync(string owner, string repo, string sha, Option<bool> stat = default, Option<bool> verification = default, Option<bool> files = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get the tag of a repository by tag name
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetTagApiResponse> RepoGetTagAsync(string owner, string repo, string tag, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get the tag of a repository by tag name
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetTagApiResponse> RepoGetTagOrDefaultAsync(string owner, string repo, string tag, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a specific tag protection for the repository
        /// </summary>
        /// <param name="id">id of protected tag</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetTagProtectionApiResponse> RepoGetTagProtectionAsync(string owner, string repo, int id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a specific tag protection for the repository
        /// </summary>
        /// <param name="id">id of protected tag</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetTagProtectionApiResponse> RepoGetTagProtectionOrDefaultAsync(string owner, string repo, int id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a wiki page
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetWikiPageApiResponse> RepoGetWikiPageAsync(string owner, string repo, string pageName, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a wiki page
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetWikiPageApiResponse> RepoGetWikiPageOrDefaultAsync(string owner, string repo, string pageName, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get revisions of a wiki page
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetWikiPageRevisionsApiResponse> RepoGetWikiPageRevisionsAsync(string owner, string repo, string pageName, Option<int> page = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get revisions of a wiki page
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetWikiPageRevisionsApiResponse> RepoGetWikiPageRevisionsOrDefaultAsync(string owner, string repo, string pageName, Option<int> page = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get all wiki pages
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetWikiPagesApiResponse> RepoGetWikiPagesAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get all wiki pages
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoGetWikiPagesApiResponse> RepoGetWikiPagesOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List an organization&#39;s secrets
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListActionsSecretsApiResponse> RepoListActionsSecretsAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List an organization&#39;s secrets
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListActionsSecretsApiResponse> RepoListActionsSecretsOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s activity feeds
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListActivityFeedsApiResponse> RepoListActivityFeedsAsync(string owner, string repo, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s activity feeds
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListActivityFeedsApiResponse> RepoListActivityFeedsOrDefaultAsync(string owner, string repo, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get specified ref or filtered repository&#39;s refs
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListAllGitRefsApiResponse> RepoListAllGitRefsAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get specified ref or filtered repository&#39;s refs
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListAllGitRefsApiResponse> RepoListAllGitRefsOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// List branch protections for a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListBranchProtectionApiResponse> RepoListBranchProtectionAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// List branch protections for a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListBranchProtectionApiResponse> RepoListBranchProtectionOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s branches
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListBranchesApiResponse> RepoListBranchesAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s branches
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListBranchesApiResponse> RepoListBranchesOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s collaborators
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListCollaboratorsApiResponse> RepoListCollaboratorsAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s collaborators
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListCollaboratorsApiResponse> RepoListCollaboratorsOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List the Git hooks in a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListGitHooksApiResponse> RepoListGitHooksAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// List the Git hooks in a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListGitHooksApiResponse> RepoListGitHooksOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the given repo ref or filtered repo refs of a repository
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="varRef">part or full name of the ref</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListGitRefsApiResponse> RepoListGitRefsAsync(string owner, string repo, string varRef, CancellationToken cancellationToken = default);

        /// <summary>
        /// Gets the given repo ref or filtered repo refs of a repository
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="varRef">part or full name of the ref</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListGitRefsApiResponse> RepoListGitRefsOrDefaultAsync(string owner, string repo, string varRef, CancellationToken cancellationToken = default);

        /// <summary>
        /// List the hooks in a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListHooksApiResponse> RepoListHooksAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List the hooks in a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListHooksApiResponse> RepoListHooksOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s keys
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListKeysApiResponse> RepoListKeysAsync(string owner, string repo, Option<int> keyId = default, Option<string?> fingerprint = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s keys
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListKeysApiResponse> RepoListKeysOrDefaultAsync(string owner, string repo, Option<int> keyId = default, Option<string?> fingerprint = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repo&#39;s pinned issues
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListPinnedIssuesApiResponse> RepoListPinnedIssuesAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repo&#39;s pinned issues
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListPinnedIssuesApiResponse> RepoListPinnedIssuesOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repo&#39;s pinned pull requests
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListPinnedPullRequestsApiResponse> RepoListPinnedPullRequestsAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repo&#39;s pinned pull requests
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListPinnedPullRequestsApiResponse> RepoListPinnedPullRequestsOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repo&#39;s pull requests
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListPullRequestsApiResponse> RepoListPullRequestsAsync(string owner, string repo, Option<string?> baseBranch = default, Option<string?> state = default, Option<string?> sort = default, Option<long> milestone = default, Option<List<long>?> labels = default, Option<string?> poster = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repo&#39;s pull requests
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListPullRequestsApiResponse> RepoListPullRequestsOrDefaultAsync(string owner, string repo, Option<string?> baseBranch = default, Option<string?> state = default, Option<string?> sort = default, Option<long> milestone = default, Option<List<long>?> labels = default, Option<string?> poster = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List all reviews for a pull request
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListPullReviewsApiResponse> RepoListPullReviewsAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List all reviews for a pull request
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListPullReviewsApiResponse> RepoListPullReviewsOrDefaultAsync(string owner, string repo, long index, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// get all push mirrors of the repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListPushMirrorsApiResponse> RepoListPushMirrorsAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// get all push mirrors of the repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListPushMirrorsApiResponse> RepoListPushMirrorsOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List release&#39;s attachments
        /// </summary>
        /// <param name="id">id of the release</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListReleaseAttachmentsApiResponse> RepoListReleaseAttachmentsAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// List release&#39;s attachments
        /// </summary>
        /// <param name="id">id of the release</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListReleaseAttachmentsApiResponse> RepoListReleaseAttachmentsOrDefaultAsync(string owner, string repo, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repo&#39;s releases
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListReleasesApiResponse> RepoListReleasesAsync(string owner, string repo, Option<bool> draft = default, Option<bool> preRelease = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repo&#39;s releases
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListReleasesApiResponse> RepoListReleasesOrDefaultAsync(string owner, string repo, Option<bool> draft = default, Option<bool> preRelease = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repo&#39;s stargazers
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListStargazersApiResponse> RepoListStargazersAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repo&#39;s stargazers
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListStargazersApiResponse> RepoListStargazersOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a commit&#39;s statuses
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListStatusesApiResponse> RepoListStatusesAsync(string owner, string repo, string sha, Option<string?> sort = default, Option<string?> state = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a commit&#39;s statuses
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListStatusesApiResponse> RepoListStatusesOrDefaultAsync(string owner, string repo, string sha, Option<string?> sort = default, Option<string?> state = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a commit&#39;s statuses, by branch/tag/commit reference
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListStatusesByRefApiResponse> RepoListStatusesByRefAsync(string owner, string repo, string varRef, Option<string?> sort = default, Option<string?> state = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get a commit&#39;s statuses, by branch/tag/commit reference
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListStatusesByRefApiResponse> RepoListStatusesByRefOrDefaultAsync(string owner, string repo, string varRef, Option<string?> sort = default, Option<string?> state = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repo&#39;s watchers
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListSubscribersApiResponse> RepoListSubscribersAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repo&#39;s watchers
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListSubscribersApiResponse> RepoListSubscribersOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List tag protections for a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListTagProtectionApiResponse> RepoListTagProtectionAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// List tag protections for a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListTagProtectionApiResponse> RepoListTagProtectionOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s tags
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListTagsApiResponse> RepoListTagsAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s tags
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListTagsApiResponse> RepoListTagsOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s teams
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListTeamsApiResponse> RepoListTeamsAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repository&#39;s teams
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListTeamsApiResponse> RepoListTeamsOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get list of topics that a repository has
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListTopicsApiResponse> RepoListTopicsAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get list of topics that a repository has
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoListTopicsApiResponse> RepoListTopicsOrDefaultAsync(string owner, string repo, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Merge a pull request
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoMergePullRequestApiResponse> RepoMergePullRequestAsync(string owner, string repo, long index, Option<Model.MergePullRequestOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Merge a pull request
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoMergePullRequestApiResponse> RepoMergePullRequestOrDefaultAsync(string owner, string repo, long index, Option<Model.MergePullRequestOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Merge a branch from upstream branch
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoMergeUpstreamApiResponse> RepoMergeUpstreamAsync(string owner, string repo, Option<Model.MergeUpstreamRequest?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Merge a branch from upstream branch
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoMergeUpstreamApiResponse> RepoMergeUpstreamOrDefaultAsync(string owner, string repo, Option<Model.MergeUpstreamRequest?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Migrate a remote git repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoMigrateApiResponse> RepoMigrateAsync(Option<Model.MigrateRepoOptions?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Migrate a remote git repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoMigrateApiResponse> RepoMigrateOrDefaultAsync(Option<Model.MigrateRepoOptions?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Sync all push mirrored repraositories
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoMirrorSyncApiResponse> RepoMirrorSyncAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Sync all push mirrored repraositories
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoMirrorSyncApiResponse> RepoMirrorSyncOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns if new Issue Pins are allowed
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoNewPinAllowedApiResponse> RepoNewPinAllowedAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns if new Issue Pins are allowed
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoNewPinAllowedApiResponse> RepoNewPinAllowedOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Check if a pull request has been merged
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoPullRequestIsMergedApiResponse> RepoPullRequestIsMergedAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <summary>
        /// Check if a pull request has been merged
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoPullRequestIsMergedApiResponse> RepoPullRequestIsMergedOrDefaultAsync(string owner, string repo, long index, CancellationToken cancellationToken = default);

        /// <summary>
        /// sync all push mirrors of the repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoPushMirrorSyncApiResponse> RepoPushMirrorSyncAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// sync all push mirrors of the repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoPushMirrorSyncApiResponse> RepoPushMirrorSyncOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Search for repositories
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoSearchApiResponse> RepoSearchAsync(Option<string?> q = default, Option<bool> topic = default, Option<bool> includeDesc = default, Option<long> uid = default, Option<long> priorityOwnerId = default, Option<long> teamId = default, Option<long> starredBy = default, Option<bool> varPrivate = default, Option<bool> isPrivate = default, Option<bool> template = default, Option<bool> archived = default, Option<string?> mode = default, Option<bool> exclusive = default, Option<string?> sort = default, Option<string?> order = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Search for repositories
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoSearchApiResponse> RepoSearchOrDefaultAsync(Option<string?> q = default, Option<bool> topic = default, Option<bool> includeDesc = default, Option<long> uid = default, Option<long> priorityOwnerId = default, Option<long> teamId = default, Option<long> starredBy = default, Option<bool> varPrivate = default, Option<bool> isPrivate = default, Option<bool> template = default, Option<bool> archived = default, Option<string?> mode = default, Option<bool> exclusive = default, Option<string?> sort = default, Option<string?> order = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get signing-key.gpg for given repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoSigningKeyApiResponse> RepoSigningKeyAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Get signing-key.gpg for given repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoSigningKeyApiResponse> RepoSigningKeyOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Submit a pending review to an pull request
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoSubmitPullReviewApiResponse> RepoSubmitPullReviewAsync(string owner, string repo, long index, long id, Model.SubmitPullReviewOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Submit a pending review to an pull request
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoSubmitPullReviewApiResponse> RepoSubmitPullReviewOrDefaultAsync(string owner, string repo, long index, long id, Model.SubmitPullReviewOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Test a push webhook
        /// </summary>
        /// <param name="id">id of the hook to test</param>
        /// <param name="varRef">The name of the commit/branch/tag, indicates which commit will be loaded to the webhook payload.</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoTestHookApiResponse> RepoTestHookAsync(string owner, string repo, long id, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Test a push webhook
        /// </summary>
        /// <param name="id">id of the hook to test</param>
        /// <param name="varRef">The name of the commit/branch/tag, indicates which commit will be loaded to the webhook payload.</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoTestHookApiResponse> RepoTestHookOrDefaultAsync(string owner, string repo, long id, Option<string?> varRef = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repo&#39;s tracked times
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoTrackedTimesApiResponse> RepoTrackedTimesAsync(string owner, string repo, Option<string?> user = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a repo&#39;s tracked times
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoTrackedTimesApiResponse> RepoTrackedTimesOrDefaultAsync(string owner, string repo, Option<string?> user = default, Option<DateTime> since = default, Option<DateTime> before = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Transfer a repo ownership
        /// </summary>
        /// <param name="owner">owner of the repo to transfer</param>
        /// <param name="repo">name of the repo to transfer</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoTransferApiResponse> RepoTransferAsync(string owner, string repo, Model.TransferRepoOption body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Transfer a repo ownership
        /// </summary>
        /// <param name="owner">owner of the repo to transfer</param>
        /// <param name="repo">name of the repo to transfer</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoTransferApiResponse> RepoTransferOrDefaultAsync(string owner, string repo, Model.TransferRepoOption body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Cancel the dismissal of a review for a pull request
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoUnDismissPullReviewApiResponse> RepoUnDismissPullReviewAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Cancel the dismissal of a review for a pull request
        /// </summary>
        /// <param name="index">index of the pull request</param>
        /// <param name="id">id of the review</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoUnDismissPullReviewApiResponse> RepoUnDismissPullReviewOrDefaultAsync(string owner, string repo, long index, long id, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update avatar
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoUpdateAvatarApiResponse> RepoUpdateAvatarAsync(string owner, string repo, Option<Model.UpdateRepoAvatarOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update avatar
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoUpdateAvatarApiResponse> RepoUpdateAvatarOrDefaultAsync(string owner, string repo, Option<Model.UpdateRepoAvatarOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update a branch
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoUpdateBranchApiResponse> RepoUpdateBranchAsync(string owner, string repo, string branch, Option<Model.UpdateBranchRepoOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update a branch
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoUpdateBranchApiResponse> RepoUpdateBranchOrDefaultAsync(string owner, string repo, string branch, Option<Model.UpdateBranchRepoOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// The priority of branch protection among different branch protection rules.
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoUpdateBranchProtectionPrioriesApiResponse> RepoUpdateBranchProtectionPrioriesAsync(string owner, string repo, Option<Model.UpdateBranchProtectionPriories?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// The priority of branch protection among different branch protection rules.
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoUpdateBranchProtectionPrioriesApiResponse> RepoUpdateBranchProtectionPrioriesOrDefaultAsync(string owner, string repo, Option<Model.UpdateBranchProtectionPriories?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update a file in a repository
        /// </summary>
        /// <param name="filepath">path of the file to update</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoUpdateFileApiResponse> RepoUpdateFileAsync(string owner, string repo, string filepath, Model.UpdateFileOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update a file in a repository
        /// </summary>
        /// <param name="filepath">path of the file to update</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoUpdateFileApiResponse> RepoUpdateFileOrDefaultAsync(string owner, string repo, string filepath, Model.UpdateFileOptions body, CancellationToken cancellationToken = default);

        /// <summary>
        /// Merge PR into base-branch.
        /// </summary>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoUpdatePullRequestApiResponse> RepoUpdatePullRequestAsync(string owner, string repo, long index, Option<string?> style = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Merge PR into base-branch.
        /// </summary>
        /// <param name="index">index of the pull request to get</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoUpdatePullRequestApiResponse> RepoUpdatePullRequestOrDefaultAsync(string owner, string repo, long index, Option<string?> style = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Replace list of topics for a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoUpdateTopicsApiResponse> RepoUpdateTopicsAsync(string owner, string repo, Option<Model.RepoTopicOptions?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Replace list of topics for a repository
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoUpdateTopicsApiResponse> RepoUpdateTopicsOrDefaultAsync(string owner, string repo, Option<Model.RepoTopicOptions?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns the validation information for a issue config
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoValidateIssueConfigApiResponse> RepoValidateIssueConfigAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns the validation information for a issue config
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IRepoValidateIssueConfigApiResponse> RepoValidateIssueConfigOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// search topics via keyword
        /// </summary>
        /// <param name="q">keywords to search</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<ITopicSearchApiResponse> TopicSearchAsync(string q, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// search topics via keyword
        /// </summary>
        /// <param name="q">keywords to search</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<ITopicSearchApiResponse> TopicSearchOrDefaultAsync(string q, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create or Update a secret value in a repository
        /// </summary>
        /// <param name="secretname">name of the secret</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IUpdateRepoSecretApiResponse> UpdateRepoSecretAsync(string owner, string repo, string secretname, Option<Model.CreateOrUpdateSecretOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Create or Update a secret value in a repository
        /// </summary>
        /// <param name="secretname">name of the secret</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IUpdateRepoSecretApiResponse> UpdateRepoSecretOrDefaultAsync(string owner, string repo, string secretname, Option<Model.CreateOrUpdateSecretOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update a repo-level variable
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IUpdateRepoVariableApiResponse> UpdateRepoVariableAsync(string owner, string repo, string variablename, Option<Model.UpdateVariableOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Update a repo-level variable
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IUpdateRepoVariableApiResponse> UpdateRepoVariableOrDefaultAsync(string owner, string repo, string variablename, Option<Model.UpdateVariableOption?> body = default, CancellationToken cancellationToken = default);

        /// <summary>
        /// Check if the current user is watching a repo
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IUserCurrentCheckSubscriptionApiResponse> UserCurrentCheckSubscriptionAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Check if the current user is watching a repo
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IUserCurrentCheckSubscriptionApiResponse> UserCurrentCheckSubscriptionOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Unwatch a repo
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IUserCurrentDeleteSubscriptionApiResponse> UserCurrentDeleteSubscriptionAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Unwatch a repo
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IUserCurrentDeleteSubscriptionApiResponse> UserCurrentDeleteSubscriptionOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Watch a repo
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IUserCurrentPutSubscriptionApiResponse> UserCurrentPutSubscriptionAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// Watch a repo
        /// </summary>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
#nullable enable
        Task<IUserCurrentPutSubscriptionApiResponse> UserCurrentPutSubscriptionOrDefaultAsync(string owner, string repo, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a user&#39;s tracked times in a repo
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="user">username of the user whose tracked times are to be listed</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
        [Obsolete]
        Task<IUserTrackedTimesApiResponse> UserTrackedTimesAsync(string owner, string repo, string user, CancellationToken cancellationToken = default);

        /// <summary>
        /// List a user&#39;s tracked times in a repo
        /// </summary>
        /// <param name="owner">owner of the repo</param>
        /// <param name="repo">name of the repo</param>
        /// <param name="user">username of the user whose tracked times are to be listed</param>
        /// <param name="cancellationToken">Optional cancellation token to cancel the request.</param>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        /// <returns></returns>
        [Obsolete]
        Task<IUserTrackedTimesApiResponse> UserTrackedTimesOrDefaultAsync(string owner, string repo, string user, CancellationToken cancellationToken = default);
    }
}
