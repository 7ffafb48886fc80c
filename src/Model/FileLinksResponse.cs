using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.ComponentModel.DataAnnotations;
using Mivaza.Net.Client;

namespace Mivaza.Net.Model
{ 
    /// <summary>
    /// FileLinksResponse contains the links for a repo&#39;s file
    /// </summary>
    public class FileLinksResponse : IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileLinksResponse" /> class.
        /// </summary>
        /// <param name="git">git (default to null).</param>
        /// <param name="html">html (default to null).</param>
        /// <param name="self">self (default to null).</param>
        [JsonConstructor]
        public FileLinksResponse(Option<string> git = default, Option<string> html = default, Option<string> self = default)
        {
            // Each Option is stored as passed. A setter below wraps even a null in a new Option,
            // marking the link present. The converter's WriteProperties then throws for that null.
            GitOption = git;
            HtmlOption = html;
            SelfOption = self;
        }

        /// <summary>
        /// Gets or Sets Git
        /// </summary>
        [JsonPropertyName("git")]
        public string Git { get { return this.GitOption; } set { this.GitOption = new(value); } }

        /// <summary>
        /// Used to track the state of Git
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<string> GitOption { get; private set; }

        /// <summary>
        /// Gets or Sets Html
        /// </summary>
        [JsonPropertyName("html")]
        public string Html { get { return this.HtmlOption; } set { this.HtmlOption = new(value); } }

        /// <summary>
        /// Used to track the state of Html
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<string> HtmlOption { get; private set; }

        /// <summary>
        /// Gets or Sets Self
        /// </summary>
        [JsonPropertyName("self")]
        public string Self { get { return this.SelfOption; } set { this.SelfOption = new(value); } }

        /// <summary>
        /// Used to track the state of Self
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Mivaza.Net.Client.Option<string> SelfOption { get; private set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // An unset link and a null link both print as an empty value after the label.
            StringBuilder sb = new StringBuilder();
            sb.Append("class FileLinksResponse {\n");
            sb.Append("  Git: ").Append(Git).Append("\n");
            sb.Append("  Html: ").Append(Html).Append("\n");
            sb.Append("  Self: ").Append(Self).Append("\n");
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
            // Nothing is checked here. The links are plain strings with no format rule in this
            // type.
            yield break;
        }
    }
}
