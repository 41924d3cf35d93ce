using System;

namespace LANTAVO.DataStore.Implementation.Stores
{
    /// <summary>
    /// One point of the evolution chart.
    /// </summary>
    public class MeasurementStat
    {
        public double Measurement { get; set; }

        public DateTime DateStat { get; set; }
    }
}
