/*
 * Holds one nutrition list row: icon, kind text, measurement text and the attached Nutrition.
 */
namespace LANTAVO.Models
{
    public class MyNutritionListModel
    {
        public string IconSource { get; set; }
        public string Kind { get; set; }
        public string UserId { get; set; }
        public string MeasureMent { get; set; }
        public Models.DataObjects.Nutrition Nutrition { get; set; }
    }
}
