using System;
using System.Collections.Generic;

namespace ZALVETIA.Common.Model.Promotions.Types
{
    /// <summary>
    /// The XP promotions that run for the user now, shown on the top panel's XP bar.
    /// </summary>
    public class PromotionsGroupInfo
    {
        public IList<PromotionsGroupState> Promotions { get; set; } = new List<PromotionsGroupState>();

        public int FreeXpMultiplier { get; set; }

        public int Level { get; set; }

        public int NextLevel { get; set; }

        public double ExperienceToNextLevel { get; set; }

        public DateTime XpMultiplierRibbonEndTime { get; set; }
    }
}
