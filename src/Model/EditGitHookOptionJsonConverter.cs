/*
 * Converts EditGitHookOption to and from a JSON object whose single "content" member is optional
 * but not nullable. Read tracks in an Option whether "content" appeared and hands that Option to
 * the model unchanged, so absence survives the round trip. WriteProperties emits "content" only
 * when that Option is set, and throws when it is set to null.
 */
namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type <see cref="EditGitHookOption" />
    /// </summary>
    public class EditGitHookOptionJsonConverter : System.Text.Json.Serialization.JsonConverter<EditGitHookOption>
    {
        /// <summary>
        /// Deserializes json to <see cref="EditGitHookOption" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns>A <see cref="EditGitHookOption" /></returns>
        /// <exception cref="System.Text.Json.JsonException"></exception>
        /// <exception cref="System.ArgumentNullException">Thrown when a required property is null.</exception>
        public override EditGitHookOption Read(
            ref System.Text.Json.Utf8JsonReader utf8JsonReader,
            System.Type typeToConvert,
            System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            // Same scan as the other model converters: the start depth bounds the loop and marks
            // which property names are top-level.
            int currentDepth = utf8JsonReader.CurrentDepth;

            if (utf8JsonReader.TokenType != System.Text.Json.JsonTokenType.StartObject && utf8JsonReader.TokenType != System.Text.Json.JsonTokenType.StartArray)
            {
                throw new System.Text.Json.JsonException();
            }

            System.Text.Json.JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Stays default when "content" is absent and is passed as is to the model, whose
            // ContentOption then tells WriteProperties to leave the member out.
            Mivaza.Net.Client.Option<string?> content = default;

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

                // Names nested deeper, for example inside an object value of an unknown member,
                // fail this depth test and are skipped.
                if (utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    System.String? propertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "content":
                            // GetString returns null for a JSON null and throws
                            // InvalidOperationException for a number or other non-string token.
                            // The ! only silences the compiler, so a null still lands in the
                            // Option and is caught below.
                            content = new Mivaza.Net.Client.Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        default:
                            break;
                    }
                }
            }

            // A member that is present but null is rejected; an absent one is allowed and yields a
            // model with Content unset.
            if (content.IsSet && content.Value == null)
            {
                throw new System.ArgumentNullException(nameof(content), "Property is not nullable for class EditGitHookOption.");
            }

            return new EditGitHookOption(content);
        }

        /// <summary>
        /// Serializes a <see cref="EditGitHookOption" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editGitHookOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(
            System.Text.Json.Utf8JsonWriter writer,
            EditGitHookOption editGitHookOption,
            System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // Members only; the surrounding object start and end are written here.
            WriteProperties(writer, editGitHookOption, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes a <see cref="EditGitHookOption" />'s properties
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editGitHookOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <exception cref="System.ArgumentNullException">Thrown when a required property is null.</exception>
        public void WriteProperties(
            System.Text.Json.Utf8JsonWriter writer,
            EditGitHookOption editGitHookOption,
            System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            // Assigning Content = null through the property marks it set, so such a model fails
            // here rather than writing a JSON null.
            if (editGitHookOption.ContentOption.IsSet && editGitHookOption.Content == null)
            {
                throw new System.ArgumentNullException(nameof(editGitHookOption.Content), "Property is required for class EditGitHookOption.");
            }

            // An unset Content is left out, which produces an empty object.
            if (editGitHookOption.ContentOption.IsSet)
            {
                writer.WriteString("content", editGitHookOption.Content);
            }
        }
    }
}
