/*
 * Progression DTOs as the Maas server sends them. A state maps each progression id to its current
 * value, target and checkpoint lists. An update maps each id to its change and new total.
 * ProgressionByBet keeps one state per bet key.
 */
using System.Collections.Generic;

namespace TelmeRia.Shared.Maas.Api.Dto.Progression
{
    // The server's progression payloads, by progression id.
    public class ProgressStateItem
    {
        public double Current { get; set; }
        public double Target { get; set; }
        /// <summary>
        /// Unlike the dictionaries below, these lists have no initializer and stay null unless the
        /// payload sets them.
        /// </summary>
        public List<double> CheckPoints { get; set; }
        public List<double> UserCheckPoints { get; set; }
    }

    public class ProgressUpdateItem
    {
        public double Delta { get; set; }
        public double Total { get; set; }
        public List<double> CheckPointsDelta { get; set; }
        public List<double> CheckPointsTotal { get; set; }
    }

    public class ProgressStateDto
    {
        public Dictionary<string, ProgressStateItem> State { get; set; } = new Dictionary<string, ProgressStateItem>();
    }

    public class ProgressUpdateDto
    {
        public Dictionary<string, ProgressUpdateItem> Update { get; set; } = new Dictionary<string, ProgressUpdateItem>();
    }

    public class ProgressionByBet
    {
        public Dictionary<string, ProgressStateDto> ProgressionByBetPayloads { get; set; } = new Dictionary<string, ProgressStateDto>();
    }
}
