#nullable enable

using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;
using Mivaza.Net.Client;
using Mivaza.Net.Model;

namespace Mivaza.Net.Model
{
    /// <summary>
    /// UserBadgeOption
    /// </summary>
    [DataContract(Name = "UserBadgeOption")]
    
    [JsonConverter(typeof(UserBadgeOptionJsonConverter))]
    public partial class UserBadgeOption : IValidatableObject
    {

        /// <summary>
        /// Leaving badgeSlugs unset drops badge_slugs from the output. An empty list is set and is
        /// written as [].
        /// </summary>
        [JsonConstructorAttribute]
        public UserBadgeOption(Option<List<string>?> badgeSlugs = default)
        {
            
            // The list is held by reference.
            BadgeSlugsOption = badgeSlugs;
        }

        /// <summary>
        /// Gets or Sets BadgeSlugs
        /// </summary>
        public Option<List<string>?> BadgeSlugsOption { get; private set; }

        
        /// <summary>
        /// Gets or Sets BadgeSlugs
        /// </summary>
        [JsonPropertyName("badge_slugs")]
        public List<string>? BadgeSlugs { get { return this.BadgeSlugsOption; } set { this.BadgeSlugsOption = new(value); } }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            yield break;
        }
    }
}
