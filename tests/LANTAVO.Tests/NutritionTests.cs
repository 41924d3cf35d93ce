/*
 * Opens the nutrition page as user-a and checks the nutrient targets, the advice HTML and the
 * equivalences list for one nutrient. The equivalence test checks one row against the food store
 * and counts the colour dots in the list cells.
 */
using System.Linq;
using System.Threading.Tasks;
using LANTAVO.CustomRenderer;
using LANTAVO.PageModels;
using Xamarin.Forms;
using Xunit;

namespace LANTAVO.Tests
{
    public class NutritionTests
    {
        static string OpenNutrition()
        {
            Run.Start("user-a");
            return Run.Do("tap whiteMenuIcon.png", "tap > NUTRITION");
        }

        [Fact]
        public void J12_TheNewestPlansTargetsAndAdvice()
        {
            var screen = OpenNutrition().Replace("\r", "");
            Assert.Contains("- PROTEINES | 150 GRS/PORTION\n- GLUCIDES | 250 GRS/PORTION\n- LIPIDES | 70 GRS/PORTION", screen);
            Assert.Contains("[web html: <p>Répartis les protéines sur <b>4 repas</b>", screen);

            // Tapping a nutrient carries its target into the title of the equivalences page.
            Assert.StartsWith("# Equivalences nutritionnelles\nPOUR 250 GRS DE GLUCIDES", Run.Do("tap GLUCIDES").Replace("\r", ""));
        }

        [Fact]
        public async Task J13_EquivalencesGiveTheGramsForTheTargetAndLoadTheNextFifty()
        {
            OpenNutrition();
            var screen = Run.Do("tap PROTEINES");
            Assert.Contains("POUR 150 GRS DE PROTEINES", screen);

            var foods = Run.Model<NutritionalEquivalencesPageModel>().FoodCollection;
            // 60 foods are expected with nothing left to load, and the first 50 must be sorted by
            // name.
            Assert.Equal(60, foods.Count);
            Assert.Equal(foods.Take(50).OrderBy(food => food.Name), foods.Take(50));
            Assert.False(Run.Model<NutritionalEquivalencesPageModel>().IsLoadMore);

            var rows = screen.Replace("\r", "").Split('\n').Where(line => line.StartsWith("- ")).ToList();
            Assert.Equal(60, rows.Count);
            var food = (await Run.Stores.FoodStore.GetItemsByCategoryAsync("protein")).First();
            // Grams shown = target * 100 / NutrientAmount. For example, a target of 150 and an
            // amount of 25 gives 150 * 100 / 25 = 600 GRS.
            Assert.Contains($"- {food.Name} | {150 * 100 / food.NutrientAmount} GRS", rows);

            var cells = Run.Find<ListView>().TemplatedItems.Cast<ViewCell>();
            var dots = cells.Select(cell => ((Grid)cell.View).Children.OfType<MyBoxView>().Single().BackgroundColor);
            // The rows are expected to use three distinct dot colours.
            Assert.Equal(3, dots.Distinct().Count());
        }
    }
}
