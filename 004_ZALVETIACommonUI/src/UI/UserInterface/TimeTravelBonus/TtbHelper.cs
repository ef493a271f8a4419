/*
 * Shared constants, state-name maps and benefit lookups for the time-travel-bonus screens. The
 * maps translate groups, sequence kinds and rarity levels into state-machine event names used by
 * the scene objects. The benefit helpers pick the first benefit of a requested type and fall back
 * to zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Slots.Common.API.Model.TimeTravelBonus;

namespace ZALVETIA.Common.UI.UserInterface.TimeTravelBonus
{
    public class TtbHelper
    {
        public const int HistoryItemsCount = 5;
        public const int TvItemsCount = 14;
        public const int HologramItemsCount = 9;
        public const int DateItemsCount = 12;
        public const int FortuneEventId = 76;
        
        public const int TvWinItem = 9;
        public const int HologramWinItem = 8;
        public const int DateWinItem = 7;
        public const int DateStartItem = 1;
        public const int EmptyFillDayIndex = -1;
        
        public const int DefaultMadnessMultiplier = 1;

        public static DateTime LantavexEventsStartDate = new DateTime(1869, 1, 1);
        public static TimeSpan TvAnimationMinTime = TimeSpan.FromMilliseconds(8000);
        /// <summary>
        /// Consumers such as the group-completed popup read this with the indexer, so any group
        /// they pass needs an entry here.
        /// </summary>
        public static Dictionary<TtbEventGroup, string> GroupStateMap = new Dictionary<TtbEventGroup, string>
        {
            {TtbEventGroup.BrightLightsCity, "bright_lights_city"},
            {TtbEventGroup.EarlyDays, "early_days"},
            {TtbEventGroup.VivaLasVegas, "viva_las_vegas"},
            {TtbEventGroup.VirtualHighlights, "virtual_highlights"},
            {TtbEventGroup.RisingStars, "rising_stars"},
            {TtbEventGroup.Wild, "wild"},
        };
        public static Dictionary<TtbSequenceItemType, string> SequenceMap = new Dictionary<TtbSequenceItemType, string>
        {
            {TtbSequenceItemType.Collect, "sequenceMultiplayer"},
            {TtbSequenceItemType.Sequence2OfAKind, "2ofAKind"},
            {TtbSequenceItemType.Sequence3OfAKind, "3ofAKind"},
            {TtbSequenceItemType.Sequence4OfAKind, "4ofAKind"},
            {TtbSequenceItemType.Sequence5OfAKind, "5ofAKind"},
            {TtbSequenceItemType.Sequence5Wilds, "5Wilds"},
        };
        /// <summary>
        /// Only rarity levels 1 to 4 have entries.
        /// </summary>
        public static Dictionary<int, string> RarityMap = new Dictionary<int, string>
        {
            {1, "1_wreath"},
            {2, "2_wreath"},
            {3, "3_wreath"},
            {4, "4_wreath"},
        };
        /// <summary>
        /// A public static field rather than a constant, so code elsewhere can replace it.
        /// </summary>
        public static string CoinSymbol = "@";
        
        /// <summary>
        /// Returns the value of the first benefit with that type, or 0 when none matches.
        /// </summary>
        public static long GetBenefitValue(List<TtbBenefit> benefits, TtbBenefitType ttbBenefitType) =>
            benefits.FirstOrDefault(x => x.type == ttbBenefitType)?.value ?? 0;
        
        /// <summary>
        /// Prefers the boosted value. For example, a benefit with value 500 and boostValue 0
        /// returns 500, while boostValue 750 returns 750. A missing benefit returns 0 through the
        /// fallback.
        /// </summary>
        public static long GetBenefitBoostValue(List<TtbBenefit> benefits, TtbBenefitType ttbBenefitType)
        {
            var benefit = benefits.FirstOrDefault(x => x.type == ttbBenefitType);
            if (benefit == null || benefit.boostValue == 0)
            {
                return GetBenefitValue(benefits, ttbBenefitType);
            }
            return benefit.boostValue;
        }
        
        /// <summary>
        /// A null value prints "0"; otherwise the value gets comma grouping, for example 12345
        /// becomes "12,345".
        /// </summary>
        public static string BenefitToString(long? value) => value?.ToCommaSeparatedString() ?? 0.ToString();
    }
}
