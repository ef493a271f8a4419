/*
 * Carries level progress, bonus amounts, free coins, the double-XP state and its remaining time,
 * and a flag that requests a forced update.
 */
using System;

namespace Slots.Common.Events.TooltipEvents
{
    public class DoubleXpTooltipEvent
    {
        public double PointsToNextLevel { get; set; }

        public int Level { get; set; }

        public long LevelUpBonus { get; set; }

        public int DailyBonus { get; set; }

        public double FreeCoins { get; set; }

        public TimeSpan DoubleXpTimeToEnd { get; set; }

        public bool IsDoubleXpOn { get; set; }

        public bool ForceUpdate { get; set; }
    }
}
