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
/// CreatePullReviewComment represent a review comment for creation api
/// </summary>
public partial class CreatePullReviewComment : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreatePullReviewComment" /> class.
    /// </summary>
    /// <param name="body">body</param>
    /// <param name="newPosition">newPosition</param>
    /// <param name="oldPosition">oldPosition</param>
    /// <param name="path">path</param>
    [JsonConstructor]
    public CreatePullReviewComment(Client.Option<string> body = default, Client.Option<long?> newPosition = default, Client.Option<long?> oldPosition = default, Client.Option<string> path = default)
    {
        BodyOption = body;
        NewPositionOption = newPosition;
        OldPositionOption = oldPosition;
        PathOption = path;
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
    /// Used to track the state of NewPosition
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> NewPositionOption { get; private set; }

    /// <summary>
    /// Gets or Sets NewPosition
    /// </summary>
    [JsonPropertyName("new_position")]
    public long? NewPosition { get { return this.NewPositionOption; } set { this.NewPositionOption = new(value); } }

    /// <summary>
    /// Used to track the state of OldPosition
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> OldPositionOption { get; private set; }

    /// <summary>
    /// Gets or Sets OldPosition
    /// </summary>
    [JsonPropertyName("old_position")]
    public long? OldPosition { get { return this.OldPositionOption; } set { this.OldPositionOption = new(value); } }

    /// <summary>
    /// Used to track the state of Path
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> PathOption { get; private set; }

    /// <summary>
    /// Gets or Sets Path
    /// </summary>
    [JsonPropertyName("path")]
    public string Path { get { return this.PathOption; } set { this.PathOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreatePullReviewComment {\n");
        sb.Append("  Body: ").Append(Body).Append("\n");
        sb.Append("  NewPosition: ").Append(NewPosition).Append("\n");
        sb.Append("  OldPosition: ").Append(OldPosition).Append("\n");
        sb.Append("  Path: ").Append(Path).Append("\n");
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
