/*
 * Adds week-scoped queries to the Seance store: all seances of a week, that week's current seance,
 * and whether all are finished.
 */
using LANTAVO.Models.DataObjects;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LANTAVO.DataStore.Abstraction.Stores
{
    public interface ISeanceStore : IBaseStore<Seance>
    {
        Task<IEnumerable<Seance>> GetSeancesByWeekIdAsync(string weekId);
        Task<Seance> GetCurrentSeanceByWeekIdAsync(string weekId);
        Task<bool> IsAllSeancesFinishedAsync(string weekId);
    }
}
