/*
 * Declares the client contract for a group of server lookups and renderers: template listings and
 * details, node info, signing key, version, and markdown or markup rendering. Every operation
 * appears twice, as an Async and an OrDefaultAsync method, with identical parameters and the same
 * response interface, so code that inspects the response works with either form. All methods take
 * an optional CancellationToken last and return a Task of the operation's response interface,
 * never a model directly. Typed bodies are reached through that interface, for example IOk of List
 * of string for the gitignore listing.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Mivaza.Net.Client;
using Mivaza.Net.Model;
namespace Mivaza.Net.Api;
/// <summary>
/// Inherits IApi; the members below add one Events getter and twelve operations, each in two forms.
/// </summary>
public interface IMiscellaneousApi : Mivaza.Net.Api.IApi
{
    /// <summary>
    /// Read-only here: callers reach the MiscellaneousApiEvents object through this getter but
    /// cannot replace it through the interface.
    /// </summary>
    Mivaza.Net.Api.MiscellaneousApiEvents Events { get; }
    /// <summary>
    /// The name is a required string with no Option wrapper, so every call must supply it; the
    /// gitignore, label and license info pairs all share this signature.
    /// </summary>
    System.Threading.Tasks.Task<Mivaza.Net.Api.IGetGitignoreTemplateInfoApiResponse> GetGitignoreTemplateInfoAsync(string name, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IGetGitignoreTemplateInfoApiResponse> GetGitignoreTemplateInfoOrDefaultAsync(string name, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IGetLabelTemplateInfoApiResponse> GetLabelTemplateInfoAsync(string name, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IGetLabelTemplateInfoApiResponse> GetLabelTemplateInfoOrDefaultAsync(string name, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IGetLicenseTemplateInfoApiResponse> GetLicenseTemplateInfoAsync(string name, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IGetLicenseTemplateInfoApiResponse> GetLicenseTemplateInfoOrDefaultAsync(string name, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// The node info, signing key and version lookups take no arguments other than the token.
    /// </summary>
    System.Threading.Tasks.Task<Mivaza.Net.Api.IGetNodeInfoApiResponse> GetNodeInfoAsync(System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IGetNodeInfoApiResponse> GetNodeInfoOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IGetSigningKeyApiResponse> GetSigningKeyAsync(System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IGetSigningKeyApiResponse> GetSigningKeyOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IGetVersionApiResponse> GetVersionAsync(System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IGetVersionApiResponse> GetVersionOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// The list calls take no filters or paging; ListLicenseTemplates differs only in that its
    /// response body is a List of LicensesTemplateListEntry instead of strings.
    /// </summary>
    System.Threading.Tasks.Task<Mivaza.Net.Api.IListGitignoresTemplatesApiResponse> ListGitignoresTemplatesAsync(System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IListGitignoresTemplatesApiResponse> ListGitignoresTemplatesOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IListLabelTemplatesApiResponse> ListLabelTemplatesAsync(System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IListLabelTemplatesApiResponse> ListLabelTemplatesOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IListLicenseTemplatesApiResponse> ListLicenseTemplatesAsync(System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IListLicenseTemplatesApiResponse> ListLicenseTemplatesOrDefaultAsync(System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// The body is an Option of MarkdownOption that defaults to the default Option value, so the
    /// call compiles with no body; RenderMarkdownRaw instead requires a plain string.
    /// </summary>
    System.Threading.Tasks.Task<Mivaza.Net.Api.IRenderMarkdownApiResponse> RenderMarkdownAsync(Option<Mivaza.Net.Model.MarkdownOption> body = default, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IRenderMarkdownApiResponse> RenderMarkdownOrDefaultAsync(Option<Mivaza.Net.Model.MarkdownOption> body = default, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Raw variant: the body is a required string rather than an Option, so there is no case where
    /// the body is left out.
    /// </summary>
    System.Threading.Tasks.Task<Mivaza.Net.Api.IRenderMarkdownRawApiResponse> RenderMarkdownRawAsync(string body, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IRenderMarkdownRawApiResponse> RenderMarkdownRawOrDefaultAsync(string body, System.Threading.CancellationToken cancellationToken = default);
    /// <summary>
    /// Mirrors RenderMarkdownAsync, but with an Option of MarkupOption as the body.
    /// </summary>
    System.Threading.Tasks.Task<Mivaza.Net.Api.IRenderMarkupApiResponse> RenderMarkupAsync(Option<Mivaza.Net.Model.MarkupOption> body = default, System.Threading.CancellationToken cancellationToken = default);
    System.Threading.Tasks.Task<Mivaza.Net.Api.IRenderMarkupApiResponse> RenderMarkupOrDefaultAsync(Option<Mivaza.Net.Model.MarkupOption> body = default, System.Threading.CancellationToken cancellationToken = default);
}
