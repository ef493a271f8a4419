/*
 * Mutable bag of XpMultiplier tooltip values: points to the next level, level, level-up bonus,
 * free coins, time to end, the activated XpMode and a ForceUpdate flag.
 */
using System;
using Slots.Common.API.Model.UserInfo;

namespace Slots.Common.Events.TooltipEvents
{
    public class XpMultiplierTooltipEvent
    {
        public double PointsToNextLevel { get; set; }
        public int Level { get; set; }
        public long LevelUpBonus { get; set; }
        public double FreeCoins { get; set; }
        public TimeSpan XpMultiplierTimeToEnd { get; set; }
        public XpMode ActivatedXpMode { get; set; }
        public bool ForceUpdate { get; set; }
    }
}
