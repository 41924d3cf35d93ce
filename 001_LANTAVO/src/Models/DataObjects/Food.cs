using Newtonsoft.Json;
using LANTAVO.Models.DataObjects.Base;

namespace LANTAVO.Models.DataObjects
{
    /// <summary>
    /// A food of one nutrient category ("protein", "carbohydrate" or "lipid"), with its grams of
    /// that nutrient per 100 g and its FoodColor name.
    /// </summary>
    public class Food : BaseDataObject
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "category")]
        public string Category { get; set; }

        [JsonProperty(PropertyName = "nutrientAmount")]
        public int NutrientAmount { get; set; }

        [JsonProperty(PropertyName = "color")]
        public string Color { get; set; }
    }
}
