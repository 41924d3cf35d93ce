/*
 * Holds one dated body measurement of a user, read from camelCase JSON keys, and adds a display
 * string that is not serialized.
 */
using Newtonsoft.Json;
using LANTAVO.Models.DataObjects.Base;
using System;

namespace LANTAVO.Models.DataObjects
{
    public class Evolution : BaseDataObject
    {
        [JsonProperty(PropertyName = "userId")]
        public string UserId { get; set; }

        [JsonProperty(PropertyName = "kind")]
        public string Kind { get; set; }

        [JsonProperty(PropertyName = "measurement")]
        public double Measurement { get; set; }

        [JsonProperty(PropertyName = "measurementUnit")]
        public string MeasurementUnit { get; set; }

        [JsonProperty(PropertyName = "measurementDate")]
        public DateTime MeasurementDate { get; set; }



        [JsonIgnore]
        public string Mesure
        {
            get
            {
                // Both parts are upper-cased and joined by a space, e.g. 72.5 and "kg" give "72.5
                // KG" (the number is formatted in the current culture); MeasurementUnit must not
                // be null.
                return Measurement.ToString().ToUpper() + " " + MeasurementUnit.ToString().ToUpper();
            }
        }

    }
}
