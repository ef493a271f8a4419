using ZALVETIA.Common.Model.Tooltip;

namespace ZALVETIA.Common.Model.Promotions
{
    /// <summary>
    /// The promotions group's tooltip: the free XP multiplier and the experience left to the next level.
    /// </summary>
    public class PromotionGroupTooltipEvent : PromotionTooltipEvent
    {
        public PromotionGroupTooltipEvent(PromotionTooltipType tooltipType, string state, int freeXpMultiplier,
            int nextLevel, double experienceToNextLevel, bool isUseTouchHook) : base(tooltipType, state)
        {
            FreeXpMultiplier = freeXpMultiplier;
            NextLevel = nextLevel;
            ExperienceToNextLevel = experienceToNextLevel;
            IsUseTouchHook = isUseTouchHook;
        }

        public int FreeXpMultiplier { get; }

        public int NextLevel { get; }

        public double ExperienceToNextLevel { get; }

        /// <summary>Whether a touch anywhere closes the tooltip.</summary>
        public bool IsUseTouchHook { get; }
    }
}
