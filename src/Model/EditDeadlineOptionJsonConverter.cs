/*
 * Converts EditDeadlineOption to and from a JSON object with one required "due_date" member. Read
 * scans the object the reader stands on for that member at the top level, then rejects a missing
 * or null value before building the model. Write opens the object and lets WriteProperties format
 * the date with the shared DueDateFormat, which Read never uses.
 */
namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type <see cref="EditDeadlineOption" />
    /// </summary>
    public class EditDeadlineOptionJsonConverter : System.Text.Json.Serialization.JsonConverter<EditDeadlineOption>
    {
        /// <summary>
        /// The format to use to serialize DueDate
        /// </summary>
        public static string DueDateFormat { get; set; } = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fffffffK";

        /// <summary>
        /// Deserializes json to <see cref="EditDeadlineOption" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns>A <see cref="EditDeadlineOption" /></returns>
        /// <exception cref="System.Text.Json.JsonException"></exception>
        /// <exception cref="System.ArgumentException">Thrown when a required property is missing or has an invalid value.</exception>
        /// <exception cref="System.ArgumentNullException">Thrown when a required property is null.</exception>
        public override EditDeadlineOption Read(
            ref System.Text.Json.Utf8JsonReader utf8JsonReader,
            System.Type typeToConvert,
            System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            // The start token's depth anchors both the loop exit and the top-level name test; a
            // root object is at depth 0 and its own property names are at depth 1.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // An object or array start is accepted; any other token fails at once.
            if (utf8JsonReader.TokenType != System.Text.Json.JsonTokenType.StartObject && utf8JsonReader.TokenType != System.Text.Json.JsonTokenType.StartArray)
            {
                throw new System.Text.Json.JsonException();
            }

            System.Text.Json.JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Mivaza.Net.Client.Option<System.DateTime?> dueDate = default;

            while (utf8JsonReader.Read())
            {
                // Breaks only on the end token that matches the start at its own depth, so closing
                // braces nested inside unknown members don't stop the scan.
                if (startingTokenType == System.Text.Json.JsonTokenType.StartObject && utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                {
                    break;
                }

                if (startingTokenType == System.Text.Json.JsonTokenType.StartArray && utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                {
                    break;
                }

                // Only names one level below the start count; names inside nested values are
                // stepped over token by token. An input that starts as an array has no names at
                // that level, so the required check below throws.
                if (utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    System.String? propertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    // Names match case-sensitively, so any other spelling, such as "Due_Date", is
                    // ignored.
                    switch (propertyName)
                    {
                        case "due_date":
                            // Deserialized as a non-nullable DateTime with the caller's options,
                            // which leaves the reader on the value's last token.
                            dueDate = new Mivaza.Net.Client.Option<System.DateTime?>(System.Text.Json.JsonSerializer.Deserialize<System.DateTime>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        default:
                            break;
                    }
                }
            }

            // A document with no top-level "due_date", such as an empty object, throws
            // ArgumentException here.
            if (dueDate.IsSet == false)
            {
                throw new System.ArgumentException("Property is required for class EditDeadlineOption.", nameof(dueDate));
            }

            if (dueDate.IsSet && dueDate.Value == null)
            {
                throw new System.ArgumentNullException(nameof(dueDate), "Property is not nullable for class EditDeadlineOption.");
            }

            return new EditDeadlineOption(dueDate.Value.Value);
        }

        /// <summary>
        /// Serializes a <see cref="EditDeadlineOption" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editDeadlineOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(
            System.Text.Json.Utf8JsonWriter writer,
            EditDeadlineOption editDeadlineOption,
            System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // WriteProperties writes members only, so the object start and end must stay around
            // it.
            WriteProperties(writer, editDeadlineOption, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes a <see cref="EditDeadlineOption" />'s properties
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editDeadlineOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(
            System.Text.Json.Utf8JsonWriter writer,
            EditDeadlineOption editDeadlineOption,
            System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            // Formatted with invariant culture: fffffff gives seven fractional digits, and K gives
            // "Z" for a UTC value, an offset like +02:00 for a local one and nothing for an
            // unspecified kind. The static format is shared by every converter instance.
            writer.WriteString("due_date", editDeadlineOption.DueDate.ToString(DueDateFormat, System.Globalization.CultureInfo.InvariantCulture));
        }
    }
}
