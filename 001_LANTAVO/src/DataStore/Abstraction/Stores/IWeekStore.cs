/*
 * Extends the generic Week store with two asynchronous lookups keyed by a user id string: one
 * returns a sequence of Week records, the other a single Week.
 */
#region Imports
using System.Collections.Generic;
using System.Threading.Tasks;
using LANTAVO.Models.DataObjects;
#endregion

namespace LANTAVO.DataStore.Abstraction.Stores
{
    public interface IWeekStore : IBaseStore<Week>
    {
        Task<IEnumerable<Week>> GetWeeksByUserIdAsync(string userId);
        Task<Week> GetCurrentWeekByUserIdAsync(string userId);
    }
}
