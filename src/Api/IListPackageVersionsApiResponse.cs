/*
 * OK carries a List of Package, the same body type as the package list; not found is a flag.
 */
using System.Collections.Generic;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
public interface IListPackageVersionsApiResponse : Mivaza.Net.Client.IApiResponse, Mivaza.Net.Client.IOk<List<Mivaza.Net.Model.Package>> { public bool IsOk { get; } public bool IsNotFound { get; }  }
