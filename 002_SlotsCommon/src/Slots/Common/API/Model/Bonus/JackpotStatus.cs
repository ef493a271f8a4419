/*
 * Jackpot states tagged with uppercase strings. Busted is first and therefore zero.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Bonus {
  public enum JackpotStatus {
    [Value("BUSTED")]
    Busted,

    [Value("WIN")]
    Win,

    [Value("IN_PROGRESS")]
    InProgress
  }
}
