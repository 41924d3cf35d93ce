/*
 * A member's nutrition targets as a synced record. Each property maps to the service column named
 * in its attribute.
 */
using Newtonsoft.Json;
using LANTAVO.Models.DataObjects.Base;

namespace LANTAVO.Models.DataObjects
{
    /// <summary>
    /// A member's daily nutrient targets, in grams, with the coach's HTML advice.
    /// </summary>
    public class Nutrition : BaseDataObject
    {
        /// <summary>
        /// Holds the Id of the member these targets belong to.
        /// </summary>
        [JsonProperty(PropertyName = "userId")]
        public string UserId { get; set; }

        [JsonProperty(PropertyName = "recommendedProtein")]
        public int RecommendedProtein { get; set; }

        [JsonProperty(PropertyName = "recommendedCarbohydrate")]
        public int RecommendedCarbohydrate { get; set; }

        [JsonProperty(PropertyName = "recommendedLipid")]
        public int RecommendedLipid { get; set; }

        /// <summary>
        /// The column is spelled "advise" on the service, so renaming it here would stop the value
        /// from loading.
        /// </summary>
        [JsonProperty(PropertyName = "advise")]
        public string Advise { get; set; }
    }
}
