using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model;
/// <summary>
/// CreateStatusOption holds the information needed to create a new CommitStatus for a Commit
/// </summary>
public class CreateStatusOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateStatusOption" /> class.
    /// </summary>
    /// <param name="context">context.</param>
    /// <param name="description">description.</param>
    /// <param name="state">state.</param>
    /// <param name="targetUrl">target_url.</param>
    [JsonConstructorAttribute]
    public CreateStatusOption(Option<string> context = default, Option<string> description = default, Option<string> state = default, Option<string> targetUrl = default)
    {
        // Each property keeps an Option so set and unset can be told apart. With no arguments, all
        // four stay unset. Assigning a property through its setter, even to null, replaces the
        // Option with a set one.
        ContextOption = context;
        DescriptionOption = description;
        StateOption = state;
        TargetUrlOption = targetUrl;
    }

    /// <summary>
    /// Used to track the state of Context
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Option<string> ContextOption { get; private set; }
    /// <summary>
    /// Gets or Sets Context
    /// </summary>
    [JsonPropertyName("context")]
    public string Context { get { return this.ContextOption; } set { this.ContextOption = new Option<string>(value); } }

    /// <summary>
    /// Used to track the state of Description
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Option<string> DescriptionOption { get; private set; }
    /// <summary>
    /// Gets or Sets Description
    /// </summary>
    [JsonPropertyName("description")]
    public string Description { get { return this.DescriptionOption; } set { this.DescriptionOption = new Option<string>(value); } }

    /// <summary>
    /// Used to track the state of State
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Option<string> StateOption { get; private set; }
    /// <summary>
    /// Gets or Sets State
    /// </summary>
    [JsonPropertyName("state")]
    public string State { get { return this.StateOption; } set { this.StateOption = new Option<string>(value); } }

    /// <summary>
    /// Used to track the state of TargetUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Option<string> TargetUrlOption { get; private set; }
    /// <summary>
    /// Gets or Sets TargetUrl
    /// </summary>
    [JsonPropertyName("target_url")]
    public string TargetUrl { get { return this.TargetUrlOption; } set { this.TargetUrlOption = new Option<string>(value); } }
    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // For debugging only; each property is listed on its own line.
        var sb = new StringBuilder();
        sb.Append("class CreateStatusOption {\n");
        // StringBuilder.Append adds nothing for a null string, so an unset or null value shows as
        // an empty field.
        sb.Append("  Context: ").Append(Context).Append("\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
        sb.Append("  State: ").Append(State).Append("\n");
        sb.Append("  TargetUrl: ").Append(TargetUrl).Append("\n");
        sb.Append("}\n");
        return sb.ToString();
    }
    /// <summary>
    /// To validate all properties of the instance
    /// </summary>
    /// <param name="validationContext">Validation context</param>
    /// <returns>Validation Result</returns>
    IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
    {
        // No rules are checked, so validation always succeeds with no results. A missing or empty
        // state is not rejected here.
        yield break;
    }
}
