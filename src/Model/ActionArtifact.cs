/*
 * Maps an artifact record to and from JSON, where each property is held in a Client.Option so that
 * a property left out of the JSON can be told apart from one given as null. ActionArtifact exposes
 * plain getters and setters over those Option fields; any assignment through a setter marks the
 * field as set, even an assignment of null. ActionArtifactJsonConverter.Read walks the reader
 * token by token, fills one local Option per recognised property and then builds the object
 * through the constructor. Write opens an object and delegates to WriteProperties, which emits
 * only the fields whose Option is set.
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
/// ActionArtifact represents an artifact uploaded by a workflow run
/// </summary>
public partial class ActionArtifact : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ActionArtifact" /> class.
    /// </summary>
    /// <param name="archiveDownloadUrl">archiveDownloadUrl</param>
    /// <param name="createdAt">createdAt</param>
    /// <param name="expired">expired</param>
    /// <param name="expiresAt">expiresAt</param>
    /// <param name="id">id</param>
    /// <param name="name">name</param>
    /// <param name="sizeInBytes">sizeInBytes</param>
    /// <param name="workflowRun">workflowRun</param>
    [JsonConstructor]
    public ActionArtifact(Client.Option<string> archiveDownloadUrl = default, Client.Option<DateTime?> createdAt = default, Client.Option<bool?> expired = default, Client.Option<DateTime?> expiresAt = default, Client.Option<long?> id = default, Client.Option<string> name = default, Client.Option<long?> sizeInBytes = default, Client.Option<ActionWorkflowRun> workflowRun = default)
    {
        // The Options are stored as passed, so an argument left at its default stays unset and
        // WriteProperties later omits that property from the JSON.
        ArchiveDownloadUrlOption = archiveDownloadUrl;
        CreatedAtOption = createdAt;
        ExpiredOption = expired;
        ExpiresAtOption = expiresAt;
        IdOption = id;
        NameOption = name;
        SizeInBytesOption = sizeInBytes;
        WorkflowRunOption = workflowRun;
    }

    /// <summary>
    /// Used to track the state of ArchiveDownloadUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ArchiveDownloadUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets ArchiveDownloadUrl
    /// </summary>
    [JsonPropertyName("archive_download_url")]
    public string ArchiveDownloadUrl { get { return this.ArchiveDownloadUrlOption; } set { this.ArchiveDownloadUrlOption = new(value); } }

    /// <summary>
    /// Used to track the state of CreatedAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> CreatedAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets CreatedAt
    /// </summary>
    [JsonPropertyName("created_at")]
    public DateTime? CreatedAt { get { return this.CreatedAtOption; } set { this.CreatedAtOption = new(value); } }

    /// <summary>
    /// Used to track the state of Expired
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> ExpiredOption { get; private set; }

    /// <summary>
    /// Gets or Sets Expired
    /// </summary>
    [JsonPropertyName("expired")]
    public bool? Expired { get { return this.ExpiredOption; } set { this.ExpiredOption = new(value); } }

    /// <summary>
    /// Used to track the state of ExpiresAt
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<DateTime?> ExpiresAtOption { get; private set; }

    /// <summary>
    /// Gets or Sets ExpiresAt
    /// </summary>
    [JsonPropertyName("expires_at")]
    public DateTime? ExpiresAt { get { return this.ExpiresAtOption; } set { this.ExpiresAtOption = new(value); } }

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
    /// Used to track the state of SizeInBytes
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<long?> SizeInBytesOption { get; private set; }

    /// <summary>
    /// Gets or Sets SizeInBytes
    /// </summary>
    [JsonPropertyName("size_in_bytes")]
    public long? SizeInBytes { get { return this.SizeInBytesOption; } set { this.SizeInBytesOption = new(value); } }

    /// <summary>
    /// Used to track the state of WorkflowRun
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<ActionWorkflowRun> WorkflowRunOption { get; private set; }

    /// <summary>
    /// Gets or Sets WorkflowRun
    /// </summary>
    [JsonPropertyName("workflow_run")]
    public ActionWorkflowRun WorkflowRun { get { return this.WorkflowRunOption; } set { this.WorkflowRunOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Each Append below goes through the property getter, which turns the Option into its
        // plain value.
        StringBuilder sb = new StringBuilder();
        sb.Append("class ActionArtifact {\n");
        sb.Append("  ArchiveDownloadUrl: ").Append(ArchiveDownloadUrl).Append("\n");
        sb.Append("  CreatedAt: ").Append(CreatedAt).Append("\n");
        sb.Append("  Expired: ").Append(Expired).Append("\n");
        sb.Append("  ExpiresAt: ").Append(ExpiresAt).Append("\n");
        sb.Append("  Id: ").Append(Id).Append("\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  SizeInBytes: ").Append(SizeInBytes).Append("\n");
        // WorkflowRun is appended through its own ToString, so its text is nested inside this
        // block; a null value appends nothing.
        sb.Append("  WorkflowRun: ").Append(WorkflowRun).Append("\n");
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
        // Returns an empty sequence, so validation reports no errors for any instance of this
        // type.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="ActionArtifact" />
/// </summary>
public class ActionArtifactJsonConverter : JsonConverter<ActionArtifact>
{
    /// <summary>
    /// The format to use to serialize CreatedAt
    /// </summary>
    public static string CreatedAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// The format to use to serialize ExpiresAt
    /// </summary>
    public static string ExpiresAtFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

    /// <summary>
    /// Deserializes json to <see cref="ActionArtifact" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override ActionArtifact Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Depth of the opening token; properties that belong to this object sit exactly one level
        // deeper, which the tests inside the loop rely on.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Only an object or array start is accepted; a scalar or null token here makes
        // deserialisation fail with JsonException.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // An array start is accepted as well, but the property names of any objects inside it sit
        // two levels deeper, so none pass the depth test and every field stays unset.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each local stays at its default until its property name is met, and the checks after the
        // loop treat that as absent rather than null.
        Client.Option<string> archiveDownloadUrl = default;
        Client.Option<DateTime?> createdAt = default;
        Client.Option<bool?> expired = default;
        Client.Option<DateTime?> expiresAt = default;
        Client.Option<long?> id = default;
        Client.Option<string> name = default;
        Client.Option<long?> sizeInBytes = default;
        Client.Option<ActionWorkflowRun> workflowRun = default;

        // Reading stops at the end token whose depth equals the start depth, so closing tokens of
        // nested objects or arrays do not end the loop early.
        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // The depth test skips property names inside nested values; for example, with the
            // object starting at depth 0, an unknown property whose value is an object has its
            // inner names at depth 2, so they are ignored.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves the reader from the property name onto its value, which every case below
                // reads from the current token.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "archive_download_url":
                        archiveDownloadUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "created_at":
                        // A JSON null becomes a set Option holding null; otherwise the serializer
                        // reads the DateTime using the supplied options.
                        createdAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "expired":
                        // GetBoolean accepts only true or false tokens, so a quoted "true" throws
                        // instead of being converted.
                        expired = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "expires_at":
                        expiresAt = new Client.Option<DateTime?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (DateTime?)null : JsonSerializer.Deserialize<DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    case "id":
                        // GetInt64 needs a number token that fits in a signed 64-bit integer; a
                        // fraction or a larger value throws.
                        id = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "name":
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "size_in_bytes":
                        sizeInBytes = new Client.Option<long?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (long?)null : utf8JsonReader.GetInt64());
                        break;
                    case "workflow_run":
                        // The serializer reads the whole nested object and leaves the reader on
                        // its closing brace, so the loop carries on with the next sibling
                        // property.
                        workflowRun = new Client.Option<ActionWorkflowRun>(JsonSerializer.Deserialize<ActionWorkflowRun>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    // Unknown property names are skipped; if their value is an object or array,
                    // the loop reads through it, and the depth tests keep its contents from being
                    // taken as fields.
                    default:
                        break;
                }
            }
        }

        // A property that was present but held null is rejected here; for example, "name": null
        // makes GetString return null and this check throws ArgumentNullException.
        if (archiveDownloadUrl.IsSet && archiveDownloadUrl.Value == null)
            throw new ArgumentNullException(nameof(archiveDownloadUrl), "Property is not nullable for class ActionArtifact.");

        // expires_at and workflow_run have no such check, so an explicit null for either is kept
        // as a set Option holding null.
        if (createdAt.IsSet && createdAt.Value == null)
            throw new ArgumentNullException(nameof(createdAt), "Property is not nullable for class ActionArtifact.");

        if (expired.IsSet && expired.Value == null)
            throw new ArgumentNullException(nameof(expired), "Property is not nullable for class ActionArtifact.");

        if (id.IsSet && id.Value == null)
            throw new ArgumentNullException(nameof(id), "Property is not nullable for class ActionArtifact.");

        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class ActionArtifact.");

        if (sizeInBytes.IsSet && sizeInBytes.Value == null)
            throw new ArgumentNullException(nameof(sizeInBytes), "Property is not nullable for class ActionArtifact.");

        // Unset Options are passed along as they are, so the new object keeps the same record of
        // which properties were present.
        return new ActionArtifact(archiveDownloadUrl, createdAt, expired, expiresAt, id, name, sizeInBytes, workflowRun);
    }

    /// <summary>
    /// Serializes a <see cref="ActionArtifact" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionArtifact"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, ActionArtifact actionArtifact, JsonSerializerOptions jsonSerializerOptions)
    {
        // WriteProperties writes only name/value pairs, so a caller that uses it directly must
        // already have an object open on the writer.
        writer.WriteStartObject();

        WriteProperties(writer, actionArtifact, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="ActionArtifact" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="actionArtifact"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, ActionArtifact actionArtifact, JsonSerializerOptions jsonSerializerOptions)
    {
        // Only the two reference-type strings are checked; a set string holding null fails here
        // with ArgumentNullException before anything is written.
        if (actionArtifact.ArchiveDownloadUrlOption.IsSet && actionArtifact.ArchiveDownloadUrl == null)
            throw new ArgumentNullException(nameof(actionArtifact.ArchiveDownloadUrl), "Property is required for class ActionArtifact.");

        if (actionArtifact.NameOption.IsSet && actionArtifact.Name == null)
            throw new ArgumentNullException(nameof(actionArtifact.Name), "Property is required for class ActionArtifact.");

        // Properties are written in declaration order, and an unset Option writes nothing at all,
        // not even a null.
        if (actionArtifact.ArchiveDownloadUrlOption.IsSet)
            writer.WriteString("archive_download_url", actionArtifact.ArchiveDownloadUrl);

        // The format is a static property shared by every converter instance; the default gives
        // seven fractional digits, and K adds the offset, or Z for a UTC value. A set but null
        // CreatedAt makes the inner .Value throw InvalidOperationException, and the same holds for
        // Expired, Id and SizeInBytes.
        if (actionArtifact.CreatedAtOption.IsSet)
            writer.WriteString("created_at", actionArtifact.CreatedAtOption.Value!.Value.ToString(CreatedAtFormat, System.Globalization.CultureInfo.InvariantCulture));

        if (actionArtifact.ExpiredOption.IsSet)
            writer.WriteBoolean("expired", actionArtifact.ExpiredOption.Value!.Value);

        // Unlike CreatedAt, a set ExpiresAt holding null is written as a JSON null, which matches
        // Read accepting null for this property.
        if (actionArtifact.ExpiresAtOption.IsSet)
            if (actionArtifact.ExpiresAtOption.Value != null)
                writer.WriteString("expires_at", actionArtifact.ExpiresAtOption.Value!.Value.ToString(ExpiresAtFormat, System.Globalization.CultureInfo.InvariantCulture));
            else
                writer.WriteNull("expires_at");

        // Id and SizeInBytes are written as JSON numbers, in the same form that GetInt64 reads
        // back.
        if (actionArtifact.IdOption.IsSet)
            writer.WriteNumber("id", actionArtifact.IdOption.Value!.Value);

        if (actionArtifact.NameOption.IsSet)
            writer.WriteString("name", actionArtifact.Name);

        if (actionArtifact.SizeInBytesOption.IsSet)
            writer.WriteNumber("size_in_bytes", actionArtifact.SizeInBytesOption.Value!.Value);

        // A set workflow run is serialized through the same options, so any registered converter
        // for ActionWorkflowRun applies; a set null is written as a JSON null.
        if (actionArtifact.WorkflowRunOption.IsSet)
            if (actionArtifact.WorkflowRunOption.Value != null)
            {
                writer.WritePropertyName("workflow_run");
                JsonSerializer.Serialize(writer, actionArtifact.WorkflowRun, jsonSerializerOptions);
            }
            else
                writer.WriteNull("workflow_run");
    }
}
