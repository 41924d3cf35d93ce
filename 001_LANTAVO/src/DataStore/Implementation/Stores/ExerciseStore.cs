/*
 * A store for Exercise records whose Identifier returns "Exercise". It adds two queries scoped to
 * one seance: that seance's exercises in display order, and a check that none of them is still
 * undone. Both methods catch every exception, and the listing then returns null while the check
 * returns false.
 */
using LANTAVO.DataStore.Abstraction.Stores;
using LANTAVO.Models.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LANTAVO.DataStore.Implementation.Stores
{
    public class ExerciseStore : BaseStore<Exercise>, IExerciseStore
    {
        public override string Identifier
        {
            get
            {
                return "Exercise";
            }
        }

        public async Task<IEnumerable<Exercise>> GetItemsBySeanceIdAsync(string seanceId)
        {
            InitializeStore();

            try
            {
                // Sorted by ascending DisplayOrder. No match yields an empty sequence and a failed
                // query yields null, so callers must handle both.
                var items = await this.Table.Where(x => x.SeanceId == seanceId).OrderBy(x => x.DisplayOrder)
                                .IncludeTotalCount().ToEnumerableAsync().ConfigureAwait(false);

                return items;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Counts a seance as finished when no exercise in it has IsDone false, which includes a
        /// seance with no exercises at all; a failed query returns false, the same answer as
        /// unfinished work.
        /// </summary>
        public async Task<bool> IsAllExercisesFinishedAsync(string seanceId)
        {
            try
            {
                var items = await this.Table.Where(x => x.SeanceId == seanceId && x.IsDone == false)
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
