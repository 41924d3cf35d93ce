/*
 * Adds seance-scoped queries to the Exercise store: listing one seance's exercises and checking
 * whether all of them are finished.
 */
using LANTAVO.Models.DataObjects;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LANTAVO.DataStore.Abstraction.Stores
{
    public interface IExerciseStore : IBaseStore<Exercise>
    {
        Task<IEnumerable<Exercise>> GetItemsBySeanceIdAsync(string seanceId);
        Task<bool> IsAllExercisesFinishedAsync(string seanceId);
    }
}
