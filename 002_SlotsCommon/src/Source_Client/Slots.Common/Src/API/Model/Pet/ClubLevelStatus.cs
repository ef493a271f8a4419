/*
 * Lists pet club level states, each tied by Value to its upper-case string.
 */
using Monosyne.Ext;

namespace Slots.Common.API.Model.Pet
{
  public enum ClubLevelStatus
  {
    [Value("ACTIVE")]
    Active,
    [Value("COMPLETED")]
    Completed,
    [Value("CLOSED")]
    Closed
  }
}
