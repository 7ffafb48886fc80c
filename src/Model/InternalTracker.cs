/*
 * InternalTracker holds three optional boolean settings, each kept in a Client.Option so a flag
 * that was never given can be told apart from one that was. The plain properties read through
 * their Option and, when assigned, replace it with a new Option built from the value.
 * InternalTrackerJsonConverter turns the top level of a JSON object into these Options, rejects
 * explicit nulls, and passes the Options to the constructor. Its Write method emits a flag only
 * when that flag's Option reports IsSet, so flags that were never read or assigned stay absent
 * from the output.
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
/// InternalTracker represents settings for internal tracker
/// </summary>
public partial class InternalTracker : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="InternalTracker" /> class.
    /// </summary>
    /// <param name="allowOnlyContributorsToTrackTime">allowOnlyContributorsToTrackTime</param>
    /// <param name="enableIssueDependencies">enableIssueDependencies</param>
    /// <param name="enableTimeTracker">enableTimeTracker</param>
    [JsonConstructor]
    public InternalTracker(Client.Option<bool?> allowOnlyContributorsToTrackTime = default, Client.Option<bool?> enableIssueDependencies = default, Client.Option<bool?> enableTimeTracker = default)
    {
        // The Options are stored exactly as passed, without the null checks that Read applies, so
        // an instance built here can hold a set Option whose value is null.
        AllowOnlyContributorsToTrackTimeOption = allowOnlyContributorsToTrackTime;
        EnableIssueDependenciesOption = enableIssueDependencies;
        EnableTimeTrackerOption = enableTimeTracker;
    }

    /// <summary>
    /// Used to track the state of AllowOnlyContributorsToTrackTime
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> AllowOnlyContributorsToTrackTimeOption { get; private set; }

    /// <summary>
    /// Gets or Sets AllowOnlyContributorsToTrackTime
    /// </summary>
    [JsonPropertyName("allow_only_contributors_to_track_time")]
    public bool? AllowOnlyContributorsToTrackTime { get { return this.AllowOnlyContributorsToTrackTimeOption; } set { this.AllowOnlyContributorsToTrackTimeOption = new(value); } }

    /// <summary>
    /// Used to track the state of EnableIssueDependencies
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> EnableIssueDependenciesOption { get; private set; }

    /// <summary>
    /// Gets or Sets EnableIssueDependencies
    /// </summary>
    [JsonPropertyName("enable_issue_dependencies")]
    public bool? EnableIssueDependencies { get { return this.EnableIssueDependenciesOption; } set { this.EnableIssueDependenciesOption = new(value); } }

    /// <summary>
    /// Used to track the state of EnableTimeTracker
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> EnableTimeTrackerOption { get; private set; }

    /// <summary>
    /// Gets or Sets EnableTimeTracker
    /// </summary>
    [JsonPropertyName("enable_time_tracker")]
    public bool? EnableTimeTracker { get { return this.EnableTimeTrackerOption; } set { this.EnableTimeTrackerOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class InternalTracker {\n");
        // StringBuilder.Append adds nothing for a null bool?, so a null flag prints as an empty
        // value after its label.
        sb.Append("  AllowOnlyContributorsToTrackTime: ").Append(AllowOnlyContributorsToTrackTime).Append("\n");
        sb.Append("  EnableIssueDependencies: ").Append(EnableIssueDependencies).Append("\n");
        sb.Append("  EnableTimeTracker: ").Append(EnableTimeTracker).Append("\n");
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
        // No results are yielded, so data-annotation validation of this type always succeeds.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="InternalTracker" />
/// </summary>
public class InternalTrackerJsonConverter : JsonConverter<InternalTracker>
{
    /// <summary>
    /// Deserializes json to <see cref="InternalTracker" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override InternalTracker Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the opening token is recorded so the loop can find its matching end token
        // and ignore properties of nested objects.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Only an object or array start is accepted here; a bare true, a number or null at this
        // position throws JsonException.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        // The opening token kind is kept so that only the matching closing token kind ends the
        // loop.
        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each Option keeps its default unless its key appears among the top-level properties.
        Client.Option<bool?> allowOnlyContributorsToTrackTime = default;
        Client.Option<bool?> enableIssueDependencies = default;
        Client.Option<bool?> enableTimeTracker = default;

        // When the input runs out, Read returns false and the loop ends without an error.
        while (utf8JsonReader.Read())
        {
            // The depth check keeps a nested object's EndObject from ending the loop early.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // For example, if the object opens at depth 0, its own property names are at depth 1,
            // so 1 - 1 == 0 matches; a name inside a nested value sits at depth 2 and is skipped.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // This moves the reader from the property name to that property's value token.
                utf8JsonReader.Read();

                // Keys must match exactly, including case. For an unknown key with an object
                // value, the loop reads on through it, and its deeper property names fail the
                // depth test, so the value is skipped.
                switch (propertyName)
                {
                    case "allow_only_contributors_to_track_time":
                        // A JSON null gives a set Option holding null, which the checks below
                        // reject. GetBoolean throws for any other non-boolean token, such as the
                        // string "true".
                        allowOnlyContributorsToTrackTime = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "enable_issue_dependencies":
                        enableIssueDependencies = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "enable_time_tracker":
                        enableTimeTracker = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    default:
                        break;
                }
            }
        }

        // A key given with an explicit null throws ArgumentNullException, not JsonException. For
        // example, {"enable_time_tracker": null} fails at the third check.
        if (allowOnlyContributorsToTrackTime.IsSet && allowOnlyContributorsToTrackTime.Value == null)
            throw new ArgumentNullException(nameof(allowOnlyContributorsToTrackTime), "Property is not nullable for class InternalTracker.");

        if (enableIssueDependencies.IsSet && enableIssueDependencies.Value == null)
            throw new ArgumentNullException(nameof(enableIssueDependencies), "Property is not nullable for class InternalTracker.");

        if (enableTimeTracker.IsSet && enableTimeTracker.Value == null)
            throw new ArgumentNullException(nameof(enableTimeTracker), "Property is not nullable for class InternalTracker.");

        // Absent keys reach the constructor as default Options, so they stay unset on the new
        // instance.
        return new InternalTracker(allowOnlyContributorsToTrackTime, enableIssueDependencies, enableTimeTracker);
    }

    /// <summary>
    /// Serializes a <see cref="InternalTracker" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="internalTracker"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, InternalTracker internalTracker, JsonSerializerOptions jsonSerializerOptions)
    {
        // Write adds the surrounding braces, while WriteProperties writes only the name/value
        // pairs inside them.
        writer.WriteStartObject();

        WriteProperties(writer, internalTracker, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="InternalTracker" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="internalTracker"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, InternalTracker internalTracker, JsonSerializerOptions jsonSerializerOptions)
    {
        // A set flag must hold a value: the nullable's .Value throws InvalidOperationException
        // when it is null, for example after the property setter was given null.
        if (internalTracker.AllowOnlyContributorsToTrackTimeOption.IsSet)
            writer.WriteBoolean("allow_only_contributors_to_track_time", internalTracker.AllowOnlyContributorsToTrackTimeOption.Value!.Value);

        if (internalTracker.EnableIssueDependenciesOption.IsSet)
            writer.WriteBoolean("enable_issue_dependencies", internalTracker.EnableIssueDependenciesOption.Value!.Value);

        // Properties are written in a fixed order, whatever order they had in the JSON that was
        // read.
        if (internalTracker.EnableTimeTrackerOption.IsSet)
            writer.WriteBoolean("enable_time_tracker", internalTracker.EnableTimeTrackerOption.Value!.Value);
    }
}
