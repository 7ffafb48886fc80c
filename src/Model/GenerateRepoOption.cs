/*
 * Models the request to create a repository from a template: a required name and owner, plus
 * optional strings and switches whose Option wrappers record whether each was supplied. The JSON
 * converter reads the top-level keys into local options and enforces that name and owner are
 * present and that no supplied key is null. It then calls the constructor, passing name and owner
 * as plain strings and the rest as options. Writing mirrors this. It checks the strings, always
 * emits name and owner, and emits each optional key only when its option is set. Keys use
 * snake_case, so DefaultBranch travels as default_branch.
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
/// GenerateRepoOption options when creating a repository using a template
/// </summary>
public partial class GenerateRepoOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GenerateRepoOption" /> class.
    /// </summary>
    /// <param name="name">name</param>
    /// <param name="owner">owner</param>
    /// <param name="avatar">avatar</param>
    /// <param name="defaultBranch">defaultBranch</param>
    /// <param name="description">description</param>
    /// <param name="gitContent">gitContent</param>
    /// <param name="gitHooks">gitHooks</param>
    /// <param name="labels">labels</param>
    /// <param name="varPrivate">varPrivate</param>
    /// <param name="topics">topics</param>
    /// <param name="webhooks">webhooks</param>
    [JsonConstructor]
    public GenerateRepoOption(string name, string owner, Client.Option<bool?> avatar = default, Client.Option<string> defaultBranch = default, Client.Option<string> description = default, Client.Option<bool?> gitContent = default, Client.Option<bool?> gitHooks = default, Client.Option<bool?> labels = default, Client.Option<bool?> varPrivate = default, Client.Option<bool?> topics = default, Client.Option<bool?> webhooks = default)
    {
        // Name and Owner are plain strings with no companion option, so they carry no set or unset
        // state; the converter treats them as always present.
        Name = name;
        Owner = owner;
        AvatarOption = avatar;
        DefaultBranchOption = defaultBranch;
        DescriptionOption = description;
        GitContentOption = gitContent;
        GitHooksOption = gitHooks;
        LabelsOption = labels;
        // The varPrivate parameter fills PrivateOption, which both the Private property and the
        // "private" JSON key use.
        PrivateOption = varPrivate;
        TopicsOption = topics;
        WebhooksOption = webhooks;
    }

    /// <summary>
    /// Gets or Sets Name
    /// </summary>
    [JsonPropertyName("name")]
    public string Name { get; set; }

    /// <summary>
    /// Gets or Sets Owner
    /// </summary>
    [JsonPropertyName("owner")]
    public string Owner { get; set; }

    /// <summary>
    /// Used to track the state of Avatar
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> AvatarOption { get; private set; }

    /// <summary>
    /// Gets or Sets Avatar
    /// </summary>
    [JsonPropertyName("avatar")]
    public bool? Avatar { get { return this.AvatarOption; } set { this.AvatarOption = new(value); } }

    /// <summary>
    /// Used to track the state of DefaultBranch
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> DefaultBranchOption { get; private set; }

    /// <summary>
    /// Gets or Sets DefaultBranch
    /// </summary>
    [JsonPropertyName("default_branch")]
    public string DefaultBranch { get { return this.DefaultBranchOption; } set { this.DefaultBranchOption = new(value); } }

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
    /// Used to track the state of GitContent
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> GitContentOption { get; private set; }

    /// <summary>
    /// Gets or Sets GitContent
    /// </summary>
    [JsonPropertyName("git_content")]
    public bool? GitContent { get { return this.GitContentOption; } set { this.GitContentOption = new(value); } }

    /// <summary>
    /// Used to track the state of GitHooks
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> GitHooksOption { get; private set; }

    /// <summary>
    /// Gets or Sets GitHooks
    /// </summary>
    [JsonPropertyName("git_hooks")]
    public bool? GitHooks { get { return this.GitHooksOption; } set { this.GitHooksOption = new(value); } }

    /// <summary>
    /// Used to track the state of Labels
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> LabelsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Labels
    /// </summary>
    [JsonPropertyName("labels")]
    public bool? Labels { get { return this.LabelsOption; } set { this.LabelsOption = new(value); } }

    /// <summary>
    /// Used to track the state of Private
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> PrivateOption { get; private set; }

    /// <summary>
    /// Gets or Sets Private
    /// </summary>
    [JsonPropertyName("private")]
    public bool? Private { get { return this.PrivateOption; } set { this.PrivateOption = new(value); } }

    /// <summary>
    /// Used to track the state of Topics
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> TopicsOption { get; private set; }

    /// <summary>
    /// Gets or Sets Topics
    /// </summary>
    [JsonPropertyName("topics")]
    public bool? Topics { get { return this.TopicsOption; } set { this.TopicsOption = new(value); } }

    /// <summary>
    /// Used to track the state of Webhooks
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> WebhooksOption { get; private set; }

    /// <summary>
    /// Gets or Sets Webhooks
    /// </summary>
    [JsonPropertyName("webhooks")]
    public bool? Webhooks { get { return this.WebhooksOption; } set { this.WebhooksOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class GenerateRepoOption {\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  Owner: ").Append(Owner).Append("\n");
        // Nullable booleans print as True or False. An empty bool? or a null string appends
        // nothing, leaving only the label.
        sb.Append("  Avatar: ").Append(Avatar).Append("\n");
        sb.Append("  DefaultBranch: ").Append(DefaultBranch).Append("\n");
        sb.Append("  Description: ").Append(Description).Append("\n");
        sb.Append("  GitContent: ").Append(GitContent).Append("\n");
        sb.Append("  GitHooks: ").Append(GitHooks).Append("\n");
        sb.Append("  Labels: ").Append(Labels).Append("\n");
        sb.Append("  Private: ").Append(Private).Append("\n");
        sb.Append("  Topics: ").Append(Topics).Append("\n");
        sb.Append("  Webhooks: ").Append(Webhooks).Append("\n");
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
        // No field rule is enforced here, so the sequence is always empty; the required and null
        // checks exist only in the converter.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="GenerateRepoOption" />
/// </summary>
public class GenerateRepoOptionJsonConverter : JsonConverter<GenerateRepoOption>
{
    /// <summary>
    /// Deserializes json to <see cref="GenerateRepoOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override GenerateRepoOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Captured before reading so the loop can find this value's own closing token and accept
        // only keys exactly one level deeper. Example: read from depth 0, the top-level keys are
        // at depth 1, and the closing brace returns to depth 0.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Anything other than an object or array start fails with JsonException before any field
        // is touched.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // Which token opened the value decides whether EndObject or EndArray ends the loop.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each field starts as a default option, and only a matching key replaces it. The checks
        // after the loop read IsSet to tell absent keys from supplied ones.
        Client.Option<string> name = default;
        Client.Option<string> owner = default;
        Client.Option<bool?> avatar = default;
        Client.Option<string> defaultBranch = default;
        Client.Option<string> description = default;
        Client.Option<bool?> gitContent = default;
        Client.Option<bool?> gitHooks = default;
        Client.Option<bool?> labels = default;
        Client.Option<bool?> varPrivate = default;
        Client.Option<bool?> topics = default;
        Client.Option<bool?> webhooks = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the key to its value token, so the cases below read the value
                // directly.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "name":
                        // A JSON null yields a null string here, which is rejected after the loop.
                        // A non-string token makes GetString throw InvalidOperationException, and
                        // the ! operator has no runtime effect.
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "owner":
                        owner = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "avatar":
                        // A JSON null is kept as an empty bool? and not passed to GetBoolean,
                        // which would throw on it; the check after the loop then turns it into
                        // ArgumentNullException. Any other non-boolean token, such as the string
                        // "true", makes GetBoolean throw InvalidOperationException.
                        avatar = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "default_branch":
                        defaultBranch = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "description":
                        description = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "git_content":
                        gitContent = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "git_hooks":
                        gitHooks = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "labels":
                        labels = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "private":
                        // The "private" key lands in varPrivate and later in PrivateOption.
                        varPrivate = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "topics":
                        topics = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "webhooks":
                        webhooks = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    // Unrecognized keys are ignored. The loop steps over the inner tokens of their
                    // values, and the depth check stops any nested key from matching, even one
                    // called "name". Example: in {"extra":{"name":"x"}} the inner name sits at
                    // depth 2 and is skipped.
                    default:
                        break;
                }
            }
        }

        // A missing required key fails with ArgumentException naming the parameter. This runs
        // before the null checks, so an absent name is reported as missing, not as null.
        if (!name.IsSet)
            throw new ArgumentException("Property is required for class GenerateRepoOption.", nameof(name));

        if (!owner.IsSet)
            throw new ArgumentException("Property is required for class GenerateRepoOption.", nameof(owner));

        // A name or owner that is present but null fails here instead. Example:
        // {"name":null,"owner":"o"} passes the presence check and then throws
        // ArgumentNullException for name.
        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class GenerateRepoOption.");

        if (owner.IsSet && owner.Value == null)
            throw new ArgumentNullException(nameof(owner), "Property is not nullable for class GenerateRepoOption.");

        // Optional keys may be absent, but an explicit null for any of them, such as "avatar":
        // null, throws. The order of these checks decides which field is reported when several are
        // null.
        if (avatar.IsSet && avatar.Value == null)
            throw new ArgumentNullException(nameof(avatar), "Property is not nullable for class GenerateRepoOption.");

        if (defaultBranch.IsSet && defaultBranch.Value == null)
            throw new ArgumentNullException(nameof(defaultBranch), "Property is not nullable for class GenerateRepoOption.");

        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class GenerateRepoOption.");

        if (gitContent.IsSet && gitContent.Value == null)
            throw new ArgumentNullException(nameof(gitContent), "Property is not nullable for class GenerateRepoOption.");

        if (gitHooks.IsSet && gitHooks.Value == null)
            throw new ArgumentNullException(nameof(gitHooks), "Property is not nullable for class GenerateRepoOption.");

        if (labels.IsSet && labels.Value == null)
            throw new ArgumentNullException(nameof(labels), "Property is not nullable for class GenerateRepoOption.");

        if (varPrivate.IsSet && varPrivate.Value == null)
            throw new ArgumentNullException(nameof(varPrivate), "Property is not nullable for class GenerateRepoOption.");

        if (topics.IsSet && topics.Value == null)
            throw new ArgumentNullException(nameof(topics), "Property is not nullable for class GenerateRepoOption.");

        if (webhooks.IsSet && webhooks.Value == null)
            throw new ArgumentNullException(nameof(webhooks), "Property is not nullable for class GenerateRepoOption.");

        // Name and owner are unwrapped to plain strings, both known to be non-null by now. The
        // optional fields pass as options so their set or unset state carries into the instance.
        return new GenerateRepoOption(name.Value!, owner.Value!, avatar, defaultBranch, description, gitContent, gitHooks, labels, varPrivate, topics, webhooks);
    }

    /// <summary>
    /// Serializes a <see cref="GenerateRepoOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="generateRepoOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, GenerateRepoOption generateRepoOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        // WriteProperties writes only the members, between the braces opened and closed here.
        WriteProperties(writer, generateRepoOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="GenerateRepoOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="generateRepoOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, GenerateRepoOption generateRepoOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // Name and owner are checked on every write because they are always emitted, while the
        // optional strings are checked only when their option is set. All checks run before any
        // key is written, though the opening brace from Write is already out.
        if (generateRepoOption.Name == null)
            throw new ArgumentNullException(nameof(generateRepoOption.Name), "Property is required for class GenerateRepoOption.");

        if (generateRepoOption.Owner == null)
            throw new ArgumentNullException(nameof(generateRepoOption.Owner), "Property is required for class GenerateRepoOption.");

        if (generateRepoOption.DefaultBranchOption.IsSet && generateRepoOption.DefaultBranch == null)
            throw new ArgumentNullException(nameof(generateRepoOption.DefaultBranch), "Property is required for class GenerateRepoOption.");

        if (generateRepoOption.DescriptionOption.IsSet && generateRepoOption.Description == null)
            throw new ArgumentNullException(nameof(generateRepoOption.Description), "Property is required for class GenerateRepoOption.");

        // Name and owner are written unconditionally, ahead of the optional keys, which follow in
        // a fixed order.
        writer.WriteString("name", generateRepoOption.Name);

        writer.WriteString("owner", generateRepoOption.Owner);

        // An unset option leaves the key out. A set option whose bool? is empty makes .Value throw
        // InvalidOperationException, because the ! operator only affects compile-time null
        // analysis.
        if (generateRepoOption.AvatarOption.IsSet)
            writer.WriteBoolean("avatar", generateRepoOption.AvatarOption.Value!.Value);

        // A set string option was already checked for null above, so WriteString receives a value
        // here.
        if (generateRepoOption.DefaultBranchOption.IsSet)
            writer.WriteString("default_branch", generateRepoOption.DefaultBranch);

        if (generateRepoOption.DescriptionOption.IsSet)
            writer.WriteString("description", generateRepoOption.Description);

        // The boolean keys follow the same rule: each is written as true or false only when its
        // option is set, never as null.
        if (generateRepoOption.GitContentOption.IsSet)
            writer.WriteBoolean("git_content", generateRepoOption.GitContentOption.Value!.Value);

        if (generateRepoOption.GitHooksOption.IsSet)
            writer.WriteBoolean("git_hooks", generateRepoOption.GitHooksOption.Value!.Value);

        if (generateRepoOption.LabelsOption.IsSet)
            writer.WriteBoolean("labels", generateRepoOption.LabelsOption.Value!.Value);

        // Written under the "private" key from PrivateOption.
        if (generateRepoOption.PrivateOption.IsSet)
            writer.WriteBoolean("private", generateRepoOption.PrivateOption.Value!.Value);

        if (generateRepoOption.TopicsOption.IsSet)
            writer.WriteBoolean("topics", generateRepoOption.TopicsOption.Value!.Value);

        // This is the last key; Write adds the closing brace after WriteProperties returns.
        if (generateRepoOption.WebhooksOption.IsSet)
            writer.WriteBoolean("webhooks", generateRepoOption.WebhooksOption.Value!.Value);
    }
}
