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
/// NodeInfoUsage contains usage statistics for this server
/// </summary>
public partial class NodeInfoUsage : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="NodeInfoUsage" /> class.
    /// </summary>
    /// <param name="localComments">localComments</param>
    /// <param name="localPosts">localPosts</param>
    /// <param name="users">users</param>
    [JsonConstructor]
    public NodeInfoUsage(Client.Option<long?> localComments = default, Client.Option<long?> localPosts = default, Client.Option<NodeInfoUsageUsers> users = default)
    {
        LocalCommentsOption = localComments;
        LocalPostsOption = localPosts;
        UsersOption = users;
    }

    /// <summary>
    /// Used to track the state of LocalComments
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> LocalCommentsOption { get; private set; }

    /// <summary>
    /// Gets or Sets LocalComments
    /// </summary>
    [JsonPropertyName("local_comments")]
    public long? LocalComments { get { return this.LocalCommentsOption; } set { this.LocalCommentsOption = new(value); } }

    /// <summary>
    /// Used to track the state of LocalPosts
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> LocalPostsOption { get; private set; }

    /// <summary>
    /// Gets or Sets LocalPosts
    /// </summary>
    [JsonPropertyName("local_posts")]
    public long? LocalPosts { get { return this.LocalPostsOption; } set { this.LocalPostsOption = new(value); } }

    /// <summary>
    /// Used to track the state of Users
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<NodeInfoUsageUsers> UsersOption { get; private set; }

    /// <summary>
    /// Gets or Sets Users
    /// </summary>
    [JsonPropertyName("users")]
    public NodeInfoUsageUsers Users { get { return this.UsersOption; } set { this.UsersOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class NodeInfoUsage {\n");
        sb.Append("  LocalComments: ").Append(LocalComments).Append("\n");
        sb.Append("  LocalPosts: ").Append(LocalPosts).Append("\n");
        sb.Append("  Users: ").Append(Users).Append("\n");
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
/// A Json converter for type <see cref="NodeInfoUsage" />
/// </summary>
public class NodeInfoUsageJsonConverter : JsonConverter<NodeInfoUsage>
{
    /// <summary>
    /// Deserializes json to <see cref="NodeInfoUsage" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override NodeInfoUsage Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<long?> localComments = default;
        Client.Option<long?> localPosts = default;
        Client.Option<NodeInfoUsageUsers> users = default;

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
                    case "local_comments":
                        localComments = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "local_posts":
                        localPosts = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "users":
                        users = new Client.Option<NodeInfoUsageUsers>(JsonSerializer.Deserialize<NodeInfoUsageUsers>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    default:
                        break;
                }
            }
        }

        if (localComments.IsSet && localComments.Value == null)
            throw new ArgumentNullException(nameof(localComments), "Property is not nullable for class NodeInfoUsage.");

        if (localPosts.IsSet && localPosts.Value == null)
            throw new ArgumentNullException(nameof(localPosts), "Property is not nullable for class NodeInfoUsage.");

        if (users.IsSet && users.Value == null)
            throw new ArgumentNullException(nameof(users), "Property is not nullable for class NodeInfoUsage.");

        return new NodeInfoUsage(localComments, localPosts, users);
    }

    /// <summary>
    /// Serializes a <see cref="NodeInfoUsage" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="nodeInfoUsage"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, NodeInfoUsage nodeInfoUsage, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, nodeInfoUsage, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="NodeInfoUsage" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="nodeInfoUsage"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, NodeInfoUsage nodeInfoUsage, JsonSerializerOptions jsonSerializerOptions)
    {
        if (nodeInfoUsage.UsersOption.IsSet && nodeInfoUsage.Users == null)
            throw new ArgumentNullException(nameof(nodeInfoUsage.Users), "Property is required for class NodeInfoUsage.");

        if (nodeInfoUsage.LocalCommentsOption.IsSet)
            writer.WriteNumber("local_comments", nodeInfoUsage.LocalCommentsOption.Value!.Value);

        if (nodeInfoUsage.LocalPostsOption.IsSet)
            writer.WriteNumber("local_posts", nodeInfoUsage.LocalPostsOption.Value!.Value);

        if (nodeInfoUsage.UsersOption.IsSet)
        {
            writer.WritePropertyName("users");
            JsonSerializer.Serialize(writer, nodeInfoUsage.Users, jsonSerializerOptions);
        }
    }
}
