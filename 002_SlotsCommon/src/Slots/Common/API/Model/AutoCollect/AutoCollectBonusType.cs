/*
 * Enum with a single member, Special_Bonus, which is therefore its zero default.
 */
namespace Slots.Common.API.Model.AutoCollect {
  public enum AutoCollectBonusType {
    Special_Bonus,
  }
}
