/*
 * Declares the app's enums; the nutrition pages compare against NutritionKind names upper-cased
 * with ToUpper, such as "GLUCIDES", so renaming a member changes those keys.
 */
using System.ComponentModel;

namespace LANTAVO.Models
{
    public enum ApiAction { GET, INSERT, UPSERT, UPDATE, DELETE, VALIDATE };

    public enum Sexe { Man, Woman };

    public enum SectionsInterface { EvolutionTab, ProgrammeTab, NutritionTab, ExerciceTab, EducationalVideoTab , ShopTab};

    public enum StackNavigatorName { EvolutionNavigator, ProgrammeNavigator, NutritionNavigator, ExerciceNavigator, EducationalVideoNavigator, ShopNavigator };


    public enum NutritionKind
    {
        [Description("glucides")]
        glucides,
        [Description("proteines")]
        proteines,
        [Description("lipides")]
        lipides,
        
    }
}
