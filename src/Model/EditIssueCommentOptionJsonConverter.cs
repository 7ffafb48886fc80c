/*
 * Converts EditIssueCommentOption to and from a JSON object whose "body" string is required and
 * not nullable. Read scans the top level of the object for "body" and throws ArgumentException
 * when it is missing or ArgumentNullException when it is JSON null; otherwise it builds the model
 * from the string. WriteProperties refuses a null Body before writing it.
 */
namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type <see cref="EditIssueCommentOption" />
    /// </summary>
    public class EditIssueCommentOptionJsonConverter : System.Text.Json.Serialization.JsonConverter<EditIssueCommentOption>
    {
        /// <summary>
        /// Deserializes json to <see cref="EditIssueCommentOption" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns>A <see cref="EditIssueCommentOption" /></returns>
        /// <exception cref="System.Text.Json.JsonException"></exception>
        /// <exception cref="System.ArgumentException">Thrown when a required property is missing or has an invalid value.</exception>
        /// <exception cref="System.ArgumentNullException">Thrown when a required property is null.</exception>
        public override EditIssueCommentOption Read(
            ref System.Text.Json.Utf8JsonReader utf8JsonReader,
            System.Type typeToConvert,
            System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            // Depth of the opening token; the loop uses it to find the matching end and to tell
            // top-level names from nested ones.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Only an object or array start is accepted. An array start yields no top-level names,
            // so it ends in the missing-property error.
            if (utf8JsonReader.TokenType != System.Text.Json.JsonTokenType.StartObject && utf8JsonReader.TokenType != System.Text.Json.JsonTokenType.StartArray)
            {
                throw new System.Text.Json.JsonException();
            }

            System.Text.Json.JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Remains default unless a top-level "body" is read, and the IsSet test after the loop
            // treats the default as missing.
            Mivaza.Net.Client.Option<string?> body = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == System.Text.Json.JsonTokenType.StartObject && utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                {
                    break;
                }

                if (startingTokenType == System.Text.Json.JsonTokenType.StartArray && utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                {
                    break;
                }

                // Names inside the nested values of other members sit deeper and are skipped.
                if (utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    System.String? propertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        // The name match is case-sensitive, so "Body" is ignored like any unknown
                        // member.
                        case "body":
                            // For a JSON null, GetString returns null despite the !, and a
                            // non-string token makes it throw InvalidOperationException.
                            body = new Mivaza.Net.Client.Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        default:
                            break;
                    }
                }
            }

            // An object without "body", such as an empty one, fails here before the null check is
            // reached.
            if (body.IsSet == false)
            {
                throw new System.ArgumentException("Property is required for class EditIssueCommentOption.", nameof(body));
            }

            if (body.IsSet && body.Value == null)
            {
                throw new System.ArgumentNullException(nameof(body), "Property is not nullable for class EditIssueCommentOption.");
            }

            // Value is known to be non-null here, since both checks above passed.
            return new EditIssueCommentOption(body.Value);
        }

        /// <summary>
        /// Serializes a <see cref="EditIssueCommentOption" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editIssueCommentOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(
            System.Text.Json.Utf8JsonWriter writer,
            EditIssueCommentOption editIssueCommentOption,
            System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // Members only; Write supplies the object start and end.
            WriteProperties(writer, editIssueCommentOption, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes a <see cref="EditIssueCommentOption" />'s properties
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editIssueCommentOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <exception cref="System.ArgumentNullException">Thrown when a required property is null.</exception>
        public void WriteProperties(
            System.Text.Json.Utf8JsonWriter writer,
            EditIssueCommentOption editIssueCommentOption,
            System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            // Body's type is non-nullable, yet null can still be assigned at run time; such a
            // model throws here instead of producing a JSON null.
            if (editIssueCommentOption.Body == null)
            {
                throw new System.ArgumentNullException(nameof(editIssueCommentOption.Body), "Property is required for class EditIssueCommentOption.");
            }

            // An empty string passes the check above and is written as is.
            writer.WriteString("body", editIssueCommentOption.Body);
        }
    }
}
