/*
 * A synced training week, tied to a member and ordered among that member's weeks.
 */
using Newtonsoft.Json;
using LANTAVO.Models.DataObjects.Base;

namespace LANTAVO.Models.DataObjects
{
    /// <summary>
    /// A training week the coach wrote for a member.
    /// </summary>
    public class Week : BaseDataObject
    {
        /// <summary>
        /// Holds the Id of the member the week was written for.
        /// </summary>
        [JsonProperty(PropertyName = "userId")]
        public string UserId { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gives the position of the week in the member's list.
        /// </summary>
        [JsonProperty(PropertyName = "displayOrder")]
        public int DisplayOrder { get; set; }

        [JsonProperty(PropertyName = "isDone")]
        public bool IsDone { get; set; }

        /// <summary>
        /// Kept as text exactly as the service sends it, not as a number.
        /// </summary>
        [JsonProperty(PropertyName = "seanceNumberString")]
        public string SeanceNumberString { get; set; }
    }
}
