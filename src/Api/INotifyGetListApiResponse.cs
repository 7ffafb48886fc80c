/*
 * Only an OK flag, typed with a List of NotificationThread; no error flags are declared.
 */
using System.Collections.Generic;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface INotifyGetListApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.NotificationThread>> { public bool IsOk { get; }  }
