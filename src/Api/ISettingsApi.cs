using System.Threading;
using System.Threading.Tasks;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface ISettingsApi : IApi
    {
        /// <summary>
        /// Allows for events to be handled when an instance of <see cref="ISettingsApi"/> is executed.
        /// </summary>
        SettingsApiEvents Events { get; }

        /// <summary>
        /// Get instance's global settings for api
        /// </summary>
        /// <param name="cancellationToken">The <see cref="CancellationToken" /> to cancel the request.</param>
        /// <returns><see cref="Task{IGetGeneralAPISettingsApiResponse}"/></returns>
        Task<IGetGeneralAPISettingsApiResponse> GetGeneralAPISettingsAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Get instance's global settings for api
        /// </summary>
        /// <remarks>
        /// This <see cref="Task"/> will not throw if the request fails. Instead, it will return 
        /// an instance of <see cref="IApiResponse"/> with more information about the result.
        /// </remarks>
        /// <param name="cancellationToken">The <see cref="CancellationToken" /> to cancel the request.</param>
        /// <returns><see cref="Task{IGetGeneralAPISettingsApiResponse}"/></returns>
        Task<IGetGeneralAPISettingsApiResponse> GetGeneralAPISettingsOrDefaultAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Get instance&#x27;s global settings for Attachment
        /// </summary>
        /// <param name="cancellationToken">The <see cref="CancellationToken" /> to cancel the request.</param>
        /// <returns><see cref="Task{IGetGeneralAttachmentSettingsApiResponse}"/></returns>
        Task<IGetGeneralAttachmentSettingsApiResponse> GetGeneralAttachmentSettingsAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Get instance&#x27;s global settings for Attachment
        /// </summary>
        /// <remarks>
        /// This <see cref="Task"/> will not throw if the request fails. Instead, it will return 
        /// an instance of <see cref="IApiResponse"/> with more information about the result.
        /// </remarks>
        /// <param name="cancellationToken">The <see cref="CancellationToken" /> to cancel the request.</param>
        /// <returns><see cref="Task{IGetGeneralAttachmentSettingsApiResponse}"/></returns>
        Task<IGetGeneralAttachmentSettingsApiResponse> GetGeneralAttachmentSettingsOrDefaultAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Get instance&#x27;s global settings for repositories
        /// </summary>
        /// <param name="cancellationToken">The <see cref="CancellationToken" /> to cancel the request.</param>
        /// <returns><see cref="Task{IGetGeneralRepositorySettingsApiResponse}"/></returns>
        Task<IGetGeneralRepositorySettingsApiResponse> GetGeneralRepositorySettingsAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Get instance&#x27;s global settings for repositories
        /// </summary>
        /// <remarks>
        /// This <see cref="Task"/> will not throw if the request fails. Instead, it will return 
        /// an instance of <see cref="IApiResponse"/> with more information about the result.
        /// </remarks>
        /// <param name="cancellationToken">The <see cref="CancellationToken" /> to cancel the request.</param>
        /// <returns><see cref="Task{IGetGeneralRepositorySettingsApiResponse}"/></returns>
        Task<IGetGeneralRepositorySettingsApiResponse> GetGeneralRepositorySettingsOrDefaultAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Get instance&#x27;s global settings for ui
        /// </summary>
        /// <param name="cancellationToken">The <see cref="CancellationToken" /> to cancel the request.</param>
        /// <returns><see cref="Task{IGetGeneralUISettingsApiResponse}"/></returns>
        Task<IGetGeneralUISettingsApiResponse> GetGeneralUISettingsAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Get instance&#x27;s global settings for ui
        /// </summary>
        /// <remarks>
        /// This <see cref="Task"/> will not throw if the request fails. Instead, it will return 
        /// an instance of <see cref="IApiResponse"/> with more information about the result.
        /// </remarks>
        /// <param name="cancellationToken">The <see cref="CancellationToken" /> to cancel the request.</param>
        /// <returns><see cref="Task{IGetGeneralUISettingsApiResponse}"/></returns>
        Task<IGetGeneralUISettingsApiResponse> GetGeneralUISettingsOrDefaultAsync(CancellationToken cancellationToken = default);
    }
}
