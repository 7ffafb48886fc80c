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
/// TrackedTime worked time for an issue / pr
/// </summary>
public partial class TrackedTime : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="TrackedTime" /> class.
    /// </summary>
    /// <param name="created">created</param>
    /// <param name="id">id</param>
    /// <param name="issue">issue</param>
    /// <param name="issueId">issueId</param>
    /// <param name="time">time</param>
    /// <param name="userId">userId</param>
    /// <param name="userName">userName</param>
    [JsonConstructor]
    public TrackedTime(Client.Option<DateTime?> created = default, Client.Option<long?> id = default, Client.Option<Issue> issue = default, Client.Option<long?> issueId = default, Client.Option<long?> time = default, Client.Option<long?> userId = default, Client.Option<string> userName = default)
    {
        CreatedOption = created;
        IdOption = id;
        IssueOption = issue;
        IssueIdOption = issueId;
        TimeOption = time;
        UserIdOption = userId;
        UserNameOption = userName;
    }

    /// <summary>
    /// Used to track the state of Created
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CreatedOption { get; private set; }

    /// <summary>
    /// Gets or Sets Created
    /// </summary>
    [JsonPropertyName("created")]
    public DateTime? Created { get { return this.CreatedOption; } set { this.CreatedOption = new(value); } }

    /// <summary>
    /// Used to track the state of Id
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> IdOption { get; private set; }

    /// <summary>
    /// Gets or Sets Id
    /// </summary>
    [JsonPropertyName("id")]
    public long? Id { get { return this.IdOption; } set { this.IdOption = new(value); } }

    /// <summary>
    /// Used to track the state of Issue
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<Issue> IssueOption { get; private set; }

    /// <summary>
    /// Gets or Sets Issue
    /// </summary>
    [JsonPropertyName("issue")]
    public Issue Issue { get { return this.IssueOption; } set { this.IssueOption = new(value); } }

    /// <summary>
    /// Used to track the state of IssueId
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> IssueIdOption { get; private set; }

    /// <summary>
    /// Gets or Sets IssueId
    /// </summary>
    [JsonPropertyName("issue_id")]
    public long? IssueId { get { return this.IssueIdOption; } set { this.IssueIdOption = new(value); } }

    /// <summary>
    /// Used to track the state of Time
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> TimeOption { get; private set; }

    /// <summary>
    /// Gets or Sets Time
    /// </summary>
    [JsonPropertyName("time")]
    public long? Time { get { return this.TimeOption; } set { this.TimeOption = new(value); } }

    /// <summary>
    /// Used to track the state of UserId
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> UserIdOption { get; private set; }

    /// <summary>
    /// Gets or Sets UserId
    /// </summary>
    [JsonPropertyName("user_id")]
    public long? UserId { get { return this.UserIdOption; } set { this.UserIdOption = new(value); } }

    /// <summary>
    /// Used to track the state of UserName
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> UserNameOption { get; private set; }

    /// <summary>
    /// Gets or Sets UserName
    /// </summary>
    [JsonPropertyName("user_name")]
    public string UserName { get { return this.UserNameOption; } set { this.UserNameOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class TrackedTime {\n");
        sb.Append("  Created: ").Append(Created).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Issue: ").Append(Issue).Append("\n");
        sb.Append("  IssueId: ").Append(IssueId).Append("\n");
        sb.Append("  Time: ").Append(Time).Append("\n");
        sb.Append("  UserId: ").Append(UserId).Append("\n");
        sb.Append("  UserName: ").Append(UserName).Append("\n");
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
