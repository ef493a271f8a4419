/*
 * List of named metrics, each holding float values keyed by string under groupedByDays.
 */
using System.Collections.Generic;

namespace Slots.Common.API.Model.Statistics
{
    public class UserStatisticsResponse
    {
        public List<StatisticEntry> metrics { get; set; }
    }

    public class StatisticEntry
    {
        public string name { get; set; }
        public Dictionary<string, float> groupedByDays { get; set; }
    }
}
