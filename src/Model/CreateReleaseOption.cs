/*
 * Models the body for creating a release: a required tag name plus optional body text, draft and
 * prerelease flags, display name and target commitish, serialized both ways by the converter below
 * with System.Text.Json. Optional fields sit in Client.Option wrappers so the code can separate
 * fields that were never given from fields that were. The constructor and converter pass these
 * wrappers through untouched. Read gathers the object's top-level keys, then refuses a missing
 * tag_name and any key whose value is JSON null. WriteProperties refuses null strings up front,
 * writes tag_name, and then writes the two flags and three optional strings only when they are
 * set, in declaration order.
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
/// CreateReleaseOption options when creating a release
/// </summary>
public partial class CreateReleaseOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateReleaseOption" /> class.
    /// </summary>
    /// <param name="tagName">tagName</param>
    /// <param name="body">body</param>
    /// <param name="draft">draft</param>
    /// <param name="name">name</param>
    /// <param name="prerelease">prerelease</param>
    /// <param name="targetCommitish">targetCommitish</param>
    [JsonConstructor]
    public CreateReleaseOption(string tagName, Client.Option<string> body = default, Client.Option<bool?> draft = default, Client.Option<string> name = default, Client.Option<bool?> prerelease = default, Client.Option<string> targetCommitish = default)
    {
        // TagName is a bare string, so it cannot be unset, only null; WriteProperties refuses a
        // null value.
        TagName = tagName;
        // The five Options are stored as given, so a caller that passes only draft: new(true) gets
        // an object that writes tag_name and draft and nothing else.
        BodyOption = body;
        DraftOption = draft;
        NameOption = name;
        PrereleaseOption = prerelease;
        TargetCommitishOption = targetCommitish;
    }

    /// <summary>
    /// Gets or Sets TagName
    /// </summary>
    [JsonPropertyName("tag_name")]
    public string TagName { get; set; }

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
    /// Used to track the state of Draft
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> DraftOption { get; private set; }

    /// <summary>
    /// Gets or Sets Draft
    /// </summary>
    [JsonPropertyName("draft")]
    public bool? Draft { get { return this.DraftOption; } set { this.DraftOption = new(value); } }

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
    /// Used to track the state of Prerelease
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> PrereleaseOption { get; private set; }

    /// <summary>
    /// Gets or Sets Prerelease
    /// </summary>
    [JsonPropertyName("prerelease")]
    public bool? Prerelease { get { return this.PrereleaseOption; } set { this.PrereleaseOption = new(value); } }

    /// <summary>
    /// Used to track the state of TargetCommitish
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> TargetCommitishOption { get; private set; }

    /// <summary>
    /// Gets or Sets TargetCommitish
    /// </summary>
    [JsonPropertyName("target_commitish")]
    public string TargetCommitish { get { return this.TargetCommitishOption; } set { this.TargetCommitishOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Prints each field under its label, one per line; Draft and Prerelease print True or
        // False when they hold a value and nothing when unset or null.
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateReleaseOption {\n");
        sb.Append("  TagName: ").Append(TagName).Append("\n");
        sb.Append("  Body: ").Append(Body).Append("\n");
        sb.Append("  Draft: ").Append(Draft).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Prerelease: ").Append(Prerelease).Append("\n");
        sb.Append("  TargetCommitish: ").Append(TargetCommitish).Append("\n");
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
        // Yields an empty sequence, so DataAnnotations validation finds no error in this object.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="CreateReleaseOption" />
/// </summary>
public class CreateReleaseOptionJsonConverter : JsonConverter<CreateReleaseOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateReleaseOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateReleaseOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Saved so the loop can match the end token at this depth rather than one belonging to a
        // nested value.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // A JSON null or scalar where the object should be throws JsonException here, before any
        // field is read.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // Remembers whether an object or an array began, since only the matching end kind stops
        // the loop.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // All six start as default, which the checks after the loop treat as not set; each key
        // found replaces its Option, so a repeated key keeps the last value.
        Client.Option<string> tagName = default;
        Client.Option<string> body = default;
        Client.Option<bool?> draft = default;
        Client.Option<string> name = default;
        Client.Option<bool?> prerelease = default;
        Client.Option<string> targetCommitish = default;

        while (utf8JsonReader.Read())
        {
            // Ends at the object's own closing brace; braces of nested values close at deeper
            // levels and do not stop the loop.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Filters to the release object's own keys; for example, in
            // {"tag_name":"t","x":{"body":"b"}} the nested body is one level too deep and does not
            // set body.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Advances onto the value; for a string or boolean the case below reads that one
                // token, and the loop then continues with the next key.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "tag_name":
                        // A null tag_name becomes a set Option holding null, which is refused
                        // below; a number or boolean makes GetString throw
                        // InvalidOperationException.
                        tagName = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "body":
                        body = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "draft":
                        // Draft and prerelease accept JSON booleans; null is kept so it can be
                        // refused later, and strings such as "true" make GetBoolean throw.
                        draft = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "prerelease":
                        prerelease = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "target_commitish":
                        targetCommitish = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // Other keys are ignored; if their value is an array or object, later loop
                    // passes step over its tokens.
                    default:
                        break;
                }
            }
        }

        // Without tag_name the read fails with ArgumentException naming tagName.
        if (!tagName.IsSet)
            throw new ArgumentException("Property is required for class CreateReleaseOption.", nameof(tagName));

        // After the required check, this refuses an explicit null, so every returned object has a
        // non-null TagName.
        if (tagName.IsSet && tagName.Value == null)
            throw new ArgumentNullException(nameof(tagName), "Property is not nullable for class CreateReleaseOption.");

        if (body.IsSet && body.Value == null)
            throw new ArgumentNullException(nameof(body), "Property is not nullable for class CreateReleaseOption.");

        // A null draft is refused although the property is bool?; for example
        // {"tag_name":"t","draft":null} throws here, while omitting draft leaves it unset.
        if (draft.IsSet && draft.Value == null)
            throw new ArgumentNullException(nameof(draft), "Property is not nullable for class CreateReleaseOption.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class CreateReleaseOption.");

        if (prerelease.IsSet && prerelease.Value == null)
            throw new ArgumentNullException(nameof(prerelease), "Property is not nullable for class CreateReleaseOption.");

        if (targetCommitish.IsSet && targetCommitish.Value == null)
            throw new ArgumentNullException(nameof(targetCommitish), "Property is not nullable for class CreateReleaseOption.");

        // Unset Options reach the constructor as they are, so the object remembers which keys were
        // present.
        return new CreateReleaseOption(tagName.Value!, body, draft, name, prerelease, targetCommitish);
    }

    /// <summary>
    /// Serializes a <see cref="CreateReleaseOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createReleaseOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateReleaseOption createReleaseOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // WriteStartObject and WriteEndObject frame the output; WriteProperties alone adds keys to
        // an object that is already open.
        writer.WriteStartObject();

        WriteProperties(writer, createReleaseOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateReleaseOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createReleaseOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateReleaseOption createReleaseOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // Every null check runs before the first key is written, so a failure leaves no key from
        // this method in the output.
        if (createReleaseOption.TagName == null)
            throw new ArgumentNullException(nameof(createReleaseOption.TagName), "Property is required for class CreateReleaseOption.");

        // Body, Name and TargetCommitish may be unset, but when set to null through their setters
        // they are refused here.
        if (createReleaseOption.BodyOption.IsSet && createReleaseOption.Body == null)
            throw new ArgumentNullException(nameof(createReleaseOption.Body), "Property is required for class CreateReleaseOption.");

        if (createReleaseOption.NameOption.IsSet && createReleaseOption.Name == null)
            throw new ArgumentNullException(nameof(createReleaseOption.Name), "Property is required for class CreateReleaseOption.");

        if (createReleaseOption.TargetCommitishOption.IsSet && createReleaseOption.TargetCommitish == null)
            throw new ArgumentNullException(nameof(createReleaseOption.TargetCommitish), "Property is required for class CreateReleaseOption.");

        // tag_name is written in every case, ahead of the optional keys, which follow in
        // declaration order.
        writer.WriteString("tag_name", createReleaseOption.TagName);

        if (createReleaseOption.BodyOption.IsSet)
            writer.WriteString("body", createReleaseOption.Body);

        // Draft and Prerelease have no null check above, so a flag set to null throws
        // InvalidOperationException from Value when it is written.
        if (createReleaseOption.DraftOption.IsSet)
            writer.WriteBoolean("draft", createReleaseOption.DraftOption.Value!.Value);

        if (createReleaseOption.NameOption.IsSet)
            writer.WriteString("name", createReleaseOption.Name);

        // Prerelease is written only when set; an unset flag is left out rather than written as
        // false.
        if (createReleaseOption.PrereleaseOption.IsSet)
            writer.WriteBoolean("prerelease", createReleaseOption.PrereleaseOption.Value!.Value);

        if (createReleaseOption.TargetCommitishOption.IsSet)
            writer.WriteString("target_commitish", createReleaseOption.TargetCommitish);
    }
}
