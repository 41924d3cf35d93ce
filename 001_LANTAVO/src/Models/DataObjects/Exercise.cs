/*
 * A synced exercise record whose JSON names follow the service columns. It belongs to a session
 * through SeanceId and is ordered there by DisplayOrder. Of its properties, only IsDone raises
 * PropertyChanged, so bound views follow that value alone.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using LANTAVO.Models.DataObjects.Base;

namespace LANTAVO.Models.DataObjects
{
    /// <summary>
    /// One exercise of a session, with the member's rating once done. IsDone notifies, so the
    /// week's list marks the exercise done as soon as it is rated.
    /// </summary>
    public class Exercise : BaseDataObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for IsDone, so that its setter can raise the change event.
        /// </summary>
        bool isDone;

        public event PropertyChangedEventHandler PropertyChanged;

        [JsonProperty(PropertyName = "seanceId")]
        public string SeanceId { get; set; }

        [JsonProperty(PropertyName = "displayOrder")]
        public int DisplayOrder { get; set; }

        /// <summary>
        /// The attribute sits on the property, not on the field, so JSON reads and writes go
        /// through the setter and raise the event too.
        /// </summary>
        [JsonProperty(PropertyName = "isDone")]
        public bool IsDone
        {
            get { return isDone; }
            set
            {
                isDone = value;
                // Raised on every set, even when the value does not change.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsDone)));
            }
        }

        [JsonProperty(PropertyName = "movementName")]
        public string MovementName { get; set; }

        [JsonProperty(PropertyName = "movementDescription")]
        public string MovementDescription { get; set; }

        [JsonProperty(PropertyName = "movementVideo")]
        public string MovementVideo { get; set; }

        /// <summary>
        /// NbSeries counts series and NbRepeat counts repetitions in each series.
        /// </summary>
        [JsonProperty(PropertyName = "nbSeries")]
        public int NbSeries { get; set; }

        [JsonProperty(PropertyName = "nbRepeat")]
        public int NbRepeat { get; set; }

        [JsonProperty(PropertyName = "weight")]
        public double Weight { get; set; }

        /// <summary>
        /// Rest between series, in seconds.
        /// </summary>
        [JsonProperty(PropertyName = "restTime")]
        public int RestTime { get; set; }

        [JsonProperty(PropertyName = "advice")]
        public string Advice { get; set; }

        [JsonProperty(PropertyName = "commentary")]
        public string Commentary { get; set; }

        [JsonProperty(PropertyName = "hardnessLevel")]
        public string HardnessLevel { get; set; }
    }
}
