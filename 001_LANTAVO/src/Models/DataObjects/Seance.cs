/*
 * A training session as a synced record, with JSON names that match the service columns.
 */
using Newtonsoft.Json;
using LANTAVO.Models.DataObjects.Base;

namespace LANTAVO.Models.DataObjects
{
    /// <summary>
    /// A training session of a week.
    /// </summary>
    public class Seance : BaseDataObject
    {
        /// <summary>
        /// Holds the Id of the Week this session belongs to.
        /// </summary>
        [JsonProperty(PropertyName = "weekId")]
        public string WeekId { get; set; }

        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Gives the position of the session within its week.
        /// </summary>
        [JsonProperty(PropertyName = "displayOrder")]
        public int DisplayOrder { get; set; }

        [JsonProperty(PropertyName = "isDone")]
        public bool IsDone { get; set; }
    }
}
