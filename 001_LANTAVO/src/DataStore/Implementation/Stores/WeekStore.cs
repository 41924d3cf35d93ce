/*
 * A store for Week records whose Identifier returns "Week". It adds two queries by user: all of
 * the user's weeks with the highest display order first, and the user's current week. Both return
 * null when the query fails.
 */
using LANTAVO.DataStore.Abstraction.Stores;
using LANTAVO.Models.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LANTAVO.DataStore.Implementation.Stores
{
    public class WeekStore : BaseStore<Week>, IWeekStore
    {
        public override string Identifier
        {
            get
            {
                return "Week";
            }
        }

        public async Task<IEnumerable<Week>> GetWeeksByUserIdAsync(string userId)
        {
            InitializeStore();

            try
            {
                // Descending DisplayOrder here is the opposite of the ascending scan that
                // GetCurrentWeekByUserIdAsync uses.
                var items = await this.Table.Where(x => x.UserId == userId).OrderByDescending(x => x.DisplayOrder)
                                .IncludeTotalCount().ToEnumerableAsync().ConfigureAwait(false);

                return items;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<Week> GetCurrentWeekByUserIdAsync(string userId)
        {
            InitializeStore();

            try
            {
                var items = await this.Table.Where(x => x.UserId == userId).OrderBy(x => x.DisplayOrder)
                                .IncludeTotalCount().ToEnumerableAsync().ConfigureAwait(false);

                if (items != null && items.Any())
                {
                    // Returns the first week in ascending DisplayOrder that is not done. When all
                    // weeks are done it returns the last one, the one with the highest order,
                    // whereas SeanceStore falls back to the first. For example, orders 1, 2, 3 all
                    // done give week 3, and a user with no weeks gives null.
                    foreach(var item in items)
                    {
                        if(!item.IsDone)
                        {
                            return item;
                        }
                    }
                    return items.Last();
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
