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
/// ChangeFileOperation for creating, updating or deleting a file
/// </summary>
public partial class ChangeFileOperation : IValidatableObject
{
    /// <summary>
    /// Defines Operation
    /// </summary>
    public enum OperationEnum
    {
        /// <summary>
        /// Enum Create for value: create
        /// </summary>
        Create = 1,

        /// <summary>
        /// Enum Update for value: update
        /// </summary>
        Update = 2,

        /// <summary>
        /// Enum Delete for value: delete
        /// </summary>
        Delete = 3
    }

    /// <summary>
    /// Returns a <see cref="OperationEnum"/>
    /// </summary>
    public static OperationEnum OperationEnumFromString(string value)
    {
        if (value.Equals("create"))
            return OperationEnum.Create;

        if (value.Equals("update"))
            return OperationEnum.Update;

        if (value.Equals("delete"))
            return OperationEnum.Delete;

        throw new NotImplementedException($"Could not convert value to type OperationEnum: '{value}'");
    }

    /// <summary>
    /// Returns a <see cref="OperationEnum?"/>
    /// </summary>
    public static OperationEnum? OperationEnumFromStringOrDefault(string value)
    {
        if (value.Equals("create"))
            return OperationEnum.Create;

        if (value.Equals("update"))
            return OperationEnum.Update;

        if (value.Equals("delete"))
            return OperationEnum.Delete;

        return null;
    }

    /// <summary>
    /// Converts the <see cref="OperationEnum"/> to the json value
    /// </summary>
    public static string OperationEnumToJsonValue(OperationEnum? value)
    {
        if (value == OperationEnum.Create)
            return "create";

        if (value == OperationEnum.Update)
            return "update";

        if (value == OperationEnum.Delete)
            return "delete";

        throw new NotImplementedException($"Value could not be handled: '{value}'");
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ChangeFileOperation" /> class.
    /// </summary>
    /// <param name="operation">operation</param>
    /// <param name="path">path</param>
    /// <param name="content">content</param>
    /// <param name="fromPath">fromPath</param>
    /// <param name="sha">sha</param>
    [JsonConstructor]
    public ChangeFileOperation(OperationEnum operation, string path, Client.Option<string> content = default, Client.Option<string> fromPath = default, Client.Option<string> sha = default)
    {
        Operation = operation;
        Path = path;
        ContentOption = content;
        FromPathOption = fromPath;
        ShaOption = sha;
    }

    /// <summary>
    /// Gets or Sets Operation
    /// </summary>
    [JsonPropertyName("operation")]
    public OperationEnum Operation { get; set; }

    /// <summary>
    /// Gets or Sets Path
    /// </summary>
    [JsonPropertyName("path")]
    public string Path { get; set; }

    /// <summary>
    /// Used to track the state of Content
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ContentOption { get; private set; }

    /// <summary>
    /// Gets or Sets Content
    /// </summary>
    [JsonPropertyName("content")]
    public string Content { get { return this.ContentOption; } set { this.ContentOption = new(value); } }

    /// <summary>
    /// Used to track the state of FromPath
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> FromPathOption { get; private set; }

    /// <summary>
    /// Gets or Sets FromPath
    /// </summary>
    [JsonPropertyName("from_path")]
    public string FromPath { get { return this.FromPathOption; } set { this.FromPathOption = new(value); } }

    /// <summary>
    /// Used to track the state of Sha
    /// </summary>
    [JsonIgnore]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Client.Option<string> ShaOption { get; private set; }

    /// <summary>
    /// Gets or Sets Sha
    /// </summary>
    [JsonPropertyName("sha")]
    public string Sha { get { return this.ShaOption; } set { this.ShaOption = new(value); } }

    /// <summary>
    /// Returns the string presentation of the object
    /// </summary>
    /// <returns>String presentation of the object</returns>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("class ChangeFileOperation {\n");
        sb.Append("  Operation: ").Append(Operation).Append("\n");
        sb.Append("  Path: ").Append(Path).Append("\n");
        sb.Append("  Content: ").Append(Content).Append("\n");
        sb.Append("  FromPath: ").Append(FromPath).Append("\n");
        sb.Append("  Sha: ").Append(Sha).Append("\n");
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
        yield break;
    }
}
