/*
 * Converts between JSON and CreateStatusOption by hand instead of through attribute-driven
 * serialization. Read walks the tokens of one object and stores each of the four recognized string
 * properties in an Option. It then rejects any property that arrived as JSON null and passes the
 * Options to the constructor. Write opens and closes the object around WriteProperties, which
 * outputs only the properties whose Option is set. Because every property is optional, an empty
 * object reads back as an instance with nothing set.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Mivaza.Net.Model;

/// <summary>
/// A Json converter for type <see cref="CreateStatusOption" />
/// </summary>
public class CreateStatusOptionJsonConverter : JsonConverter<CreateStatusOption>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateStatusOption" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateStatusOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Depth of the opening token; the loop uses it to find the matching end token and to pick
        // out direct members only.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // Anything other than an object or array start, such as a bare string or number, fails
        // here before any token is consumed.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> context = default;
        Client.Option<string> description = default;
        Client.Option<string> state = default;
        Client.Option<string> targetUrl = default;

        while (utf8JsonReader.Read())
        {
            // For input {"context":"ci"}, the opening brace is at depth 0, "context" is at depth
            // 1, and the closing brace is back at depth 0, which ends the loop.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Property names inside nested values sit deeper than currentDepth + 1, so they are
            // skipped here and cannot overwrite a top-level field.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Advances from the property name to its value, so the GetString calls in the
                // switch read the value token.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "context":
                        // GetString returns null for a JSON null and throws
                        // InvalidOperationException for a number, boolean, object or array. A null
                        // is still recorded as set, for the check after the loop.
                        context = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "description":
                        description = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "state":
                        state = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "target_url":
                        targetUrl = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    // Unknown names are ignored. Their value tokens, including any nested ones,
                    // are consumed by later passes of the loop.
                    default:
                        break;
                }
            }
        }

        // An Option that is set but holds null means the JSON had "context": null. This is
        // rejected, while an absent property stays unset and is accepted.
        if (context.IsSet && context.Value == null)
            throw new ArgumentNullException(nameof(context), "Property is not nullable for class CreateStatusOption.");

        if (description.IsSet && description.Value == null)
            throw new ArgumentNullException(nameof(description), "Property is not nullable for class CreateStatusOption.");

        if (state.IsSet && state.Value == null)
            throw new ArgumentNullException(nameof(state), "Property is not nullable for class CreateStatusOption.");

        if (targetUrl.IsSet && targetUrl.Value == null)
            throw new ArgumentNullException(nameof(targetUrl), "Property is not nullable for class CreateStatusOption.");

        return new CreateStatusOption(context, description, state, targetUrl);
    }

    /// <summary>
    /// Serializes a <see cref="CreateStatusOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createStatusOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateStatusOption createStatusOption, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        // Writes no braces itself, which leaves it usable by code that embeds these properties in
        // an object that is already open.
        WriteProperties(writer, createStatusOption, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateStatusOption" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createStatusOption"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateStatusOption createStatusOption, JsonSerializerOptions jsonSerializerOptions)
    {
        // All null checks run before the first property is written, so a failing instance writes
        // no properties at all.
        if (createStatusOption.ContextOption.IsSet && createStatusOption.Context == null)
            throw new ArgumentNullException(nameof(createStatusOption.Context), "Property is required for class CreateStatusOption.");

        if (createStatusOption.DescriptionOption.IsSet && createStatusOption.Description == null)
            throw new ArgumentNullException(nameof(createStatusOption.Description), "Property is required for class CreateStatusOption.");

        if (createStatusOption.StateOption.IsSet && createStatusOption.State == null)
            throw new ArgumentNullException(nameof(createStatusOption.State), "Property is required for class CreateStatusOption.");

        if (createStatusOption.TargetUrlOption.IsSet && createStatusOption.TargetUrl == null)
            throw new ArgumentNullException(nameof(createStatusOption.TargetUrl), "Property is required for class CreateStatusOption.");

        // Unset properties are left out entirely rather than written as null, so a read followed
        // by a write keeps the same set of keys.
        if (createStatusOption.ContextOption.IsSet)
            writer.WriteString("context", createStatusOption.Context);

        if (createStatusOption.DescriptionOption.IsSet)
            writer.WriteString("description", createStatusOption.Description);

        if (createStatusOption.StateOption.IsSet)
            writer.WriteString("state", createStatusOption.State);

        if (createStatusOption.TargetUrlOption.IsSet)
            writer.WriteString("target_url", createStatusOption.TargetUrl);
    }
}
