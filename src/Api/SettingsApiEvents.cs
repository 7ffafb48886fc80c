/*
 * Exposes a success event and an error event for each of four settings requests, each raised by an
 * internal Execute method that wraps its argument in ApiResponseEventArgs or ExceptionEventArgs
 * and passes this instance as sender. Every raise uses the null-conditional operator, so with no
 * subscribers it does nothing. The class keeps no state beyond its subscriber lists.
 */
using System;
using System.Net.Mime;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Channels;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Polly;
using Microsoft.Extensions.Primitives;

using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Handlers on one event run in subscription order as a multicast delegate, and a handler that
    /// throws stops the ones after it and propagates to the Execute caller.
    /// </summary>
    public class SettingsApiEvents
    {
        public event EventHandler<ApiResponseEventArgs> OnGetGeneralAPISettings;
        public event EventHandler<ExceptionEventArgs> OnErrorGetGeneralAPISettings;

        /// <summary>
        /// Being internal, raising stays inside this assembly, while outside code can only
        /// subscribe.
        /// </summary>
        internal void ExecuteOnGetGeneralAPISettings(SettingsApi.GetGeneralAPISettingsApiResponse apiResponse)
        {
            OnGetGeneralAPISettings?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// The exception reaches handlers unchanged, wrapped only in ExceptionEventArgs.
        /// </summary>
        internal void ExecuteOnErrorGetGeneralAPISettings(Exception exception)
        {
            OnErrorGetGeneralAPISettings?.Invoke(this, new ExceptionEventArgs(exception));
        }
        /// <summary>
        /// Same pairing as above: one success event and one error event per settings request.
        /// </summary>
        public event EventHandler<ApiResponseEventArgs> OnGetGeneralAttachmentSettings;
        public event EventHandler<ExceptionEventArgs> OnErrorGetGeneralAttachmentSettings;

        internal void ExecuteOnGetGeneralAttachmentSettings(SettingsApi.GetGeneralAttachmentSettingsApiResponse apiResponse)
        {
            OnGetGeneralAttachmentSettings?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetGeneralAttachmentSettings(Exception exception)
        {
            OnErrorGetGeneralAttachmentSettings?.Invoke(this, new ExceptionEventArgs(exception));
        }
        public event EventHandler<ApiResponseEventArgs> OnGetGeneralRepositorySettings;
        public event EventHandler<ExceptionEventArgs> OnErrorGetGeneralRepositorySettings;

        internal void ExecuteOnGetGeneralRepositorySettings(SettingsApi.GetGeneralRepositorySettingsApiResponse apiResponse)
        {
            OnGetGeneralRepositorySettings?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        internal void ExecuteOnErrorGetGeneralRepositorySettings(Exception exception)
        {
            OnErrorGetGeneralRepositorySettings?.Invoke(this, new ExceptionEventArgs(exception));
        }
        public event EventHandler<ApiResponseEventArgs> OnGetGeneralUISettings;
        public event EventHandler<ExceptionEventArgs> OnErrorGetGeneralUISettings;

        internal void ExecuteOnGetGeneralUISettings(SettingsApi.GetGeneralUISettingsApiResponse apiResponse)
        {
            OnGetGeneralUISettings?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }
        /// <summary>
        /// The last pair follows the same pattern, so a new request adds two events and two Execute
        /// methods like these.
        /// </summary>
        internal void ExecuteOnErrorGetGeneralUISettings(Exception exception)
        {
            OnErrorGetGeneralUISettings?.Invoke(this, new ExceptionEventArgs(exception));
        }
    }
}
