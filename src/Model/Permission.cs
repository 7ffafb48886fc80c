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
/// Permission represents a set of permissions of the current user on a repository
/// </summary>
public partial class Permission : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="Permission" /> class.
    /// </summary>
    /// <param name="admin">admin</param>
    /// <param name="push">push</param>
    /// <param name="pull">pull</param>
    [JsonConstructor]
    public Permission(Client.Option<bool?> admin = default, Client.Option<bool?> push = default, Client.Option<bool?> pull = default)
    {
        AdminOption = admin;
        PushOption = push;
        PullOption = pull;
    }

    /// <summary>
    /// Used to track the state of Admin
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> AdminOption { get; private set; }

    /// <summary>
    /// Gets or Sets Admin
    /// </summary>
    [JsonPropertyName("admin")]
    public bool? Admin { get { return this.AdminOption; } set { this.AdminOption = new(value); } }

    /// <summary>
    /// Used to track the state of Push
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> PushOption { get; private set; }

    /// <summary>
    /// Gets or Sets Push
    /// </summary>
    [JsonPropertyName("push")]
    public bool? Push { get { return this.PushOption; } set { this.PushOption = new(value); } }

    /// <summary>
    /// Used to track the state of Pull
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> PullOption { get; private set; }

    /// <summary>
    /// Gets or Sets Pull
    /// </summary>
    [JsonPropertyName("pull")]
    public bool? Pull { get { return this.PullOption; } set { this.PullOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class Permission {\n");
        sb.Append("  Admin: ").Append(Admin).Append("\n");
        sb.Append("  Push: ").Append(Push).Append("\n");
        sb.Append("  Pull: ").Append(Pull).Append("\n");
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
/// A Json converter for type <see cref="Permission" />
/// </summary>
public class PermissionJsonConverter : JsonConverter<Permission>
{
    /// <summary>
    /// Deserializes json to <see cref="Permission" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override Permission Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<bool?> admin = default;
        Client.Option<bool?> push = default;
        Client.Option<bool?> pull = default;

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
                    case "admin":
                        admin = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "push":
                        push = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "pull":
                        pull = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    default:
                        break;
                }
            }
        }

        if (admin.IsSet && admin.Value == null)
            throw new ArgumentNullException(nameof(admin), "Property is not nullable for class Permission.");

        if (push.IsSet && push.Value == null)
            throw new ArgumentNullException(nameof(push), "Property is not nullable for class Permission.");

        if (pull.IsSet && pull.Value == null)
            throw new ArgumentNullException(nameof(pull), "Property is not nullable for class Permission.");

        return new Permission(admin, push, pull);
    }

    /// <summary>
    /// Serializes a <see cref="Permission" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="permission"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, Permission permission, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, permission, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="Permission" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="permission"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, Permission permission, JsonSerializerOptions jsonSerializerOptions)
    {
        if (permission.AdminOption.IsSet)
            writer.WriteBoolean("admin", permission.AdminOption.Value!.Value);

        if (permission.PushOption.IsSet)
            writer.WriteBoolean("push", permission.PushOption.Value!.Value);

        if (permission.PullOption.IsSet)
            writer.WriteBoolean("pull", permission.PullOption.Value!.Value);
    }
}
