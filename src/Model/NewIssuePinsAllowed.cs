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
/// NewIssuePinsAllowed represents whether new issue pins are allowed
/// </summary>
public partial class NewIssuePinsAllowed : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NewIssuePinsAllowed" /> class.
    /// </summary>
    /// <param name="issues">issues</param>
    /// <param name="pullRequests">pullRequests</param>
    [JsonConstructor]
    public NewIssuePinsAllowed(Client.Option<bool?> issues = default, Client.Option<bool?> pullRequests = default)
    {
        IssuesOption = issues;
        PullRequestsOption = pullRequests;
    }

    /// <summary>
    /// Used to track the state of Issues
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> IssuesOption { get; private set; }

    /// <summary>
    /// Gets or Sets Issues
    /// </summary>
    [JsonPropertyName("issues")]
    public bool? Issues { get { return this.IssuesOption; } set { this.IssuesOption = new(value); } }

    /// <summary>
    /// Used to track the state of PullRequests
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> PullRequestsOption { get; private set; }

    /// <summary>
    /// Gets or Sets PullRequests
    /// </summary>
    [JsonPropertyName("pull_requests")]
    public bool? PullRequests { get { return this.PullRequestsOption; } set { this.PullRequestsOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class NewIssuePinsAllowed {\n");
        sb.Append("  Issues: ").Append(Issues).Append("\n");
        sb.Append("  PullRequests: ").Append(PullRequests).Append("\n");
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

/// <summary>
/// A Json converter for type <see cref="NewIssuePinsAllowed" />
/// </summary>
public class NewIssuePinsAllowedJsonConverter : JsonConverter<NewIssuePinsAllowed>
{
    /// <summary>
    /// Deserializes json to <see cref="NewIssuePinsAllowed" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override NewIssuePinsAllowed Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<bool?> issues = default;
        Client.Option<bool?> pullRequests = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "issues":
                        issues = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "pull_requests":
                        pullRequests = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    default:
                        break;
                }
            }
        }

        if (issues.IsSet && issues.Value == null)
            throw new ArgumentNullException(nameof(issues), "Property is not nullable for class NewIssuePinsAllowed.");

        if (pullRequests.IsSet && pullRequests.Value == null)
            throw new ArgumentNullException(nameof(pullRequests), "Property is not nullable for class NewIssuePinsAllowed.");

        return new NewIssuePinsAllowed(issues, pullRequests);
    }

    /// <summary>
    /// Serializes a <see cref="NewIssuePinsAllowed" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="newIssuePinsAllowed"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, NewIssuePinsAllowed newIssuePinsAllowed, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, newIssuePinsAllowed, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="NewIssuePinsAllowed" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="newIssuePinsAllowed"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, NewIssuePinsAllowed newIssuePinsAllowed, JsonSerializerOptions jsonSerializerOptions)
    {
        if (newIssuePinsAllowed.IssuesOption.IsSet)
            writer.WriteBoolean("issues", newIssuePinsAllowed.IssuesOption.Value!.Value);

        if (newIssuePinsAllowed.PullRequestsOption.IsSet)
            writer.WriteBoolean("pull_requests", newIssuePinsAllowed.PullRequestsOption.Value!.Value);
    }
}
