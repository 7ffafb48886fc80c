using System;

using Mivaza.Net.Client;

namespace Mivaza.Net.Api
{
    /// <summary>
    /// Holds one success event and one error event per notification request; each Execute method
    /// raises its event for all current subscribers on the calling thread.
    /// </summary>
    public class NotificationApiEvents
    {
        
       /// <summary>
       /// Subscribers receive the typed response only as the ApiResponseEventArgs payload and must
       /// cast it to the matching response type.
       /// </summary>
       public event EventHandler<ApiResponseEventArgs> OnNotifyGetList;
       /// <summary>
       /// Raised instead of OnNotifyGetList when the request throws; the original exception is
       /// wrapped, not rethrown here.
       /// </summary>
       public event EventHandler<ExceptionEventArgs> OnErrorNotifyGetList;

        /// <summary>
        /// Executes when the NotifyGetList event is fired.
        /// </summary>
       internal void ExecuteOnNotifyGetList(Mivaza.Net.Api.NotificationApi.NotifyGetListApiResponse apiResponse)
       {
           // The null-conditional call reads the delegate once, so a handler removed on another
           // thread between the check and the call cannot cause a NullReferenceException; with no
           // subscribers nothing is raised and the response is dropped.
           OnNotifyGetList?.Invoke(this, new ApiResponseEventArgs(apiResponse));
       }

        /// <summary>
        /// Executes when the NotifyGetList event is fired.
        /// </summary>
       internal void ExecuteOnErrorNotifyGetList(Exception exception)
       {
           // An exception thrown by a subscriber propagates to the caller of this method and stops
           // later subscribers from running.
           OnErrorNotifyGetList?.Invoke(this, new ExceptionEventArgs(exception));
       }
        
       /// <summary>
       /// The repository-scoped counterpart of OnNotifyGetList, with its own separate subscriber
       /// list.
       /// </summary>
       public event EventHandler<ApiResponseEventArgs> OnNotifyGetRepoList;
       public event EventHandler<ExceptionEventArgs> OnErrorNotifyGetRepoList;

        /// <summary>
        /// Executes when the NotifyGetRepoList event is fired.
        /// </summary>
       internal void ExecuteOnNotifyGetRepoList(Mivaza.Net.Api.NotificationApi.NotifyGetRepoListApiResponse apiResponse)
       {
           OnNotifyGetRepoList?.Invoke(this, new ApiResponseEventArgs(apiResponse));
       }

        /// <summary>
        /// Executes when the NotifyGetRepoList event is fired.
        /// </summary>
       internal void ExecuteOnErrorNotifyGetRepoList(Exception exception)
       {
           OnErrorNotifyGetRepoList?.Invoke(this, new ExceptionEventArgs(exception));
       }
        
       /// <summary>
       /// Raised for reading a single notification thread.
       /// </summary>
       public event EventHandler<ApiResponseEventArgs> OnNotifyGetThread;
       public event EventHandler<ExceptionEventArgs> OnErrorNotifyGetThread;

        /// <summary>
        /// Executes when the NotifyGetThread event is fired.
        /// </summary>
       internal void ExecuteOnNotifyGetThread(Mivaza.Net.Api.NotificationApi.NotifyGetThreadApiResponse apiResponse)
       {
           OnNotifyGetThread?.Invoke(this, new ApiResponseEventArgs(apiResponse));
       }

        /// <summary>
        /// Executes when the NotifyGetThread event is fired.
        /// </summary>
       internal void ExecuteOnErrorNotifyGetThread(Exception exception)
       {
           OnErrorNotifyGetThread?.Invoke(this, new ExceptionEventArgs(exception));
       }
        
       /// <summary>
       /// Raised when the check for new notifications completes.
       /// </summary>
       public event EventHandler<ApiResponseEventArgs> OnNotifyNewAvailable;
       public event EventHandler<ExceptionEventArgs> OnErrorNotifyNewAvailable;

        /// <summary>
        /// Executes when the NotifyNewAvailable event is fired.
        /// </summary>
       internal void ExecuteOnNotifyNewAvailable(Mivaza.Net.Api.NotificationApi.NotifyNewAvailableApiResponse apiResponse)
       {
           OnNotifyNewAvailable?.Invoke(this, new ApiResponseEventArgs(apiResponse));
       }

        /// <summary>
        /// Executes when the NotifyNewAvailable event is fired.
        /// </summary>
       internal void ExecuteOnErrorNotifyNewAvailable(Exception exception)
       {
           OnErrorNotifyNewAvailable?.Invoke(this, new ExceptionEventArgs(exception));
       }
        
       /// <summary>
       /// Raised when marking notifications as read completes, across all repositories.
       /// </summary>
       public event EventHandler<ApiResponseEventArgs> OnNotifyReadList;
       public event EventHandler<ExceptionEventArgs> OnErrorNotifyReadList;

        /// <summary>
        /// Executes when the NotifyReadList event is fired.
        /// </summary>
       internal void ExecuteOnNotifyReadList(Mivaza.Net.Api.NotificationApi.NotifyReadListApiResponse apiResponse)
       {
           OnNotifyReadList?.Invoke(this, new ApiResponseEventArgs(apiResponse));
       }

        /// <summary>
        /// Executes when the NotifyReadList event is fired.
        /// </summary>
       internal void ExecuteOnErrorNotifyReadList(Exception exception)
       {
           OnErrorNotifyReadList?.Invoke(this, new ExceptionEventArgs(exception));
       }
        
       /// <summary>
       /// Raised when marking notifications as read completes for one repository.
       /// </summary>
       public event EventHandler<ApiResponseEventArgs> OnNotifyReadRepoList;
       public event EventHandler<ExceptionEventArgs> OnErrorNotifyReadRepoList;

        /// <summary>
        /// Executes when the NotifyReadRepoList event is fired.
        /// </summary>
       internal void ExecuteOnNotifyReadRepoList(Mivaza.Net.Api.NotificationApi.NotifyReadRepoListApiResponse apiResponse)
       {
           OnNotifyReadRepoList?.Invoke(this, new ApiResponseEventArgs(apiResponse));
       }

        /// <summary>
        /// Executes when the NotifyReadRepoList event is fired.
        /// </summary>
       internal void ExecuteOnErrorNotifyReadRepoList(Exception exception)
       {
           OnErrorNotifyReadRepoList?.Invoke(this, new ExceptionEventArgs(exception));
       }
        
       /// <summary>
       /// Raised when marking a single notification thread as read completes.
       /// </summary>
       public event EventHandler<ApiResponseEventArgs> OnNotifyReadThread;
       public event EventHandler<ExceptionEventArgs> OnErrorNotifyReadThread;

        /// <summary>
        /// Executes when the NotifyReadThread event is fired.
        /// </summary>
       internal void ExecuteOnNotifyReadThread(Mivaza.Net.Api.NotificationApi.NotifyReadThreadApiResponse apiResponse)
       {
           OnNotifyReadThread?.Invoke(this, new ApiResponseEventArgs(apiResponse));
       }

        /// <summary>
        /// Executes when the NotifyReadThread event is fired.
        /// </summary>
       internal void ExecuteOnErrorNotifyReadThread(Exception exception)
       {
           OnErrorNotifyReadThread?.Invoke(this, new ExceptionEventArgs(exception));
       }
        
    }
}
