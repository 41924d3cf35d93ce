/*
 * Queries the Evolution table for one member's measurements of one kind. The history method
 * returns rows newest first, the stats method returns chart points oldest first, and the
 * last-measurement method takes the first row of the history. The day check looks for an existing
 * measurement on a given calendar day. Each query calls InitializeStore first, lowers the kind,
 * and turns any thrown exception into null or false.
 */
using LANTAVO.DataStore.Abstraction.Stores;
using LANTAVO.Models.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LANTAVO.DataStore.Implementation.Stores
{
    /// <summary>
    /// Kinds are stored lower-case; the list page shows them upper-case and passes them on, so
    /// every query lowers the kind it is given.
    /// </summary>
    public class EvolutionStore : BaseStore<Evolution>, IEvolutionStore
    {
        /// <summary>
        /// The name under which this store identifies its table.
        /// </summary>
        public override string Identifier
        {
            get
            {
                return "Evolution";
            }
        }

        /// <summary>
        /// Returns the newest row, or null when there is none or the query failed, since the ?.
        /// absorbs a null history.
        /// </summary>
        public async Task<Evolution> GetLastMeasurementByUserIdAndKindAsync(String userId, String evolutionKind)
        {
            var items = await GetMeasurementHistoryByUserIdAndKindAsync(userId, evolutionKind).ConfigureAwait(false);
            return items?.FirstOrDefault();
        }

        /// <summary>
        /// Oldest first, for the chart.
        /// </summary>
        public async Task<IEnumerable<MeasurementStat>> GetMeasurementStatsByUserIdAndKindAsync(String userId, String evolutionKind)
        {
            InitializeStore();
            // ToLower runs outside the try, so a null evolutionKind throws instead of returning
            // null.
            var kind = evolutionKind.ToLower();

            try
            {
                // Sorting by ascending date gives the chart its points from left to right.
                var items = await this.Table.Where(x => x.UserId == userId && x.Kind == kind).OrderBy(x => x.MeasurementDate)
                                .IncludeTotalCount().ToEnumerableAsync().ConfigureAwait(false);

                // Copies only the value and date of each row into a new list.
                return items.Select(x => new MeasurementStat { Measurement = x.Measurement, DateStat = x.MeasurementDate }).ToList();
            }
            catch (Exception)
            {
                // Any failure gives null rather than an empty list, so callers must check for
                // null.
                return null;
            }
        }

        /// <summary>
        /// Newest first.
        /// </summary>
        public async Task<IEnumerable<Evolution>> GetMeasurementHistoryByUserIdAndKindAsync(String userId, String evolutionKind)
        {
            InitializeStore();
            var kind = evolutionKind.ToLower();

            try
            {
                // Sorting by descending date puts the latest measurement first, which
                // GetLastMeasurementByUserIdAndKindAsync depends on.
                return await this.Table.Where(x => x.UserId == userId && x.Kind == kind).OrderByDescending(x => x.MeasurementDate)
                                .IncludeTotalCount().ToEnumerableAsync().ConfigureAwait(false);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Whether the member already has a measurement of this kind on the calendar day of date.
        /// </summary>
        public async Task<Boolean> VerifyMeasurementByUserIdAndKindAndDateAsync(String userId, String evolutionKind, DateTime date)
        {
            InitializeStore();
            var kind = evolutionKind.ToLower();
            // For 5 March at 14:30 the bounds are 5 March 00:00, included, and 6 March 00:00,
            // excluded, so any time on that day counts.
            var dayStart = date.Date;
            var dayEnd = dayStart.AddDays(1);

            try
            {
                var items = await this.Table.Where(x => x.UserId == userId && x.Kind == kind && x.MeasurementDate >= dayStart && x.MeasurementDate < dayEnd)
                                .ToEnumerableAsync().ConfigureAwait(false);

                return items.Any();
            }
            catch (Exception)
            {
                // A failed query reads as "no measurement yet", the same as an empty result.
                return false;
            }
        }
    }
}
