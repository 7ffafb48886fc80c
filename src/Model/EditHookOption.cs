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
/// EditHookOption options when modify one hook
/// </summary>
public partial class EditHookOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EditHookOption" /> class.
    /// </summary>
    /// <param name="active">active</param>
    /// <param name="authorizationHeader">authorizationHeader</param>
    /// <param name="branchFilter">branchFilter</param>
    /// <param name="config">config</param>
    /// <param name="events">events</param>
    [JsonConstructor]
    public EditHookOption(Client.Option<bool?> active = default, Client.Option<string> authorizationHeader = default, Client.Option<string> branchFilter = default, Client.Option<Dictionary<string, string>> config = default, Client.Option<List<string>> events = default)
    {
        ActiveOption = active;
        AuthorizationHeaderOption = authorizationHeader;
        BranchFilterOption = branchFilter;
        ConfigOption = config;
        EventsOption = events;
    }

    /// <summary>
    /// Used to track the state of Active
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> ActiveOption { get; private set; }

    /// <summary>
    /// Gets or Sets Active
    /// </summary>
    [JsonPropertyName("active")]
    public bool? Active { get { return this.ActiveOption; } set { this.ActiveOption = new(value); } }

    /// <summary>
    /// Used to track the state of AuthorizationHeader
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> AuthorizationHeaderOption { get; private set; }

    /// <summary>
    /// Gets or Sets AuthorizationHeader
    /// </summary>
    [JsonPropertyName("authorization_header")]
    public string AuthorizationHeader { get { return this.AuthorizationHeaderOption; } set { this.AuthorizationHeaderOption = new(value); } }

    /// <summary>
    /// Used to track the state of BranchFilter
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> BranchFilterOption { get; private set; }

    /// <summary>
    /// Gets or Sets BranchFilter
    /// </summary>
    [JsonPropertyName("branch_filter")]
    public string BranchFilter { get { return this.BranchFilterOption; } set { this.BranchFilterOption = new(value); } }

    /// <summary>
    /// Used to track the state of Config
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Dictionary<string, string>> ConfigOption { get; private set; }

    /// <summary>
    /// Gets or Sets Config
    /// </summary>
    [JsonPropertyName("config")]
    public Dictionary<string, string> Config { get { return this.ConfigOption; } set { this.ConfigOption = new(value); } }

    /// <summary>
    /// Used to track the state of Events
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> EventsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Events
    /// </summary>
    [JsonPropertyName("events")]
    public List<string> Events { get { return this.EventsOption; } set { this.EventsOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class EditHookOption {\n");
        sb.Append("  Active: ").Append(Active).Append("\n");
        sb.Append("  AuthorizationHeader: ").Append(AuthorizationHeader).Append("\n");
        sb.Append("  BranchFilter: ").Append(BranchFilter).Append("\n");
        sb.Append("  Config: ").Append(Config).Append("\n");
        sb.Append("  Events: ").Append(Events).Append("\n");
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
