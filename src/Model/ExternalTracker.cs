/*
 * ExternalTracker holds three optional string settings, each kept in an Option so the model can
 * tell a key that was never given from one that was given. ExternalTrackerJsonConverter.Read walks
 * the top-level properties of a JSON object into those Options and passes them to the constructor.
 * WriteProperties later emits only the Options that are set, so an absent key stays absent on a
 * round trip. Assigning through a public setter marks the Option as set, and a set Option holding
 * null makes both Read and WriteProperties throw ArgumentNullException.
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
/// ExternalTracker represents settings for external tracker
/// </summary>
public partial class ExternalTracker : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ExternalTracker" /> class.
    /// </summary>
    /// <param name="externalTrackerFormat">externalTrackerFormat</param>
    /// <param name="externalTrackerStyle">externalTrackerStyle</param>
    /// <param name="externalTrackerUrl">externalTrackerUrl</param>
    [JsonConstructor]
    public ExternalTracker(Client.Option<string> externalTrackerFormat = default, Client.Option<string> externalTrackerStyle = default, Client.Option<string> externalTrackerUrl = default)
    {
        // The constructor stores the Options exactly as given, so whatever Read passes is kept as
        // is, including an Option left at default for a key the JSON lacked.
        ExternalTrackerFormatOption = externalTrackerFormat;
        ExternalTrackerStyleOption = externalTrackerStyle;
        ExternalTrackerUrlOption = externalTrackerUrl;
    }

    /// <summary>
    /// Used to track the state of ExternalTrackerFormat
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ExternalTrackerFormatOption { get; private set; }

    /// <summary>
    /// Gets or Sets ExternalTrackerFormat
    /// </summary>
    [JsonPropertyName("external_tracker_format")]
    public string ExternalTrackerFormat { get { return this.ExternalTrackerFormatOption; } set { this.ExternalTrackerFormatOption = new(value); } }

    /// <summary>
    /// Used to track the state of ExternalTrackerStyle
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ExternalTrackerStyleOption { get; private set; }

    /// <summary>
    /// Gets or Sets ExternalTrackerStyle
    /// </summary>
    [JsonPropertyName("external_tracker_style")]
    public string ExternalTrackerStyle { get { return this.ExternalTrackerStyleOption; } set { this.ExternalTrackerStyleOption = new(value); } }

    /// <summary>
    /// Used to track the state of ExternalTrackerUrl
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ExternalTrackerUrlOption { get; private set; }

    /// <summary>
    /// Gets or Sets ExternalTrackerUrl
    /// </summary>
    [JsonPropertyName("external_tracker_url")]
    public string ExternalTrackerUrl { get { return this.ExternalTrackerUrlOption; } set { this.ExternalTrackerUrlOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Null properties add nothing after their label, so an unset field prints as an empty "
        // ExternalTrackerUrl: " line.
        StringBuilder sb = new StringBuilder();
        sb.Append("class ExternalTracker {\n");
        sb.Append("  ExternalTrackerFormat: ").Append(ExternalTrackerFormat).Append("\n");
        sb.Append("  ExternalTrackerStyle: ").Append(ExternalTrackerStyle).Append("\n");
        sb.Append("  ExternalTrackerUrl: ").Append(ExternalTrackerUrl).Append("\n");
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
        // No validation results are ever produced, so any instance passes IValidatableObject
        // checks.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="ExternalTracker" />
/// </summary>
public class ExternalTrackerJsonConverter : JsonConverter<ExternalTracker>
{
    /// <summary>
    /// Deserializes json to <see cref="ExternalTracker" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override ExternalTracker Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the opening token is saved so the loop can stop at its own closing token
        // and can tell this object's properties from those of nested values.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Any other start token, such as a bare string or null, is rejected before anything is
        // read.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        // Each stays at default unless its key is found; a repeated key simply overwrites the
        // earlier value.
        Client.Option<string> externalTrackerFormat = default;
        Client.Option<string> externalTrackerStyle = default;
        Client.Option<string> externalTrackerUrl = default;

        while (utf8JsonReader.Read())
        {
            // The closing brace only counts at the saved depth; braces of nested objects under
            // unknown keys sit deeper and are read past.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // JSON arrays hold values, not property names, so when the input starts with an array
            // no PropertyName appears at depth plus one and all three Options stay at default.
            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only names one level below the start are matched; e.g. starting at depth 0,
            // "external_tracker_url" at depth 1 is read, while the same name inside a nested
            // object at depth 2 is skipped.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the name to its value token, which the switch then reads.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    // GetString returns null for a JSON null token and throws
                    // InvalidOperationException for a number, bool, object or array value.
                    case "external_tracker_format":
                        externalTrackerFormat = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "external_tracker_style":
                        externalTrackerStyle = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "external_tracker_url":
                        externalTrackerUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // Unknown names are ignored; a structured value behind one is stepped through
                    // token by token by the outer loop.
                    default:
                        break;
                }
            }
        }

        // A key present with null, e.g. {"external_tracker_format": null}, becomes a set Option
        // holding null and fails here, whereas a missing key passes.
        if (externalTrackerFormat.IsSet && externalTrackerFormat.Value == null)
            throw new ArgumentNullException(nameof(externalTrackerFormat), "Property is not nullable for class ExternalTracker.");

        if (externalTrackerStyle.IsSet && externalTrackerStyle.Value == null)
            throw new ArgumentNullException(nameof(externalTrackerStyle), "Property is not nullable for class ExternalTracker.");

        if (externalTrackerUrl.IsSet && externalTrackerUrl.Value == null)
            throw new ArgumentNullException(nameof(externalTrackerUrl), "Property is not nullable for class ExternalTracker.");

        return new ExternalTracker(externalTrackerFormat, externalTrackerStyle, externalTrackerUrl);
    }

    /// <summary>
    /// Serializes a <see cref="ExternalTracker" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="externalTracker"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, ExternalTracker externalTracker, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        // WriteProperties emits bare name-value pairs with no braces, so Write must open and close
        // the object around it.
        WriteProperties(writer, externalTracker, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="ExternalTracker" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="externalTracker"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, ExternalTracker externalTracker, JsonSerializerOptions jsonSerializerOptions)
    {
        // All three null checks run before the first property is written, so a failure leaves no
        // partial property from this call in the writer, though the opening brace from Write is
        // already out.
        if (externalTracker.ExternalTrackerFormatOption.IsSet && externalTracker.ExternalTrackerFormat == null)
            throw new ArgumentNullException(nameof(externalTracker.ExternalTrackerFormat), "Property is required for class ExternalTracker.");

        if (externalTracker.ExternalTrackerStyleOption.IsSet && externalTracker.ExternalTrackerStyle == null)
            throw new ArgumentNullException(nameof(externalTracker.ExternalTrackerStyle), "Property is required for class ExternalTracker.");

        if (externalTracker.ExternalTrackerUrlOption.IsSet && externalTracker.ExternalTrackerUrl == null)
            throw new ArgumentNullException(nameof(externalTracker.ExternalTrackerUrl), "Property is required for class ExternalTracker.");

        // Keys are written in a fixed order of format, style, then url; unset ones are left out
        // entirely rather than written as null.
        if (externalTracker.ExternalTrackerFormatOption.IsSet)
            writer.WriteString("external_tracker_format", externalTracker.ExternalTrackerFormat);

        if (externalTracker.ExternalTrackerStyleOption.IsSet)
            writer.WriteString("external_tracker_style", externalTracker.ExternalTrackerStyle);

        if (externalTracker.ExternalTrackerUrlOption.IsSet)
            writer.WriteString("external_tracker_url", externalTracker.ExternalTrackerUrl);
    }
}
