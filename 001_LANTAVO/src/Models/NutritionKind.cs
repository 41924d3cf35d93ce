namespace LANTAVO.Models
{
    /// <summary>
    /// Macronutrient kinds; member names are lowercase French labels.
    /// </summary>
    public enum NutritionKind
    {
        proteines,
        glucides,
        lipides
    }
}
