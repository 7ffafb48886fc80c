/*
 * Turns a JSON object into a ChangeFileOperation and back, using the Option wrapper to track which
 * properties were present. Read walks the tokens of one object and stores each known property in
 * an Option. It then checks required and non-null properties before calling the constructor, so
 * bad input fails before any model is built. Write opens and closes the object and hands the
 * members to WriteProperties, which always writes operation and path and writes content, from_path
 * and sha only when their Option is set.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A JsonConverter for type ChangeFileOperation
    /// </summary>
    public class ChangeFileOperationJsonConverter : JsonConverter<ChangeFileOperation>
    {
        /// <summary>
        /// The type to Deserialize into
        /// </summary>
        public override ChangeFileOperation Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // The starting depth lets the loop find the matching end token and pick out only
            // top-level property names.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Only an object or array may start the value; any other token, such as a bare string,
            // throws JsonException.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Each local starts unset (a default Option), which is how the checks below tell a
            // missing property from one given as null.
            Option<ChangeFileOperation.OperationEnum?> operation = default;
            Option<string?> path = default;
            Option<string?> content = default;
            Option<string?> fromPath = default;
            Option<string?> sha = default;

            while (utf8JsonReader.Read())
            {
                // Stops at the end token that matches the start; end tokens of nested objects or
                // arrays are deeper and do not stop it.
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // A top-level property name is exactly one level deeper than the start token, so
                // names inside nested values fail this test and are stepped over token by token.
                // If the input starts with an array, no name qualifies, nothing is set, and the
                // operation check below throws.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves from the property name to its value, so the cases below read the value
                    // token.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "operation":
                            string? operationRawValue = utf8JsonReader.GetString();
                            // A null operation skips to the next token and leaves operation unset,
                            // so unless a later operation property sets it, the required check
                            // below throws ArgumentException rather than ArgumentNullException.
                            if (operationRawValue == null)
                                continue;
                            // If the string maps to no enum value and this yields null, the
                            // non-null check below rejects it.
                            operation = new Option<ChangeFileOperation.OperationEnum?>(ChangeFileOperation.OperationEnumFromStringOrDefault(operationRawValue));
                            break;
                        case "path":
                            // A JSON null is stored as a set Option holding null, which the checks
                            // after the loop reject; a repeated property overwrites the earlier
                            // value.
                            path = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "content":
                            content = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "from_path":
                            fromPath = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "sha":
                            sha = new Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        default:
                            break;
                    }
                }
            }

            // Missing properties are checked before null ones, so {"path":"a.txt"} throws
            // ArgumentException naming operation.
            if (!operation.IsSet)
                throw new ArgumentException("Property is required for class ChangeFileOperation.", nameof(operation));

            if (!path.IsSet)
                throw new ArgumentException("Property is required for class ChangeFileOperation.", nameof(path));

            if (operation.IsSet && operation.Value == null)
                throw new ArgumentNullException(nameof(operation), "Property is not nullable for class ChangeFileOperation.");

            if (path.IsSet && path.Value == null)
                throw new ArgumentNullException(nameof(path), "Property is not nullable for class ChangeFileOperation.");

            if (content.IsSet && content.Value == null)
                throw new ArgumentNullException(nameof(content), "Property is not nullable for class ChangeFileOperation.");

            if (fromPath.IsSet && fromPath.Value == null)
                throw new ArgumentNullException(nameof(fromPath), "Property is not nullable for class ChangeFileOperation.");

            if (sha.IsSet && sha.Value == null)
                throw new ArgumentNullException(nameof(sha), "Property is not nullable for class ChangeFileOperation.");

            // The required values are unwrapped here because the checks above guarantee them; the
            // optional ones are passed as Options so the model keeps whether each was present.
            return new ChangeFileOperation(operation.Value!.Value, path.Value!, content, fromPath, sha);
        }

        /// <summary>
        /// The JsonConverter for writing
        /// </summary>
        public override void Write(Utf8JsonWriter writer, ChangeFileOperation changeFileOperation, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // WriteProperties emits only name/value pairs, so it needs an object already open on
            // the writer.
            WriteProperties(writer, changeFileOperation, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Write the properties of type ChangeFileOperation
        /// </summary>
        public void WriteProperties(Utf8JsonWriter writer, ChangeFileOperation changeFileOperation, JsonSerializerOptions jsonSerializerOptions)
        {
            // All validation runs before anything is written, so a failing model adds no
            // properties from this method to the output.
            if (changeFileOperation.Path == null)
                throw new ArgumentNullException(nameof(changeFileOperation.Path), "Property is required for class ChangeFileOperation.");

            if (changeFileOperation.ContentOption.IsSet && changeFileOperation.Content == null)
                throw new ArgumentNullException(nameof(changeFileOperation.Content), "Property is required for class ChangeFileOperation.");

            if (changeFileOperation.FromPathOption.IsSet && changeFileOperation.FromPath == null)
                throw new ArgumentNullException(nameof(changeFileOperation.FromPath), "Property is required for class ChangeFileOperation.");

            if (changeFileOperation.ShaOption.IsSet && changeFileOperation.Sha == null)
                throw new ArgumentNullException(nameof(changeFileOperation.Sha), "Property is required for class ChangeFileOperation.");

            // The enum is turned into its JSON string before writing; operation and path are
            // written on every call.
            var operationRawValue = ChangeFileOperation.OperationEnumToJsonValue(changeFileOperation.Operation);
            writer.WriteString("operation", operationRawValue);
            writer.WriteString("path", changeFileOperation.Path);

            // Optional members are written only when set, so a model read without content is
            // written back without it.
            if (changeFileOperation.ContentOption.IsSet)
                            writer.WriteString("content", changeFileOperation.Content);

            if (changeFileOperation.FromPathOption.IsSet)
                            writer.WriteString("from_path", changeFileOperation.FromPath);

            if (changeFileOperation.ShaOption.IsSet)
                            writer.WriteString("sha", changeFileOperation.Sha);
        }
    }
}
