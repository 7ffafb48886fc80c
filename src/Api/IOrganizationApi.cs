using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial interface IOrganizationApi : IApi
    {
        /// <summary>
        /// Declared on the interface, so code that holds only IOrganizationApi can still reach the
        /// OrganizationApiEvents object without casting to a concrete class. It has a getter only,
        /// so callers cannot swap it out through this interface.
        /// </summary>
        OrganizationApiEvents Events { get; }

        /// <summary>
        /// Create a repository in an organization
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ICreateOrgRepoApiResponse</returns>
        Task<ICreateOrgRepoApiResponse> CreateOrgRepoAsync(string org, Option<CreateRepoOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Create a repository in an organization
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ICreateOrgRepoApiResponse?</returns>
        Task<ICreateOrgRepoApiResponse?> CreateOrgRepoOrDefaultAsync(string org, Option<CreateRepoOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Create a repository in an organization
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ICreateOrgRepoDeprecatedApiResponse</returns>
        [Obsolete]
        Task<ICreateOrgRepoDeprecatedApiResponse> CreateOrgRepoDeprecatedAsync(string org, Option<CreateRepoOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Create a repository in an organization
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ICreateOrgRepoDeprecatedApiResponse?</returns>
        [Obsolete]
        Task<ICreateOrgRepoDeprecatedApiResponse?> CreateOrgRepoDeprecatedOrDefaultAsync(string org, Option<CreateRepoOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Create an org-level variable
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="variablename"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ICreateOrgVariableApiResponse</returns>
        Task<ICreateOrgVariableApiResponse> CreateOrgVariableAsync(string org, string variablename, Option<CreateVariableOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Create an org-level variable
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="variablename"></param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ICreateOrgVariableApiResponse?</returns>
        Task<ICreateOrgVariableApiResponse?> CreateOrgVariableOrDefaultAsync(string org, string variablename, Option<CreateVariableOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete an organization&#x27;s Actions runner
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="runnerId">ID of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDeleteOrgRunnerApiResponse</returns>
        Task<IDeleteOrgRunnerApiResponse> DeleteOrgRunnerAsync(string org, string runnerId, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete an organization&#x27;s Actions runner
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="runnerId">ID of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDeleteOrgRunnerApiResponse?</returns>
        Task<IDeleteOrgRunnerApiResponse?> DeleteOrgRunnerOrDefaultAsync(string org, string runnerId, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete a secret in an organization
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="secretname">name of the secret</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDeleteOrgSecretApiResponse</returns>
        Task<IDeleteOrgSecretApiResponse> DeleteOrgSecretAsync(string org, string secretname, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete a secret in an organization
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="secretname">name of the secret</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDeleteOrgSecretApiResponse?</returns>
        Task<IDeleteOrgSecretApiResponse?> DeleteOrgSecretOrDefaultAsync(string org, string secretname, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete an org-level variable
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDeleteOrgVariableApiResponse</returns>
        Task<IDeleteOrgVariableApiResponse> DeleteOrgVariableAsync(string org, string variablename, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete an org-level variable
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IDeleteOrgVariableApiResponse?</returns>
        Task<IDeleteOrgVariableApiResponse?> DeleteOrgVariableOrDefaultAsync(string org, string variablename, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get an organization&#x27;s Actions runner
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="runnerId">ID of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetOrgRunnerApiResponse</returns>
        Task<IGetOrgRunnerApiResponse> GetOrgRunnerAsync(string org, string runnerId, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get an organization&#x27;s Actions runner
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="runnerId">ID of the runner</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetOrgRunnerApiResponse?</returns>
        Task<IGetOrgRunnerApiResponse?> GetOrgRunnerOrDefaultAsync(string org, string runnerId, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get org-level runners
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetOrgRunnersApiResponse</returns>
        Task<IGetOrgRunnersApiResponse> GetOrgRunnersAsync(string org, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get org-level runners
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetOrgRunnersApiResponse?</returns>
        Task<IGetOrgRunnersApiResponse?> GetOrgRunnersOrDefaultAsync(string org, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get an org-level variable
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetOrgVariableApiResponse</returns>
        Task<IGetOrgVariableApiResponse> GetOrgVariableAsync(string org, string variablename, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get an org-level variable
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetOrgVariableApiResponse?</returns>
        Task<IGetOrgVariableApiResponse?> GetOrgVariableOrDefaultAsync(string org, string variablename, CancellationToken cancellationToken = default);
        /// <summary>
        /// Fetch all the org-level variables
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetOrgVariablesListApiResponse</returns>
        Task<IGetOrgVariablesListApiResponse> GetOrgVariablesListAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Fetch all the org-level variables
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IGetOrgVariablesListApiResponse?</returns>
        Task<IGetOrgVariablesListApiResponse?> GetOrgVariablesListOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Add a team member
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="username">username of the user to add</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgAddTeamMemberApiResponse</returns>
        Task<IOrgAddTeamMemberApiResponse> OrgAddTeamMemberAsync(long id, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Add a team member
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="username">username of the user to add</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgAddTeamMemberApiResponse?</returns>
        Task<IOrgAddTeamMemberApiResponse?> OrgAddTeamMemberOrDefaultAsync(long id, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Add a repository to a team
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="org">organization that owns the repo to add</param>
        /// <param name="repo">name of the repo to add</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgAddTeamRepositoryApiResponse</returns>
        Task<IOrgAddTeamRepositoryApiResponse> OrgAddTeamRepositoryAsync(long id, string org, string repo, CancellationToken cancellationToken = default);
        /// <summary>
        /// Add a repository to a team
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="org">organization that owns the repo to add</param>
        /// <param name="repo">name of the repo to add</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgAddTeamRepositoryApiResponse?</returns>
        Task<IOrgAddTeamRepositoryApiResponse?> OrgAddTeamRepositoryOrDefaultAsync(long id, string org, string repo, CancellationToken cancellationToken = default);
        /// <summary>
        /// Conceal a user&#x27;s membership
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgConcealMemberApiResponse</returns>
        Task<IOrgConcealMemberApiResponse> OrgConcealMemberAsync(string org, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Conceal a user&#x27;s membership
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgConcealMemberApiResponse?</returns>
        Task<IOrgConcealMemberApiResponse?> OrgConcealMemberOrDefaultAsync(string org, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Create an organization
        /// </summary>
        /// <param name="organization"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateApiResponse</returns>
        Task<IOrgCreateApiResponse> OrgCreateAsync(CreateOrgOption organization, CancellationToken cancellationToken = default);
        /// <summary>
        /// Create an organization
        /// </summary>
        /// <param name="organization"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateApiResponse?</returns>
        Task<IOrgCreateApiResponse?> OrgCreateOrDefaultAsync(CreateOrgOption organization, CancellationToken cancellationToken = default);
        /// <summary>
        /// Creates a new webhook for an organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateHookApiResponse</returns>
        Task<IOrgCreateHookApiResponse> OrgCreateHookAsync(string org, CreateHookOption body, CancellationToken cancellationToken = default);
        /// <summary>
        /// Creates a new webhook for an organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateHookApiResponse?</returns>
        Task<IOrgCreateHookApiResponse?> OrgCreateHookOrDefaultAsync(string org, CreateHookOption body, CancellationToken cancellationToken = default);
        /// <summary>
        /// Create a label for an organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateLabelApiResponse</returns>
        Task<IOrgCreateLabelApiResponse> OrgCreateLabelAsync(string org, Option<CreateLabelOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Create a label for an organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateLabelApiResponse?</returns>
        Task<IOrgCreateLabelApiResponse?> OrgCreateLabelOrDefaultAsync(string org, Option<CreateLabelOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get an organization&#x27;s actions runner registration token
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateRunnerRegistrationTokenApiResponse</returns>
        Task<IOrgCreateRunnerRegistrationTokenApiResponse> OrgCreateRunnerRegistrationTokenAsync(string org, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get an organization&#x27;s actions runner registration token
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateRunnerRegistrationTokenApiResponse?</returns>
        Task<IOrgCreateRunnerRegistrationTokenApiResponse?> OrgCreateRunnerRegistrationTokenOrDefaultAsync(string org, CancellationToken cancellationToken = default);
        /// <summary>
        /// Create a team
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateTeamApiResponse</returns>
        Task<IOrgCreateTeamApiResponse> OrgCreateTeamAsync(string org, Option<CreateTeamOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Create a team
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgCreateTeamApiResponse?</returns>
        Task<IOrgCreateTeamApiResponse?> OrgCreateTeamOrDefaultAsync(string org, Option<CreateTeamOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete an organization
        /// </summary>
        /// <param name="org">name of organization to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgDeleteApiResponse</returns>
        Task<IOrgDeleteApiResponse> OrgDeleteAsync(string org, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete an organization
        /// </summary>
        /// <param name="org">name of organization to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgDeleteApiResponse?</returns>
        Task<IOrgDeleteApiResponse?> OrgDeleteOrDefaultAsync(string org, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete an organization avatar
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgDeleteAvatarApiResponse</returns>
        Task<IOrgDeleteAvatarApiResponse> OrgDeleteAvatarAsync(string org, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete an organization avatar
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgDeleteAvatarApiResponse?</returns>
        Task<IOrgDeleteAvatarApiResponse?> OrgDeleteAvatarOrDefaultAsync(string org, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete a hook in an organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the hook to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgDeleteHookApiResponse</returns>
        Task<IOrgDeleteHookApiResponse> OrgDeleteHookAsync(string org, long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete a hook in an organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the hook to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgDeleteHookApiResponse?</returns>
        Task<IOrgDeleteHookApiResponse?> OrgDeleteHookOrDefaultAsync(string org, long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete a label
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the label to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgDeleteLabelApiResponse</returns>
        Task<IOrgDeleteLabelApiResponse> OrgDeleteLabelAsync(string org, long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete a label
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the label to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgDeleteLabelApiResponse?</returns>
        Task<IOrgDeleteLabelApiResponse?> OrgDeleteLabelOrDefaultAsync(string org, long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Remove a member from an organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgDeleteMemberApiResponse</returns>
        Task<IOrgDeleteMemberApiResponse> OrgDeleteMemberAsync(string org, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Remove a member from an organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgDeleteMemberApiResponse?</returns>
        Task<IOrgDeleteMemberApiResponse?> OrgDeleteMemberOrDefaultAsync(string org, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete a team
        /// </summary>
        /// <param name="id">id of the team to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgDeleteTeamApiResponse</returns>
        Task<IOrgDeleteTeamApiResponse> OrgDeleteTeamAsync(long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Delete a team
        /// </summary>
        /// <param name="id">id of the team to delete</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgDeleteTeamApiResponse?</returns>
        Task<IOrgDeleteTeamApiResponse?> OrgDeleteTeamOrDefaultAsync(long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Edit an organization
        /// </summary>
        /// <param name="org">name of the organization to edit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgEditApiResponse</returns>
        Task<IOrgEditApiResponse> OrgEditAsync(string org, EditOrgOption body, CancellationToken cancellationToken = default);
        /// <summary>
        /// Edit an organization
        /// </summary>
        /// <param name="org">name of the organization to edit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgEditApiResponse?</returns>
        Task<IOrgEditApiResponse?> OrgEditOrDefaultAsync(string org, EditOrgOption body, CancellationToken cancellationToken = default);
        /// <summary>
        /// Update an organization webhook
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the hook</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgEditHookApiResponse</returns>
        Task<IOrgEditHookApiResponse> OrgEditHookAsync(string org, long id, Option<EditHookOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Update an organization webhook
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the hook</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgEditHookApiResponse?</returns>
        Task<IOrgEditHookApiResponse?> OrgEditHookOrDefaultAsync(string org, long id, Option<EditHookOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Update a label
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the label to edit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgEditLabelApiResponse</returns>
        Task<IOrgEditLabelApiResponse> OrgEditLabelAsync(string org, long id, Option<EditLabelOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Update a label
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the label to edit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgEditLabelApiResponse?</returns>
        Task<IOrgEditLabelApiResponse?> OrgEditLabelOrDefaultAsync(string org, long id, Option<EditLabelOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Edit a team
        /// </summary>
        /// <param name="id">id of the team to edit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgEditTeamApiResponse</returns>
        Task<IOrgEditTeamApiResponse> OrgEditTeamAsync(int id, Option<EditTeamOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Edit a team
        /// </summary>
        /// <param name="id">id of the team to edit</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgEditTeamApiResponse?</returns>
        Task<IOrgEditTeamApiResponse?> OrgEditTeamOrDefaultAsync(int id, Option<EditTeamOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get an organization
        /// </summary>
        /// <param name="org">name of the organization to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgGetApiResponse</returns>
        Task<IOrgGetApiResponse> OrgGetAsync(string org, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get an organization
        /// </summary>
        /// <param name="org">name of the organization to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgGetApiResponse?</returns>
        Task<IOrgGetApiResponse?> OrgGetOrDefaultAsync(string org, CancellationToken cancellationToken = default);
        /// <summary>
        /// List the organizations in the system
        /// </summary>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 0)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgGetAllApiResponse</returns>
        Task<IOrgGetAllApiResponse> OrgGetAllAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List the organizations in the system
        /// </summary>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 0)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgGetAllApiResponse?</returns>
        Task<IOrgGetAllApiResponse?> OrgGetAllOrDefaultAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get a hook
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the hook</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgGetHookApiResponse</returns>
        Task<IOrgGetHookApiResponse> OrgGetHookAsync(string org, long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get a hook
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the hook</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgGetHookApiResponse?</returns>
        Task<IOrgGetHookApiResponse?> OrgGetHookOrDefaultAsync(string org, long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get a single label
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the label to edit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgGetLabelApiResponse</returns>
        Task<IOrgGetLabelApiResponse> OrgGetLabelAsync(string org, long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get a single label
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="id">id of the label to edit</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgGetLabelApiResponse?</returns>
        Task<IOrgGetLabelApiResponse?> OrgGetLabelOrDefaultAsync(string org, long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get an organization&#x27;s actions runner registration token
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgGetRunnerRegistrationTokenApiResponse</returns>
        Task<IOrgGetRunnerRegistrationTokenApiResponse> OrgGetRunnerRegistrationTokenAsync(string org, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get an organization&#x27;s actions runner registration token
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgGetRunnerRegistrationTokenApiResponse?</returns>
        Task<IOrgGetRunnerRegistrationTokenApiResponse?> OrgGetRunnerRegistrationTokenOrDefaultAsync(string org, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get a team
        /// </summary>
        /// <param name="id">id of the team to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgGetTeamApiResponse</returns>
        Task<IOrgGetTeamApiResponse> OrgGetTeamAsync(long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get a team
        /// </summary>
        /// <param name="id">id of the team to get</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgGetTeamApiResponse?</returns>
        Task<IOrgGetTeamApiResponse?> OrgGetTeamOrDefaultAsync(long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get a user&#x27;s permission level in an organization
        /// </summary>
        /// <param name="username">username of the user</param>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgGetUserPermissionsApiResponse</returns>
        Task<IOrgGetUserPermissionsApiResponse> OrgGetUserPermissionsAsync(string username, string org, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get a user&#x27;s permission level in an organization
        /// </summary>
        /// <param name="username">username of the user</param>
        /// <param name="org">name of the organization</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgGetUserPermissionsApiResponse?</returns>
        Task<IOrgGetUserPermissionsApiResponse?> OrgGetUserPermissionsOrDefaultAsync(string username, string org, CancellationToken cancellationToken = default);
        /// <summary>
        /// Check if a user is a member of an organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgIsMemberApiResponse</returns>
        Task<IOrgIsMemberApiResponse> OrgIsMemberAsync(string org, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Check if a user is a member of an organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgIsMemberApiResponse?</returns>
        Task<IOrgIsMemberApiResponse?> OrgIsMemberOrDefaultAsync(string org, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Check if a user is a public member of an organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgIsPublicMemberApiResponse</returns>
        Task<IOrgIsPublicMemberApiResponse> OrgIsPublicMemberAsync(string org, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Check if a user is a public member of an organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgIsPublicMemberApiResponse?</returns>
        Task<IOrgIsPublicMemberApiResponse?> OrgIsPublicMemberOrDefaultAsync(string org, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// List an organization&#x27;s action secrets
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListActionsSecretsApiResponse</returns>
        Task<IOrgListActionsSecretsApiResponse> OrgListActionsSecretsAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List an organization&#x27;s action secrets
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListActionsSecretsApiResponse?</returns>
        Task<IOrgListActionsSecretsApiResponse?> OrgListActionsSecretsOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List an organization&#x27;s activity feeds
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="date">the date of the activities to be found (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListActivityFeedsApiResponse</returns>
        Task<IOrgListActivityFeedsApiResponse> OrgListActivityFeedsAsync(string org, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List an organization&#x27;s activity feeds
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="date">the date of the activities to be found (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListActivityFeedsApiResponse?</returns>
        Task<IOrgListActivityFeedsApiResponse?> OrgListActivityFeedsOrDefaultAsync(string org, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List the current user&#x27;s organizations
        /// </summary>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListCurrentUserOrgsApiResponse</returns>
        Task<IOrgListCurrentUserOrgsApiResponse> OrgListCurrentUserOrgsAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List the current user&#x27;s organizations
        /// </summary>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListCurrentUserOrgsApiResponse?</returns>
        Task<IOrgListCurrentUserOrgsApiResponse?> OrgListCurrentUserOrgsOrDefaultAsync(Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List an organization&#x27;s webhooks
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListHooksApiResponse</returns>
        Task<IOrgListHooksApiResponse> OrgListHooksAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List an organization&#x27;s webhooks
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListHooksApiResponse?</returns>
        Task<IOrgListHooksApiResponse?> OrgListHooksOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get all of an organization&#x27;s labels
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 0)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListLabelsApiResponse</returns>
        Task<IOrgListLabelsApiResponse> OrgListLabelsAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get all of an organization&#x27;s labels
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 0)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListLabelsApiResponse?</returns>
        Task<IOrgListLabelsApiResponse?> OrgListLabelsOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List an organization&#x27;s members
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListMembersApiResponse</returns>
        Task<IOrgListMembersApiResponse> OrgListMembersAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List an organization&#x27;s members
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListMembersApiResponse?</returns>
        Task<IOrgListMembersApiResponse?> OrgListMembersOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List an organization&#x27;s public members
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListPublicMembersApiResponse</returns>
        Task<IOrgListPublicMembersApiResponse> OrgListPublicMembersAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List an organization&#x27;s public members
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListPublicMembersApiResponse?</returns>
        Task<IOrgListPublicMembersApiResponse?> OrgListPublicMembersOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List an organization&#x27;s repos
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListReposApiResponse</returns>
        Task<IOrgListReposApiResponse> OrgListReposAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List an organization&#x27;s repos
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListReposApiResponse?</returns>
        Task<IOrgListReposApiResponse?> OrgListReposOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List a team&#x27;s activity feeds
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="date">the date of the activities to be found (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamActivityFeedsApiResponse</returns>
        Task<IOrgListTeamActivityFeedsApiResponse> OrgListTeamActivityFeedsAsync(long id, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List a team&#x27;s activity feeds
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="date">the date of the activities to be found (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamActivityFeedsApiResponse?</returns>
        Task<IOrgListTeamActivityFeedsApiResponse?> OrgListTeamActivityFeedsOrDefaultAsync(long id, Option<DateTime> date = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List a particular member of team
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="username">username of the member to list</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamMemberApiResponse</returns>
        Task<IOrgListTeamMemberApiResponse> OrgListTeamMemberAsync(long id, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// List a particular member of team
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="username">username of the member to list</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamMemberApiResponse?</returns>
        Task<IOrgListTeamMemberApiResponse?> OrgListTeamMemberOrDefaultAsync(long id, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// List a team&#x27;s members
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamMembersApiResponse</returns>
        Task<IOrgListTeamMembersApiResponse> OrgListTeamMembersAsync(long id, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List a team&#x27;s members
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamMembersApiResponse?</returns>
        Task<IOrgListTeamMembersApiResponse?> OrgListTeamMembersOrDefaultAsync(long id, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List a particular repo of team
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="org">organization that owns the repo to list</param>
        /// <param name="repo">name of the repo to list</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamRepoApiResponse</returns>
        Task<IOrgListTeamRepoApiResponse> OrgListTeamRepoAsync(long id, string org, string repo, CancellationToken cancellationToken = default);
        /// <summary>
        /// List a particular repo of team
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="org">organization that owns the repo to list</param>
        /// <param name="repo">name of the repo to list</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamRepoApiResponse?</returns>
        Task<IOrgListTeamRepoApiResponse?> OrgListTeamRepoOrDefaultAsync(long id, string org, string repo, CancellationToken cancellationToken = default);
        /// <summary>
        /// List a team&#x27;s repos
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamReposApiResponse</returns>
        Task<IOrgListTeamReposApiResponse> OrgListTeamReposAsync(long id, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List a team&#x27;s repos
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamReposApiResponse?</returns>
        Task<IOrgListTeamReposApiResponse?> OrgListTeamReposOrDefaultAsync(long id, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List an organization&#x27;s teams
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamsApiResponse</returns>
        Task<IOrgListTeamsApiResponse> OrgListTeamsAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List an organization&#x27;s teams
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListTeamsApiResponse?</returns>
        Task<IOrgListTeamsApiResponse?> OrgListTeamsOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List a user&#x27;s organizations
        /// </summary>
        /// <param name="username">username of user</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListUserOrgsApiResponse</returns>
        Task<IOrgListUserOrgsApiResponse> OrgListUserOrgsAsync(string username, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List a user&#x27;s organizations
        /// </summary>
        /// <param name="username">username of user</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 30)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgListUserOrgsApiResponse?</returns>
        Task<IOrgListUserOrgsApiResponse?> OrgListUserOrgsOrDefaultAsync(string username, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Publicize a user&#x27;s membership
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgPublicizeMemberApiResponse</returns>
        Task<IOrgPublicizeMemberApiResponse> OrgPublicizeMemberAsync(string org, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Publicize a user&#x27;s membership
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgPublicizeMemberApiResponse?</returns>
        Task<IOrgPublicizeMemberApiResponse?> OrgPublicizeMemberOrDefaultAsync(string org, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Remove a team member
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="username">username of the user to remove</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgRemoveTeamMemberApiResponse</returns>
        Task<IOrgRemoveTeamMemberApiResponse> OrgRemoveTeamMemberAsync(long id, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Remove a team member
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="username">username of the user to remove</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgRemoveTeamMemberApiResponse?</returns>
        Task<IOrgRemoveTeamMemberApiResponse?> OrgRemoveTeamMemberOrDefaultAsync(long id, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Remove a repository from a team
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="org">organization that owns the repo to remove</param>
        /// <param name="repo">name of the repo to remove</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgRemoveTeamRepositoryApiResponse</returns>
        Task<IOrgRemoveTeamRepositoryApiResponse> OrgRemoveTeamRepositoryAsync(long id, string org, string repo, CancellationToken cancellationToken = default);
        /// <summary>
        /// Remove a repository from a team
        /// </summary>
        /// <param name="id">id of the team</param>
        /// <param name="org">organization that owns the repo to remove</param>
        /// <param name="repo">name of the repo to remove</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgRemoveTeamRepositoryApiResponse?</returns>
        Task<IOrgRemoveTeamRepositoryApiResponse?> OrgRemoveTeamRepositoryOrDefaultAsync(long id, string org, string repo, CancellationToken cancellationToken = default);
        /// <summary>
        /// Update Avatar
        /// </summary>
        /// <param name="org">name of the user</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgUpdateAvatarApiResponse</returns>
        Task<IOrgUpdateAvatarApiResponse> OrgUpdateAvatarAsync(string org, Option<UpdateUserAvatarOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Update Avatar
        /// </summary>
        /// <param name="org">name of the user</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrgUpdateAvatarApiResponse?</returns>
        Task<IOrgUpdateAvatarApiResponse?> OrgUpdateAvatarOrDefaultAsync(string org, Option<UpdateUserAvatarOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Block a user within the organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="note">Additional information why the user got invited (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrganizationBlockUserApiResponse</returns>
        Task<IOrganizationBlockUserApiResponse> OrganizationBlockUserAsync(string org, string username, Option<string?> note = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Block a user within the organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="note">Additional information why the user got invited (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrganizationBlockUserApiResponse?</returns>
        Task<IOrganizationBlockUserApiResponse?> OrganizationBlockUserOrDefaultAsync(string org, string username, Option<string?> note = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get if the user is blocked in the organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrganizationCheckUserBlockApiResponse</returns>
        Task<IOrganizationCheckUserBlockApiResponse> OrganizationCheckUserBlockAsync(string org, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Get if the user is blocked in the organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrganizationCheckUserBlockApiResponse?</returns>
        Task<IOrganizationCheckUserBlockApiResponse?> OrganizationCheckUserBlockOrDefaultAsync(string org, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// List users blocked by the organization.
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results, maximum page size is 50 (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrganizationListBlocksApiResponse</returns>
        Task<IOrganizationListBlocksApiResponse> OrganizationListBlocksAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// List users blocked by the organization.
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="page">page number of results to return (1-based) (optional)</param>
        /// <param name="limit">page size of results, maximum page size is 50 (optional)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrganizationListBlocksApiResponse?</returns>
        Task<IOrganizationListBlocksApiResponse?> OrganizationListBlocksOrDefaultAsync(string org, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Unblock a user within the organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrganizationUnblockUserApiResponse</returns>
        Task<IOrganizationUnblockUserApiResponse> OrganizationUnblockUserAsync(string org, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Unblock a user within the organization
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="username">username of the user</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IOrganizationUnblockUserApiResponse?</returns>
        Task<IOrganizationUnblockUserApiResponse?> OrganizationUnblockUserOrDefaultAsync(string org, string username, CancellationToken cancellationToken = default);
        /// <summary>
        /// Rename an organization
        /// </summary>
        /// <param name="org">existing org name</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRenameOrgApiResponse</returns>
        Task<IRenameOrgApiResponse> RenameOrgAsync(string org, RenameOrgOption body, CancellationToken cancellationToken = default);
        /// <summary>
        /// Rename an organization
        /// </summary>
        /// <param name="org">existing org name</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IRenameOrgApiResponse?</returns>
        Task<IRenameOrgApiResponse?> RenameOrgOrDefaultAsync(string org, RenameOrgOption body, CancellationToken cancellationToken = default);
        /// <summary>
        /// Search for teams within an organization
        /// </summary>
        /// <param name="org">name of the organization to search</param>
        /// <param name="q">keywords to search (optional)</param>
        /// <param name="includeDesc">include search within team description (defaults to true) (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 0)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ITeamSearchApiResponse</returns>
        Task<ITeamSearchApiResponse> TeamSearchAsync(string org, Option<string?> q = default, Option<bool> includeDesc = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Search for teams within an organization
        /// </summary>
        /// <param name="org">name of the organization to search</param>
        /// <param name="q">keywords to search (optional)</param>
        /// <param name="includeDesc">include search within team description (defaults to true) (optional)</param>
        /// <param name="page">page number of results to return (1-based) (optional, default to 1)</param>
        /// <param name="limit">page size of results, default maximum page size is 50 (optional, default to 0)</param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of ITeamSearchApiResponse?</returns>
        Task<ITeamSearchApiResponse?> TeamSearchOrDefaultAsync(string org, Option<string?> q = default, Option<bool> includeDesc = default, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Update an organization&#x27;s action secret
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="secretname">name of the secret</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUpdateOrgSecretApiResponse</returns>
        Task<IUpdateOrgSecretApiResponse> UpdateOrgSecretAsync(string org, string secretname, Option<CreateOrUpdateSecretOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Update an organization&#x27;s action secret
        /// </summary>
        /// <param name="org">name of organization</param>
        /// <param name="secretname">name of the secret</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUpdateOrgSecretApiResponse?</returns>
        Task<IUpdateOrgSecretApiResponse?> UpdateOrgSecretOrDefaultAsync(string org, string secretname, Option<CreateOrUpdateSecretOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Update an org-level variable
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUpdateOrgVariableApiResponse</returns>
        Task<IUpdateOrgVariableApiResponse> UpdateOrgVariableAsync(string org, string variablename, Option<UpdateVariableOption?> body = default, CancellationToken cancellationToken = default);
        /// <summary>
        /// Update an org-level variable
        /// </summary>
        /// <param name="org">name of the organization</param>
        /// <param name="variablename">name of the variable</param>
        /// <param name="body"></param>
        /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
        /// <returns>Task of IUpdateOrgVariableApiResponse?</returns>
        Task<IUpdateOrgVariableApiResponse?> UpdateOrgVariableOrDefaultAsync(string org, string variablename, Option<UpdateVariableOption?> body = default, CancellationToken cancellationToken = default);
    }

    public partial interface IOrganizationBlockUserApiResponse : IApiResponse
    {
        /// <summary>
        /// Named for HTTP 204 No Content. This response extends only IApiResponse and has no
        /// IOk&lt;T&gt;, so a successful block has no typed body to read. Success has to be taken
        /// from this flag, not from deserialized content.
        /// </summary>
        bool IsNoContent { get; }

        /// <summary>
        /// Named for HTTP 404 Not Found. This interface has no separate flag for a missing
        /// organization versus a missing user, so callers that need to tell them apart have to look
        /// past this flag.
        /// </summary>
        bool IsNotFound { get; }

        /// <summary>
        /// Named for HTTP 422 Unprocessable Content. It is kept apart from 404 so callers can tell
        /// a request that was understood but rejected from one whose target was not found. The
        /// unblock response declares the same three flags, so code that handles both calls can
        /// share one status check.
        /// </summary>
        bool IsUnprocessableContent { get; }

    }

    public partial interface IOrganizationCheckUserBlockApiResponse : IApiResponse
    {
        /// <summary>
        /// This response also has no IOk&lt;T&gt; and no typed body. The answer to the check is
        /// carried only by which status flag is set, so callers must branch on these flags rather
        /// than on returned data.
        /// </summary>
        bool IsNoContent { get; }

        /// <summary>
        /// Named for HTTP 404 Not Found. Only two status flags are declared here, so any other
        /// status code has no named property on this interface and must be read from the base
        /// IApiResponse.
        /// </summary>
        bool IsNotFound { get; }

    }

    public partial interface IOrganizationListBlocksApiResponse : IApiResponse, IOk<List<User?>?>
    {
        /// <summary>
        /// Named for HTTP 200 OK. This is the only named status flag for the block list, so any
        /// other status has no dedicated property here. The IOk&lt;List&lt;User?&gt;?&gt; base
        /// makes both the list and each entry nullable. Callers must handle a null list as well as
        /// null items inside a non-null list, and an empty list is a distinct case from a null one.
        /// </summary>
        bool IsOk { get; }

    }

    public partial interface IOrganizationUnblockUserApiResponse : IApiResponse
    {
        /// <summary>
        /// Named for HTTP 204 No Content. Like the block response, this one extends only
        /// IApiResponse and carries no typed body, so a successful unblock can only be seen through
        /// this flag.
        /// </summary>
        bool IsNoContent { get; }

        /// <summary>
        /// Named for HTTP 404 Not Found. It has the same meaning and the same limits as the
        /// matching flag on the block response, with no separate flag for which part of the request
        /// was not found.
        /// </summary>
        bool IsNotFound { get; }

        /// <summary>
        /// Named for HTTP 422 Unprocessable Content. It mirrors the block response so that block
        /// and unblock give the same set of named outcomes: 204, 404 and 422. Any other status is
        /// left to the base IApiResponse.
        /// </summary>
        bool IsUnprocessableContent { get; }

    }
}
