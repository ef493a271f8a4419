/*
 * Enum with Undefined at zero, the default, and one explicitly numbered member.
 */
namespace Slots.Common.API.Model.AccumulativeBonus {
  public enum AccumulativeBonusType {
    Undefined = 0,
    PalaceTimeBonus = 252
  }
}
