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
/// CreateOrUpdateSecretOption options when creating or updating a secret
/// </summary>
public partial class CreateOrUpdateSecretOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateOrUpdateSecretOption" /> class.
    /// </summary>
    /// <param name="data">data</param>
    /// <param name="description">description</param>
    [JsonConstructor]
    public CreateOrUpdateSecretOption(string data, Client.Option<string> description = default)
    {
        Data = data;
        DescriptionOption = description;
    }

    /// <summary>
    /// Gets or Sets Data
    /// </summary>
    [JsonPropertyName("data")]
    public string Data { get; set; }

    /// <summary>
    /// Used to track the state of Description
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> DescriptionOption { get; private set; }

    /// <summary>
    /// Gets or Sets Description
    /// </summary>
    [JsonPropertyName("description")]
    public string Description { get { return this.DescriptionOption; } set { this.DescriptionOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateOrUpdateSecretOption {\n");
        sb.Append("  Data: ").Append(Data).Append("\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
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
