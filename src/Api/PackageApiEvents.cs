using System;
using System.Net.Http;
using Mivaza.Net.Model;
using Mivaza.Net.Client;
using System.Text.Json;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Holds one success event and one error event per package operation; the Execute methods are
    /// internal, so only this assembly raises them, while any caller can subscribe.
    /// </summary>
    public class PackageApiEvents
    {
        /// <summary>
        /// Occurs after the DeletePackage API response has been created
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnDeletePackage;

        /// <summary>
        /// Occurs when an error occurs in DeletePackage.
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorDeletePackage;

        /// <summary>
        /// Handlers run synchronously on the caller's thread, so a slow or throwing handler delays
        /// or breaks the operation that raised it.
        /// </summary>
        internal void ExecuteOnDeletePackage(PackageApi.DeletePackageApiResponse apiResponse)
        {
            // The null-conditional invoke reads the delegate once, so an unsubscribe racing with
            // the call cannot cause a NullReferenceException; with no subscribers nothing happens.
            OnDeletePackage?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        /// <summary>
        /// Only reports the exception to subscribers; whether it is then rethrown is left to the
        /// caller of this method.
        /// </summary>
        internal void ExecuteOnErrorDeletePackage(Exception exception)
        {
            // If an error handler itself throws, that exception propagates from here and replaces
            // the one being reported.
            OnErrorDeletePackage?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Occurs after the GetLatestPackageVersion API response has been created
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnGetLatestPackageVersion;

        /// <summary>
        /// Occurs when an error occurs in GetLatestPackageVersion.
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorGetLatestPackageVersion;

        /// <summary>
        /// Same pattern as the delete event: the response is wrapped in ApiResponseEventArgs and
        /// the sender is this events object, not the API client.
        /// </summary>
        internal void ExecuteOnGetLatestPackageVersion(PackageApi.GetLatestPackageVersionApiResponse apiResponse)
        {
            OnGetLatestPackageVersion?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorGetLatestPackageVersion(Exception exception)
        {
            OnErrorGetLatestPackageVersion?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Occurs after the GetPackage API response has been created
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnGetPackage;

        /// <summary>
        /// Occurs when an error occurs in GetPackage.
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorGetPackage;

        /// <summary>
        /// Same pattern as the other operations; each one has its own pair of events, so
        /// subscribing to one never fires for another.
        /// </summary>
        internal void ExecuteOnGetPackage(PackageApi.GetPackageApiResponse apiResponse)
        {
            OnGetPackage?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorGetPackage(Exception exception)
        {
            OnErrorGetPackage?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Occurs after the LinkPackage API response has been created
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnLinkPackage;

        /// <summary>
        /// Occurs when an error occurs in LinkPackage.
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorLinkPackage;

        /// <summary>
        /// Same pattern as the other operations; subscribers receive the typed response, wrapped in
        /// ApiResponseEventArgs.
        /// </summary>
        internal void ExecuteOnLinkPackage(PackageApi.LinkPackageApiResponse apiResponse)
        {
            OnLinkPackage?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorLinkPackage(Exception exception)
        {
            OnErrorLinkPackage?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Occurs after the ListPackageFiles API response has been created
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnListPackageFiles;

        /// <summary>
        /// Occurs when an error occurs in ListPackageFiles.
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorListPackageFiles;

        /// <summary>
        /// Same pattern as the other operations; subscribers receive the typed response, wrapped in
        /// ApiResponseEventArgs.
        /// </summary>
        internal void ExecuteOnListPackageFiles(PackageApi.ListPackageFilesApiResponse apiResponse)
        {
            OnListPackageFiles?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorListPackageFiles(Exception exception)
        {
            OnErrorListPackageFiles?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Occurs after the ListPackageVersions API response has been created
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnListPackageVersions;

        /// <summary>
        /// Occurs when an error occurs in ListPackageVersions.
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorListPackageVersions;

        /// <summary>
        /// Same pattern as the other operations; subscribers receive the typed response, wrapped in
        /// ApiResponseEventArgs.
        /// </summary>
        internal void ExecuteOnListPackageVersions(PackageApi.ListPackageVersionsApiResponse apiResponse)
        {
            OnListPackageVersions?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorListPackageVersions(Exception exception)
        {
            OnErrorListPackageVersions?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Occurs after the ListPackages API response has been created
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnListPackages;

        /// <summary>
        /// Occurs when an error occurs in ListPackages.
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorListPackages;

        /// <summary>
        /// Same pattern as the other operations; subscribers receive the typed response, wrapped in
        /// ApiResponseEventArgs.
        /// </summary>
        internal void ExecuteOnListPackages(PackageApi.ListPackagesApiResponse apiResponse)
        {
            OnListPackages?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorListPackages(Exception exception)
        {
            OnErrorListPackages?.Invoke(this, new ExceptionEventArgs(exception));
        }

        /// <summary>
        /// Occurs after the UnlinkPackage API response has been created
        /// </summary>
        public event EventHandler<ApiResponseEventArgs>? OnUnlinkPackage;

        /// <summary>
        /// Occurs when an error occurs in UnlinkPackage.
        /// </summary>
        public event EventHandler<ExceptionEventArgs>? OnErrorUnlinkPackage;

        /// <summary>
        /// Same pattern as the other operations; with no subscribers, raising the event does
        /// nothing.
        /// </summary>
        internal void ExecuteOnUnlinkPackage(PackageApi.UnlinkPackageApiResponse apiResponse)
        {
            OnUnlinkPackage?.Invoke(this, new ApiResponseEventArgs(apiResponse));
        }

        internal void ExecuteOnErrorUnlinkPackage(Exception exception)
        {
            OnErrorUnlinkPackage?.Invoke(this, new ExceptionEventArgs(exception));
        }
    }
}
