#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Mivaza.Net.Model;

/// <summary>
/// WatchInfo represents an API watch status of one repository
/// </summary>
public partial class WatchInfo : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="WatchInfo" /> class.
    /// </summary>
    /// <param name="createdAt">createdAt</param>
    /// <param name="ignored">ignored</param>
    /// <param name="reason">reason</param>
    /// <param name="repositoryUrl">repositoryUrl</param>
    /// <param name="subscribed">subscribed</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public WatchInfo(Client.Option<DateTime?> createdAt = default, Client.Option<bool?> ignored = default, Client.Option<object> reason = default, Client.Option<string> repositoryUrl = default, Client.Option<bool?> subscribed = default, Client.Option<string> url = default)
    {
        CreatedAtOption = createdAt;
        IgnoredOption = ignored;
        ReasonOption = reason;
        RepositoryUrlOption = repositoryUrl;
        SubscribedOption = subscribed;
        UrlOption = url;
    }

    /// <summary>
    /// Used to track the state of CreatedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CreatedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets CreatedAt
    /// </summary>
    [JsonPropertyName("created_at")]
    public DateTime? CreatedAt { get { return this.CreatedAtOption; } set { this.CreatedAtOption = new(value); } }

    /// <summary>
    /// Used to track the state of Ignored
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> IgnoredOption { get; private set; }

    /// <summary>
    /// Gets or Sets Ignored
    /// </summary>
    [JsonPropertyName("ignored")]
    public bool? Ignored { get { return this.IgnoredOption; } set { this.IgnoredOption = new(value); } }

    /// <summary>
    /// Used to track the state of Reason
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<object> ReasonOption { get; private set; }

    /// <summary>
    /// Gets or Sets Reason
    /// </summary>
    [JsonPropertyName("reason")]
    public object Reason { get { return this.ReasonOption.Value; } set { this.ReasonOption = new(value); } }

    /// <summary>
    /// Used to track the state of RepositoryUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> RepositoryUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets RepositoryUrl
    /// </summary>
    [JsonPropertyName("repository_url")]
    public string RepositoryUrl { get { return this.RepositoryUrlOption; } set { this.RepositoryUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of Subscribed
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> SubscribedOption { get; private set; }

    /// <summary>
    /// Gets or Sets Subscribed
    /// </summary>
    [JsonPropertyName("subscribed")]
    public bool? Subscribed { get { return this.SubscribedOption; } set { this.SubscribedOption = new(value); } }

    /// <summary>
    /// Used to track the state of Url
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> UrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets Url
    /// </summary>
    [JsonPropertyName("url")]
    public string Url { get { return this.UrlOption; } set { this.UrlOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class WatchInfo {\n");
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
        sb.Append("  Ignored: ").Append(Ignored).Append("\n");
        sb.Append("  Reason: ").Append(Reason).Append("\n");
        sb.Append("  RepositoryUrl: ").Append(RepositoryUrl).Append("\n");
        sb.Append("  Subscribed: ").Append(Subscribed).Append("\n");
        sb.Append("  Url: ").Append(Url).Append("\n");
        sb.Append("}\n");
        return sb.ToString();
    }

    /// <summary>
    /// To validate all properties of the instance
    /// </summary>
    /// <param name="validationContext">Validation context</param>
    /// <returns>Validation Result</returns>
    IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
    {
        yield break;
    }
}
