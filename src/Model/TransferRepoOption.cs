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
/// TransferRepoOption options when transfer a repository's ownership
/// </summary>
public partial class TransferRepoOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TransferRepoOption" /> class.
    /// </summary>
    /// <param name="newOwner">newOwner</param>
    /// <param name="teamIds">teamIds</param>
    [JsonConstructor]
    public TransferRepoOption(string newOwner, Client.Option<List<long>> teamIds = default)
    {
        NewOwner = newOwner;
        TeamIdsOption = teamIds;
    }

    /// <summary>
    /// Gets or Sets NewOwner
    /// </summary>
    [JsonPropertyName("new_owner")]
    public string NewOwner { get; set; }

    /// <summary>
    /// Used to track the state of TeamIds
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<long>> TeamIdsOption { get; private set; }

    /// <summary>
    /// Gets or Sets TeamIds
    /// </summary>
    [JsonPropertyName("team_ids")]
    public List<long> TeamIds { get { return this.TeamIdsOption; } set { this.TeamIdsOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class TransferRepoOption {\n");
        sb.Append("  NewOwner: ").Append(NewOwner).Append("\n");
        sb.Append("  TeamIds: ").Append(TeamIds).Append("\n");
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
