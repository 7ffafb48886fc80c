/*
 * Models the body for adding a push mirror, with a required remote address plus an optional
 * interval, remote credentials and a sync-on-commit flag, and converts it both ways with
 * System.Text.Json. Each optional field lives in a Client.Option so an omitted field is distinct
 * from one that was assigned. Assigning through a public property marks the field as set even when
 * the value is null. Reading collects the object's own top-level fields, then refuses a missing
 * remote_address and any field sent as JSON null. Writing checks the string fields for null first,
 * then emits remote_address and each optional field only when it is set.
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
/// CreatePushMirrorOption represents the options to add a push mirror
/// </summary>
public partial class CreatePushMirrorOption : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreatePushMirrorOption" /> class.
    /// </summary>
    /// <param name="remoteAddress">remoteAddress</param>
    /// <param name="interval">interval</param>
    /// <param name="remotePassword">remotePassword</param>
    /// <param name="remoteUsername">remoteUsername</param>
    /// <param name="syncOnCommit">syncOnCommit</param>
    [JsonConstructor]
    public CreatePushMirrorOption(string remoteAddress, Client.Option<string> interval = default, Client.Option<string> remotePassword = default, Client.Option<string> remoteUsername = default, Client.Option<bool?> syncOnCommit = default)
    {
        // RemoteAddress is a plain string with no Option, so it is always treated as present; a
        // null here is caught only by WriteProperties.
        RemoteAddress = remoteAddress;
        // Each Option is kept as passed; for example new CreatePushMirrorOption(address, interval:
        // new(value)) sets only interval, and the writer later emits just remote_address and
        // interval.
        IntervalOption = interval;
        RemotePasswordOption = remotePassword;
        RemoteUsernameOption = remoteUsername;
        SyncOnCommitOption = syncOnCommit;
    }

    /// <summary>
    /// Gets or Sets RemoteAddress
    /// </summary>
    [JsonPropertyName("remote_address")]
    public string RemoteAddress { get; set; }

    /// <summary>
    /// Used to track the state of Interval
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> IntervalOption { get; private set; }

    /// <summary>
    /// Gets or Sets Interval
    /// </summary>
    [JsonPropertyName("interval")]
    public string Interval { get { return this.IntervalOption; } set { this.IntervalOption = new(value); } }

    /// <summary>
    /// Used to track the state of RemotePassword
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> RemotePasswordOption { get; private set; }

    /// <summary>
    /// Gets or Sets RemotePassword
    /// </summary>
    [JsonPropertyName("remote_password")]
    public string RemotePassword { get { return this.RemotePasswordOption; } set { this.RemotePasswordOption = new(value); } }

    /// <summary>
    /// Used to track the state of RemoteUsername
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> RemoteUsernameOption { get; private set; }

    /// <summary>
    /// Gets or Sets RemoteUsername
    /// </summary>
    [JsonPropertyName("remote_username")]
    public string RemoteUsername { get { return this.RemoteUsernameOption; } set { this.RemoteUsernameOption = new(value); } }

    /// <summary>
    /// Used to track the state of SyncOnCommit
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> SyncOnCommitOption { get; private set; }

    /// <summary>
    /// Gets or Sets SyncOnCommit
    /// </summary>
    [JsonPropertyName("sync_on_commit")]
    public bool? SyncOnCommit { get { return this.SyncOnCommitOption; } set { this.SyncOnCommitOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Lists every field as stored, RemotePassword included, one per line; an unset or null
        // field shows only its label, and SyncOnCommit prints as True or False when it has a
        // value.
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreatePushMirrorOption {\n");
        sb.Append("  RemoteAddress: ").Append(RemoteAddress).Append("\n");
        sb.Append("  Interval: ").Append(Interval).Append("\n");
        sb.Append("  RemotePassword: ").Append(RemotePassword).Append("\n");
        sb.Append("  RemoteUsername: ").Append(RemoteUsername).Append("\n");
        sb.Append("  SyncOnCommit: ").Append(SyncOnCommit).Append("\n");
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
        // No checks are made here, so validation reports no errors whatever the field values.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="CreatePushMirrorOption" />
/// </summary>
public class CreatePushMirrorOptionJsonConverter : JsonConverter<CreatePushMirrorOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreatePushMirrorOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreatePushMirrorOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Recorded so the loop below can tell its own closing token from those of nested values.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // The converter may be handed either an object or an array start; the loop then ends at
        // the matching close of whichever kind it began with.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> remoteAddress = default;
        Client.Option<string> interval = default;
        Client.Option<string> remotePassword = default;
        Client.Option<string> remoteUsername = default;
        Client.Option<bool?> syncOnCommit = default;

        while (utf8JsonReader.Read())
        {
            // The closing brace counts only at the starting depth; for example, when the object
            // starts at depth 2 inside a larger document, an inner object's end at depth 3 is
            // passed over and the end at depth 2 stops the loop.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // With an array start, no property name sits one level below it, because names inside
            // element objects are two levels deeper; an array input therefore ends with the
            // ArgumentException for the missing remote_address.
            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only the object's own keys are matched: at starting depth 0, "remote_address" is at
            // depth 1 and read, while any key nested in an unknown field's object is at depth 2 or
            // more and skipped.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Steps onto the value so the switch can read it; each case reads a single scalar,
                // so the next loop pass continues right after it.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "remote_address":
                        // A JSON null gives a null string here, kept as set so the check below can
                        // reject it; a non-string token such as a number throws from GetString.
                        remoteAddress = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "interval":
                        // Interval is kept as raw text; this converter never parses or checks its
                        // format.
                        interval = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "remote_password":
                        remotePassword = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "remote_username":
                        remoteUsername = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "sync_on_commit":
                        // Only true, false or null are accepted; null is stored as a set empty
                        // value and refused after the loop, and any other token throws from
                        // GetBoolean.
                        syncOnCommit = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    // Unrecognised keys are dropped without error and are not copied to the
                    // result.
                    default:
                        break;
                }
            }
        }

        // A missing remote_address throws ArgumentException, whereas an explicit null is reported
        // by the next check as ArgumentNullException.
        if (!remoteAddress.IsSet)
            throw new ArgumentException("Property is required for class CreatePushMirrorOption.", nameof(remoteAddress));

        if (remoteAddress.IsSet && remoteAddress.Value == null)
            throw new ArgumentNullException(nameof(remoteAddress), "Property is not nullable for class CreatePushMirrorOption.");

        // Optional fields may be absent but never null: for example
        // {"remote_address":"a","interval":null} fails here, while {"remote_address":"a"} passes
        // with interval unset.
        if (interval.IsSet && interval.Value == null)
            throw new ArgumentNullException(nameof(interval), "Property is not nullable for class CreatePushMirrorOption.");

        if (remotePassword.IsSet && remotePassword.Value == null)
            throw new ArgumentNullException(nameof(remotePassword), "Property is not nullable for class CreatePushMirrorOption.");

        if (remoteUsername.IsSet && remoteUsername.Value == null)
            throw new ArgumentNullException(nameof(remoteUsername), "Property is not nullable for class CreatePushMirrorOption.");

        // sync_on_commit is typed bool?, yet a JSON null is still refused, so a read object's flag
        // is either unset or true or false.
        if (syncOnCommit.IsSet && syncOnCommit.Value == null)
            throw new ArgumentNullException(nameof(syncOnCommit), "Property is not nullable for class CreatePushMirrorOption.");

        // Passing the Options themselves keeps absent fields unset, so writing the result back
        // emits the same known keys that were read.
        return new CreatePushMirrorOption(remoteAddress.Value!, interval, remotePassword, remoteUsername, syncOnCommit);
    }

    /// <summary>
    /// Serializes a <see cref="CreatePushMirrorOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createPushMirrorOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreatePushMirrorOption createPushMirrorOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // Opens and closes the object around WriteProperties, which is public so these fields can
        // also be written into an object begun by other code.
        writer.WriteStartObject();

        WriteProperties(writer, createPushMirrorOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreatePushMirrorOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createPushMirrorOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreatePushMirrorOption createPushMirrorOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // All null checks come before the first write, so this method emits nothing when one
        // fails; remote_address has no Option and must not be null.
        if (createPushMirrorOption.RemoteAddress == null)
            throw new ArgumentNullException(nameof(createPushMirrorOption.RemoteAddress), "Property is required for class CreatePushMirrorOption.");

        // A string option assigned null through its setter is set but null, and it is refused here
        // instead of being written.
        if (createPushMirrorOption.IntervalOption.IsSet && createPushMirrorOption.Interval == null)
            throw new ArgumentNullException(nameof(createPushMirrorOption.Interval), "Property is required for class CreatePushMirrorOption.");

        if (createPushMirrorOption.RemotePasswordOption.IsSet && createPushMirrorOption.RemotePassword == null)
            throw new ArgumentNullException(nameof(createPushMirrorOption.RemotePassword), "Property is required for class CreatePushMirrorOption.");

        if (createPushMirrorOption.RemoteUsernameOption.IsSet && createPushMirrorOption.RemoteUsername == null)
            throw new ArgumentNullException(nameof(createPushMirrorOption.RemoteUsername), "Property is required for class CreatePushMirrorOption.");

        // remote_address is written first in every case; the optional fields follow in a fixed
        // order, each only when its Option is set.
        writer.WriteString("remote_address", createPushMirrorOption.RemoteAddress);

        if (createPushMirrorOption.IntervalOption.IsSet)
            writer.WriteString("interval", createPushMirrorOption.Interval);

        if (createPushMirrorOption.RemotePasswordOption.IsSet)
            writer.WriteString("remote_password", createPushMirrorOption.RemotePassword);

        if (createPushMirrorOption.RemoteUsernameOption.IsSet)
            writer.WriteString("remote_username", createPushMirrorOption.RemoteUsername);

        // No earlier check covers this flag, so a SyncOnCommit set to null reaches Value on an
        // empty bool? and throws InvalidOperationException.
        if (createPushMirrorOption.SyncOnCommitOption.IsSet)
            writer.WriteBoolean("sync_on_commit", createPushMirrorOption.SyncOnCommitOption.Value!.Value);
    }
}
