#nullable enable

using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// UserSearch200Response
    /// </summary>
    public class UserSearch200Response : IValidatableObject
    {

        /// <summary>
        /// No JsonConverter attribute is applied here. This type goes through the default
        /// System.Text.Json handling, where only the properties marked JsonPropertyName are used
        /// and the Option properties are ignored.
        /// </summary>
        [JsonConstructorAttribute]
        public UserSearch200Response(Option<List<User>?> data = default, Option<bool?> ok = default)
        {
            
            // Unset Options are kept, so an omitted data argument leaves Data null.
            DataOption = data;
            OkOption = ok;
        }

        /// <summary>
        /// Gets or Sets Data
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<List<User>?> DataOption { get; private set; }

        
        /// <summary>
        /// Gets or Sets Data
        /// </summary>
        [JsonPropertyName("data")]
        public List<User>? Data { get { return this.DataOption; } set { this.DataOption = new(value); } }

        /// <summary>
        /// Gets or Sets Ok
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Option<bool?> OkOption { get; private set; }

        
        /// <summary>
        /// Gets or Sets Ok
        /// </summary>
        [JsonPropertyName("ok")]
        public bool? Ok { get { return this.OkOption; } set { this.OkOption = new(value); } }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class UserSearch200Response {\n");
            // StringBuilder.Append(object) calls List.ToString(), so Data shows as the list's type
            // name rather than its users. A null Ok appends nothing after the label.
            sb.Append("  Data: ").Append(Data).Append("\n");
            sb.Append("  Ok: ").Append(Ok).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // No rule is checked. Validation always succeeds, and the users inside Data are not
            // validated through this object.
            yield break;
        }
    }
}
