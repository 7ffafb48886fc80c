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
/// LicenseTemplateInfo contains information about a license
/// </summary>
public partial class LicenseTemplateInfo : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="LicenseTemplateInfo" /> class.
    /// </summary>
    /// <param name="body">body</param>
    /// <param name="implementation">implementation</param>
    /// <param name="key">key</param>
    /// <param name="name">name</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public LicenseTemplateInfo(Client.Option<string> body = default, Client.Option<string> implementation = default, Client.Option<string> key = default, Client.Option<string> name = default, Client.Option<string> url = default)
    {
        BodyOption = body;
        ImplementationOption = implementation;
        KeyOption = key;
        NameOption = name;
        UrlOption = url;
    }

    /// <summary>
    /// Used to track the state of Body
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> BodyOption { get; private set; }

    /// <summary>
    /// Gets or Sets Body
    /// </summary>
    [JsonPropertyName("body")]
    public string Body { get { return this.BodyOption; } set { this.BodyOption = new(value); } }

    /// <summary>
    /// Used to track the state of Implementation
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ImplementationOption { get; private set; }

    /// <summary>
    /// Gets or Sets Implementation
    /// </summary>
    [JsonPropertyName("implementation")]
    public string Implementation { get { return this.ImplementationOption; } set { this.ImplementationOption = new(value); } }

    /// <summary>
    /// Used to track the state of Key
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> KeyOption { get; private set; }

    /// <summary>
    /// Gets or Sets Key
    /// </summary>
    [JsonPropertyName("key")]
    public string Key { get { return this.KeyOption; } set { this.KeyOption = new(value); } }

    /// <summary>
    /// Used to track the state of Name
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> NameOption { get; private set; }

    /// <summary>
    /// Gets or Sets Name
    /// </summary>
    [JsonPropertyName("name")]
    public string Name { get { return this.NameOption; } set { this.NameOption = new(value); } }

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
        sb.Append("class LicenseTemplateInfo {\n");
        sb.Append("  Body: ").Append(Body).Append("\n");
        sb.Append("  Implementation: ").Append(Implementation).Append("\n");
        sb.Append("  Key: ").Append(Key).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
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
