/*
 * A store for Nutrition records whose Identifier returns "Evolution". It adds one query that
 * returns a user's most recently updated nutrition record.
 */
using LANTAVO.DataStore.Abstraction.Stores;
using LANTAVO.Models.DataObjects;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace LANTAVO.DataStore.Implementation.Stores
{
    public class NutritionStore : BaseStore<Nutrition>, INutritionStore
    {
        public override string Identifier
        {
            get
            {
                return "Evolution";
            }
        }

        public async Task<Nutrition> GetNutritionByUserIdAsync(string userId)
        {
            InitializeStore();

            try
            {
                // Sorting by UpdatedAt in descending order puts the newest record first, and First
                // takes it. No match and a failed query both return null.
                var items = await this.Table.Where(x => x.UserId == userId).OrderByDescending(x => x.UpdatedAt).IncludeTotalCount().ToEnumerableAsync().ConfigureAwait(false);

                if (items != null && items.Any())
                {
                    return items.First();
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
