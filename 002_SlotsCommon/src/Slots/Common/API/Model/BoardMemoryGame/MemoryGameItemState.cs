/*
 * Three item states with uppercase names and no attributes. CLOSED is zero.
 */
namespace Slots.Common.API.Model.BoardMemoryGame {
  public enum MemoryGameItemState {
    CLOSED,
    EXPOSED,
    MATCHED
  }
}
