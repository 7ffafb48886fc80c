using Mivaza.Net.Client;
using System;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Represents the APIs events to track the health.
    /// </summary>
    public class MiscellaneousApiEvents
    {
        /// <summary>
        /// Triggers when API response was received from GetGitignoreTemplateInfo. 
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnGetGitignoreTemplateInfo;

        /// <summary>
        /// Triggers when API responds with a status other than 2xx. 
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorGetGitignoreTemplateInfo;

        /// <summary>
        /// Raised by the API class after a GetGitignoreTemplateInfo reply arrives; handlers run
        /// synchronously on the caller's thread, so a slow or throwing handler delays or breaks
        /// that call.
        /// </summary>
        internal void ExecuteOnGetGitignoreTemplateInfo(MiscellaneousApi.GetGitignoreTemplateInfoApiResponse apiResponse)
        {
            // The null-conditional call reads the delegate once, so a handler removed on another
            // thread between the check and the call cannot cause a null reference.
            OnGetGitignoreTemplateInfo?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Handlers get the exception wrapped in event args; with no subscribers nothing happens
        /// and the exception is not surfaced by this method.
        /// </summary>
        internal void ExecuteOnErrorGetGitignoreTemplateInfo(Exception exception)
        {
            OnErrorGetGitignoreTemplateInfo?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Triggers when API response was received from GetLabelTemplateInfo. 
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnGetLabelTemplateInfo;

        /// <summary>
        /// Triggers when API responds with a status other than 2xx. 
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorGetLabelTemplateInfo;

        /// <summary>
        /// Same pattern for GetLabelTemplateInfo: one success event and one error event, each
        /// raised only when a handler is attached.
        /// </summary>
        internal void ExecuteOnGetLabelTemplateInfo(MiscellaneousApi.GetLabelTemplateInfoApiResponse apiResponse)
        {
            OnGetLabelTemplateInfo?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorGetLabelTemplateInfo(Exception exception)
        {
            OnErrorGetLabelTemplateInfo?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Triggers when API response was received from GetLicenseTemplateInfo. 
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnGetLicenseTemplateInfo;

        /// <summary>
        /// Triggers when API responds with a status other than 2xx. 
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorGetLicenseTemplateInfo;

        /// <summary>
        /// Same pattern for GetLicenseTemplateInfo; handlers receive the typed response only
        /// through the general ApiResponseEventArgs.
        /// </summary>
        internal void ExecuteOnGetLicenseTemplateInfo(MiscellaneousApi.GetLicenseTemplateInfoApiResponse apiResponse)
        {
            OnGetLicenseTemplateInfo?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorGetLicenseTemplateInfo(Exception exception)
        {
            OnErrorGetLicenseTemplateInfo?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Triggers when API response was received from GetNodeInfo. 
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnGetNodeInfo;

        /// <summary>
        /// Triggers when API responds with a status other than 2xx. 
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorGetNodeInfo;

        /// <summary>
        /// Same pattern for GetNodeInfo; the sender passed to handlers is this events object, not
        /// the API instance.
        /// </summary>
        internal void ExecuteOnGetNodeInfo(MiscellaneousApi.GetNodeInfoApiResponse apiResponse)
        {
            OnGetNodeInfo?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorGetNodeInfo(Exception exception)
        {
            OnErrorGetNodeInfo?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Triggers when API response was received from GetSigningKey. 
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnGetSigningKey;

        /// <summary>
        /// Triggers when API responds with a status other than 2xx. 
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorGetSigningKey;

        /// <summary>
        /// Same pattern for GetSigningKey; one handler that throws stops the remaining handlers in
        /// the list from running.
        /// </summary>
        internal void ExecuteOnGetSigningKey(MiscellaneousApi.GetSigningKeyApiResponse apiResponse)
        {
            OnGetSigningKey?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorGetSigningKey(Exception exception)
        {
            OnErrorGetSigningKey?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Triggers when API response was received from GetVersion. 
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnGetVersion;

        /// <summary>
        /// Triggers when API responds with a status other than 2xx. 
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorGetVersion;

        /// <summary>
        /// Same pattern for GetVersion; subscribers attached after the call completes never see
        /// that reply.
        /// </summary>
        internal void ExecuteOnGetVersion(MiscellaneousApi.GetVersionApiResponse apiResponse)
        {
            OnGetVersion?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorGetVersion(Exception exception)
        {
            OnErrorGetVersion?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Triggers when API response was received from ListGitignoresTemplates. 
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnListGitignoresTemplates;

        /// <summary>
        /// Triggers when API responds with a status other than 2xx. 
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorListGitignoresTemplates;

        /// <summary>
        /// Same pattern for ListGitignoresTemplates, raised once per received reply.
        /// </summary>
        internal void ExecuteOnListGitignoresTemplates(MiscellaneousApi.ListGitignoresTemplatesApiResponse apiResponse)
        {
            OnListGitignoresTemplates?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorListGitignoresTemplates(Exception exception)
        {
            OnErrorListGitignoresTemplates?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Triggers when API response was received from ListLabelTemplates. 
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnListLabelTemplates;

        /// <summary>
        /// Triggers when API responds with a status other than 2xx. 
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorListLabelTemplates;

        /// <summary>
        /// Same pattern for ListLabelTemplates, raised once per received reply.
        /// </summary>
        internal void ExecuteOnListLabelTemplates(MiscellaneousApi.ListLabelTemplatesApiResponse apiResponse)
        {
            OnListLabelTemplates?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorListLabelTemplates(Exception exception)
        {
            OnErrorListLabelTemplates?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Triggers when API response was received from ListLicenseTemplates. 
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnListLicenseTemplates;

        /// <summary>
        /// Triggers when API responds with a status other than 2xx. 
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorListLicenseTemplates;

        /// <summary>
        /// Same pattern for ListLicenseTemplates, raised once per received reply.
        /// </summary>
        internal void ExecuteOnListLicenseTemplates(MiscellaneousApi.ListLicenseTemplatesApiResponse apiResponse)
        {
            OnListLicenseTemplates?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorListLicenseTemplates(Exception exception)
        {
            OnErrorListLicenseTemplates?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Triggers when API response was received from RenderMarkdown. 
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnRenderMarkdown;

        /// <summary>
        /// Triggers when API responds with a status other than 2xx. 
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorRenderMarkdown;

        /// <summary>
        /// Same pattern for RenderMarkdown; the event args carry the whole response, including the
        /// raw rendered content.
        /// </summary>
        internal void ExecuteOnRenderMarkdown(MiscellaneousApi.RenderMarkdownApiResponse apiResponse)
        {
            OnRenderMarkdown?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorRenderMarkdown(Exception exception)
        {
            OnErrorRenderMarkdown?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Triggers when API response was received from RenderMarkdownRaw. 
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnRenderMarkdownRaw;

        /// <summary>
        /// Triggers when API responds with a status other than 2xx. 
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorRenderMarkdownRaw;

        /// <summary>
        /// Same pattern for RenderMarkdownRaw, kept separate from RenderMarkdown so handlers can
        /// tell the two calls apart.
        /// </summary>
        internal void ExecuteOnRenderMarkdownRaw(MiscellaneousApi.RenderMarkdownRawApiResponse apiResponse)
        {
            OnRenderMarkdownRaw?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorRenderMarkdownRaw(Exception exception)
        {
            OnErrorRenderMarkdownRaw?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Triggers when API response was received from RenderMarkup. 
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnRenderMarkup;

        /// <summary>
        /// Triggers when API responds with a status other than 2xx. 
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorRenderMarkup;

        /// <summary>
        /// Same pattern for RenderMarkup, with its own pair of events so subscribers of the
        /// markdown calls are not triggered.
        /// </summary>
        internal void ExecuteOnRenderMarkup(MiscellaneousApi.RenderMarkupApiResponse apiResponse)
        {
            OnRenderMarkup?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorRenderMarkup(Exception exception)
        {
            OnErrorRenderMarkup?.Invoke(this, new ExceptionEventArgs(exception));
        }
    }
}
