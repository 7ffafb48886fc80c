/*
 * Reads and writes TopicName as a JSON object whose only recognized member is "topics", a list of
 * strings. Read scans the object's direct members, deserializes the list through the serializer
 * and refuses a "topics" given as JSON null. Write puts braces around WriteProperties, which
 * writes the list only when its Option is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// A <see cref="JsonConverter"/> for <see cref="TopicName"/>
    /// </summary>
    public class TopicNameJsonConverter : JsonConverter<TopicName>
    {
        /// <summary>
        /// Deserializes json to <see cref="TopicName"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        public override TopicName Read(
            ref Utf8JsonReader utf8JsonReader,
            Type typeToConvert,
            JsonSerializerOptions jsonSerializerOptions)
        {
            // Uses the same depth scheme as TimelineCommentJsonConverter: names directly in this
            // object are one level below the opening token, so names inside nested values are
            // ignored.
            int currentDepth = utf8JsonReader.CurrentDepth;
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<List<string>?> topics = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "topics":
                            // The list goes through the serializer's collection handling, so an
                            // element that is not a string makes it throw JsonException; an empty
                            // array gives an empty list, which is kept.
                            topics = new Option<List<string>?>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                            break;
                        default:
                            break;
                    }
                }
            }

            // A present "topics": null is refused, while an absent one leaves the Option unset and
            // is accepted, giving a TopicName whose Topics is null.
            if (topics.IsSet && topics.Value == null)
                throw new ArgumentNullException(nameof(topics), "Property is not nullable for class TopicName.");

            return new TopicName(topics);
        }

        /// <summary>
        /// Serializes a <see cref="TopicName"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="topicName"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(
            Utf8JsonWriter writer,
            TopicName topicName,
            JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            WriteProperties(writer, topicName, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="TopicName"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="topicName"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(
            Utf8JsonWriter writer,
            TopicName topicName,
            JsonSerializerOptions jsonSerializerOptions)
        {
            // TopicName's Topics setter wraps any assigned value, including null, in a new Option,
            // so setting Topics to null marks it set and this check throws; only a TopicName built
            // without topics leaves the member out.
            if (topicName.TopicsOption.IsSet && topicName.Topics == null)
                throw new ArgumentNullException(nameof(topicName.Topics), "Property is required for class TopicName.");

            // When unset, nothing is written here and Write produces an empty object {}.
            if (topicName.TopicsOption.IsSet)
            {
                writer.WritePropertyName("topics");
                JsonSerializer.Serialize(writer, topicName.Topics, jsonSerializerOptions);
            }
        }
    }
}
