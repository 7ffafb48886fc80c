/*
 * Converts UserSearch200Response to and from JSON with System.Text.Json, handling two fields:
 * "data", a list of User, and "ok", a boolean. Read walks the tokens of one object and stores each
 * known field in a local Option. It rejects fields given as JSON null, then passes the Options to
 * the constructor so that absent fields stay unset. Write opens and closes the object and leaves
 * the body to WriteProperties, which emits only the fields whose Option is set.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model;

/// <summary>
/// A Json converter for type <see cref="UserSearch200Response" />
/// </summary>
public class UserSearch200ResponseJsonConverter : JsonConverter<UserSearch200Response>
{
    /// <summary>
    /// Deserializes json to <see cref="UserSearch200Response" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override UserSearch200Response Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // Depth of the starting token; the loop compares against it, so an EndObject that closes a
        // nested object or array element does not end reading early.
        int currentDepth = utf8JsonReader.CurrentDepth;

        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.PropertyName)
            throw new JsonException();

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Option<List<User>?> data = default;
        Option<bool?> ok = default;

        while (utf8JsonReader.Read())
        {
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.PropertyName && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only names exactly one level below the start are fields of this object; for
            // {"data":[{"id":1}]} the "data" name matches, while the nested "id" is deeper and is
            // skipped.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the name onto its value token so that each case reads the value.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "data":
                        // The nested deserialize consumes the whole array and leaves the reader on
                        // its closing token, so the loop resumes after it; a JSON null here gives
                        // a set Option holding null.
                        data = new Option<List<User>?>(JsonSerializer.Deserialize<List<User>?>(ref utf8JsonReader, jsonSerializerOptions)!);
                        break;
                    case "ok":
                        // A null token is mapped to null explicitly because GetBoolean accepts
                        // only true and false tokens.
                        ok = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    default:
                        break;
                }
            }
        }

        // An absent field stays unset and passes; a field given as null is rejected here.
        if (data.IsSet && data.Value == null)
            throw new ArgumentNullException(nameof(data), "Property is not nullable for class UserSearch200Response.");

        if (ok.IsSet && ok.Value == null)
            throw new ArgumentNullException(nameof(ok), "Property is not nullable for class UserSearch200Response.");

        return new UserSearch200Response(data, ok);
    }

    /// <summary>
    /// Serializes a <see cref="UserSearch200Response" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="userSearch200Response"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, UserSearch200Response userSearch200Response, JsonSerializerOptions jsonSerializerOptions)
    {
        writer.WriteStartObject();

        WriteProperties(writer, userSearch200Response, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="UserSearch200Response" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="userSearch200Response"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <exception cref="ArgumentNullException"></exception>
    public void WriteProperties(Utf8JsonWriter writer, UserSearch200Response userSearch200Response, JsonSerializerOptions jsonSerializerOptions)
    {
        // Assigning null to Data still marks the Option as set, so it would be serialized as
        // present; this case throws instead of writing a null.
        if (userSearch200Response.DataOption.IsSet && userSearch200Response.Data == null)
            throw new ArgumentNullException(nameof(userSearch200Response.Data), "Property is required for class UserSearch200Response.");

        if (userSearch200Response.DataOption.IsSet)
        {
            writer.WritePropertyName("data");
            JsonSerializer.Serialize(writer, userSearch200Response.Data, jsonSerializerOptions);
        }
        if (userSearch200Response.OkOption.IsSet)
            writer.WriteBoolean("ok", userSearch200Response.OkOption!.Value!.Value);
    }
}
