/*
 * A store for Seance records whose Identifier returns "Seance". Its queries are scoped to one
 * week: all of the week's seances in display order, the current seance, and whether every seance
 * is done. Exceptions are caught and become null, or false for the check.
 */
using LANTAVO.DataStore.Abstraction.Stores;
using LANTAVO.Models.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LANTAVO.DataStore.Implementation.Stores
{
    public class SeanceStore : BaseStore<Seance>, ISeanceStore
    {
        public override string Identifier
        {
            get
            {
                return "Seance";
            }
        }

        public async Task<IEnumerable<Seance>> GetSeancesByWeekIdAsync(string weekId)
        {
            InitializeStore();
            try
            {
                // The task is awaited inside the try block, so a failed query returns null; a week
                // with no seances gives an empty sequence.
                var items = Table.Where(x => x.WeekId == weekId).OrderBy(x => x.DisplayOrder).IncludeTotalCount().ToEnumerableAsync().ConfigureAwait(false);

                return await items;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<Seance> GetCurrentSeanceByWeekIdAsync(string weekId)
        {
            InitializeStore();
            try
            {
                var items = await this.Table.Where(x => x.WeekId == weekId).OrderBy(x => x.DisplayOrder)
                                .IncludeTotalCount().ToEnumerableAsync().ConfigureAwait(false);

                if (items != null && items.Any())
                {
                    // Returns the first seance in ascending DisplayOrder that is not done and
                    // falls back to the first one when all are done. For example, orders 1, 2, 3
                    // with only 1 done give 2, and with all done they give 1.
                    foreach(var item in items)
                    {
                        if(!item.IsDone)
                        {
                            return item;
                        }
                    }
                    return items.First();
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Also returns true for a week with no seances; a failed query returns false, the same
        /// answer as unfinished work.
        /// </summary>
        public async Task<bool> IsAllSeancesFinishedAsync(string weekId)
        {
            try
            {
                var items = await this.Table.Where(x => x.WeekId == weekId && x.IsDone == false)
                                .IncludeTotalCount().ToEnumerableAsync().ConfigureAwait(false);

                if (items != null && items.Any())
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
