/*
 * Extends the base store for Evolution records with queries keyed by a user id and an evolution
 * kind string.
 */
using LANTAVO.DataStore.Implementation.Stores;
using LANTAVO.Models.DataObjects;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LANTAVO.DataStore.Abstraction.Stores
{
    public interface IEvolutionStore : IBaseStore<Evolution>
    {
        /// <summary>
        /// Returns a single Evolution, the latest for the user and kind.
        /// </summary>
        Task<Evolution> GetLastMeasurementByUserIdAndKindAsync(String userId, String evolutionKind);
        /// <summary>
        /// Yields MeasurementStat items, a type from the implementation stores namespace imported
        /// above.
        /// </summary>
        Task<IEnumerable<MeasurementStat>> GetMeasurementStatsByUserIdAndKindAsync(String userId, String evolutionKind);
        Task<IEnumerable<Evolution>> GetMeasurementHistoryByUserIdAndKindAsync(String userId, String evolutionKind);
        /// <summary>
        /// Adds a date to the same user and kind key and returns a Boolean.
        /// </summary>
        Task<Boolean> VerifyMeasurementByUserIdAndKindAndDateAsync(String userId, String evolutionKind, DateTime date);
    }
}
