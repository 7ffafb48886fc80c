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
/// Reference represents a Git reference
/// </summary>
public partial class Reference : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Reference" /> class.
    /// </summary>
    /// <param name="varObject">varObject</param>
    /// <param name="varRef">varRef</param>
    /// <param name="url">url</param>
    [JsonConstructor]
    public Reference(Client.Option<GitObject> varObject = default, Client.Option<string> varRef = default, Client.Option<string> url = default)
    {
        ObjectOption = varObject;
        RefOption = varRef;
        UrlOption = url;
    }

    /// <summary>
    /// Used to track the state of Object
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<GitObject> ObjectOption { get; private set; }

    /// <summary>
    /// Gets or Sets Object
    /// </summary>
    [JsonPropertyName("object")]
    public GitObject Object { get { return this.ObjectOption; } set { this.ObjectOption = new(value); } }

    /// <summary>
    /// Used to track the state of Ref
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> RefOption { get; private set; }

    /// <summary>
    /// Gets or Sets Ref
    /// </summary>
    [JsonPropertyName("ref")]
    public string Ref { get { return this.RefOption; } set { this.RefOption = new(value); } }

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
        sb.Append("class Reference {\n");
        sb.Append("  Object: ").Append(Object).Append("\n");
        sb.Append("  Ref: ").Append(Ref).Append("\n");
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
