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
    /// UserHeatmapData
    /// </summary>
    [DataContract(Name = "UserHeatmapData")]
    
    [JsonConverter(typeof(UserHeatmapDataJsonConverter))]
    public partial class UserHeatmapData : IValidatableObject
    {

        /// <summary>
        /// Both values stay raw 64-bit integers. Timestamp is not turned into a DateTime here.
        /// </summary>
        [JsonConstructorAttribute]
        public UserHeatmapData(Option<long?> contributions = default, Option<long?> timestamp = default)
        {
            
            // An unset Contributions reads back as null, not 0. A missing count and a zero count
            // stay distinct.
            ContributionsOption = contributions;
            TimestampOption = timestamp;
        }

        /// <summary>
        /// Gets or Sets Contributions
        /// </summary>
        public Option<long?> ContributionsOption { get; private set; }

        /// <summary>
        /// Gets or Sets Contributions
        /// </summary>
        [JsonPropertyName("contributions")]
        public long? Contributions { get { return this.ContributionsOption; } set { this.ContributionsOption = new(value); } }

        /// <summary>
        /// Gets or Sets Timestamp
        /// </summary>
        public Option<long?> TimestampOption { get; private set; }

        /// <summary>
        /// Gets or Sets Timestamp
        /// </summary>
        [JsonPropertyName("timestamp")]
        public long? Timestamp { get { return this.TimestampOption; } set { this.TimestampOption = new(value); } }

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
