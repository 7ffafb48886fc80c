/*
 * Models the JSON body with a required name, an optional confidential-client flag and an optional
 * list of redirect URIs, and converts it to and from JSON with System.Text.Json. Each optional
 * field is held in a Client.Option wrapper so the code can tell a field that was never given from
 * one given a value. The public setters wrap their value, and the converter passes its own Option
 * values straight to the constructor. The converter's Read walks the top-level properties and
 * collects each known one, then rejects a missing name or any field given as JSON null before
 * building the object. Write opens an object, lets WriteProperties check and emit name followed by
 * only the optional fields that are set, and closes it.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Mivaza.Net.Model;

/// <summary>
/// CreateOAuth2ApplicationOptions holds options to create or update an OAuth2 application
/// </summary>
public partial class CreateOAuth2ApplicationOptions : IValidatableObject
{
    /// <summary>
    /// Initializes a new instance of the <see cref="CreateOAuth2ApplicationOptions" /> class.
    /// </summary>
    /// <param name="name">name</param>
    /// <param name="confidentialClient">confidentialClient</param>
    /// <param name="redirectUris">redirectUris</param>
    [JsonConstructor]
    public CreateOAuth2ApplicationOptions(string name, Client.Option<bool?> confidentialClient = default, Client.Option<List<string>> redirectUris = default)
    {
        // Name is stored as given, including null; nothing here checks it, so a null name only
        // fails later when WriteProperties runs.
        Name = name;
        // Options are stored as passed, so an argument left at default stays unset and
        // WriteProperties omits that field, while one built with a null value counts as set.
        ConfidentialClientOption = confidentialClient;
        RedirectUrisOption = redirectUris;
    }

    /// <summary>
    /// Gets or Sets Name
    /// </summary>
    [JsonPropertyName("name")]
    public string Name { get; set; }

    /// <summary>
    /// Used to track the state of ConfidentialClient
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<bool?> ConfidentialClientOption { get; private set; }

    /// <summary>
    /// Gets or Sets ConfidentialClient
    /// </summary>
    [JsonPropertyName("confidential_client")]
    public bool? ConfidentialClient { get { return this.ConfidentialClientOption; } set { this.ConfidentialClientOption = new(value); } }

    /// <summary>
    /// Used to track the state of RedirectUris
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<List<string>> RedirectUrisOption { get; private set; }

    /// <summary>
    /// Gets or Sets RedirectUris
    /// </summary>
    [JsonPropertyName("redirect_uris")]
    public List<string> RedirectUris { get { return this.RedirectUrisOption; } set { this.RedirectUrisOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        // Builds a multi-line debug text with one label per field; an unset or null value leaves
        // only its label, and RedirectUris is appended through List's ToString, which gives the
        // type name rather than the URIs.
        StringBuilder sb = new StringBuilder();
        sb.Append("class CreateOAuth2ApplicationOptions {\n");
        sb.Append("  Name: ").Append(Name).Append("\n");
        sb.Append("  ConfidentialClient: ").Append(ConfidentialClient).Append("\n");
        sb.Append("  RedirectUris: ").Append(RedirectUris).Append("\n");
        sb.Append("}\n");
        return sb.ToString();
    }

    /// <summary>
    /// To validate all properties of the instance
    /// </summary>
    /// <param name="validationContext">Validation context</param>
    /// <returns>Validation Result</returns>
    IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
    {
        // No rules are checked, so validation of this object yields no errors.
        yield break;
    }
}

/// <summary>
/// A Json converter for type <see cref="CreateOAuth2ApplicationOptions" />
/// </summary>
public class CreateOAuth2ApplicationOptionsJsonConverter : JsonConverter<CreateOAuth2ApplicationOptions>
{
    /// <summary>
    /// Deserializes json to <see cref="CreateOAuth2ApplicationOptions" />
    /// </summary>
    /// <param name="utf8JsonReader"></param>
    /// <param name="typeToConvert"></param>
    /// <param name="jsonSerializerOptions"></param>
    /// <returns></returns>
    /// <exception cref="JsonException"></exception>
    public override CreateOAuth2ApplicationOptions Read(ref Utf8JsonReader utf8JsonReader, Type typeToConvert, JsonSerializerOptions jsonSerializerOptions)
    {
        // The depth of the opening token is kept so the loop can find its own matching end token
        // and ignore property names inside nested values.
        int currentDepth = utf8JsonReader.CurrentDepth;

        // An array start is accepted as well as an object start; any other token, such as a JSON
        // null for the whole object, throws JsonException.
        if (utf8JsonReader.TokenType != JsonTokenType.StartObject && utf8JsonReader.TokenType != JsonTokenType.StartArray)
        {
            throw new JsonException();
        }

        JsonTokenType startingTokenType = utf8JsonReader.TokenType;

        Client.Option<string> name = default;
        Client.Option<bool?> confidentialClient = default;
        Client.Option<List<string>> redirectUris = default;

        while (utf8JsonReader.Read())
        {
            // Stops at the closing brace at the starting depth; closing braces of nested objects
            // sit deeper and are passed over.
            if (startingTokenType == JsonTokenType.StartObject && utf8JsonReader.TokenType == JsonTokenType.EndObject && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            if (startingTokenType == JsonTokenType.StartArray && utf8JsonReader.TokenType == JsonTokenType.EndArray && currentDepth == utf8JsonReader.CurrentDepth)
                break;

            // Only names one level below the start are this object's own fields; for example, with
            // the object at depth 0, "name" is read at depth 1, while names inside an unknown
            // nested value are deeper and skipped.
            if (utf8JsonReader.TokenType == JsonTokenType.PropertyName && currentDepth == utf8JsonReader.CurrentDepth - 1)
            {
                string? propertyName = utf8JsonReader.GetString();
                // Moves from the property name onto its value token, which the cases below read.
                utf8JsonReader.Read();

                switch (propertyName)
                {
                    case "name":
                        // GetString returns null for a JSON null, which the checks after the loop
                        // turn into ArgumentNullException; a number or other non-string token
                        // makes GetString throw InvalidOperationException. A repeated key
                        // overwrites the earlier value.
                        name = new Client.Option<string>(utf8JsonReader.GetString()!);
                        break;
                    case "confidential_client":
                        // A JSON null is kept as a set Option holding null so it can be rejected
                        // below; any token other than true, false or null makes GetBoolean throw.
                        confidentialClient = new Client.Option<bool?>(utf8JsonReader.TokenType == JsonTokenType.Null ? (bool?)null : utf8JsonReader.GetBoolean());
                        break;
                    case "redirect_uris":
                        // Deserialize consumes the whole array and leaves the reader on its
                        // closing bracket, so the outer loop resumes after it; a JSON null yields
                        // a null list.
                        redirectUris = new Client.Option<List<string>>(JsonSerializer.Deserialize<List<string>>(ref utf8JsonReader, jsonSerializerOptions));
                        break;
                    // Unknown names are ignored; any names inside their values are deeper, so the
                    // loop steps over them.
                    default:
                        break;
                }
            }
        }

        // A body without "name" fails here with ArgumentException, before the null checks run.
        if (!name.IsSet)
            throw new ArgumentException("Property is required for class CreateOAuth2ApplicationOptions.", nameof(name));

        // An explicit "name": null is rejected too, so a built object always has a non-null Name.
        if (name.IsSet && name.Value == null)
            throw new ArgumentNullException(nameof(name), "Property is not nullable for class CreateOAuth2ApplicationOptions.");

        // Although the property type is bool?, a JSON null for confidential_client is refused; an
        // absent key stays unset and passes.
        if (confidentialClient.IsSet && confidentialClient.Value == null)
            throw new ArgumentNullException(nameof(confidentialClient), "Property is not nullable for class CreateOAuth2ApplicationOptions.");

        if (redirectUris.IsSet && redirectUris.Value == null)
            throw new ArgumentNullException(nameof(redirectUris), "Property is not nullable for class CreateOAuth2ApplicationOptions.");

        // The Option values go to the constructor unchanged, so fields absent from the JSON remain
        // unset on the result and are omitted again when it is written.
        return new CreateOAuth2ApplicationOptions(name.Value!, confidentialClient, redirectUris);
    }

    /// <summary>
    /// Serializes a <see cref="CreateOAuth2ApplicationOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createOAuth2ApplicationOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public override void Write(Utf8JsonWriter writer, CreateOAuth2ApplicationOptions createOAuth2ApplicationOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        // Write wraps WriteProperties in braces; WriteProperties is public and can also emit these
        // fields into an object opened elsewhere.
        writer.WriteStartObject();

        WriteProperties(writer, createOAuth2ApplicationOptions, jsonSerializerOptions);
        writer.WriteEndObject();
    }

    /// <summary>
    /// Serializes the properties of <see cref="CreateOAuth2ApplicationOptions" />
    /// </summary>
    /// <param name="writer"></param>
    /// <param name="createOAuth2ApplicationOptions"></param>
    /// <param name="jsonSerializerOptions"></param>
    public void WriteProperties(Utf8JsonWriter writer, CreateOAuth2ApplicationOptions createOAuth2ApplicationOptions, JsonSerializerOptions jsonSerializerOptions)
    {
        // Checks run before this method writes anything, so a failure leaves no field from it in
        // the output; name is required in every case.
        if (createOAuth2ApplicationOptions.Name == null)
            throw new ArgumentNullException(nameof(createOAuth2ApplicationOptions.Name), "Property is required for class CreateOAuth2ApplicationOptions.");

        // RedirectUris assigned null through its setter counts as set, so it is refused here
        // rather than written as null.
        if (createOAuth2ApplicationOptions.RedirectUrisOption.IsSet && createOAuth2ApplicationOptions.RedirectUris == null)
            throw new ArgumentNullException(nameof(createOAuth2ApplicationOptions.RedirectUris), "Property is required for class CreateOAuth2ApplicationOptions.");

        writer.WriteString("name", createOAuth2ApplicationOptions.Name);

        // Only a set flag is written; a ConfidentialClient set to null reaches Value on an empty
        // bool? and throws InvalidOperationException, since no check above covers it.
        if (createOAuth2ApplicationOptions.ConfidentialClientOption.IsSet)
            writer.WriteBoolean("confidential_client", createOAuth2ApplicationOptions.ConfidentialClientOption.Value!.Value);

        if (createOAuth2ApplicationOptions.RedirectUrisOption.IsSet)
        {
            // The list is written through the serializer with the caller's options, so element
            // encoding follows those options.
            writer.WritePropertyName("redirect_uris");
            JsonSerializer.Serialize(writer, createOAuth2ApplicationOptions.RedirectUris, jsonSerializerOptions);
        }
    }
}
