/*
 * A member record that adds a display name to the common synced fields.
 */
using Newtonsoft.Json;
using LANTAVO.Models.DataObjects.Base;

namespace LANTAVO.Models.DataObjects
{
    /// <summary>
    /// A coached member.
    /// </summary>
    public class User : BaseDataObject
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }
    }
}
