/*
 * Calls the data stores directly on the backend's sample data, with no pages involved, to pin down
 * their query rules. These are: which week and session count as current, foods paged by category
 * with the server's total count, and measurements matched by calendar day and by kind whatever its
 * letter case. It also checks the order of measurement stats and history, and that a member's
 * newest nutrition plan is the one returned.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using LANTAVO.Models.DataObjects;
using Microsoft.WindowsAzure.MobileServices;
using Xunit;

namespace LANTAVO.Tests
{
    public class StoreTests
    {
        [Fact]
        public async Task CurrentWeekAndSessionAreTheFirstNotDoneElseLastWeekAndFirstSession()
        {
            var stores = Backend.Stores();

            var week = await stores.WeekStore.GetCurrentWeekByUserIdAsync("user-a");
            Assert.Equal("week-a-2", week.Id);
            // Session 2 of week 2 is the first one not done; week-a-1 yields its first session,
            // the fall-back the test name describes.
            Assert.Equal("seance-a-2-2", (await stores.SeanceStore.GetCurrentSeanceByWeekIdAsync("week-a-2")).Id);
            Assert.Equal("seance-a-1-1", (await stores.SeanceStore.GetCurrentSeanceByWeekIdAsync("week-a-1")).Id);

            // Even after week-a-2 is marked done it is still returned as current, being the last
            // week, while a member with no week gets null.
            week.IsDone = true;
            await stores.WeekStore.UpdateAsync(week);
            Assert.Equal("week-a-2", (await stores.WeekStore.GetCurrentWeekByUserIdAsync("user-a")).Id);
            Assert.Null(await stores.WeekStore.GetCurrentWeekByUserIdAsync("user-b"));
        }

        [Fact]
        public async Task FoodsComeFiftyAPageWithTheServerTotal()
        {
            var stores = Backend.Stores();

            // The first page holds 50 of the 60 protein foods, in name order, and its result casts
            // to IQueryResultEnumerable, whose TotalCount carries the full total of 60.
            var first = await stores.FoodStore.GetItemsByCategoryAsync("protein");
            Assert.Equal(50, first.Count());
            Assert.Equal(60, ((IQueryResultEnumerable<Food>)first).TotalCount);
            Assert.Equal(first.OrderBy(f => f.Name).Select(f => f.Id), first.Select(f => f.Id));

            // Skipping 50 returns the remaining 10 with no overlap with the first page; skipping
            // all 60 returns null rather than an empty list.
            var next = await stores.FoodStore.GetNextItemsByCategoryAsync(50, "protein");
            Assert.Equal(10, next.Count());
            Assert.Empty(first.Select(f => f.Id).Intersect(next.Select(f => f.Id)));
            Assert.Null(await stores.FoodStore.GetNextItemsByCategoryAsync(60, "protein"));
        }

        [Fact]
        public async Task MeasurementsAreFoundByCalendarDayAndKindWhateverTheCase()
        {
            var stores = Backend.Stores();
            var evolutions = stores.EvolutionStore;

            // A time of 23:30 on 7 December matches even with the kind in upper case, but 00:30 on
            // 8 December does not, so the lookup goes by calendar day rather than by hours apart.
            Assert.True(await evolutions.VerifyMeasurementByUserIdAndKindAndDateAsync("user-a", "POIDS", new DateTime(2026, 12, 7, 23, 30, 0)));
            Assert.False(await evolutions.VerifyMeasurementByUserIdAndKindAndDateAsync("user-a", "poids", new DateTime(2026, 12, 8, 0, 30, 0)));
            Assert.False(await evolutions.VerifyMeasurementByUserIdAndKindAndDateAsync("user-a", "taille", new DateTime(2026, 12, 7)));

            // The last weight is 65.8; stats come in ascending date order, history in descending
            // order with 5 entries.
            Assert.Equal(65.8, (await evolutions.GetLastMeasurementByUserIdAndKindAsync("user-a", "POIDS")).Measurement);
            var stats = (await evolutions.GetMeasurementStatsByUserIdAndKindAsync("user-a", "poids")).ToList();
            Assert.Equal(stats.OrderBy(s => s.DateStat), stats);
            var history = (await evolutions.GetMeasurementHistoryByUserIdAndKindAsync("user-a", "poids")).ToList();
            Assert.Equal(history.OrderByDescending(h => h.MeasurementDate), history);
            Assert.Equal(5, history.Count);
        }

        [Fact]
        public async Task TheNewestNutritionPlanIsTheMembers()
        {
            var stores = Backend.Stores();

            // Of the member's plans, nutrition-a-2 is returned as the newest; a member without a
            // plan gets null.
            Assert.Equal("nutrition-a-2", (await stores.NutritionStore.GetNutritionByUserIdAsync("user-a")).Id);
            Assert.Null(await stores.NutritionStore.GetNutritionByUserIdAsync("user-b"));
        }
    }
}
