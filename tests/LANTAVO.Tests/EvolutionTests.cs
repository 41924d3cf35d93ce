/*
 * Drives the evolution screens as user-a: the list of measure kinds, one kind's history and chart,
 * and adding and deleting values with the checks made by the entry pop-up. OpenEvolution opens the
 * page from the member menu, so each test starts on the list.
 */
using System;
using System.Linq;
using LANTAVO.PageModels;
using Xunit;

namespace LANTAVO.Tests
{
    public class EvolutionTests
    {
        static string OpenEvolution()
        {
            Run.Start("user-a");
            return Run.Do("tap whiteMenuIcon.png", "tap > MON EVOLUTION");
        }

        [Fact]
        public void J10_OneRowPerKindWithItsLatestValue()
        {
            // Carriage returns are stripped so the expected text can use plain newlines.
            var screen = OpenEvolution().Replace("\r", "");
            // Kinds with no recorded value are expected to show 0.
            Assert.Contains("- POIDS | 65.8 KGS\n- EPAULE | 0 CMS\n- BRAS | 31 CMS\n- POITRINE | 0 CMS\n- TAILLE | 0 CMS\n- FESSIER | 0 CMS\n- CUISSE | 0 CMS", screen);

            screen = Run.Do("tap POIDS").Replace("\r", "");
            Assert.StartsWith("# POIDS", screen);
            Assert.Contains("POIDS\n65.8 KGS\nHISTORIQUE", screen);
        }

        [Fact]
        public void J11_DetailShowsTheHistoryAndChartAndTakesNewValues()
        {
            OpenEvolution();
            var screen = Run.Do("tap BRAS").Replace("\r", "");
            Assert.Contains("TOUR DE BRAS\n31 CMS\nHISTORIQUE\n- 12/07/2026 | 31 CMS\n- 11/16/2026 | 30.5 CMS", screen);
            var detail = Run.Model<MyEvolutionDetailPageModel>();
            // The chart points must already be in date order, because they are compared with a
            // sorted copy of themselves.
            Assert.Equal(detail.Chart.OrderBy(point => point.DateStat), detail.Chart);
            Assert.Equal(5, detail.Chart.Count);
            // The axis bounds are expected to be the whole numbers 28 and 32 for this data.
            Assert.Equal(28, detail.MinMeasurement);
            Assert.Equal(32, detail.MaxMeasurement);

            Assert.Contains("Veuiller ajouter un tour de bras en cms", Run.Do("tap addEvolution.png"));
            Assert.Contains("Pas de mesure entrée", Run.Do("tap Valider"));
            // Text, zero and a negative number are all refused with the same message.
            Assert.Contains("La mesure entrée est invalide.", Run.Do("type ValueToAdd trente", "tap Valider"));
            Assert.Contains("La mesure entrée est invalide.", Run.Do("type ValueToAdd 0", "tap Valider", "type ValueToAdd -2", "tap Valider"));
            Run.Do("type ValueToAdd 31.5", "tap Valider");
            Assert.Null(Run.Popup);
            // Today's date in the current culture's short pattern ("d"), the format the history
            // rows print.
            var today = DateTime.Now.ToString("d");
            Assert.Contains($"31.5 CMS\nHISTORIQUE\n- {today} | 31.5 CMS\n- 12/07/2026 | 31 CMS", Run.Do().Replace("\r", ""));
            // A second value on the same day is refused.
            Assert.Contains("Il existe déjà une valeur pour ce jour.", Run.Do("tap addEvolution.png", "type ValueToAdd 32", "tap Valider"));
            Assert.Contains("- BRAS | 31.5 CMS", Run.Do("tap closeWhiteIcon.png", "back"));

            Run.Do("tap BRAS", "tap Supprimer");
            Assert.Contains("[alert Succès: La valeur a bien été supprimée.] [Ok]", Run.Do());
            Assert.Contains("31 CMS\nHISTORIQUE\n- 12/07/2026 | 31 CMS", Run.Do("tap Ok").Replace("\r", ""));
            Assert.Contains("- BRAS | 31 CMS", Run.Do("back"));

            // Adding a value and then deleting it must bring the list back to the previous latest
            // value, 31.
            Run.Do("tap BRAS", "tap addEvolution.png", "type ValueToAdd 30", "tap Valider", "tap Supprimer", "tap Ok");
            Assert.Contains("- BRAS | 31 CMS", Run.Do("back"));
        }

        [Fact]
        public void TheShoulderTakesTheElidedLabel()
        {
            OpenEvolution();
            Assert.Contains("TOUR D' EPAULE\n0 CMS", Run.Do("tap EPAULE").Replace("\r", ""));
            Assert.Contains("Veuiller ajouter un tour d'epaule en cms", Run.Do("tap addEvolution.png"));
        }
    }
}
