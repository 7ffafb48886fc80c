/*
 * Converts TransferRepoOption to and from JSON with System.Text.Json, where new_owner is required
 * and team_ids is optional. Read collects the two keys from one object's direct properties, throws
 * if new_owner is missing or either key holds null, and builds the object from the owner string
 * and the team id Option. Write always emits new_owner and emits team_ids only when its Option is
 * set.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A Json converter for type <see cref="TransferRepoOption" />
    /// </summary>
    public class TransferRepoOptionJsonConverter : JsonConverter<TransferRepoOption>
    {
        /// <summary>
        /// Returns a TransferRepoOption from the Json object
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override TransferRepoOption Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Depth of the starting token; this object's own property names are one level deeper,
            // and its EndObject returns to this depth.
            int currentDepth = utf8JsonReader.CurrentDepth;

            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.PropertyName)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<string> newOwner = default;
            Option<List<long>> teamIds = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.PropertyName && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Names nested deeper, such as inside an object under an unrecognised key, fail
                // the depth test and are passed over.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    var propertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "new_owner":
                            // The ! only silences the compiler: a JSON null still stores null,
                            // which the check after the loop rejects.
                            newOwner = new Option<string>(utf8JsonReader.GetString()!);
                            break;
                        case "team_ids":
                            // Each element must be a JSON integer that fits in a long; a JSON null
                            // for the whole array gives null, which is rejected below.
                            teamIds = new Option<List<long>>(JsonSerializer.Deserialize<List<long>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        default:
                            break;
                    }
                }
            }

            // A missing new_owner throws ArgumentException, while a present null throws
            // ArgumentNullException below. For {"team_ids":[1,2]} the loop reads the list and
            // finishes, then this line throws.
            if (!newOwner.IsSet)
                throw new ArgumentException("Property is required for class TransferRepoOption.", nameof(newOwner));

            if (newOwner.IsSet && newOwner.Value == null)
                throw new ArgumentNullException(nameof(newOwner), "Property is not nullable for class TransferRepoOption.");

            if (teamIds.IsSet && teamIds.Value == null)
                throw new ArgumentNullException(nameof(teamIds), "Property is not nullable for class TransferRepoOption.");

            // new_owner is passed as a plain string, while teamIds keeps its Option wrapper so the
            // constructor gets the presence state of the list.
            return new TransferRepoOption(newOwner.Value!, teamIds);
        }

        /// <summary>
        /// Serializes a TransferRepoOption
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="transferRepoOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, TransferRepoOption transferRepoOption, JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            WriteProperties(writer, transferRepoOption, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of TransferRepoOption
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="transferRepoOption"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, TransferRepoOption transferRepoOption, JsonSerializerOptions jsonSerializerOptions)
        {
            // NewOwner has no Option check, so it must be non-null on every write, whether or not
            // it was ever set.
            if (transferRepoOption.NewOwner == null)
                throw new ArgumentNullException(nameof(transferRepoOption.NewOwner), "Property is required for class TransferRepoOption.");

            // Both checks run before anything is written, though Write has already emitted the
            // opening brace.
            if (transferRepoOption.TeamIdsOption.IsSet && transferRepoOption.TeamIds == null)
                throw new ArgumentNullException(nameof(transferRepoOption.TeamIds), "Property is required for class TransferRepoOption.");

            writer.WriteString("new_owner", transferRepoOption.NewOwner);

            // When TeamIdsOption is unset the output holds only new_owner; a set list goes through
            // the serializer options as a JSON array.
            if (transferRepoOption.TeamIdsOption.IsSet)
            {
                writer.WritePropertyName("team_ids");
                JsonSerializer.Serialize(writer, transferRepoOption.TeamIds, jsonSerializerOptions);
            }
        }
    }
}
