/*
 * Plain settable bag of per-level reward figures, with no logic of its own.
 */
namespace Slots.Common.Plugin.Model
{
    public class LevelRewards
    {
        public int commonMaxGameValue { get; set; }
        public int freeCoinsGift { get; set; }
        public long rewardCointAmount { get; set; }
        public long levelExperience { get; set; }
        public int multiplier { get; set; }
        public int maxMegaBonus { get; set; }
        public int specialBonusAmount { get; set; }
        /// <summary>
        /// A separate property from freeCoinsGift above, so setting one leaves the other unchanged.
        /// </summary>
        public int freeCointsGift { get; set; }
    }
}
