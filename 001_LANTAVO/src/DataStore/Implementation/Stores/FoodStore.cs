/*
 * A store for Food records with two queries by category, both sorted by Name. One returns every
 * match. The other returns a page of at most 50 items that starts after the items the caller
 * already has. Both return null for no matches and for a failed query, so a caller cannot tell
 * these cases apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LANTAVO.DataStore.Abstraction.Stores;
using LANTAVO.Models.DataObjects;

namespace LANTAVO.DataStore.Implementation.Stores
{
    public class FoodStore : BaseStore<Food>, IFoodStore
    {
        public override string Identifier
        {
            get
            {
                return "Food";
            }
        }

        public async Task<IEnumerable<Food>> GetItemsByCategoryAsync(string category)
        {
            InitializeStore();

            try
            {
                var items = await this.Table.Where(x => x.Category == category).OrderBy(x => x.Name).IncludeTotalCount().ToEnumerableAsync().ConfigureAwait(false);

                // An empty result becomes null here, whereas ExerciseStore returns its empty
                // sequence unchanged.
                if (items != null && items.Any())
                {
                    return items;
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<IEnumerable<Food>> GetNextItemsByCategoryAsync(int currentitemCount, string category)
        {
            InitializeStore();

            try
            {
                // Offset paging: with currentitemCount 50 the query skips the first 50 foods by
                // name and returns items 51 to 100 at most; a count at or past the total gives an
                // empty page and so null.
                var items = await this.Table.Where(x => x.Category == category).OrderBy(x => x.Name).Skip(currentitemCount).Take(50).IncludeTotalCount().ToEnumerableAsync().ConfigureAwait(false);

                if (items != null && items.Any())
                {
                    return items;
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
