/*
 * Bonus multiplier names and bonus types, each tagged with a Value string. Both enums start with
 * Unknown at zero.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Bonus {
  public enum BonusMultiplierName {
    [Value("UNKNOWN")]
    Unknown,

    /// <summary>
    /// MegaBonus carries subscription, so name and string differ. The multiplier strings are
    /// camelCase, while the BonusType strings are uppercase.
    /// </summary>
    [Value("subscription")]
    MegaBonus,

    [Value("recentPayer")]
    RecentPayer,

    [Value("combinedExpressBonus")]
    CombinedExpressBonus,

    [Value("segmentHourlyBonusIntervalMultiplier")]
    SegmentHourlyBonusIntervalMultiplier
  }

  public enum BonusType {
    [Value("UNKNOWN")]
    Unknown,

    [Value("SPECIAL_BONUS")]
    SpecialBonusType,

    [Value("MEGA_BONUS")]
    MegaBonusType,

    [Value("RESPIN_MEGABONUS")]
    RespinMegaBonusType,

    [Value("DAILY_STORE_BONUS")]
    DailyStoreBonus
  }
}
