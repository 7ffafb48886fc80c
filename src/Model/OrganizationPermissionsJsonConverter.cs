/*
 * Converts OrganizationPermissions to and from JSON objects that carry five boolean flags. Read
 * walks the tokens of one value, records each known top-level flag in an Option, refuses any flag
 * given as JSON null, and builds the instance from the five Options. Write opens an object and
 * lets WriteProperties emit, in a fixed order, only the flags whose Option is set. Whether a flag
 * was present is told by its Option, not by the bool? alone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// OrganizationPermissionsJsonConverter
    /// </summary>
    public class OrganizationPermissionsJsonConverter : JsonConverter<OrganizationPermissions>
    {
        /// <summary>
        /// Deserializes json to <see cref="OrganizationPermissions"/>
        /// </summary>
        /// <param name="utf8JsonReader"></param>
        /// <param name="typeToConvert"></param>
        /// <param name="jsonSerializerOptions"></param>
        /// <returns></returns>
        /// <exception cref="JsonException"></exception>
        public override OrganizationPermissions Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
        {
            // Depth of the opening token. Only property names exactly one level deeper are read as
            // flags, and only the end token at this depth stops the loop.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // A scalar such as a string or number is rejected with JsonException before any
            // reading starts.
            if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
                throw new JsonException();

            JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            Option<bool?> canCreateRepository = default;
            Option<bool?> canRead = default;
            Option<bool?> canWrite = default;
            Option<bool?> isAdmin = default;
            Option<bool?> isOwner = default;

            while (utf8JsonReader.Read())
            {
                if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // For an array start, element objects lie one level deeper and their names two
                // levels deeper, so no flag is read and every Option stays unset.
                if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Flags inside nested objects are at greater depth and are skipped. An unknown
                // key's object or array value is read through without effect.
                if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Advances to the value. A repeated key overwrites the earlier Option, so the
                    // last value wins.
                    utf8JsonReader.Read();

                    switch (propertyName)
                    {
                        case "can_create_repository":
                            // Only true, false or null are accepted; GetBoolean throws
                            // InvalidOperationException for strings or numbers.
                            canCreateRepository = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? null : utf8JsonReader.GetBoolean());
                            break;
                        case "can_read":
                            canRead = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? null : utf8JsonReader.GetBoolean());
                            break;
                        case "can_write":
                            canWrite = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? null : utf8JsonReader.GetBoolean());
                            break;
                        case "is_admin":
                            isAdmin = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? null : utf8JsonReader.GetBoolean());
                            break;
                        case "is_owner":
                            isOwner = new Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? null : utf8JsonReader.GetBoolean());
                            break;
                        default:
                            break;
                    }
                }
            }

            // {"is_admin": null} gives a set Option holding null, which throws
            // ArgumentNullException naming isAdmin. An omitted key stays unset and passes.
            if (canCreateRepository.IsSet && canCreateRepository.Value == null)
                throw new ArgumentNullException(nameof(canCreateRepository), "Property is not nullable for class OrganizationPermissions.");

            if (canRead.IsSet && canRead.Value == null)
                throw new ArgumentNullException(nameof(canRead), "Property is not nullable for class OrganizationPermissions.");

            if (canWrite.IsSet && canWrite.Value == null)
                throw new ArgumentNullException(nameof(canWrite), "Property is not nullable for class OrganizationPermissions.");

            if (isAdmin.IsSet && isAdmin.Value == null)
                throw new ArgumentNullException(nameof(isAdmin), "Property is not nullable for class OrganizationPermissions.");

            if (isOwner.IsSet && isOwner.Value == null)
                throw new ArgumentNullException(nameof(isOwner), "Property is not nullable for class OrganizationPermissions.");

            // Options are passed in constructor order, so absent flags stay unset on the result.
            return new OrganizationPermissions(canCreateRepository, canRead, canWrite, isAdmin, isOwner);
        }

        /// <summary>
        /// Serializes a <see cref="OrganizationPermissions"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="organizationPermissions"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(Utf8JsonWriter writer, OrganizationPermissions organizationPermissions, JsonSerializerOptions jsonSerializerOptions)
        {
            // Braces come from here. WriteProperties writes only the pairs, so it can fill an
            // object that is already open.
            writer.WriteStartObject();

            WriteProperties(writer, organizationPermissions, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="OrganizationPermissions"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="organizationPermissions"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(Utf8JsonWriter writer, OrganizationPermissions organizationPermissions, JsonSerializerOptions jsonSerializerOptions)
        {

            // No null check precedes these writes. A set flag holding null throws
            // InvalidOperationException from Nullable<bool>.Value, possibly after earlier flags
            // were already written.
            if (organizationPermissions.CanCreateRepositoryOption.IsSet)
                writer.WriteBoolean("can_create_repository", organizationPermissions.CanCreateRepositoryOption.Value!.Value);

            if (organizationPermissions.CanReadOption.IsSet)
                writer.WriteBoolean("can_read", organizationPermissions.CanReadOption.Value!.Value);

            if (organizationPermissions.CanWriteOption.IsSet)
                writer.WriteBoolean("can_write", organizationPermissions.CanWriteOption.Value!.Value);

            if (organizationPermissions.IsAdminOption.IsSet)
                writer.WriteBoolean("is_admin", organizationPermissions.IsAdminOption.Value!.Value);

            if (organizationPermissions.IsOwnerOption.IsSet)
                writer.WriteBoolean("is_owner", organizationPermissions.IsOwnerOption.Value!.Value);
        }
    }
}
