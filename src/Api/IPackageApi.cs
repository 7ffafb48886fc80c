using Mivaza.Net.Client;
using Mivaza.Net.Model;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
namespace Mivaza.Net.Api;

/// <summary>
/// Represents a collection of functions to interact with the API endpoints
/// </summary>
public partial interface IPackageApi : IApi
{
    /// <summary>
    /// Events specific to the API, responsible for tracking API interactions.
    /// </summary>
    PackageApiEvents Events { get; }

    /// <summary>
    /// Delete a package
    /// </summary>
    /// <remarks>
    /// Deletes a package
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the package</param>
    /// <param name="type">type of the package</param>
    /// <param name="name">name of the package</param>
    /// <param name="version">version of the package</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IDeletePackageApiResponse</returns>
    Task<IDeletePackageApiResponse> DeletePackageAsync(string owner, string type, string name, string version, CancellationToken cancellationToken = default);

    /// <summary>
    /// Delete a package
    /// </summary>
    /// <remarks>
    /// Deletes a package
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the package</param>
    /// <param name="type">type of the package</param>
    /// <param name="name">name of the package</param>
    /// <param name="version">version of the package</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IDeletePackageApiResponse?</returns>
    Task<IDeletePackageApiResponse?> DeletePackageOrDefaultAsync(string owner, string type, string name, string version, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the latest version of a package
    /// </summary>
    /// <remarks>
    /// Gets the latest version of a package
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the package</param>
    /// <param name="type">type of the package</param>
    /// <param name="name">name of the package</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IGetLatestPackageVersionApiResponse</returns>
    Task<IGetLatestPackageVersionApiResponse> GetLatestPackageVersionAsync(string owner, string type, string name, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the latest version of a package
    /// </summary>
    /// <remarks>
    /// Gets the latest version of a package
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the package</param>
    /// <param name="type">type of the package</param>
    /// <param name="name">name of the package</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IGetLatestPackageVersionApiResponse?</returns>
    Task<IGetLatestPackageVersionApiResponse?> GetLatestPackageVersionOrDefaultAsync(string owner, string type, string name, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets a package
    /// </summary>
    /// <remarks>
    /// Gets a package
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the package</param>
    /// <param name="type">type of the package</param>
    /// <param name="name">name of the package</param>
    /// <param name="version">version of the package</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IGetPackageApiResponse</returns>
    Task<IGetPackageApiResponse> GetPackageAsync(string owner, string type, string name, string version, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets a package
    /// </summary>
    /// <remarks>
    /// Gets a package
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the package</param>
    /// <param name="type">type of the package</param>
    /// <param name="name">name of the package</param>
    /// <param name="version">version of the package</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IGetPackageApiResponse?</returns>
    Task<IGetPackageApiResponse?> GetPackageOrDefaultAsync(string owner, string type, string name, string version, CancellationToken cancellationToken = default);

    /// <summary>
    /// Link a package to a repository
    /// </summary>
    /// <remarks>
    /// Link a package to a repository
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the package</param>
    /// <param name="type">type of the package</param>
    /// <param name="name">name of the package</param>
    /// <param name="repoName"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of ILinkPackageApiResponse</returns>
    Task<ILinkPackageApiResponse> LinkPackageAsync(string owner, string type, string name, string repoName, CancellationToken cancellationToken = default);

    /// <summary>
    /// Link a package to a repository
    /// </summary>
    /// <remarks>
    /// Link a package to a repository
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the package</param>
    /// <param name="type">type of the package</param>
    /// <param name="name">name of the package</param>
    /// <param name="repoName"></param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of ILinkPackageApiResponse?</returns>
    Task<ILinkPackageApiResponse?> LinkPackageOrDefaultAsync(string owner, string type, string name, string repoName, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets all files of a package
    /// </summary>
    /// <remarks>
    /// Gets all files of a package
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the package</param>
    /// <param name="type">type of the package</param>
    /// <param name="name">name of the package</param>
    /// <param name="version">version of the package</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IListPackageFilesApiResponse</returns>
    Task<IListPackageFilesApiResponse> ListPackageFilesAsync(string owner, string type, string name, string version, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets all files of a package
    /// </summary>
    /// <remarks>
    /// Gets all files of a package
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the package</param>
    /// <param name="type">type of the package</param>
    /// <param name="name">name of the package</param>
    /// <param name="version">version of the package</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IListPackageFilesApiResponse?</returns>
    Task<IListPackageFilesApiResponse?> ListPackageFilesOrDefaultAsync(string owner, string type, string name, string version, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets all versions of a package
    /// </summary>
    /// <remarks>
    /// Gets all versions of a package
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the package</param>
    /// <param name="type">type of the package</param>
    /// <param name="name">name of the package</param>
    /// <param name="page">page number of results to return (1-based) (optional)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IListPackageVersionsApiResponse</returns>
    Task<IListPackageVersionsApiResponse> ListPackageVersionsAsync(string owner, string type, string name, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets all versions of a package
    /// </summary>
    /// <remarks>
    /// Gets all versions of a package
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the package</param>
    /// <param name="type">type of the package</param>
    /// <param name="name">name of the package</param>
    /// <param name="page">page number of results to return (1-based) (optional)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IListPackageVersionsApiResponse?</returns>
    Task<IListPackageVersionsApiResponse?> ListPackageVersionsOrDefaultAsync(string owner, string type, string name, Option<int> page = default, Option<int> limit = default, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets all packages of an owner
    /// </summary>
    /// <remarks>
    /// Gets all packages of an owner
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the packages</param>
    /// <param name="page">page number of results to return (1-based) (optional)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="type">package type filter (optional)</param>
    /// <param name="q">name filter (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IListPackagesApiResponse</returns>
    Task<IListPackagesApiResponse> ListPackagesAsync(string owner, Option<int> page = default, Option<int> limit = default, Option<string?> type = default, Option<string?> q = default, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets all packages of an owner
    /// </summary>
    /// <remarks>
    /// Gets all packages of an owner
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the packages</param>
    /// <param name="page">page number of results to return (1-based) (optional)</param>
    /// <param name="limit">page size of results (optional)</param>
    /// <param name="type">package type filter (optional)</param>
    /// <param name="q">name filter (optional)</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IListPackagesApiResponse?</returns>
    Task<IListPackagesApiResponse?> ListPackagesOrDefaultAsync(string owner, Option<int> page = default, Option<int> limit = default, Option<string?> type = default, Option<string?> q = default, CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlink a package from a repository
    /// </summary>
    /// <remarks>
    /// Unlink a package from a repository
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the package</param>
    /// <param name="type">type of the package</param>
    /// <param name="name">name of the package</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IUnlinkPackageApiResponse</returns>
    Task<IUnlinkPackageApiResponse> UnlinkPackageAsync(string owner, string type, string name, CancellationToken cancellationToken = default);

    /// <summary>
    /// Unlink a package from a repository
    /// </summary>
    /// <remarks>
    /// Unlink a package from a repository
    /// </remarks>
    /// <exception cref="Mivaza.Net.Client.ApiException">Thrown when fails to make API call</exception>
    /// <param name="owner">owner of the package</param>
    /// <param name="type">type of the package</param>
    /// <param name="name">name of the package</param>
    /// <param name="cancellationToken">Cancellation Token to cancel the request.</param>
    /// <returns>Task of IUnlinkPackageApiResponse?</returns>
    Task<IUnlinkPackageApiResponse?> UnlinkPackageOrDefaultAsync(string owner, string type, string name, CancellationToken cancellationToken = default);
}
