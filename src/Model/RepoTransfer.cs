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
/// RepoTransfer represents a pending repo transfer
/// </summary>
public partial class RepoTransfer : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="RepoTransfer" /> class.
    /// </summary>
    /// <param name="doer">doer</param>
    /// <param name="newOwner">newOwner</param>
    /// <param name="teamIds">teamIds</param>
    [JsonConstructor]
    public RepoTransfer(Client.Option<User> doer = default, Client.Option<string> newOwner = default, Client.Option<List<long>> teamIds = default)
    {
        DoerOption = doer;
        NewOwnerOption = newOwner;
        TeamIdsOption = teamIds;
    }

    /// <summary>
    /// Used to track the state of Doer
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<User> DoerOption { get; private set; }

    /// <summary>
    /// Gets or Sets Doer
    /// </summary>
    [JsonPropertyName("doer")]
    public User Doer { get { return this.DoerOption; } set { this.DoerOption = new(value); } }

    /// <summary>
    /// Used to track the state of NewOwner
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> NewOwnerOption { get; private set; }

    /// <summary>
    /// Gets or Sets NewOwner
    /// </summary>
    [JsonPropertyName("new_owner")]
    public string NewOwner { get { return this.NewOwnerOption; } set { this.NewOwnerOption = new(value); } }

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
        sb.Append("class RepoTransfer {\n");
        sb.Append("  Doer: ").Append(Doer).Append("\n");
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

/// <summary>
/// A Json converter for type <see cref="RepoTransfer" />
/// </summary>
public class RepoTransferJsonConverter : JsonConverter<RepoTransfer>
{
    /// <summary>
    /// Deserializes json to <see cref="RepoTransfer" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override RepoTransfer Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<User> doer = default;
        Client.Option<string> newOwner = default;
        Client.Option<List<long>> teamIds = default;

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
                    case "doer":
                        doer = new Client.Option<User>(JsonSerializer.Deserialize<User>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "new_owner":
                        newOwner = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "team_ids":
                        teamIds = new Client.Option<List<long>>(JsonSerializer.Deserialize<List<long>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        if (doer.IsSet && doer.Value == null)
            throw new ArgumentNullException(nameof(doer), "Property is not nullable for class RepoTransfer.");

        if (newOwner.IsSet && newOwner.Value == null)
            throw new ArgumentNullException(nameof(newOwner), "Property is not nullable for class RepoTransfer.");

        if (teamIds.IsSet && teamIds.Value == null)
            throw new ArgumentNullException(nameof(teamIds), "Property is not nullable for class RepoTransfer.");

        return new RepoTransfer(doer, newOwner, teamIds);
    }

    /// <summary>
    /// Serializes a <see cref="RepoTransfer" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="repoTransfer"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, RepoTransfer repoTransfer, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, repoTransfer, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="RepoTransfer" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="repoTransfer"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, RepoTransfer repoTransfer, JsonSerializerOptions jsonSerializerOptions)
    {
        if (repoTransfer.DoerOption.IsSet && repoTransfer.Doer == null)
            throw new ArgumentNullException(nameof(repoTransfer.Doer), "Property is required for class RepoTransfer.");

        if (repoTransfer.NewOwnerOption.IsSet && repoTransfer.NewOwner == null)
            throw new ArgumentNullException(nameof(repoTransfer.NewOwner), "Property is required for class RepoTransfer.");

        if (repoTransfer.TeamIdsOption.IsSet && repoTransfer.TeamIds == null)
            throw new ArgumentNullException(nameof(repoTransfer.TeamIds), "Property is required for class RepoTransfer.");

        if (repoTransfer.DoerOption.IsSet)
        {
            writer.WritePropertyName("doer");
            JsonSerializer.Serialize(writer, repoTransfer.Doer, jsonSerializerOptions);
        }

        if (repoTransfer.NewOwnerOption.IsSet)
            writer.WriteString("new_owner", repoTransfer.NewOwner);

        if (repoTransfer.TeamIdsOption.IsSet)
        {
            writer.WritePropertyName("team_ids");
            JsonSerializer.Serialize(writer, repoTransfer.TeamIds, jsonSerializerOptions);
        }
    }
}
