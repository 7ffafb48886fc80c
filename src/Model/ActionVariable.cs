/*
 * Models a variable as five optional fields, three strings and two long ids, and converts it to
 * and from JSON with snake_case keys. Each field sits in a Client.Option, and the public setters
 * wrap the assigned value in a new Option, so assigning any property marks it set.
 * ActionVariableJsonConverter.Read collects the top-level keys into local options, throws on
 * explicit nulls and then builds the instance through the constructor. WriteProperties checks the
 * three strings for null and writes only the fields whose option is set.
 */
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
/// ActionVariable represents a variable that can be used in actions
/// </summary>
public class ActionVariable : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ActionVariable" /> class.
    /// </summary>
    /// <param name="data">data</param>
    /// <param name="description">description</param>
    /// <param name="name">name</param>
    /// <param name="ownerId">ownerId</param>
    /// <param name="repoId">repoId</param>
    [JsonConstructor]
    public ActionVariable(Client.Option<string> data = default, Client.Option<string> description = default, Client.Option<string> name = default, Client.Option<long?> ownerId = default, Client.Option<long?> repoId = default)
    {
        // Options are stored as given, without null checks; a parameter left out stays at the
        // default Option, the same value Read keeps for a key it never saw.
        DataOption = data;
        DescriptionOption = description;
        NameOption = name;
        OwnerIdOption = ownerId;
        RepoIdOption = repoId;
    }

    /// <summary>
    /// Used to track the state of Data
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> DataOption { get; private set; }

    /// <summary>
    /// Gets or Sets Data
    /// </summary>
    [JsonPropertyName("data")]
    public string Data { get { return this.DataOption; } set { this.DataOption = new(value); } }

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
    /// Used to track the state of OwnerId
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> OwnerIdOption { get; private set; }

    /// <summary>
    /// Gets or Sets OwnerId
    /// </summary>
    [JsonPropertyName("owner_id")]
    public long? OwnerId { get { return this.OwnerIdOption; } set { this.OwnerIdOption = new(value); } }

    /// <summary>
    /// Used to track the state of RepoId
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> RepoIdOption { get; private set; }

    /// <summary>
    /// Gets or Sets RepoId
    /// </summary>
    [JsonPropertyName("repo_id")]
    public long? RepoId { get { return this.RepoIdOption; } set { this.RepoIdOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Prints every field, set or not, in constructor order, with the full Data text included
        // as is.
        StringBuilder sb = new StringBuilder();
        sb.Append("class ActionVariable {\n");
        // A null value appends nothing, leaving only the label on its line.
        sb.Append("  Data: ").Append(Data).Append("\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  OwnerId: ").Append(OwnerId).Append("\n");
        sb.Append("  RepoId: ").Append(RepoId).Append("\n");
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
        // Yields no results; validation through IValidatableObject always passes, and the null
        // rules live only in the converter.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="ActionVariable" />
/// </summary>
public class ActionVariableJsonConverter : JsonConverter<ActionVariable>
{
    /// <summary>
    /// Expects the reader on the opening token and stops once the matching closer is reached; keys
    /// may come in any order, and a repeated key keeps its last value.
    /// </summary>
    public override ActionVariable Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            // Only an object or array opener is accepted; a string, number or other token throws
            // JsonException.
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> data = default;
        Client.Option<string> description = default;
        Client.Option<string> name = default;
        Client.Option<long?> ownerId = default;
        Client.Option<long?> repoId = default;

        // Every token after the opener is visited, including nested ones; the depth tests below
        // keep nested closers and keys from being taken as this object's own.
        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Opened as an array, the elements' keys sit two levels below the opener and never
            // match, so the result has every field unset.
            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // With the opener at depth 0, this object's own keys are at depth 1; keys inside a
            // nested value under an unknown key are at depth 2 or more and are skipped.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "data":
                        // GetString gives null for a JSON null, which is rejected after the loop,
                        // and throws InvalidOperationException for a non-string token such as a
                        // number.
                        data = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "description":
                        description = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "owner_id":
                        // A JSON null becomes a set option holding null; a number that is not a
                        // whole value in the long range, such as 2.5, makes GetInt64 throw
                        // FormatException.
                        ownerId = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "repo_id":
                        repoId = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    // Unknown keys are skipped without error.
                    default:
                        break;
                }
            }
        }

        // Runs after the whole object has been read: an absent key passes, while a key given as
        // JSON null throws ArgumentNullException naming the parameter.
        if (data.IsSet && data.Value == null)
            throw new ArgumentNullException(nameof(data), "Property is not nullable for class ActionVariable.");

        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class ActionVariable.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class ActionVariable.");

        if (ownerId.IsSet)
            if (ownerId.Value == null)
                throw new ArgumentNullException(nameof(ownerId), "Property is not nullable for class ActionVariable.");

        if (repoId.IsSet)
            if (repoId.Value == null)
                throw new ArgumentNullException(nameof(repoId), "Property is not nullable for class ActionVariable.");

        // Arguments are positional, and the first three share Client.Option<string>, so swapping
        // them still compiles but moves values between fields.
        return new ActionVariable(data, description, name, ownerId, repoId);
    }

    /// <summary>
    /// Serializes a <see cref="ActionVariable"/>
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionVariable"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, ActionVariable actionVariable, JsonSerializerOptions jsonSerializerOptions)
    {
        // Writes the braces; WriteProperties writes only the fields, so it can add them into an
        // object opened elsewhere.
        writer.WriteStartObject();

        WriteProperties(writer, actionVariable, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="ActionVariable"/>
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionVariable"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, ActionVariable actionVariable, JsonSerializerOptions jsonSerializerOptions)
    {
        // All null checks come before the first property is written, so a failure leaves only the
        // opening brace in the output.
        if (actionVariable.DataOption.IsSet && actionVariable.Data == null)
            throw new ArgumentNullException(nameof(actionVariable.Data), "Property is required for class ActionVariable.");

        if (actionVariable.DescriptionOption.IsSet && actionVariable.Description == null)
            throw new ArgumentNullException(nameof(actionVariable.Description), "Property is required for class ActionVariable.");

        if (actionVariable.NameOption.IsSet && actionVariable.Name == null)
            throw new ArgumentNullException(nameof(actionVariable.Name), "Property is required for class ActionVariable.");

        // Properties are written in a fixed order, data first, and each only when its option is
        // set.
        if (actionVariable.DataOption.IsSet)
            writer.WriteString("data", actionVariable.Data);

        if (actionVariable.DescriptionOption.IsSet)
            writer.WriteString("description", actionVariable.Description);

        if (actionVariable.NameOption.IsSet)
            writer.WriteString("name", actionVariable.Name);

        // Ids are written as JSON numbers through Value!.Value, which throws
        // InvalidOperationException if a set option holds null, since the checks above cover only
        // the strings.
        if (actionVariable.OwnerIdOption.IsSet)
            writer.WriteNumber("owner_id", actionVariable.OwnerIdOption.Value!.Value);

        if (actionVariable.RepoIdOption.IsSet)
            writer.WriteNumber("repo_id", actionVariable.RepoIdOption.Value!.Value);
    }
}
