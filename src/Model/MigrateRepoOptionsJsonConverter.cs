/*
 * Converts MigrateRepoOptions to and from JSON with System.Text.Json, mapping each snake_case key
 * such as clone_addr or mirror_interval to one model value. Read walks the tokens of one object
 * and collects every recognised key into a local Option, so a missing key can be told apart from
 * an explicit null. It then validates those locals and builds the model. Write opens an object,
 * hands the name/value pairs to WriteProperties, and closes it. Both directions require clone_addr
 * and repo_name; every other key is optional, read only when present and written only when its
 * Option is set.
 */
using System;
using Mivaza.Net.Client;
using System.ComponentModel.DataAnnotations;
using Microsoft.Extensions.Logging;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// Holds no fields: Read and Write keep all state in locals, so one instance can serve any
    /// number of calls.
    /// </summary>
    public class MigrateRepoOptionsJsonConverter : System.Text.Json.Serialization.JsonConverter<MigrateRepoOptions>
    {
        /// <summary>
        /// Expects the reader on the token that opens the value and stops on the matching end
        /// token, which is where System.Text.Json requires a converter's Read to leave it. The
        /// serializer options are never consulted, so naming policies and case-insensitive matching
        /// do not change which keys match.
        /// </summary>
        public override MigrateRepoOptions Read(ref System.Text.Json.Utf8JsonReader utf8JsonReader, System.Type typeToConvert, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            // Depth of the opening token. Comparing against it means only this value's own end
            // token stops the loop and only its direct property names are read. For a top-level
            // object the start token is at depth 0 and its property names at depth 1.
            int currentDepth = utf8JsonReader.CurrentDepth;

            // Any other token, such as a string or a number, cannot hold the properties and raises
            // JsonException before anything is read.
            if (utf8JsonReader.TokenType != System.Text.Json.JsonTokenType.StartObject && utf8JsonReader.TokenType != System.Text.Json.JsonTokenType.StartArray)
                throw new System.Text.Json.JsonException();

            // Remembered so the end test matches the kind of opening token. An array start is
            // accepted, but its elements sit one level deeper than the property-name test looks,
            // so no key is collected and the clone_addr presence check throws.
            System.Text.Json.JsonTokenType startingTokenType = utf8JsonReader.TokenType;

            // Each local stays at default until its key is seen; the IsSet checks after the loop
            // rely on that to separate a missing key from one given as null.
            Option<string?> cloneAddr = default;
            Option<string?> repoName = default;
            Option<string?> authPassword = default;
            Option<string?> authToken = default;
            Option<string?> authUsername = default;
            Option<string?> awsAccessKeyId = default;
            Option<string?> awsSecretAccessKey = default;
            Option<string?> description = default;
            Option<bool?> issues = default;
            Option<bool?> labels = default;
            Option<bool?> lfs = default;
            Option<string?> lfsEndpoint = default;
            Option<bool?> milestones = default;
            Option<bool?> mirror = default;
            Option<string?> mirrorInterval = default;
            Option<bool?> varPrivate = default;
            Option<bool?> pullRequests = default;
            Option<bool?> releases = default;
            Option<string?> repoOwner = default;
            Option<MigrateRepoOptions.ServiceEnum?> service = default;
            Option<long?> uid = default;
            Option<bool?> wiki = default;

            while (utf8JsonReader.Read())
            {
                // A nested object under an unknown key also ends in EndObject, but deeper. For
                // example, in {"a":{"b":1}} read from depth 0, the inner closing brace is at depth
                // 1 and is passed over, and only the outer one at depth 0 stops the loop.
                if (startingTokenType == System.Text.Json.JsonTokenType.StartObject && utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Ends the loop the same way for an array start, at the array's own EndArray.
                if (startingTokenType == System.Text.Json.JsonTokenType.StartArray && utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                    break;

                // Only keys directly inside this object are matched; keys of nested objects are at
                // least one level deeper and are ignored.
                if (utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
                {
                    string? propertyName = utf8JsonReader.GetString();
                    // Moves from the key to its value token, which every case below reads in place
                    // without advancing further.
                    utf8JsonReader.Read();

                    // Matching is ordinal and case-sensitive, so Clone_Addr or cloneAddr falls to
                    // the default branch. A key that appears twice is overwritten, so the last
                    // value wins.
                    switch (propertyName)
                    {
                        case "clone_addr":
                            // GetString returns null for a JSON null, which becomes a set Option
                            // holding null and is rejected after the loop. A number or boolean
                            // here makes GetString throw InvalidOperationException. The other
                            // string keys behave the same way.
                            cloneAddr = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "repo_name":
                            repoName = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "auth_password":
                            authPassword = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "auth_token":
                            authToken = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "auth_username":
                            authUsername = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "aws_access_key_id":
                            awsAccessKeyId = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "aws_secret_access_key":
                            awsSecretAccessKey = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "description":
                            description = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "issues":
                            // A JSON null is stored as a set Option holding null rather than left
                            // unset, so the non-nullable check after the loop reports it. Any
                            // token other than true, false or null makes GetBoolean throw. Every
                            // other boolean key follows this pattern.
                            issues = new Option<bool?>(utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.Null ? (bool?) null : utf8JsonReader.GetBoolean());
                            break;
                        case "labels":
                            labels = new Option<bool?>(utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.Null ? (bool?) null : utf8JsonReader.GetBoolean());
                            break;
                        case "lfs":
                            lfs = new Option<bool?>(utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.Null ? (bool?) null : utf8JsonReader.GetBoolean());
                            break;
                        case "lfs_endpoint":
                            lfsEndpoint = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "milestones":
                            milestones = new Option<bool?>(utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.Null ? (bool?) null : utf8JsonReader.GetBoolean());
                            break;
                        case "mirror":
                            mirror = new Option<bool?>(utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.Null ? (bool?) null : utf8JsonReader.GetBoolean());
                            break;
                        case "mirror_interval":
                            mirrorInterval = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "private":
                            varPrivate = new Option<bool?>(utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.Null ? (bool?) null : utf8JsonReader.GetBoolean());
                            break;
                        case "pull_requests":
                            pullRequests = new Option<bool?>(utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.Null ? (bool?) null : utf8JsonReader.GetBoolean());
                            break;
                        case "releases":
                            releases = new Option<bool?>(utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.Null ? (bool?) null : utf8JsonReader.GetBoolean());
                            break;
                        case "repo_owner":
                            repoOwner = new Option<string?>(utf8JsonReader.GetString());
                            break;
                        case "service":
                            string? serviceRawValue = utf8JsonReader.GetString();
                            // Unlike every other key, a JSON null here leaves service unset, so it
                            // passes the later null check. Only a string value is handed to
                            // ServiceEnumFromStringOrDefault.
                            if (serviceRawValue != null)
                                service = new Option<MigrateRepoOptions.ServiceEnum?>(MigrateRepoOptions.ServiceEnumFromStringOrDefault(serviceRawValue));
                            break;
                        case "uid":
                            // Follows the boolean pattern for null. GetInt64 throws
                            // InvalidOperationException for a non-number, and FormatException for
                            // a number that long cannot hold, such as 1.5 or one beyond its range.
                            uid = new Option<long?>(utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.Null ? (long?) null : utf8JsonReader.GetInt64());
                            break;
                        case "wiki":
                            wiki = new Option<bool?>(utf8JsonReader.TokenType == System.Text.Json.JsonTokenType.Null ? (bool?) null : utf8JsonReader.GetBoolean());
                            break;
                        // Unknown keys are skipped without skipping their value. If that value is
                        // an object or array, the loop reads through its tokens, and the depth
                        // tests keep its inner keys and end token from being taken for this
                        // object's.
                        default:
                            break;
                    }
                }
            }

            // A missing required key raises ArgumentException. Because cloneAddr is tested first,
            // the error names cloneAddr when both keys are absent.
            if (!cloneAddr.IsSet)
                throw new System.ArgumentException("Property is required for class MigrateRepoOptions.", nameof(cloneAddr));

            if (!repoName.IsSet)
                throw new System.ArgumentException("Property is required for class MigrateRepoOptions.", nameof(repoName));

            // Separate from the presence checks: a key present with a JSON null raises
            // ArgumentNullException instead. Optional keys get the same test, so
            // {"clone_addr":"x","repo_name":"y","wiki":null} fails on wiki, while omitting wiki
            // succeeds.
            if (cloneAddr.IsSet && cloneAddr.Value == null)
                throw new System.ArgumentNullException(nameof(cloneAddr), "Property is not nullable for class MigrateRepoOptions.");

            if (repoName.IsSet && repoName.Value == null)
                throw new System.ArgumentNullException(nameof(repoName), "Property is not nullable for class MigrateRepoOptions.");

            if (authPassword.IsSet && authPassword.Value == null)
                throw new System.ArgumentNullException(nameof(authPassword), "Property is not nullable for class MigrateRepoOptions.");

            if (authToken.IsSet && authToken.Value == null)
                throw new System.ArgumentNullException(nameof(authToken), "Property is not nullable for class MigrateRepoOptions.");

            if (authUsername.IsSet && authUsername.Value == null)
                throw new System.ArgumentNullException(nameof(authUsername), "Property is not nullable for class MigrateRepoOptions.");

            if (awsAccessKeyId.IsSet && awsAccessKeyId.Value == null)
                throw new System.ArgumentNullException(nameof(awsAccessKeyId), "Property is not nullable for class MigrateRepoOptions.");

            if (awsSecretAccessKey.IsSet && awsSecretAccessKey.Value == null)
                throw new System.ArgumentNullException(nameof(awsSecretAccessKey), "Property is not nullable for class MigrateRepoOptions.");

            if (description.IsSet && description.Value == null)
                throw new System.ArgumentNullException(nameof(description), "Property is not nullable for class MigrateRepoOptions.");

            if (issues.IsSet && issues.Value == null)
                throw new System.ArgumentNullException(nameof(issues), "Property is not nullable for class MigrateRepoOptions.");

            if (labels.IsSet && labels.Value == null)
                throw new System.ArgumentNullException(nameof(labels), "Property is not nullable for class MigrateRepoOptions.");

            if (lfs.IsSet && lfs.Value == null)
                throw new System.ArgumentNullException(nameof(lfs), "Property is not nullable for class MigrateRepoOptions.");

            if (lfsEndpoint.IsSet && lfsEndpoint.Value == null)
                throw new System.ArgumentNullException(nameof(lfsEndpoint), "Property is not nullable for class MigrateRepoOptions.");

            if (milestones.IsSet && milestones.Value == null)
                throw new System.ArgumentNullException(nameof(milestones), "Property is not nullable for class MigrateRepoOptions.");

            if (mirror.IsSet && mirror.Value == null)
                throw new System.ArgumentNullException(nameof(mirror), "Property is not nullable for class MigrateRepoOptions.");

            if (mirrorInterval.IsSet && mirrorInterval.Value == null)
                throw new System.ArgumentNullException(nameof(mirrorInterval), "Property is not nullable for class MigrateRepoOptions.");

            if (varPrivate.IsSet && varPrivate.Value == null)
                throw new System.ArgumentNullException(nameof(varPrivate), "Property is not nullable for class MigrateRepoOptions.");

            if (pullRequests.IsSet && pullRequests.Value == null)
                throw new System.ArgumentNullException(nameof(pullRequests), "Property is not nullable for class MigrateRepoOptions.");

            if (releases.IsSet && releases.Value == null)
                throw new System.ArgumentNullException(nameof(releases), "Property is not nullable for class MigrateRepoOptions.");

            if (repoOwner.IsSet && repoOwner.Value == null)
                throw new System.ArgumentNullException(nameof(repoOwner), "Property is not nullable for class MigrateRepoOptions.");

            if (service.IsSet && service.Value == null)
                throw new System.ArgumentNullException(nameof(service), "Property is not nullable for class MigrateRepoOptions.");

            if (uid.IsSet && uid.Value == null)
                throw new System.ArgumentNullException(nameof(uid), "Property is not nullable for class MigrateRepoOptions.");

            if (wiki.IsSet && wiki.Value == null)
                throw new System.ArgumentNullException(nameof(wiki), "Property is not nullable for class MigrateRepoOptions.");

            // The two required values are unwrapped, and the checks above guarantee they are
            // non-null. The optional ones are passed as their Option wrappers, so the constructor
            // still sees which keys were present.
            return new MigrateRepoOptions(cloneAddr.Value!, repoName.Value!, authPassword, authToken, authUsername, awsAccessKeyId, awsSecretAccessKey, description, issues, labels, lfs, lfsEndpoint, milestones, mirror, mirrorInterval, varPrivate, pullRequests, releases, repoOwner, service, uid, wiki);
        }

        /// <summary>
        /// Serializes a <see cref="MigrateRepoOptions"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="migrateRepoOptions"></param>
        /// <param name="jsonSerializerOptions"></param>
        public override void Write(System.Text.Json.Utf8JsonWriter writer, MigrateRepoOptions migrateRepoOptions, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {
            writer.WriteStartObject();

            // If WriteProperties throws, WriteEndObject is never reached and the writer is left
            // inside the opened object.
            WriteProperties(writer, migrateRepoOptions, jsonSerializerOptions);
            writer.WriteEndObject();
        }

        /// <summary>
        /// Serializes the properties of <see cref="MigrateRepoOptions"/>
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="migrateRepoOptions"></param>
        /// <param name="jsonSerializerOptions"></param>
        public void WriteProperties(System.Text.Json.Utf8JsonWriter writer, MigrateRepoOptions migrateRepoOptions, System.Text.Json.JsonSerializerOptions jsonSerializerOptions)
        {

            // Every null check runs before the first write, so a null required string, or a set
            // optional string holding null, throws before this method writes any key. The boolean,
            // service and uid options are not checked here.
            if (migrateRepoOptions.CloneAddr == null)
                throw new System.ArgumentNullException(nameof(migrateRepoOptions.CloneAddr), "Property is required for class MigrateRepoOptions.");

            if (migrateRepoOptions.RepoName == null)
                throw new System.ArgumentNullException(nameof(migrateRepoOptions.RepoName), "Property is required for class MigrateRepoOptions.");

            // An optional string is rejected only when its Option is set yet holds null; an unset
            // one is simply left out of the output.
            if (migrateRepoOptions.AuthPasswordOption.IsSet && migrateRepoOptions.AuthPassword == null)
                throw new System.ArgumentNullException(nameof(migrateRepoOptions.AuthPassword), "Property is required for class MigrateRepoOptions.");

            if (migrateRepoOptions.AuthTokenOption.IsSet && migrateRepoOptions.AuthToken == null)
                throw new System.ArgumentNullException(nameof(migrateRepoOptions.AuthToken), "Property is required for class MigrateRepoOptions.");

            if (migrateRepoOptions.AuthUsernameOption.IsSet && migrateRepoOptions.AuthUsername == null)
                throw new System.ArgumentNullException(nameof(migrateRepoOptions.AuthUsername), "Property is required for class MigrateRepoOptions.");

            if (migrateRepoOptions.AwsAccessKeyIdOption.IsSet && migrateRepoOptions.AwsAccessKeyId == null)
                throw new System.ArgumentNullException(nameof(migrateRepoOptions.AwsAccessKeyId), "Property is required for class MigrateRepoOptions.");

            if (migrateRepoOptions.AwsSecretAccessKeyOption.IsSet && migrateRepoOptions.AwsSecretAccessKey == null)
                throw new System.ArgumentNullException(nameof(migrateRepoOptions.AwsSecretAccessKey), "Property is required for class MigrateRepoOptions.");

            if (migrateRepoOptions.DescriptionOption.IsSet && migrateRepoOptions.Description == null)
                throw new System.ArgumentNullException(nameof(migrateRepoOptions.Description), "Property is required for class MigrateRepoOptions.");

            if (migrateRepoOptions.LfsEndpointOption.IsSet && migrateRepoOptions.LfsEndpoint == null)
                throw new System.ArgumentNullException(nameof(migrateRepoOptions.LfsEndpoint), "Property is required for class MigrateRepoOptions.");

            if (migrateRepoOptions.MirrorIntervalOption.IsSet && migrateRepoOptions.MirrorInterval == null)
                throw new System.ArgumentNullException(nameof(migrateRepoOptions.MirrorInterval), "Property is required for class MigrateRepoOptions.");

            if (migrateRepoOptions.RepoOwnerOption.IsSet && migrateRepoOptions.RepoOwner == null)
                throw new System.ArgumentNullException(nameof(migrateRepoOptions.RepoOwner), "Property is required for class MigrateRepoOptions.");

            // The two required keys are always written first, then the optional ones in a fixed
            // order. Read matches by name, so this order is not needed for a round trip.
            writer.WriteString("clone_addr", migrateRepoOptions.CloneAddr);

            writer.WriteString("repo_name", migrateRepoOptions.RepoName);

            if (migrateRepoOptions.AuthPasswordOption.IsSet)
                writer.WriteString("auth_password", migrateRepoOptions.AuthPassword);

            if (migrateRepoOptions.AuthTokenOption.IsSet)
                writer.WriteString("auth_token", migrateRepoOptions.AuthToken);

            if (migrateRepoOptions.AuthUsernameOption.IsSet)
                writer.WriteString("auth_username", migrateRepoOptions.AuthUsername);

            if (migrateRepoOptions.AwsAccessKeyIdOption.IsSet)
                writer.WriteString("aws_access_key_id", migrateRepoOptions.AwsAccessKeyId);

            if (migrateRepoOptions.AwsSecretAccessKeyOption.IsSet)
                writer.WriteString("aws_secret_access_key", migrateRepoOptions.AwsSecretAccessKey);

            if (migrateRepoOptions.DescriptionOption.IsSet)
                writer.WriteString("description", migrateRepoOptions.Description);

            // Value!.Value unwraps the nullable bool. A set Option holding null would make
            // Nullable.Value throw InvalidOperationException here, after earlier keys were already
            // written. The other boolean keys and uid unwrap the same way.
            if (migrateRepoOptions.IssuesOption.IsSet)
                writer.WriteBoolean("issues", migrateRepoOptions.IssuesOption.Value!.Value);

            if (migrateRepoOptions.LabelsOption.IsSet)
                writer.WriteBoolean("labels", migrateRepoOptions.LabelsOption.Value!.Value);

            if (migrateRepoOptions.LfsOption.IsSet)
                writer.WriteBoolean("lfs", migrateRepoOptions.LfsOption.Value!.Value);

            if (migrateRepoOptions.LfsEndpointOption.IsSet)
                writer.WriteString("lfs_endpoint", migrateRepoOptions.LfsEndpoint);

            if (migrateRepoOptions.MilestonesOption.IsSet)
                writer.WriteBoolean("milestones", migrateRepoOptions.MilestonesOption.Value!.Value);

            if (migrateRepoOptions.MirrorOption.IsSet)
                writer.WriteBoolean("mirror", migrateRepoOptions.MirrorOption.Value!.Value);

            if (migrateRepoOptions.MirrorIntervalOption.IsSet)
                writer.WriteString("mirror_interval", migrateRepoOptions.MirrorInterval);

            if (migrateRepoOptions.PrivateOption.IsSet)
                writer.WriteBoolean("private", migrateRepoOptions.PrivateOption.Value!.Value);

            if (migrateRepoOptions.PullRequestsOption.IsSet)
                writer.WriteBoolean("pull_requests", migrateRepoOptions.PullRequestsOption.Value!.Value);

            if (migrateRepoOptions.ReleasesOption.IsSet)
                writer.WriteBoolean("releases", migrateRepoOptions.ReleasesOption.Value!.Value);

            if (migrateRepoOptions.RepoOwnerOption.IsSet)
                writer.WriteString("repo_owner", migrateRepoOptions.RepoOwner);

            // ServiceEnumToJsonValue turns the enum into the string that is written. That is the
            // form Read expects when it passes the string to ServiceEnumFromStringOrDefault.
            if (migrateRepoOptions.ServiceOption.IsSet)
            {
                var serviceRawValue = MigrateRepoOptions.ServiceEnumToJsonValue(migrateRepoOptions.ServiceOption.Value!.Value);
                writer.WriteString("service", serviceRawValue);
            }

            // Written as a JSON number, the token type that GetInt64 reads back.
            if (migrateRepoOptions.UidOption.IsSet)
                writer.WriteNumber("uid", migrateRepoOptions.UidOption.Value!.Value);

            // wiki is the last key written; the closing brace comes from Write, or from whatever
            // caller opened the object.
            if (migrateRepoOptions.WikiOption.IsSet)
                writer.WriteBoolean("wiki", migrateRepoOptions.WikiOption.Value!.Value);
        }
    }
}
