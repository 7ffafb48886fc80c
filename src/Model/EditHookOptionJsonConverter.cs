/*
 * Converts EditHookOption to and from JSON with five optional members: active,
 * authorization_header, branch_filter, config and events. Read records each member it finds at the
 * top level in an Option, rejects any that appeared as JSON null, and passes all five Options to
 * the model, so members that never appeared stay unset. WriteProperties first checks that no set
 * string or collection member holds null. It then writes each set member in a fixed order,
 * serializing config and events through JsonSerializer with the caller's options.
 */
namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type <see cref="EditHookOption" />
    /// </summary>
    public class EditHookOptionJsonConverter : System.Text.Json.Serialization.JsonConverter<EditHookOption>
    {
        /// <summary>
        /// Deserializes json to <see cref="EditHookOption" />
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns>A <see cref="EditHookOption" /></returns>
        /// <exception cref="System.Text.Json.JsonException"></exception>
        /// <exception cref="System.ArgumentNullException">Thrown when a required property is null.</exception>
        public override EditHookOption Read(
            ref System.Text.Json.Utf8JsonReader utf8JsonReader,
            System.Type typeToConvert,
            System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            // Anchors the loop exit and the top-level name test on the depth of the opening token.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Anything other than an object or array start, such as a string, throws JsonException
            // before any state is built.
            if (utf8JsonReader.TokenType != System.Text.Json.JsonTokenType.StartObject && utf8JsonReader.TokenType != System.Text.Json.JsonTokenType.StartArray)
            {
                throw new System.Text.Json.JsonException();
            }

            System.Text.Json.JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Each local stays default until its member is read; the ones still at default reach
            // the model as unset.
            Mivaza.Net.Client.Option<bool?> active = default;
            Mivaza.Net.Client.Option<string?> authorizationHeader = default;
            Mivaza.Net.Client.Option<string?> branchFilter = default;
            Mivaza.Net.Client.Option<System.Collections.Generic.Dictionary<string, string>?> config = default;
            Mivaza.Net.Client.Option<System.Collections.Generic.List<string>> events = default;

            while (utf8JsonReader.Read())
            {
                // Ends at the closing token of the start at the same depth, so nested closing
                // braces within unknown members don't end the scan.
                if (startingTokenType == System.Text.Json.JsonTokenType.StartObject && utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                {
                    break;
                }

                if (startingTokenType == System.Text.Json.JsonTokenType.StartArray && utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                {
                    break;
                }

                // Only names directly under the start are read; the nested contents of an unknown
                // member fail this test and are walked past.
                if (utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    System.String? propertyName = utf8JsonReader.GetString();
                    // Steps onto the value so each case starts at its first token. A case that
                    // deserializes leaves the reader on the value's last token, and the loop's
                    // next Read moves past it.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "active":
                            // A JSON null is kept as a set Option holding null so the check after
                            // the loop can reject it. True or false becomes the value, and any
                            // other token makes GetBoolean throw InvalidOperationException.
                            active = new Mivaza.Net.Client.Option<bool?>(utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                            break;
                        case "authorization_header":
                            // GetString yields null for a JSON null, which the ! does not prevent;
                            // the null check below catches it.
                            authorizationHeader = new Mivaza.Net.Client.Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "branch_filter":
                            branchFilter = new Mivaza.Net.Client.Option<string?>(utf8JsonReader.GetString()!);
                            break;
                        case "config":
                            // Deserializes the whole object value as string-to-string pairs. A
                            // JSON null gives null here, and a non-string value inside makes the
                            // serializer throw.
                            config = new Mivaza.Net.Client.Option<System.Collections.Generic.Dictionary<string, string>?>(System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.Dictionary<string, string>?>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        case "events":
                            // Read as a list of strings; a JSON null passes through as a null list
                            // and is rejected below.
                            events = new Mivaza.Net.Client.Option<System.Collections.Generic.List<string>>(System.Text.Json.JsonSerializer.Deserialize<System.Collections.Generic.List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        default:
                            break;
                    }
                }
            }

            // Each of these checks rejects a member that appeared with a null value. Absent
            // members pass, so an empty object yields a model with all five unset.
            if (active.IsSet && active.Value == null)
            {
                throw new System.ArgumentNullException(nameof(active), "Property is not nullable for class EditHookOption.");
            }

            if (authorizationHeader.IsSet && authorizationHeader.Value == null)
            {
                throw new System.ArgumentNullException(nameof(authorizationHeader), "Property is not nullable for class EditHookOption.");
            }

            if (branchFilter.IsSet && branchFilter.Value == null)
            {
                throw new System.ArgumentNullException(nameof(branchFilter), "Property is not nullable for class EditHookOption.");
            }

            if (config.IsSet && config.Value == null)
            {
                throw new System.ArgumentNullException(nameof(config), "Property is not nullable for class EditHookOption.");
            }

            if (events.IsSet && events.Value == null)
            {
                throw new System.ArgumentNullException(nameof(events), "Property is not nullable for class EditHookOption.");
            }

            // The five Options are passed positionally, so their order here must match the
            // EditHookOption constructor's parameters.
            return new EditHookOption(active, authorizationHeader, branchFilter, config, events);
        }

        /// <summary>
        /// Serializes a <see cref="EditHookOption" />
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editHookOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(
            System.Text.Json.Utf8JsonWriter writer,
            EditHookOption editHookOption,
            System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // WriteProperties writes members only; the object start and end belong here.
            WriteProperties(writer, editHookOption, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes a <see cref="EditHookOption" />'s properties
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="editHookOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <exception cref="System.ArgumentNullException">Thrown when a required property is null.</exception>
        public void WriteProperties(
            System.Text.Json.Utf8JsonWriter writer,
            EditHookOption editHookOption,
            System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            // All null checks come before any member is written, so a failing model adds nothing
            // beyond the object start that Write has already emitted.
            if (editHookOption.AuthorizationHeaderOption.IsSet && editHookOption.AuthorizationHeader == null)
            {
                throw new System.ArgumentNullException(nameof(editHookOption.AuthorizationHeader), "Property is required for class EditHookOption.");
            }

            if (editHookOption.BranchFilterOption.IsSet && editHookOption.BranchFilter == null)
            {
                throw new System.ArgumentNullException(nameof(editHookOption.BranchFilter), "Property is required for class EditHookOption.");
            }

            if (editHookOption.ConfigOption.IsSet && editHookOption.Config == null)
            {
                throw new System.ArgumentNullException(nameof(editHookOption.Config), "Property is required for class EditHookOption.");
            }

            if (editHookOption.EventsOption.IsSet && editHookOption.Events == null)
            {
                throw new System.ArgumentNullException(nameof(editHookOption.Events), "Property is required for class EditHookOption.");
            }

            // Members are written in a fixed order, each only when its Option is set, so unset
            // members are omitted rather than written as null.
            if (editHookOption.ActiveOption.IsSet)
                writer.WriteBoolean("active", editHookOption.ActiveOption.Value!.Value);

            if (editHookOption.AuthorizationHeaderOption.IsSet)
                writer.WriteString("authorization_header", editHookOption.AuthorizationHeader);

            if (editHookOption.BranchFilterOption.IsSet)
                writer.WriteString("branch_filter", editHookOption.BranchFilter);

            if (editHookOption.ConfigOption.IsSet)
            {
                // The name is written first, then JsonSerializer writes the dictionary as the
                // value using the caller's options.
                writer.WritePropertyName("config");
                System.Text.Json.JsonSerializer.Serialize(writer, editHookOption.Config, jsonSerializerOptions);
            }
            if (editHookOption.EventsOption.IsSet)
            {
                // Same pattern as config; the list is written as a JSON array.
                writer.WritePropertyName("events");
                System.Text.Json.JsonSerializer.Serialize(writer, editHookOption.Events, jsonSerializerOptions);
            }
        }
    }
}
